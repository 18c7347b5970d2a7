/*
 * xUnit tests that show a real Form1, find its one Calendar, and drive it as a user would. Mouse
 * events go through Control's protected handlers, buttons are clicked, and the results are read
 * back from the schedule, the scroll position or a bitmap painted with DrawToBitmap. xUnit builds
 * a new instance for each test, so every test gets a fresh, unscrolled form and disposes of it.
 * Pixel positions come from the fixed sizes below.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;
using ResourceViewCustomDraw;
using Xunit;

public class Form1Tests : IDisposable
{
	// the calendar's fixed sizes: the header column, a day, a row (the timeline header is one row)
	const int HeaderWidth = 100, DayWidth = 50, RowHeight = 20;

	readonly Form1 form = new Form1();
	readonly Calendar calendar;

	public Form1Tests()
	{
		form.Show();
		// Single fails unless the form's top level holds exactly one calendar.
		calendar = form.Controls.OfType<Calendar>().Single();
	}

	public void Dispose()
	{
		form.Dispose();
	}

	// raises a mouse event on the calendar, in client coordinates, as a user's mouse does
	void Mouse(string name, int x, int y)
	{
		// The button is always Left, which the calendar needs before a press can start a new item.
		typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(calendar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
	}

	void Drag(int row, int fromDay, int toDay)
	{
		// This aims 5 pixels inside the cell. For example, row 0 and day 0 give (105, 25), because
		// the timeline header takes the first row.
		Mouse("OnMouseDown", HeaderWidth + fromDay * DayWidth + 5, (row + 1) * RowHeight + 5);
		Mouse("OnMouseUp", HeaderWidth + toDay * DayWidth + 5, (row + 1) * RowHeight + 5);
	}

	Bitmap Picture()
	{
		Bitmap picture = new Bitmap(calendar.Width, calendar.Height);
		// Painting is what builds the calendar's rows, raises CustomizeGrouping and sets the
		// scrollable size.
		calendar.DrawToBitmap(picture, calendar.ClientRectangle);
		return picture;
	}

	void Click(string button)
	{
		form.Controls.OfType<Button>().Single(b => b.Name == button).PerformClick();
	}

	[Fact]
	public void LeadMachinesShowTheirMatchingMachines()
	{
		Dictionary<string, string[]> groups = new Dictionary<string, string[]>();
		calendar.CustomizeGrouping += (sender, e) =>
			groups[e.Parents.Length == 0 ? "" : e.Parents[0].Name] = e.GroupByResources.Select(r => r.Name).ToArray();
		// The empty key records the top-level call, which has no parents.
		Picture();
		Assert.Equal(new[] { "b7", "b17", "b27", "b37", "b47" }, groups["a7"]);
		Assert.Equal(20, groups[""].Length);
	}

	[Fact]
	public void CellsHaveGreenStrips()
	{
		Bitmap picture = Picture();
		Assert.Equal(Color.FromArgb(119, 221, 35).ToArgb(), picture.GetPixel(HeaderWidth + 5, RowHeight + 10).ToArgb());
		Assert.NotEqual(Color.FromArgb(119, 221, 35).ToArgb(), picture.GetPixel(HeaderWidth + 18, RowHeight + 10).ToArgb());
	}

	[Fact]
	public void DraggingCreatesItemsWithARedLineTwoDaysIn()
	{
		Drag(0, 0, 3);
		// A right-to-left drag still spans days 2 to 3, because the calendar orders the two days.
		Drag(1, 3, 2);
		Assert.Equal(new[] { "World", "Hello" }, calendar.Schedule.Items.Select(i => i.HeaderText));
		Assert.Equal(new[] { 10, 0 }, calendar.Schedule.Items.Select(i => i.Priority));
		Assert.Equal(Color.Red.ToArgb(), Picture().GetPixel(HeaderWidth + 2 * DayWidth, RowHeight + 10).ToArgb());
	}

	[Fact]
	public void HoveringOverAnItemShowsItsHeader()
	{
		Drag(0, 0, 0);
		Mouse("OnMouseMove", HeaderWidth + 5, RowHeight + 5);
		ToolTip toolTip = (ToolTip)typeof(Calendar).GetField("toolTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(calendar);
		Assert.Equal("World", toolTip.GetToolTip(calendar));
	}

	[Fact]
	public void Button1ScrollsToTheSelectedItem()
	{
		// Without this paint there is no scroll size, so setting the scroll position would have no
		// effect.
		Picture();
		// Scrolled, the press at (105, 25) lands on row 75 and day 20, at content position (1100,
		// 1520). EnsureVisible scrolls that back to (1000, 1500), which reads as negative.
		calendar.AutoScrollPosition = new Point(1000, 1500);
		Drag(0, 0, 0);
		Mouse("OnMouseDown", HeaderWidth + 5, RowHeight + 5);
		calendar.AutoScrollPosition = Point.Empty;
		Click("button1");
		Assert.Equal(new Point(-1000, -1500), calendar.AutoScrollPosition);

		// Unscrolled, this press hits no item, which clears the selection, so the click leaves the
		// view where it is.
		Mouse("OnMouseDown", HeaderWidth + 5, 5 * RowHeight);
		calendar.AutoScrollPosition = Point.Empty;
		Click("button1");
		Assert.Equal(Point.Empty, calendar.AutoScrollPosition);
	}

	[Fact]
	public void Button2MovesTheViewToToday()
	{
		Click("button2");
		Assert.Equal(DateTime.Today, calendar.Date);
		Assert.Equal(DateTime.Today.AddDays(30), calendar.EndDate);
	}
}
