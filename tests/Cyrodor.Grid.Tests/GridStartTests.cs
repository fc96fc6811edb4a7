/*
 * Starts a grid on a form and checks its initialization event, a cell value round trip, the
 * defaults read once Properties is disposed, and the order of the paint events. The assembly
 * attribute below makes xUnit run every test in the assembly one at a time.
 */
using System;
using System.Windows.Forms;
using Cyrodor.Grid;
using Xunit;

// Mono's libgdiplus is not safe for text drawing from two threads at once: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyrodor.Grid.Tests
{
	public class GridStartTests
	{
		[Fact]
		public void GridStartsOnAFormAndKeepsACellValue()
		{
			using (Form form = new Form())
			{
				GridControl grid = new GridControl();
				grid.Dock = DockStyle.Fill;
				bool initialized = false;
				grid.GridInitialized += delegate(object sender, EventArgs e) { initialized = true; };
				form.Controls.Add(grid);

				form.Show();
				// Pumping the messages from Show lets the grid initialize before the asserts.
				Application.DoEvents();

				Assert.True(initialized, "GridInitialized was not raised");
				grid[1, 1].Style.Value = "x";
				Assert.Equal("x", grid[1, 1].Style.Value);

				// Properties that have let go of their native object read their defaults.
				grid.Properties.Dispose();
				Assert.True(grid.Properties.DisplayHorizontalLines);
				form.Close();
			}
		}
	
		[Fact]
		public void ThePaintRaisesGridDrawEachCellsItemTheRangeAndThenPaint()
		{
			using (Form form = new Form())
			{
				GridControl grid = new GridControl();
				grid.RowCount = 3;
				grid.ColCount = 2;
				form.Controls.Add(grid);
				form.Show();
				Application.DoEvents();
				System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
				grid.GridDraw += (sender, e) => log.Add("GridDraw");
				grid.DrawGridItem += (sender, e) => log.Add(e.Row + "," + e.Col);
				grid.DrawTopLeftBottomRight += (sender, e) => log.Add("Range " + e.Top + "," + e.Left + "-" + e.Bottom + "," + e.Right);
				grid.Paint += (sender, e) => log.Add("Paint");

				// Refresh paints at once. GridDraw comes first, then DrawGridItem for each cell
				// row by row, including header row 0 and column 0. The range 0,0 to 3,2 follows,
				// and Paint comes last.
				grid.Core.Window.Refresh();

				Assert.Equal(new[] { "GridDraw", "0,0", "0,1", "0,2", "1,0", "1,1", "1,2", "2,0", "2,1", "2,2", "3,0", "3,1", "3,2",
					"Range 0,0-3,2", "Paint" }, log);
			}
		}
}
}
