/*
 * Tests current-cell moves, in-place editing, handler vetoes, mouse events, selection and
 * scrolling on a four-column grid in a 320x200 form. Start builds and shows the grid. Clicks, keys
 * and characters go straight to the grid window's handlers, with the KeyType flags that a user's
 * modifiers and held buttons would give. Type falls back to writing into the editor TextBox when
 * the grid does not take a character. Each test attaches logging or vetoing handlers, then checks
 * the log's order and the grid's state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cyrodor.Grid;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	// Clicks and keys go through the grid window's handlers (the ones its OnMouseDown, OnKeyDown
	// and OnKeyPress call), with the key flags a user's Shift or Ctrl would give.
	public class CurrentCellTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own form, and Dispose
		/// frees it with its grid.
		/// </summary>
		readonly Form form = new Form();

		public void Dispose() { form.Dispose(); }

		GridControl Start(uint rows)
		{
			GridControl grid = new GridControl();
			grid.Dock = DockStyle.Fill;
			grid.RowCount = rows;
			grid.ColCount = 4;
			form.ClientSize = new Size(320, 200);
			form.Controls.Add(grid);
			form.Show();
			Application.DoEvents();
			return grid;
		}

		static GXGridWindow W(GridControl grid) { return grid.Core.Window; }
		/// <summary>
		/// The grid window's only TextBox child. Single throws if there is none or more than one,
		/// so this is called only after the editor exists.
		/// </summary>
		static TextBox Editor(GridControl grid) { return W(grid).Controls.OfType<TextBox>().Single(); }
		static string Cur(GridControl grid) { return grid.CurrentCell.Row + "," + grid.CurrentCell.Col; }

		static Point At(GridControl grid, uint row, uint col)
		{
			Rectangle r = grid.Core.CellWindowRect(row, col);
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		static void Click(GridControl grid, uint row, uint col, int flags = 0, MouseButtons b = MouseButtons.Left)
		{
			// The pressed button's own flag is added to the press only. For example, a Control
			// click sends Control|LButton on the press and Control alone on the release.
			int held = (int)(b == MouseButtons.Left ? KeyType.LButton : b == MouseButtons.Right ? KeyType.RButton : KeyType.MButton);
			W(grid).GridButtonDown(b, At(grid, row, col), flags | held);
			W(grid).GridButtonUp(b, At(grid, row, col), flags);
		}

		// What a user's typing does: ProcessKeys and the grid first, else the editor takes the character.
		static void Type(GridControl grid, string text)
		{
			// Only a false return from GridKeyChar writes the character into the TextBox,
			// replacing its selection as a keypress would.
			foreach (char c in text)
				if (!W(grid).GridKeyChar(c))
					Editor(grid).SelectedText = c.ToString();
		}

		[Fact]
		public void ClicksAndMovesSetTheCurrentCellWithItsEventsInsideTheGrid()
		{
			GridControl grid = Start(30);
			List<string> log = new List<string>();
			grid.LeftCell += (s, e) => log.Add("Left" + e.Row + "," + e.Col + ">" + e.NewRow + "," + e.NewCol);
			grid.InitCurrentCell += (s, e) => log.Add("Init" + e.Row + "," + e.Col);
			grid.MovedCurrentCell += (s, e) => log.Add("Moved" + e.Row + "," + e.Col);
			Click(grid, 2, 2);
			// A move of 3 down from 2,2 logs Left with the old and new cells, then Init and Moved
			// for 5,2.
			Assert.True(grid.MoveCurrentCell(DirectionType.Down, 3));
			Assert.Equal("Init2,2 Moved2,2 Left2,2>5,2 Init5,2 Moved5,2", string.Join(" ", log));
			// IsCurrentCell with just a row checks only the row, so 5 matches 5,2.
			Assert.True(grid.IsCurrentCell(5, 2) && grid.IsCurrentCell(5) && !grid.IsCurrentCell(2, 2));
			// With row 6 hidden, one move down from 5,2 skips to 7,2.
			grid.HideRows(6, 6, true, RedrawFlags.Invalidate, CmdType.Do);
			Assert.True(grid.MoveCurrentCell(DirectionType.Down));
			Assert.Equal("7,2", Cur(grid));
			// A move of 9 to the right from column 2 stops at the last column, 4, and still
			// returns true. A further move right returns false.
			Assert.True(grid.MoveCurrentCell(DirectionType.Right, 9));
			Assert.Equal("7,4", Cur(grid));
			Assert.False(grid.MoveCurrentCell(DirectionType.Right));
			Assert.True(grid.MoveCurrentCell(DirectionType.TopLeft));
			// Up and Left from 1,1 must both return false.
			Assert.False(grid.MoveCurrentCell(DirectionType.Up) || grid.MoveCurrentCell(DirectionType.Left));
			Assert.True(grid.MoveCurrentCell(DirectionType.BottomRight));
			// BottomRight goes to the last row and column, 30,4.
			Assert.Equal("30,4", Cur(grid));
			grid.MoveCurrentCell(DirectionType.Top);
			grid.MoveCurrentCell(DirectionType.PgDown);
			// PgDown from row 1 only has to land past row 2, since the rows on a page depend on
			// the window's height.
			Assert.True(grid.CurrentCell.Row > 2, "a page is more than a row");
			grid.ResetCurrentCell();
			Assert.False(grid.IsCurrentCell());
		}

		[Fact]
		public void TypingOpensTheEditorAndEnterValidatesEndsAndStoresTheText()
		{
			GridControl grid = Start(5);
			List<string> log = new List<string>();
			grid.StartEditing += (s, e) => log.Add("Start");
			grid.ModifyCell += (s, e) => log.Add("Modify");
			grid.ValidateCell += (s, e) => log.Add("Validate");
			grid.EndEditing += (s, e) => log.Add("End:" + e.Value);
			grid.StoreCurrentCell += (s, e) => log.Add("Store");
			Click(grid, 1, 1);
			// A click alone leaves the cell clean. The first typed character opens the editor and
			// marks it dirty.
			Assert.False(grid.CurrentCellDirty);
			Type(grid, "42");
			Assert.True(grid.IsActiveCurrentCell());
			Assert.True(grid.CurrentCellDirty);
			W(grid).GridKeyDown(Keys.Enter);
			// Two characters give two Modify events. Enter then validates, ends with the text
			// "42", stores it, and moves down to 2,1 with the editor closed.
			Assert.Equal("Start Modify Modify Validate End:42 Store", string.Join(" ", log));
			Assert.Equal("42", grid[1, 1].Style.Value);
			Assert.Equal("2,1", Cur(grid));
			Assert.False(grid.IsActiveCurrentCell());
			Assert.False(grid.CurrentCellDirty);
			// Dirty from the first change until Esc, or until a reset drops the text.
			Type(grid, "7");
			Assert.True(grid.CurrentCellDirty);
			W(grid).GridKeyDown(Keys.Escape);
			Assert.False(grid.CurrentCellDirty);
			// Even with every validation refused, a reset drops the typed text and clears the
			// dirty flag.
			grid.ValidateCell += (s, e) => e.IsValid = false;
			Type(grid, "7");
			grid.ResetCurrentCell();
			Assert.False(grid.CurrentCellDirty);
		}

		[Fact]
		public void VetoesKeepTheEditorOrTheValue()
		{
			GridControl grid = Start(5);
			grid[1, 1].Style.Value = "7";
			// Only editor text that parses as an integer passes, so the typed "x" is refused.
			grid.ValidateCell += (s, e) => e.IsValid = int.TryParse(Editor(grid).Text, out int n);
			Click(grid, 1, 1);
			Type(grid, "x");
			// While the text is refused, neither Tab nor a move down leaves 1,1, and the stored
			// "7" stays.
			W(grid).GridKeyDown(Keys.Tab);
			Assert.True(grid.IsActiveCurrentCell() && grid.IsCurrentCell(1, 1));
			Assert.False(grid.MoveCurrentCell(DirectionType.Down));
			Assert.Equal("7", grid[1, 1].Style.Value);
			bool canCancel = false;
			// The first Esc is vetoed through CanCancel and the editor stays open. The second Esc
			// cancels, raises CanceledEditing once, and keeps "7".
			grid.CancelEditing += (s, e) => e.CanCancel = canCancel;
			W(grid).GridKeyDown(Keys.Escape);
			Assert.True(grid.IsActiveCurrentCell());
			canCancel = true;
			int canceled = 0;
			grid.CanceledEditing += (s, e) => canceled++;
			W(grid).GridKeyDown(Keys.Escape);
			Assert.False(grid.IsActiveCurrentCell());
			Assert.Equal(1, canceled);
			Assert.Equal("7", grid[1, 1].Style.Value);
			// StartEditing refuses row 2, so typing on 2,1 opens no editor.
			grid.StartEditing += (s, e) => e.CanStart = e.Row != 2;
			grid.MoveCurrentCell(DirectionType.Down);
			Type(grid, "5");
			Assert.False(grid.IsActiveCurrentCell());
			bool canDelete = false;
			grid.DeleteCell += (s, e) => e.CanDelete = canDelete;
			grid.MoveCurrentCell(DirectionType.Up);
			// Delete on 1,1 clears the value only when DeleteCell allows it: the first try keeps
			// "7" and the second leaves "".
			W(grid).GridKeyDown(Keys.Delete);
			Assert.Equal("7", grid[1, 1].Style.Value);
			canDelete = true;
			W(grid).GridKeyDown(Keys.Delete);
			Assert.Equal("", grid[1, 1].Style.Value);
			grid[3, 1].Style.ReadOnly = true;
			// The lock stays on through the line a designer writes and a spell of caching.
			grid.Param.CacheLockReadOnly = false;
			grid.Param.CacheLockReadOnly = true;
			Assert.True(grid.Param.LockReadOnly);
			grid.Param.CacheLockReadOnly = false;
			// A move of 2 down from 1,1 reaches 3,1, the read-only cell, where typing opens no
			// editor.
			grid.MoveCurrentCell(DirectionType.Down, 2);
			Type(grid, "5");
			Assert.False(grid.IsActiveCurrentCell());
		}

		[Fact]
		public void MouseButtonsRaiseHitClickedAndDblClkWithRowColFlagsAndPointAndPushButtonsTheirClick()
		{
			GridControl grid = Start(5);
			List<string> log = new List<string>();
			// The hit log runs row, col, drag row and drag col together, then the flags, then only
			// bits 4, 8 and 16 of the hit state (28).
			grid.LButtonHitRowCol += (s, e) => log.Add("LHit" + e.Row + e.Col + e.DragRow + e.DragCol + ":" + e.Flags + ":" + (e.HitState & 28));
			grid.LButtonClickedRowCol += (s, e) => log.Add("LClick" + e.Row + e.Col + ":" + e.Flags + (e.Point == At(grid, 3, 2)));
			grid.RButtonClickedRowCol += (s, e) => log.Add("RClick" + e.Row + e.Col);
			grid.MButtonDblClkRowCol += (s, e) => log.Add("MDbl" + e.Row + e.Col);
			Click(grid, 3, 2, (int)KeyType.Control);
			// The Control click on 3,2 raises a hit on the press with flags 9 (Control plus the
			// held LButton) and on the release with 8. Then it raises a click with flags 8 at the
			// cell's centre, and 3,2 becomes current.
			Assert.Equal("LHit3232:9:4 LHit3232:8:16 LClick32:8True", string.Join(" ", log));
			Assert.Equal("3,2", Cur(grid));
			log.Clear();
			Click(grid, 1, 1, 0, MouseButtons.Right);
			// A right click reports only RButtonClickedRowCol, and a middle double click reports
			// MButtonDblClkRowCol with its cell.
			W(grid).GridButtonDblClk(MouseButtons.Middle, At(grid, 2, 3), (int)KeyType.MButton);
			Assert.Equal("RClick11 MDbl23", string.Join(" ", log));
			grid[2, 2].Style.Control = ControlType.Button;
			grid.ClickedButtonRowCol += (s, e) => log.Add("Button" + e.Row + e.Col);
			Click(grid, 2, 2);
			// On a push-button cell, the left click is followed by ClickedButtonRowCol. The click
			// point is not 3,2's centre, so the log shows False.
			Assert.EndsWith("LClick22:0False Button22", string.Join(" ", log));
			// A hit handler that sets Handled stops the click on 4,4 from moving the current cell,
			// which stays 2,2.
			grid.LButtonHitRowCol += (s, e) => e.Handled = true;
			Click(grid, 4, 4);
			Assert.Equal("2,2", Cur(grid));
		}

		[Fact]
		public void DragShiftClickShiftArrowsAndSelectRangeSelectAsTheParamAllows()
		{
			GridControl grid = Start(8);
			// Dragging from 2,1 to 3,2 with the left button held selects rows 2-3 and columns 1-2.
			W(grid).GridButtonDown(MouseButtons.Left, At(grid, 2, 1), (int)KeyType.LButton);
			W(grid).GridMouseMove(At(grid, 3, 2), (int)KeyType.LButton);
			W(grid).GridButtonUp(MouseButtons.Left, At(grid, 3, 2), 0);
			Assert.Equal(new uint[] { 2, 3 }, grid.GetSelectedRows());
			Assert.Equal(new uint[] { 1, 2 }, grid.GetSelectedCols());
			// Shift-click extends the selection to 5,3 but leaves 2,1 current.
			Click(grid, 5, 3, (int)KeyType.Shift);
			Assert.Equal(new uint[] { 2, 3, 4, 5 }, grid.GetSelectedRows());
			Assert.Equal("2,1", Cur(grid));
			W(grid).GridKeyDown(Keys.Right);
			// A plain Right drops the selection. Shift+Down then selects from 2,2 down to row 3.
			Assert.Empty(grid.GetSelectedRows(false, false));
			W(grid).GridKeyDown(Keys.Down | Keys.Shift);
			Assert.Equal(new uint[] { 2, 3 }, grid.GetSelectedRows(false, false));
			// With keyboard selection off, Shift+Down selects nothing.
			grid.Param.Selections.EnableSelectKeyboard = false;
			W(grid).GridKeyDown(Keys.Down | Keys.Shift);
			Assert.Empty(grid.GetSelectedRows(false, false));
			// Rows 6-7 are selected, then cell 7,2 is deselected. The two flag pairs of
			// GetSelectedRows read the result differently, as the next two asserts show.
			grid.SelectRange(Range.Rows(6, 7), true);
			grid.SelectRange(Range.Cell(7, 2), false);
			Assert.Equal(new uint[] { 6 }, grid.GetSelectedRows(true, false));
			Assert.Equal(new uint[] { 4, 6, 7 }, grid.GetSelectedRows(false, true));
			// A click on row 0 of column 3 selects that column.
			Click(grid, 0, 3);
			Assert.Equal(new uint[] { 3 }, grid.GetSelectedCols(true, false));
		}

		[Fact]
		public void TheGridScrollsToTheCurrentCellOnWheelAndKeysAndHidesTheFrameWhenDeactivated()
		{
			GridControl grid = Start(40);
			List<string> log = new List<string>();
			grid.VerticalScroll += (s, e) => log.Add(e.Type + ":" + e.OldValue + ">" + e.NewValue);
			// ProcessKeys takes PageDown, so the key never moves the cell and 1,1 stays current.
			grid.ProcessKeys += (s, e) => e.Handled = e.Char == (int)Keys.PageDown;
			grid.MoveCurrentCell(DirectionType.TopLeft);
			W(grid).GridKeyDown(Keys.PageDown);
			Assert.Equal("1,1", Cur(grid));
			// Moving 20 rows down scrolls once. The only VerticalScroll event is a SmallIncrement
			// from top row 1 to the new top row.
			grid.MoveCurrentCell(DirectionType.Down, 20);
			Assert.True(grid.TopRow > 1 && log.Single() == "SmallIncrement:1>" + grid.TopRow);
			// The wheel does nothing until EnableMouseWheel is set. After that, a delta of +120
			// scrolls with a SmallDecrement.
			W(grid).GridWheel(-120);
			Assert.Single(log);
			grid.Features.EnableMouseWheel = true;
			W(grid).GridWheel(120);
			Assert.StartsWith("SmallDecrement:", log[1]);
			// Form.OnDeactivate is protected, so it is invoked by reflection. After deactivation,
			// the grid must hide its current-cell frame.
			typeof(Form).GetMethod("OnDeactivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
			Assert.True(grid.Core.HideCurrentCellFrame);
		}
	}
}
