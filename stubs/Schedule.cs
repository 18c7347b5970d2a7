// A stand-in for the calendar control's scheduling library, which is not to be had here:
// the resources, items and event data that Form1 uses, and no more.
using System;
using System.Collections.Generic;

namespace MindFusion.Scheduling
{
	public class Resource
	{
		public string Name { get; set; }
	}

	public class Item
	{
		public DateTime StartTime { get; set; }
		public int Priority { get; set; }
		public string HeaderText { get; set; }

		// the stand-in's own: where the item ends and the row of the resource view it lies in
		internal DateTime EndTime;
		internal int Row;
	}

	public class Schedule
	{
		public List<Item> Items { get; } = new List<Item>();
	}

	public enum GroupType
	{
		CustomResources
	}

	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(Item item)
		{
			Item = item;
		}

		public Item Item { get; }
	}

	public class ItemModifiedEventArgs : EventArgs
	{
	}

	public class CustomizeGroupingEventArgs : EventArgs
	{
		public CustomizeGroupingEventArgs(Resource[] parents, List<Resource> groupByResources)
		{
			Parents = parents;
			GroupByResources = groupByResources;
		}

		public Resource[] Parents { get; }
		public List<Resource> GroupByResources { get; }
	}
}
