/*
 * Tests row and column edits on a shown grid that Start fills with "row.col" text, so V shows
 * where each original cell ended up after an edit. The first test makes one edit of each kind and
 * expects the subscribed Store events once each, in call order. The second makes every handler
 * veto its edit and expects the grid unchanged. The third tries inserts, removes and moves at the
 * ends and past them. The last drags header borders through the grid window and checks the Store
 * events and the tracking switch.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Cyrodor.Grid;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	public class RowsColsTests
	{
		/// <summary>
		/// Numbering starts at 1 because row and column 0 are headers; the cell at row 3, column 2
		/// holds "3.2".
		/// </summary>
		static GridControl Start(Form form, uint rows, uint cols)
		{
			GridControl grid = new GridControl();
			grid.RowCount = rows;
			grid.ColCount = cols;
			form.Controls.Add(grid);
			form.Show();
			Application.DoEvents();
			for (uint r = 1; r <= rows; r++)
				for (uint c = 1; c <= cols; c++)
					grid[r, c].Style.Value = r + "." + c;
			return grid;
		}

		static string V(GridControl grid, uint row, uint col)
		{
			return grid[row, col].Style.Value;
		}

		[Fact]
		public void ShapeChangesMoveEachCellWithItsRowOrColumnAndRaiseTheirStoreEventsOnce()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form, 10, 5);
				List<string> log = new List<string>();
				grid.StoreInsertRows += (s, e) => log.Add("InsertRows " + e.Row + " " + e.Count);
				grid.StoreRemoveCols += (s, e) => log.Add("RemoveCols " + e.FromCol + " " + e.ToCol);
				grid.StoreMoveRows += (s, e) => log.Add("MoveRows " + e.FromRow + " " + e.ToRow + " " + e.DestinationRow);
				grid.StoreHideCol += (s, e) => log.Add("HideCol " + e.Col + " " + e.Hide);
				grid.StoreColWidth += (s, e) => log.Add("ColWidth " + e.Col + " " + e.Width);
				grid.StoreFrozenRows += (s, e) => log.Add("FrozenRows " + e.FrozenRows + " " + e.HeaderRows);

				// Inserting 2 rows at 3 pushes old rows 3 to 10 down to rows 5 to 12 and leaves
				// new rows 3 and 4 empty.
				Assert.True(grid.InsertRows(3, 2, null));
				Assert.Equal(12u, grid.RowCount);
				Assert.Equal("2.1", V(grid, 2, 1));
				Assert.Equal("", V(grid, 3, 1));
				Assert.Equal("3.1", V(grid, 5, 1));
				Assert.Equal("10.5", V(grid, 12, 5));

				// Removing columns 2 to 3 out of 5 leaves 3 columns, with old columns 4 and 5 now
				// at 2 and 3.
				Assert.True(grid.RemoveCols(2, 3));
				Assert.Equal(3u, grid.ColCount);
				Assert.Equal("1.4", V(grid, 1, 2));
				Assert.Equal("1.5", V(grid, 1, 3));

				// Rows 1-2 now start at row 5; rows 3-6 close up to 1-4.
				Assert.True(grid.MoveRows(1, 2, 5));
				// The new row 1 is old row 3, one of the empty inserted rows; row 3 is old row 5,
				// which held "3.1".
				Assert.Equal("", V(grid, 1, 1));
				Assert.Equal("3.1", V(grid, 3, 1));
				Assert.Equal("1.1", V(grid, 5, 1));
				// Column 2 holds the original column 4 since the removal above.
				Assert.Equal("2.4", V(grid, 6, 2));

				// A hidden column reports a width of 0.
				Assert.True(grid.HideCols(2, 2, true));
				Assert.Equal(0, grid.Core.GetColWidth(2));
				Assert.True(grid.SetColWidth(3, 3, 120, null));
				Assert.Equal(120, grid.Core.GetColWidth(3));
				// Logged as "FrozenRows 1 0", where 0 is the HeaderRows count carried by the
				// event.
				grid.FrozenRows = 1;
				Assert.Equal(1u, grid.FrozenRows);
				// Covers rows 7 to 8 and columns 1 to 3; a lookup from a cell inside the block,
				// (8, 3), finds the covering.
				Assert.True(grid.SetCoveredCellsRowCol(7, 1, 8, 3));
				Assert.NotNull(grid.Core.GetCoveredCell(8, 3));

				// Covering has no subscribed event, so it adds nothing to the log.
				Assert.Equal(new[] { "InsertRows 3 2", "RemoveCols 2 3", "MoveRows 1 2 5", "HideCol 2 True", "ColWidth 3 120", "FrozenRows 1 0" }, log);
			}
		}

		[Fact]
		public void AHandlerThatClearsCanStoreKeepsTheGridAsItWas()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form, 4, 3);
				// Each handler vetoes by clearing CanStore, and the edit methods then return
				// false.
				grid.StoreInsertRows += (s, e) => e.CanStore = false;
				grid.StoreRemoveCols += (s, e) => e.CanStore = false;
				grid.StoreMoveRows += (s, e) => e.CanStore = false;
				grid.StoreHideRow += (s, e) => e.CanStore = false;
				grid.StoreRowHeight += (s, e) => e.CanStore = false;
				grid.StoreFrozenCols += (s, e) => e.CanStore = false;
				grid.StoreStyleRowCol += (s, e) => e.CanStore = false;

				Assert.False(grid.InsertRows(1, 1, null));
				Assert.False(grid.RemoveCols(1, 1));
				Assert.False(grid.MoveRows(1, 1, 3));
				Assert.False(grid.HideRows(2, 2, true));
				Assert.False(grid.SetRowHeight(1, 1, 40, null));
				// Setting FrozenCols and a cell value returns nothing, so these two vetoes are
				// only checked by reading back.
				grid.FrozenCols = 2;
				grid[1, 1].Style.Value = "changed";

				Assert.Equal(4u, grid.RowCount);
				Assert.Equal(3u, grid.ColCount);
				Assert.Equal(0u, grid.FrozenCols);
				Assert.Equal("1.1", V(grid, 1, 1));
				Assert.Equal("2.1", V(grid, 2, 1));
				// Both heights stay at the default of 15: the vetoed SetRowHeight changed row 1,
				// and the vetoed hide left row 2 at its full height.
				Assert.Equal(15, grid.Core.GetRowHeight(1));
				Assert.Equal(15, grid.Core.GetRowHeight(2));
			}
		}

		[Fact]
		public void IndexesShiftAtTheEdgesAndNothingHappensPastTheEnd()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form, 3, 2);

				// Before the first row: every row moves down.
				Assert.True(grid.InsertRows(1, 1, new[] { 30 }));
				Assert.Equal("1.1", V(grid, 2, 1));
				Assert.Equal(30, grid.Core.GetRowHeight(1));
				// Just past the last row: appended, nothing moves.
				Assert.True(grid.InsertRows(5, 1, null));
				Assert.Equal("3.2", V(grid, 4, 2));
				Assert.Equal(5u, grid.RowCount);
				// Further past the end, or the header row: refused.
				Assert.False(grid.InsertRows(7, 1, null));
				Assert.False(grid.InsertRows(0, 1, null));
				// Column 3 does not exist among 2 columns; a two-row block placed at row 5 would
				// end past the last of 5 rows.
				Assert.False(grid.RemoveCols(2, 3));
				Assert.False(grid.MoveRows(2, 3, 5));

				// The last column goes, and the cells left keep their values.
				Assert.True(grid.RemoveCols(2, 2));
				Assert.Equal("1.1", V(grid, 2, 1));
				// Moving the first row to the end shifts the others up by one.
				Assert.True(grid.MoveRows(1, 1, 5));
				Assert.Equal("1.1", V(grid, 1, 1));
				Assert.Equal(30, grid.Core.GetRowHeight(5));

				// RowCount and ColCount add or drop at the end.
				grid.RowCount = 2;
				Assert.Equal("2.1", V(grid, 2, 1));
				grid.RowCount = 3;
				Assert.Equal("", V(grid, 3, 1));
				grid.ColCount = 4;
				Assert.Equal(4u, grid.ColCount);
			}
		}
	
		[Fact]
		public void ADragOnAHeaderBorderResizesThroughTheStoreEventsAsTrackingAllows()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form, 3, 3);
				GXGridWindow window = grid.Core.Window;
				List<string> log = new List<string>();
				grid.StoreColWidth += (s, e) => log.Add("ColWidth " + e.Col + " " + e.Width);
				grid.StoreRowHeight += (s, e) => log.Add("RowHeight " + e.Row + " " + e.Height);
				// Header cells in window coordinates: (0, 1) heads column 1 and (2, 0) heads row
				// 2.
				System.Drawing.Rectangle col1 = grid.Core.CurrentLayout.CellRect(0, 1);
				System.Drawing.Rectangle row2 = grid.Core.CurrentLayout.CellRect(2, 0);

				// Pressing 1 pixel inside the right border of column 1's header and releasing 29
				// past it widens the column by 30; the logged 100 implies a start width of 70.
				window.GridButtonDown(MouseButtons.Left, new System.Drawing.Point(col1.Right - 1, col1.Top + 2), 0);
				window.GridButtonUp(MouseButtons.Left, new System.Drawing.Point(col1.Right + 29, col1.Top + 2), 0);
				// The same drag on row 2's bottom border adds 10 to the height, 15 + 10 = 25.
				window.GridButtonDown(MouseButtons.Left, new System.Drawing.Point(row2.Left + 2, row2.Bottom - 1), 0);
				window.GridButtonUp(MouseButtons.Left, new System.Drawing.Point(row2.Left + 2, row2.Bottom + 9), 0);
				Assert.Equal(new[] { "ColWidth 1 100", "RowHeight 2 25" }, log);

				// With column tracking disabled the same drag raises no event and the width stays
				// at 100.
				grid.Param.EnableTrackingColWidth(RowColTracking.Disable);
				window.GridButtonDown(MouseButtons.Left, new System.Drawing.Point(col1.Right - 1, col1.Top + 2), 0);
				window.GridButtonUp(MouseButtons.Left, new System.Drawing.Point(col1.Right + 29, col1.Top + 2), 0);
				Assert.Equal(2, log.Count);
				Assert.Equal(100, grid.Core.GetColWidth(1));
			}
		}
}
}
