// Stand-in for the native grid engine's window input (part of its CWnd): mouse buttons become row
// and column hits, clicks and double clicks; keys and typed characters go to ProcessKeys first,
// then to the edit commands and the engine's own keys; the scroll bars, the mouse wheel and
// IntelliMouse panning scroll by rows and columns; and a borderless TextBox (GXEditControl) edits
// the current cell.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cyrodor.Grid;

internal unsafe partial class GXGridWindow
{
	// The window messages that ProcessKeys reports.
	const int WM_KEYDOWN = 0x0100, WM_KEYUP = 0x0101, WM_CHAR = 0x0102, WM_SYSKEYDOWN = 0x0104, WM_SYSKEYUP = 0x0105;

	GXEditControl editControl;
	VScrollBar vScroll;
	HScrollBar hScroll;
	bool vShown, hShown, updatingBars;
	// The button held since a press on a cell: the cell pressed, the cell it is over now, and
	// whether the press's Hit event handled it.
	MouseButtons pressButton;
	uint pressRow, pressCol, dragRow, dragCol;
	bool pressHandled, pressOnCurrent;
	bool panning;
	Point panFrom;
	// The repeat count and flags (the low and high words of lParam) of the key message at hand.
	int keyRepeat = 1, keyFlags;

	/// <summary>The window's own cell editor, made on first use.</summary>
	internal GXEditControl EditControl
	{
		get
		{
			if (editControl == null)
				editControl = new GXEditControl(this);
			return editControl;
		}
	}

	/// <summary>The client area less the scroll bars shown.</summary>
	internal Size CellArea
	{
		get
		{
			return new Size(ClientSize.Width - (vShown ? vScroll.Width : 0), ClientSize.Height - (hShown ? hScroll.Height : 0));
		}
	}

	#region Scroll bars

	protected override void OnCreateControl()
	{
		base.OnCreateControl();
		if (vScroll != null)
			return;
		vScroll = new VScrollBar();
		vScroll.Dock = DockStyle.Right;
		vScroll.TabStop = false;
		vScroll.Visible = false;
		vScroll.Scroll += delegate(object sender, ScrollEventArgs e)
		{
			if (e.Type != ScrollEventType.EndScroll)
				Core.ScrollRows(e.NewValue, e.Type);
			e.NewValue = (int)Core.TopRow;
		};
		hScroll = new HScrollBar();
		hScroll.Dock = DockStyle.Bottom;
		hScroll.TabStop = false;
		hScroll.Visible = false;
		hScroll.Scroll += delegate(object sender, ScrollEventArgs e)
		{
			if (e.Type != ScrollEventType.EndScroll)
				Core.ScrollCols(e.NewValue, e.Type);
			e.NewValue = (int)Core.LeftCol;
		};
		Controls.Add(vScroll);
		Controls.Add(hScroll);
		UpdateScrollBars();
	}

	protected override void OnInvalidated(InvalidateEventArgs e)
	{
		base.OnInvalidated(e);
		UpdateScrollBars();
	}

	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		Core.PlaceEditor();
	}

	/// <summary>
	/// Shows a scroll bar where rows (or columns) lie beyond the window, with the first scrolling
	/// row shown as its value and the rows that fit as its page.
	/// </summary>
	internal void UpdateScrollBars()
	{
		if (vScroll == null || updatingBars)
			return;
		updatingBars = true;
		try
		{
			GXGridCore.Model m = Core.M;
			bool needV = false, needH = false;
			int rows = 0, cols = 0;
			for (int pass = 0; pass < 2; pass++)
			{
				vShown = needV;
				hShown = needH;
				uint top = Math.Max(Core.TopRow, m.FrozenRows + 1), left = Math.Max(Core.LeftCol, m.FrozenCols + 1);
				rows = Core.RowsThatFit(top, Core.RowArea());
				cols = Core.ColsThatFit(left, Core.ColArea());
				needV = top > m.FrozenRows + 1 || (top <= m.RowCount && rows < m.RowCount - top + 1);
				needH = left > m.FrozenCols + 1 || (left <= m.ColCount && cols < m.ColCount - left + 1);
			}
			vShown = needV;
			hShown = needH;
			SetBar(vScroll, needV, m.FrozenRows + 1, m.RowCount, rows, Core.TopRow);
			SetBar(hScroll, needH, m.FrozenCols + 1, m.ColCount, cols, Core.LeftCol);
		}
		finally
		{
			updatingBars = false;
		}
	}

	static void SetBar(ScrollBar bar, bool show, uint min, uint max, int page, uint value)
	{
		if (show)
		{
			int lo = (int)min, hi = (int)Math.Max(min, max);
			bar.Minimum = lo;
			bar.Maximum = hi;
			bar.SmallChange = 1;
			bar.LargeChange = Math.Max(1, page);
			bar.Value = Math.Max(lo, Math.Min((int)value, hi));
		}
		bar.Visible = show;
	}

	#endregion

	#region Mouse

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);
		if (e.Clicks >= 2)
			GridButtonDblClk(e.Button, e.Location, MouseKeyFlags(e.Button));
		else
			GridButtonDown(e.Button, e.Location, MouseKeyFlags(e.Button));
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		GridButtonUp(e.Button, e.Location, MouseKeyFlags(MouseButtons.None));
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);
		GridMouseMove(e.Location, MouseKeyFlags(MouseButtons.None));
	}

	protected override void OnMouseWheel(MouseEventArgs e)
	{
		base.OnMouseWheel(e);
		GridWheel(e.Delta);
	}

	/// <summary>A mouse message's KeyType flags: the buttons held (with button) and Shift and Ctrl, through GetKeyState.</summary>
	static int MouseKeyFlags(MouseButtons button)
	{
		int flags = 0;
		if (button == MouseButtons.Left || (Module1.GetKeyState((int)Keys.LButton) & 0x8000) != 0)
			flags |= (int)KeyType.LButton;
		if (button == MouseButtons.Right || (Module1.GetKeyState((int)Keys.RButton) & 0x8000) != 0)
			flags |= (int)KeyType.RButton;
		if (button == MouseButtons.Middle || (Module1.GetKeyState((int)Keys.MButton) & 0x8000) != 0)
			flags |= (int)KeyType.MButton;
		if ((Module1.GetKeyState((int)Keys.ShiftKey) & 0x8000) != 0)
			flags |= (int)KeyType.Shift;
		if ((Module1.GetKeyState((int)Keys.ControlKey) & 0x8000) != 0)
			flags |= (int)KeyType.Control;
		return flags;
	}

	int HitFlags(HitState state, uint row, uint col, int flags)
	{
		int hit = (int)state;
		if (row >= Core.FirstRow && col >= Core.FirstCol)
			hit |= (int)HitState.HitInCell;
		if ((flags & (int)KeyType.Control) != 0)
			hit |= (int)HitState.CtrlPressed;
		if (Core.IsCurrentCell(row, col))
			hit |= (int)HitState.HitCurrentCell;
		return hit;
	}

	bool HitCell(Point p, out uint row, out uint col)
	{
		Core.CurrentLayout = Core.ComputeLayout(ClientSize);
		return HitTest(p, out row, out col);
	}

	/// <summary>A button went down at p: its Hit event (HitStart), then, unless handled, the grid's own press.</summary>
	internal void GridButtonDown(MouseButtons button, Point p, int flags)
	{
		if (CanFocus && !ContainsFocus)
			Focus();
		uint row, col;
		if (!HitCell(p, out row, out col) || (button == MouseButtons.Left && TrackStart(p)))
			return;
		pressButton = button;
		pressRow = dragRow = row;
		pressCol = dragCol = col;
		pressOnCurrent = Core.IsCurrentCell(row, col);
		pressHandled = Core.ButtonHitHook(button, row, col, row, col, p, flags, HitFlags(HitState.HitStart, row, col, flags));
		if (pressHandled)
			return;
		if (button == MouseButtons.Left)
			Core.CellPressed(row, col, flags);
		else if (button == MouseButtons.Middle && Core.Features != null && Core.Features.EnableIntelliMouse)
		{
			panning = true;
			panFrom = p;
		}
	}

	/// <summary>The mouse moved to p: with a button held, a Hit event (HitMove) for each new cell, then the grid's drag selection.</summary>
	internal void GridMouseMove(Point p, int flags)
	{
		if (panning)
		{
			Pan(p);
			return;
		}
		uint row, col;
		if (pressButton == MouseButtons.None || !HitCell(p, out row, out col) || (row == dragRow && col == dragCol))
			return;
		dragRow = row;
		dragCol = col;
		if (Core.ButtonHitHook(pressButton, pressRow, pressCol, row, col, p, flags, HitFlags(HitState.HitMove, row, col, flags)) || pressHandled)
			return;
		if (pressButton == MouseButtons.Left)
			Core.CellDragged(pressRow, pressCol, row, col);
	}

	/// <summary>
	/// The button came up at p: its Hit event (HitEnd); over the cell it went down on, its Clicked
	/// event, then, unless either was handled, the grid's own click.
	/// </summary>
	internal void GridButtonUp(MouseButtons button, Point p, int flags)
	{
		if (button == MouseButtons.Middle)
			panning = false;
		if (button == MouseButtons.Left && TrackEnd(p))
			return;
		if (button != pressButton)
			return;
		pressButton = MouseButtons.None;
		uint row, col;
		bool onCell = HitCell(p, out row, out col);
		if (!onCell)
		{
			row = dragRow;
			col = dragCol;
		}
		Core.ButtonHitHook(button, pressRow, pressCol, row, col, p, flags, HitFlags(HitState.HitEnd, row, col, flags));
		if (!onCell || row != pressRow || col != pressCol)
			return;
		if (Core.ButtonClickedHook(button, row, col, flags, p) || pressHandled)
			return;
		if (button == MouseButtons.Left)
			Core.CellClicked(row, col, pressOnCurrent);
	}

	/// <summary>A double click at p: its DblClk event, then, unless handled, the grid's own double click.</summary>
	internal void GridButtonDblClk(MouseButtons button, Point p, int flags)
	{
		pressButton = MouseButtons.None;
		uint row, col;
		if (!HitCell(p, out row, out col))
			return;
		if (!Core.ButtonDblClkHook(button, row, col, flags, p) && button == MouseButtons.Left)
			Core.CellDblClicked(row, col);
	}

	/// <summary>The mouse wheel scrolls by rows, when the features enable it.</summary>
	internal void GridWheel(int delta)
	{
		GridFeatures f = Core.Features;
		if (f == null || !(f.EnableMouseWheel || f.EnableIntelliMouse) || delta == 0)
			return;
		long by = -(long)delta * Math.Max(1, SystemInformation.MouseWheelScrollLines) / 120;
		if (by == 0)
			by = delta > 0 ? -1 : 1;
		long top = Core.TopRow + by;
		if (by > 0)
			top = Math.Min(top, Math.Max(Core.TopRow, Core.MaxTopRow()));
		Core.ScrollRows(top, by > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement);
	}

	/// <summary>IntelliMouse panning: while the middle button is held, the grid scrolls a row (column) for each row height (column width) the mouse moves.</summary>
	void Pan(Point p)
	{
		int h = Math.Max(1, Core.M.DefaultRowHeight * Core.M.Zoom / 100), w = Math.Max(1, Core.M.DefaultColWidth * Core.M.Zoom / 100);
		int rows = (p.Y - panFrom.Y) / h, cols = (p.X - panFrom.X) / w;
		if (rows != 0)
		{
			Core.ScrollRows(Math.Min(Core.TopRow + rows, Math.Max(Core.TopRow, Core.MaxTopRow())), rows > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement);
			panFrom.Y += rows * h;
		}
		if (cols != 0)
		{
			Core.ScrollCols(Math.Min(Core.LeftCol + cols, Math.Max(Core.LeftCol, Core.MaxLeftCol())), cols > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement);
			panFrom.X += cols * w;
		}
	}

	#endregion

	#region Keys

	/// <summary>The grid's navigation keys come to the window rather than move the focus.</summary>
	protected override bool IsInputKey(Keys keyData)
	{
		if ((keyData & Keys.Alt) == 0 && IsGridKey(keyData & Keys.KeyCode))
			return true;
		return base.IsInputKey(keyData);
	}

	internal static bool IsGridKey(Keys code)
	{
		switch (code)
		{
			case Keys.Up:
			case Keys.Down:
			case Keys.Left:
			case Keys.Right:
			case Keys.PageUp:
			case Keys.PageDown:
			case Keys.Home:
			case Keys.End:
			case Keys.Tab:
			case Keys.Enter:
			case Keys.Escape:
				return true;
		}
		return false;
	}

	protected override bool ProcessKeyEventArgs(ref Message m)
	{
		BeginKeyMessage(m);
		try
		{
			return base.ProcessKeyEventArgs(ref m);
		}
		finally
		{
			EndKeyMessage();
		}
	}

	/// <summary>Takes the repeat count and flags of a key message (lParam) for ProcessKeys.</summary>
	internal void BeginKeyMessage(Message m)
	{
		long lParam = m.LParam.ToInt64();
		keyRepeat = Math.Max(1, (int)(lParam & 0xFFFF));
		keyFlags = (int)((lParam >> 16) & 0xFFFF);
	}

	internal void EndKeyMessage()
	{
		keyRepeat = 1;
		keyFlags = 0;
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);
		if (!e.Handled && GridKeyDown(e.KeyData))
			e.Handled = true;
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		base.OnKeyPress(e);
		if (!e.Handled && GridKeyChar(e.KeyChar))
			e.Handled = true;
	}

	protected override void OnKeyUp(KeyEventArgs e)
	{
		base.OnKeyUp(e);
		if (!e.Handled && GridKeyUp(e.KeyData))
			e.Handled = true;
	}

	static bool IsEditCommandKey(Keys keyData)
	{
		switch (keyData)
		{
			case Keys.Control | Keys.C:
			case Keys.Control | Keys.X:
			case Keys.Control | Keys.V:
			case Keys.Control | Keys.Z:
			case Keys.Control | Keys.Y:
			case Keys.Control | Keys.F:
			case Keys.Control | Keys.H:
			case Keys.Delete:
				return true;
		}
		return false;
	}

	/// <summary>
	/// A key went down (on the window or its editor): ProcessKeys first, then the edit commands
	/// (not while editing, when the editor has them), then the grid's keys. True when handled.
	/// </summary>
	internal bool GridKeyDown(Keys keyData)
	{
		bool alt = (keyData & Keys.Alt) != 0;
		if (Core.ProcessKeysHook(alt ? WM_SYSKEYDOWN : WM_KEYDOWN, (int)(keyData & Keys.KeyCode), keyRepeat, keyFlags))
			return true;
		if (!Core.Editing && IsEditCommandKey(keyData))
		{
			// Delete on a current cell that may not be edited, with nothing selected, clears nothing.
			if (keyData == Keys.Delete && Core.Selection.Count == 0 && Core.HasCurrentCell && !Core.CanEdit(Core.CurrentRow, Core.CurrentCol))
				return true;
			if (Core.ProcessEditCommandKey(keyData))
				return true;
		}
		return Core.ProcessGridKey(keyData);
	}

	/// <summary>A character was typed: ProcessKeys first, then, unless editing, it opens the current cell's editor.</summary>
	internal bool GridKeyChar(char c)
	{
		if (Core.ProcessKeysHook(WM_CHAR, c, keyRepeat, keyFlags))
			return true;
		return Core.ProcessGridChar(c);
	}

	internal bool GridKeyUp(Keys keyData)
	{
		return Core.ProcessKeysHook((keyData & Keys.Alt) != 0 ? WM_SYSKEYUP : WM_KEYUP, (int)(keyData & Keys.KeyCode), keyRepeat, keyFlags);
	}

	#endregion
}

/// <summary>
/// Stand-in for the engine's edit control (CGXEditControl): a borderless TextBox over the current
/// cell, hidden until editing starts. Its keys pass through the grid window first.
/// </summary>
internal class GXEditControl : GXCellEditor
{
	readonly GXGridWindow window;
	internal readonly TextBox Box;
	bool loading, shown;

	internal GXEditControl(GXGridWindow window)
	{
		this.window = window;
		Box = new EditBox(window);
		Box.BorderStyle = BorderStyle.None;
		Box.Visible = false;
		Box.TextChanged += delegate
		{
			Text = Box.Text;
			if (!loading && Core != null)
				Core.EditorTextChanged();
		};
		window.Controls.Add(Box);
	}

	void Load(string value)
	{
		loading = true;
		try
		{
			Box.Text = value;
			Text = value;
		}
		finally
		{
			loading = false;
		}
	}

	internal override void Init(uint row, uint col, string value)
	{
		Row = row;
		Col = col;
		Load(value);
	}

	internal override void Activate(Rectangle rect)
	{
		if (!shown)
		{
			Load(Core.CellValue(Row, Col));
			Box.SelectAll();
			shown = true;
		}
		Place(rect);
		if (Box.CanFocus)
			Box.Focus();
	}

	internal override void Deactivate()
	{
		shown = false;
		bool focused = Box.Focused;
		Box.Visible = false;
		if (focused && window.CanFocus)
			window.Focus();
	}

	internal override void Place(Rectangle rect)
	{
		if (!shown)
			return;
		if (rect.IsEmpty)
		{
			if (Box.Focused && window.CanFocus)
				window.Focus();
			Box.Visible = false;
			return;
		}
		Box.Bounds = new Rectangle(rect.X + 2, rect.Y + 2, Math.Max(1, rect.Width - 4), Math.Max(1, rect.Height - 4));
		Box.Visible = true;
	}

	internal override void TypeChars(string chars)
	{
		Box.SelectedText = chars;
	}

	internal override string GetText()
	{
		return Box.Text;
	}

	/// <summary>The TextBox: the grid's keys reach it (and the grid window) instead of moving the focus.</summary>
	class EditBox : TextBox
	{
		readonly GXGridWindow window;

		internal EditBox(GXGridWindow window)
		{
			this.window = window;
		}

		protected override bool IsInputKey(Keys keyData)
		{
			if ((keyData & Keys.Alt) == 0 && GXGridWindow.IsGridKey(keyData & Keys.KeyCode))
				return true;
			return base.IsInputKey(keyData);
		}

		protected override bool ProcessKeyEventArgs(ref Message m)
		{
			window.BeginKeyMessage(m);
			try
			{
				return base.ProcessKeyEventArgs(ref m);
			}
			finally
			{
				window.EndKeyMessage();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!e.Handled && window.GridKeyDown(e.KeyData))
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!e.Handled && window.GridKeyChar(e.KeyChar))
				e.Handled = true;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (!e.Handled && window.GridKeyUp(e.KeyData))
				e.Handled = true;
		}
	}
}
