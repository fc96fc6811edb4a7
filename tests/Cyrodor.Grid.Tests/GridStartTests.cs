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
				Application.DoEvents();

				Assert.True(initialized, "GridInitialized was not raised");
				grid[1, 1].Style.Value = "x";
				Assert.Equal("x", grid[1, 1].Style.Value);

				form.Close();
			}
		}
	}
}
