/*
 * Tests a ComboBox hosted in grid cells through CellControl. Each test builds a form with a 5x3
 * grid and gives column 2 a style that names the control, and every CellControl event adds a tag
 * to a shared log. Clicks and typed characters go straight to the grid window's handlers, and the
 * ComboBox's protected event methods are invoked by reflection. The tests then check the log's
 * order, the stored values, and the control's visibility and placement. Dispose frees the form and
 * the grid with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cyrodor.Grid;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	// A ComboBox wrapped in a CellControl edits column 2. Clicks and keys go through the grid
	// window's handlers, and the ComboBox's own events through its protected On* methods.
	public class CellControlTests : IDisposable
	{
		readonly Form form = new Form();
		/// <summary>
		/// Each CellControl event adds a short tag here. InitCurrentCell runs the row and column
		/// together, so cell 2,2 logs "Init22".
		/// </summary>
		readonly List<string> log = new List<string>();
		GridControl grid;
		ComboBox combo;
		CellControl cell;

		public CellControlTests()
		{
			grid = new GridControl();
			grid.Dock = DockStyle.Fill;
			grid.RowCount = 5;
			grid.ColCount = 3;
			form.ClientSize = new Size(320, 200);
			form.Controls.Add(grid);
			// The form is shown and its pending messages pumped before any cell rectangle is read
			// or clicked.
			form.Show();
			Application.DoEvents();
			combo = new ComboBox();
			combo.Items.AddRange(new object[] { "red", "green", "blue" });
			cell = new CellControl(grid, combo, 1000);
			Style style = new Style();
			style.CustomControl = cell;
			// The style sets CustomControl and also passes the CellControl's ID to SetControl. The
			// first test checks that such a style gives the cell a CellControlHost as its editor.
			style.SetControl(cell.ID);
			style.Value = "red";
			// Range.Col(2) applies the style to every row of column 2, so a click on any cell in
			// that column opens the combo with "red" as its value.
			grid.SetStyleRange(Range.Col(2), style);
			cell.InitCurrentCell += (s, e) => log.Add("Init" + e.Row + e.Col);
			cell.StartEditing += (s, e) => log.Add("Start");
			cell.ModifyCell += (s, e) => log.Add("Modify");
			cell.ValidateCell += (s, e) => log.Add("Validate");
			cell.EndEditing += (s, e) => log.Add("End:" + e.Value);
			cell.StoreCurrentCell += (s, e) => log.Add("Store");
			cell.LeftCell += (s, e) => log.Add("Left");
			cell.HideCurrentCell += (s, e) => log.Add("Hide");
			cell.CancelEditing += (s, e) => log.Add("Cancel");
			cell.CanceledEditing += (s, e) => log.Add("Canceled");
			cell.ResetCurrentCell += (s, e) => log.Add("Reset");
			cell.RefreshCurrentCell += (s, e) => log.Add("Refresh");
		}

		public void Dispose() { form.Dispose(); }

		/// <summary>
		/// The grid's window, whose handlers take the simulated clicks and keys.
		/// </summary>
		GXGridWindow W { get { return grid.Core.Window; } }

		/// <summary>
		/// Presses and releases the left button at the centre of the cell's window rectangle. The
		/// press carries the LButton flag as a held button, and the release carries no flags.
		/// </summary>
		void Click(uint row, uint col)
		{
			Rectangle r = grid.Core.CellWindowRect(row, col);
			Point p = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
			W.GridButtonDown(MouseButtons.Left, p, (int)KeyType.LButton);
			W.GridButtonUp(MouseButtons.Left, p, 0);
		}

		/// <summary>
		/// Finds the non-public instance method by name and by the argument's exact runtime type,
		/// then invokes it, so the ComboBox raises the event as if it came from the user. An
		/// example is OnKeyDown with a KeyEventArgs.
		/// </summary>
		static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		[Fact]
		public void AStyleThatNamesItGetsAHostThatIsFreedWithTheGrid()
		{
			// Column 1 has no custom control, so its editor is the plain edit control. Column 2's
			// editor is the host that wraps this CellControl.
			Click(1, 1);
			Assert.IsType<GXEditControl>(grid.Core.Editor);
			Click(1, 2);
			CellControlHost host = Assert.IsType<CellControlHost>(grid.Core.Editor);
			Assert.Same(cell, host.CellControl);
			// m_cellControls is read by reflection: it is set while the grid lives and null after
			// the grid is disposed. The core is cast and kept first because it is still read after
			// Dispose.
			FieldInfo hosts = typeof(MFCGridCore).GetField("m_cellControls", BindingFlags.NonPublic | BindingFlags.Instance);
			Assert.NotNull(hosts.GetValue(grid.Core));
			MFCGridCore core = (MFCGridCore)grid.Core;
			grid.Dispose();
			Assert.Null(hosts.GetValue(core));
		}

		[Fact]
		public void TheComboAppearsOnClickAndItsPickIsStoredWhenTheCellIsLeftWithItsEventsInOrder()
		{
			Click(2, 2);
			// The combo must be visible, a child of the grid window, placed at the cell's top-left
			// corner, and showing the style's value.
			Assert.True(combo.Visible && combo.Parent == W && combo.Bounds.Location == grid.Core.CellWindowRect(2, 2).Location);
			Assert.Equal("red", combo.Text);
			combo.SelectedIndex = 2;
			Assert.True(grid.IsActiveCurrentCell());
			grid.MoveCurrentCell(DirectionType.Down);
			// The expected order is: Init for 2,2 at the click; Start and Modify from the pick;
			// then, on moving down, Validate, End with the new text, Store, Left and Hide; and
			// finally Init for 3,2.
			Assert.Equal("Init22 Start Modify Validate End:blue Store Left Hide Init32", string.Join(" ", log));
			Assert.Equal("blue", grid[2, 2].Style.Value);
			Assert.Equal("3,2", grid.CurrentCell.Row + "," + grid.CurrentCell.Col);
			// Column 1 has no custom control, so moving there leaves the combo hidden.
			grid.MoveCurrentCell(DirectionType.Left);
			Assert.False(combo.Visible);
		}

		[Fact]
		public void ARefusingValidateCellKeepsTheControlOpen()
		{
			// Validation refuses "green", which is index 1, so the move down after that pick must
			// fail.
			grid.ValidateCell += (s, e) => e.IsValid = combo.Text != "green";
			Click(1, 2);
			combo.SelectedIndex = 1;
			Assert.False(grid.MoveCurrentCell(DirectionType.Down));
			Assert.True(combo.Visible && grid.IsActiveCurrentCell() && grid.IsCurrentCell(1, 2));
			// The refused pick is never stored, so the cell still holds "red".
			Assert.Equal("red", grid[1, 2].Style.Value);
		}

		[Fact]
		public void TypedCharactersGoToTheControlAndEscCancels()
		{
			Click(1, 2);
			// GridKeyChar passes 'x' to the active combo, which appends it to "red".
			W.GridKeyChar('x');
			Assert.Equal("redx", combo.Text);
			log.Clear();
			Raise(combo, "OnKeyDown", new KeyEventArgs(Keys.Escape));
			// Esc raises Cancel, then Refresh, then Canceled, and the combo's text goes back to
			// the stored "red".
			Assert.Equal("Cancel Refresh Canceled", string.Join(" ", log));
			Assert.Equal("red", combo.Text);
			Assert.Equal("red", grid[1, 2].Style.Value);
		}

		[Fact]
		public void KeysMoveOnlyAsTheProcessFlagsAllowAndFocusMarksItActive()
		{
			Click(1, 2);
			Raise(combo, "OnGotFocus", EventArgs.Empty);
			Assert.True(cell.Active);
			// ProcessEnterKey and ProcessHorizontalArrows start unset, so Enter and Down leave the
			// current cell at 1,2. Once a flag is set, its key moves the cell.
			Raise(combo, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Raise(combo, "OnKeyDown", new KeyEventArgs(Keys.Down));
			Assert.True(grid.IsCurrentCell(1, 2));
			cell.ProcessEnterKey = true;
			Raise(combo, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Assert.True(grid.IsCurrentCell(2, 2));
			cell.ProcessHorizontalArrows = true;
			Raise(combo, "OnKeyDown", new KeyEventArgs(Keys.Right));
			Assert.True(grid.IsCurrentCell(2, 3));
			// Leaving the cell with Right clears Active.
			Assert.False(cell.Active);
		}

		[Fact]
		public void InactiveCellsAreDrawnThroughDrawCellControl()
		{
			List<string> drawn = new List<string>();
			cell.DrawCellControl += (s, e) => drawn.Add(e.Row + "," + e.Col + (e.IsCurrent ? "!" : ""));
			Click(1, 2);
			// After the click, 1,2 is current and active, so it is not drawn through
			// DrawCellControl while the other column-2 cells are. With DrawInactiveCell off, no
			// cell is.
			W.Refresh();
			Assert.Contains("2,2", drawn);
			Assert.DoesNotContain("1,2", drawn);
			drawn.Clear();
			cell.DrawInactiveCell = false;
			W.Refresh();
			Assert.Empty(drawn);
		}
	}
}
