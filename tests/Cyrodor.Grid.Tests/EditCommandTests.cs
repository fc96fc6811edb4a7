/*
 * Tests the grid's clipboard, undo and redo, clear, cell copy, and find-and-replace commands on a
 * 5x5 grid. Keys go to the grid window's GridKeyDown, and pending messages are pumped after each
 * key. Cell values are read back one row at a time as comma-joined text. Each test owns its form
 * and uses the system clipboard, so the tests rely on the assembly setting that runs one test at a
 * time.
 */
using System;
using System.Windows.Forms;
using Cyrodor.Grid;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	public class EditCommandTests
	{
		/// <summary>
		/// Two rows of three tab-separated values, each row ending in CRLF. A copy of the pasted
		/// 2x3 block must give back exactly this text.
		/// </summary>
		const string Block = "a\tb\tc\r\nd\te\tf\r\n";
		const Keys Copy = Keys.Control | Keys.C, Cut = Keys.Control | Keys.X, Paste = Keys.Control | Keys.V;
		const Keys Undo = Keys.Control | Keys.Z, Redo = Keys.Control | Keys.Y;

		static GridControl Start(Form form)
		{
			GridControl grid = new GridControl();
			grid.Dock = DockStyle.Fill;
			grid.RowCount = 5;
			grid.ColCount = 5;
			form.Controls.Add(grid);
			form.Show();
			Application.DoEvents();
			return grid;
		}

		/// <summary>A key as the grid window takes it from the user: ProcessKeys, then the edit commands.</summary>
		static bool Key(GridControl grid, Keys key)
		{
			bool handled = grid.Core.Window.GridKeyDown(key);
			Application.DoEvents();
			return handled;
		}

		/// <summary>Pastes Block with (row, col) current.</summary>
		static void PasteBlock(GridControl grid, uint row, uint col)
		{
			Clipboard.SetText(Block);
			// MoveTo makes the anchor cell current. The helper asserts both the move and that
			// Ctrl+V was handled.
			Assert.True(grid.Core.MoveTo(row, col, ScrollEventType.SmallIncrement));
			Assert.True(Key(grid, Paste));
		}

		static string Row(GridControl grid, uint row, uint from, uint to)
		{
			// Empty cells add nothing between the commas, so three empty cells read ",,".
			string s = "";
			for (uint c = from; c <= to; c++)
				s += (c > from ? "," : "") + grid[row, c].Style.Value;
			return s;
		}

		[Fact]
		public void PasteWritesA2x3BlockFromTheCurrentCell()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				int raised = 0;
				grid.Paste += delegate { raised++; };
				// Pasting at 2,2 fills rows 2-3 and columns 2-4, raises Paste once, and leaves row
				// 4 empty.
				PasteBlock(grid, 2, 2);
				Assert.Equal(1, raised);
				Assert.Equal("a,b,c", Row(grid, 2, 2, 4));
				Assert.Equal("d,e,f", Row(grid, 3, 2, 4));
				Assert.Equal(",,", Row(grid, 4, 2, 4));
			}
		}

		[Fact]
		public void CopyPutsTheSelectedCellsOnTheClipboardAndCutClearsThem()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				PasteBlock(grid, 1, 1);
				// Rows 1-2 and columns 1-3 match the pasted block. The clipboard is set to "other"
				// first, so a copy that wrote nothing would fail the assert.
				grid.SelectRange(Range.Cells(1, 1, 2, 3), true);
				Clipboard.SetText("other");
				Assert.True(Key(grid, Copy));
				Assert.Equal(Block, Clipboard.GetText());
				Clipboard.SetText("other");
				Assert.True(Key(grid, Cut));
				Assert.Equal(Block, Clipboard.GetText());
				Assert.Equal(",,", Row(grid, 1, 1, 3));
			}
		}

		[Fact]
		public void UndoTakesThePasteBackAndRedoDoesItAgain()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				// Undo is on by default, and setting Style.Value is recorded too, so undoing the
				// paste brings back "old" at 1,1.
				Assert.True(grid.EnableUndo);
				grid[1, 1].Style.Value = "old";
				PasteBlock(grid, 1, 1);
				string events = "";
				grid.Undo += delegate { events += "U"; };
				grid.Redo += delegate { events += "R"; };
				// OnUndo and Ctrl+Z both undo and raise Undo, and Ctrl+Y redoes and raises Redo,
				// giving "URU".
				grid.OnUndo();
				Assert.Equal("old,,", Row(grid, 1, 1, 3));
				Assert.Equal(",,", Row(grid, 2, 1, 3));
				Assert.True(Key(grid, Redo));
				Assert.Equal("a,b,c", Row(grid, 1, 1, 3));
				Assert.True(Key(grid, Undo));
				Assert.Equal("old,,", Row(grid, 1, 1, 3));
				Assert.Equal("URU", events);
			}
		}

		[Fact]
		public void ClearEmptiesARangeAndCopyCellsCopiesOne()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				PasteBlock(grid, 1, 1);
				// Copying column 1, rows 1-2, to 4,4 writes "a" and "d" down column 4.
				Assert.True(grid.CopyCells(Range.Cells(1, 1, 2, 1), 4, 4));
				Assert.Equal("a,d", grid[4, 4].Style.Value + "," + grid[5, 4].Style.Value);
				int deleted = 0;
				grid.DeleteCell += delegate { deleted++; };
				// Clearing rows 1-2, columns 2-3, raises DeleteCell once for each of the four
				// cells.
				Assert.True(grid.ClearCells(Range.Cells(1, 2, 2, 3), false));
				Assert.Equal(4, deleted);
				Assert.Equal("a,,", Row(grid, 1, 1, 3));
				Assert.Equal("d,,", Row(grid, 2, 1, 3));
				bool cleared = false;
				grid.Clear += delegate { cleared = true; };
				grid.SelectRange(Range.Col(1), true);
				// Delete with column 1 selected raises Clear and empties the column, and OnUndo
				// brings "a" back.
				Assert.True(Key(grid, Keys.Delete));
				Assert.True(cleared);
				Assert.Equal(",,", Row(grid, 1, 1, 3));
				grid.OnUndo();
				Assert.Equal("a,,", Row(grid, 1, 1, 3));
			}
		}

		[Fact]
		public void VetoingHandlersStopTheirCommands()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				grid[1, 1].Style.Value = "keep";
				Assert.True(grid.Core.MoveTo(1, 1, ScrollEventType.SmallIncrement));
				// Each handler refuses its command. Ctrl+V still counts as handled but writes
				// nothing, and OnClear and CopyCells return false.
				grid.Paste += delegate(object sender, PasteEventArgs e) { e.CanPaste = false; };
				grid.Clear += delegate(object sender, ClearEventArgs e) { e.CanClear = false; };
				grid.Undo += delegate(object sender, UndoEventArgs e) { e.CanUndo = false; };
				grid.StoreCopyCells += delegate(object sender, StoreCopyCellsEventArgs e) { e.CanStore = false; };
				Clipboard.SetText("new");
				Assert.True(Key(grid, Paste));
				Assert.Equal("keep", grid[1, 1].Style.Value);
				Assert.False(grid.OnClear());
				Assert.Equal("keep", grid[1, 1].Style.Value);
				grid.OnUndo();
				Assert.Equal("keep", grid[1, 1].Style.Value);
				Assert.False(grid.CopyCells(Range.Cell(1, 1), 2, 2));
				Assert.Equal("", grid[2, 2].Style.Value);
				// A refused DeleteCell makes ClearCells return false and keeps the value.
				grid.DeleteCell += delegate(object sender, DeleteCellEventArgs e) { e.CanDelete = false; };
				Assert.False(grid.ClearCells(Range.Cell(1, 1)));
				Assert.Equal("keep", grid[1, 1].Style.Value);
			}
		}

		[Fact]
		public void ANewCommandDropsRedoAndNothingIsRecordedWithUndoOff()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				// Two value sets are two undo steps. Undoing one leaves "1" and a redo step.
				grid[1, 1].Style.Value = "1";
				grid[1, 1].Style.Value = "2";
				grid.OnUndo();
				Assert.True(grid.Core.CanRedo);
				// A new change drops the redo step, so Ctrl+Y changes nothing and row 1 reads
				// "1,3".
				grid[1, 2].Style.Value = "3";
				Assert.False(grid.Core.CanRedo);
				Key(grid, Redo);
				Assert.Equal("1,3", Row(grid, 1, 1, 2));

				// With undo off and the list cleared, the next change records nothing, so OnUndo
				// keeps "4".
				grid.EnableUndo = false;
				grid.Core.ClearUndo();
				grid[1, 1].Style.Value = "4";
				Assert.False(grid.Core.CanUndo);
				grid.OnUndo();
				Assert.Equal("4", grid[1, 1].Style.Value);
			}
		}

		[Fact]
		public void FindAndReplaceGoThroughTheirEventsAndTheDialog()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				grid[3, 2].Style.Value = "needle";
				// Ctrl+F is not handled until EnableFindReplace is set. After that, a vetoing Find
				// handler still makes it count as handled but opens no dialog.
				Assert.False(Key(grid, Keys.Control | Keys.F));
				grid.Features.EnableFindReplace = true;
				bool veto = true;
				grid.Find += delegate(object sender, EventArgs e) { ((FindReplaceEventArgs)e).CanFindReplace = !veto; };
				Assert.True(Key(grid, Keys.Control | Keys.F));
				Assert.Null(grid.Core.FindReplaceDialog);
				veto = false;
				Assert.True(Key(grid, Keys.Control | Keys.F));
				GXFindReplaceDialog dialog = grid.Core.FindReplaceDialog;
				Assert.True(dialog.Visible);
				// "NEED" finds "needle" at 3,2, so the search ignores case.
				dialog.FindText = "NEED";
				Assert.True(dialog.FindNext());
				Assert.True(grid.IsCurrentCell(3, 2, false));

				// Ctrl+H turns the open dialog to replace mode. Replace swaps the matched "need"
				// for "pin", giving "pinle", and no further match remains.
				Assert.True(Key(grid, Keys.Control | Keys.H));
				Assert.True(dialog.ReplaceMode);
				dialog.ReplaceText = "pin";
				Assert.True(dialog.Replace());
				Assert.Equal("pinle", grid[3, 2].Style.Value);
				Assert.False(dialog.FindNext());
				dialog.Close();
			}
		}
	}
}
