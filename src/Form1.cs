/*
 * Builds a resource-view calendar grouped into 20 MachineA resources, each paired with the
 * MachineB resources whose names match its number, and paints custom cell and item content. The
 * constructor adds all resources and sets the group types. The CustomizeGrouping handler then
 * filters each secondary level by the lead machine's name. The Draw handler fills cells with three
 * green bars and marks a red line two days into each item. Two buttons scroll the view to the
 * selected item or to the current time.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;

namespace ResourceViewCustomDraw
{
    public partial class Form1 : Form
    {
		class MachineA : Resource
		{
			public MachineA()
				: base()
			{ }
		}

		class MachineB : Resource
		{
			public MachineB()
				: base()
			{ }
		}

		public Form1()
		{
			InitializeComponent();
		
			// customize grouping to show machines A0-("A" + A.Count) only with
			// corresponding B machines on row above
			calendar1.CustomizeGrouping += new EventHandler<CustomizeGroupingEventArgs>(calendar1_CustomizeGrouping);

			// add 20 machine A and 50 machine B
			for (int i = 0; i < 20; i++)
			{
				MachineA a = new MachineA();
				a.Name = string.Format("a{0}", i);
				calendar1.Resources.Add(a);
			}
			for (int i = 0; i < 50; i++)
			{
				MachineB b = new MachineB();
				b.Name = string.Format("b{0}", i);
				calendar1.Resources.Add(b);
			}

			// The two empty subclasses give the resources distinct types, so MachineA can be set
			// as the primary group type and MachineB as the secondary one.
			calendar1.GroupType = GroupType.CustomResources;
			calendar1.SecondaryGroupType = GroupType.CustomResources;
			calendar1.CustomGroupType = typeof(MachineA);
			calendar1.CustomSecondaryGroupType = typeof(MachineB);

			calendar1.ItemModified += new EventHandler<ItemModifiedEventArgs>(calendar1_ItemModified);
			calendar1.MouseDown += new MouseEventHandler(calendar1_MouseDown);

			calendar1.ShowToolTips = true;	

			calendar1.ItemCreated += new EventHandler<MindFusion.Scheduling.ItemEventArgs>(calendar1_ItemCreated);
		}

		void calendar1_CustomizeGrouping(object sender, CustomizeGroupingEventArgs e)
		{
			if (e.Parents.Length == 1)
			{
				// Drops the leading letter, so parent "a3" gives "3". Contains then keeps b3, b13,
				// b23, b30 to b39 and b43, not only b3.
				string parentName = e.Parents[0].Name.Substring(1);

				// show only secondary levels that correspond to primary level
				for (int i = 0; i < e.GroupByResources.Count; )
				{
					if (!e.GroupByResources[i].Name.Contains(parentName))
						e.GroupByResources.RemoveAt(i);
					else
						i++;
				}
			}
		}

		void calendar1_ItemCreated(object sender, MindFusion.Scheduling.ItemEventArgs e)
		{
			// Only when the schedule holds exactly one item as this fires does the item get
			// priority 10 and "World"; every other item gets 0 and "Hello".
			if (calendar1.Schedule.Items.Count == 1)
			{
				e.Item.Priority = 10;
				e.Item.HeaderText = "World";
			}
			else
			{
				e.Item.Priority = 0;
				e.Item.HeaderText = "Hello";
			}
		}

		void calendar1_MouseDown(object sender, MouseEventArgs e)
		{
			// if there's a resource where you've clicked then it has to be
			// one of our lead machines
			Resource r = calendar1.GetResourceAt(e.X, e.Y);
			if (r != null)
				// check if they've clicked on the dummy spaces added to
				// make the row with secondary machines start just at the
				// beginning of the lead machine
				if (calendar1.GetDateAt(e.X, e.Y) == DateTime.MinValue)
					MessageBox.Show(r.Name);

			// here we assume that the grouping type of calendar1 is CustomResources!!
		}

		void calendar1_ItemModified(object sender, ItemModifiedEventArgs e)
		{
		}


		private void calendar1_Draw(object sender, DrawEventArgs e)
		{
			Rectangle rect = e.Bounds;
			// The net effect moves the left and top edges in by one pixel and keeps the right and
			// bottom edges: a 100-wide cell at x 0 becomes 99 wide at x 1.
			rect.Inflate(-1, -1);
			rect.Width += 1;
			rect.Height += 1;

			if (e.Element == CustomDrawElements.ResourceViewCell)
			{

				SolidBrush brush = new SolidBrush(Color.FromArgb(119, 221, 35));

				Rectangle newRect = rect;
				newRect.X = rect.X;
				newRect.Width = (int)(rect.Width * 0.3f);
				e.Graphics.FillRectangle(brush, newRect);

				newRect.X = rect.X + (int)(rect.Width * 0.45f);
				newRect.Width = (int)(rect.Width * 0.1f);
				e.Graphics.FillRectangle(brush, newRect);

				newRect.X = rect.X + (int)(rect.Width * 0.6f);
				// Ceiling closes the rounding gap: with width 99 the third bar starts at 59 and is
				// 40 wide, reaching 99.
				newRect.Width = (int)Math.Ceiling(rect.Width * 0.4f);
				e.Graphics.FillRectangle(brush, newRect);

				brush.Dispose();
			}
			else if (e.Element == CustomDrawElements.ResourceViewItem)
			{
				// Adding the transform's horizontal offset to the drawing bounds gives the
				// coordinates that GetDateAt is passed.
				DateTime leftDate = calendar1.GetDateAt(e.Bounds.Left + (int)e.Graphics.Transform.OffsetX, e.Bounds.Top);
				DateTime rightDate = calendar1.GetDateAt(e.Bounds.Right + (int)e.Graphics.Transform.OffsetX, e.Bounds.Top);
				DateTime currentDate = e.Item.StartTime.AddDays(2);

				if (leftDate <= currentDate && currentDate <= rightDate)
				{
					// The line is placed by the same fraction of the width as the date's share of
					// the span: left day 1, right day 5, current day 3 gives half the width.
					int linePos = (int)(rect.Width * ((double)currentDate.Ticks - (double)leftDate.Ticks)/(rightDate.Ticks - leftDate.Ticks));
					e.Graphics.DrawLine(Pens.Red, rect.Left + linePos, rect.Top, rect.Left + linePos, rect.Bottom);
				}
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// With nothing selected there is no item to scroll to, so the click does nothing.
			if (calendar1.ItemSelection.Items.Length == 0)
				return;

			calendar1.EnsureVisible(calendar1.ItemSelection.Items[0]);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			calendar1.EnsureVisible(DateTime.Now);
		}

	}

}
