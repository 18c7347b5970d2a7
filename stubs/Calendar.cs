// A stand-in for the calendar control of a scheduling library that is not to be had here: a plain
// resource view with fixed sizes and no themes, and only the members that Form1 uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms
{
	public enum CalendarView
	{
		ResourceView
	}

	public enum ThemeType
	{
		Vista
	}

	[Flags]
	public enum CustomDrawElements
	{
		ResourceViewItem = 1,
		ResourceViewCell = 2,
		ResourceViewRowHeader = 4,
		ResourceViewTimelineHeader = 8
	}

	public class DrawEventArgs : EventArgs
	{
		public DrawEventArgs(Graphics graphics, Rectangle bounds, CustomDrawElements element, Item item)
		{
			Graphics = graphics;
			Bounds = bounds;
			Element = element;
			Item = item;
		}

		public Graphics Graphics { get; }
		public Rectangle Bounds { get; }
		public CustomDrawElements Element { get; }
		public Item Item { get; }
	}

	public class ItemSelection
	{
		public Item[] Items { get; internal set; } = new Item[0];
	}

	public class Calendar : UserControl, ISupportInitialize
	{
		// the header column holds each lead's name and, beside it, the name of each row's resource;
		// the timeline header is one row high
		const int NameWidth = 50, HeaderWidth = 2 * NameWidth, DayWidth = 50, RowHeight = 20;

		class Row
		{
			public Resource Lead, Resource;
		}

		List<Row> rows;
		Rectangle clip;
		ToolTip toolTip = new ToolTip { ShowAlways = true };
		Item hovered;
		int pressedRow = -1, pressedDay;

		public Calendar()
		{
			BackColor = Color.White;
			DoubleBuffered = true;
		}

		public List<Resource> Resources { get; } = new List<Resource>();
		public GroupType GroupType { get; set; }
		public GroupType SecondaryGroupType { get; set; }
		public Type CustomGroupType { get; set; }
		public Type CustomSecondaryGroupType { get; set; }
		public CalendarView CurrentView { get; set; }
		public CustomDrawElements CustomDraw { get; set; }
		public DateTime Date { get; set; }
		public DateTime EndDate { get; set; }
		public DateTimeFormatInfo DateTimeFormat { get; set; }
		public ThemeType Theme { get; set; }
		public bool ShowToolTips { get; set; }
		public Schedule Schedule { get; } = new Schedule();
		public ItemSelection ItemSelection { get; } = new ItemSelection();

		public event EventHandler<CustomizeGroupingEventArgs> CustomizeGrouping;
		public event EventHandler<ItemEventArgs> ItemCreated;
		public event EventHandler<ItemModifiedEventArgs> ItemModified;
		public event EventHandler<DrawEventArgs> Draw;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		int Days => (EndDate.Date - Date.Date).Days + 1;

		// a row for each resource of the secondary type that the CustomizeGrouping handlers leave
		// under each resource of the lead type; built when first needed
		List<Row> Rows
		{
			get
			{
				if (rows == null)
				{
					rows = new List<Row>();
					foreach (Resource lead in Group(new Resource[0], CustomGroupType))
						foreach (Resource resource in Group(new[] { lead }, CustomSecondaryGroupType))
							rows.Add(new Row { Lead = lead, Resource = resource });
					AutoScrollMinSize = new Size(HeaderWidth + Days * DayWidth, (rows.Count + 1) * RowHeight);
				}
				return rows;
			}
		}

		List<Resource> Group(Resource[] parents, Type type)
		{
			CustomizeGroupingEventArgs e = new CustomizeGroupingEventArgs(parents, Resources.Where(type.IsInstanceOfType).ToList());
			CustomizeGrouping?.Invoke(this, e);
			return e.GroupByResources;
		}

		// in content coordinates, which scrolling does not change
		Rectangle ItemBounds(Item item)
		{
			return new Rectangle(HeaderWidth + (int)((item.StartTime - Date).TotalDays * DayWidth), (item.Row + 1) * RowHeight,
				(int)((item.EndTime - item.StartTime).TotalDays * DayWidth), RowHeight);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			clip = e.ClipRectangle;
			clip.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
			for (int day = 0; day < Days; day++)
				Box(g, new Rectangle(HeaderWidth + day * DayWidth, 0, DayWidth, RowHeight), SystemBrushes.Control,
					Date.AddDays(day).ToString("MMM d", DateTimeFormat), CustomDrawElements.ResourceViewTimelineHeader, null);
			for (int i = 0; i < Rows.Count; i++)
			{
				int y = (i + 1) * RowHeight;
				Resource lead = rows[i].Lead;
				if (i == 0 || rows[i - 1].Lead != lead)
					Box(g, new Rectangle(0, y, NameWidth, RowHeight * rows.Count(row => row.Lead == lead)), SystemBrushes.Control,
						lead.Name, CustomDrawElements.ResourceViewRowHeader, null);
				Box(g, new Rectangle(NameWidth, y, NameWidth, RowHeight), SystemBrushes.Control,
					rows[i].Resource.Name, CustomDrawElements.ResourceViewRowHeader, null);
				for (int day = 0; day < Days; day++)
					Box(g, new Rectangle(HeaderWidth + day * DayWidth, y, DayWidth, RowHeight), Brushes.White,
						null, CustomDrawElements.ResourceViewCell, null);
			}
			foreach (Item item in Schedule.Items.OrderBy(p => p.Priority))
				Box(g, ItemBounds(item), ItemSelection.Items.Contains(item) ? Brushes.Orange : Brushes.LightSkyBlue,
					item.HeaderText, CustomDrawElements.ResourceViewItem, item);
		}

		// draws one element the plain way where it meets the clip, then hands it to Draw where CustomDraw asks for it
		void Box(Graphics g, Rectangle bounds, Brush fill, string text, CustomDrawElements element, Item item)
		{
			if (!clip.IntersectsWith(bounds))
				return;
			g.FillRectangle(fill, bounds);
			g.DrawRectangle(Pens.Silver, bounds);
			g.DrawString(text, Font, Brushes.Black, bounds);
			if ((CustomDraw & element) != 0)
				Draw?.Invoke(this, new DrawEventArgs(g, bounds, element, item));
		}

		public DateTime GetDateAt(int x, int y)
		{
			x -= AutoScrollPosition.X + HeaderWidth;
			return x < 0 ? DateTime.MinValue : Date.AddDays((double)x / DayWidth);
		}

		public Resource GetResourceAt(int x, int y)
		{
			int row = RowAt(y);
			return row < 0 ? null : Rows[row].Lead;
		}

		int RowAt(int y)
		{
			int row = (y - AutoScrollPosition.Y) / RowHeight - 1;
			return row < Rows.Count ? row : -1;
		}

		int DayAt(int x)
		{
			return Math.Max(0, x - AutoScrollPosition.X - HeaderWidth) / DayWidth;
		}

		// the item on top at a point in client coordinates
		Item ItemAt(Point point)
		{
			point.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
			return Schedule.Items.OrderBy(p => p.Priority).LastOrDefault(p => ItemBounds(p).Contains(point));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Item item = ItemAt(e.Location);
			ItemSelection.Items = item == null ? new Item[0] : new[] { item };
			pressedRow = item == null && e.Button == MouseButtons.Left && GetDateAt(e.X, e.Y) != DateTime.MinValue ? RowAt(e.Y) : -1;
			pressedDay = DayAt(e.X);
			Invalidate();
		}

		// a press on an empty cell and its release make an item over the days between them
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (pressedRow < 0)
				return;
			int day = DayAt(e.X);
			Item item = new Item { Row = pressedRow, StartTime = Date.AddDays(Math.Min(pressedDay, day)), EndTime = Date.AddDays(Math.Max(pressedDay, day) + 1) };
			pressedRow = -1;
			Schedule.Items.Add(item);
			ItemCreated?.Invoke(this, new ItemEventArgs(item));
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Item item = ShowToolTips ? ItemAt(e.Location) : null;
			if (item != hovered)
				toolTip.SetToolTip(this, (hovered = item)?.HeaderText);
		}

		public void EnsureVisible(Item item)
		{
			EnsureVisible(new Rectangle(ItemBounds(item).Location, new Size(DayWidth, RowHeight)));
		}

		// a date outside the range first moves the range to start on its day
		public void EnsureVisible(DateTime date)
		{
			if (date < Date || date >= EndDate.AddDays(1))
			{
				EndDate = date.Date + (EndDate - Date);
				Date = date.Date;
				Invalidate();
			}
			EnsureVisible(new Rectangle(HeaderWidth + (date - Date).Days * DayWidth, RowHeight - AutoScrollPosition.Y, DayWidth, RowHeight));
		}

		// scrolls a rectangle in content coordinates that is not in view to where the first cell would be
		void EnsureVisible(Rectangle bounds)
		{
			Rectangle view = ClientRectangle;
			view.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
			if (!view.Contains(bounds))
				AutoScrollPosition = new Point(bounds.X - HeaderWidth, bounds.Y - RowHeight);
		}
	}
}
