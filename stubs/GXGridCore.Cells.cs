// Stand-in for the native grid engine's current cell, its editing and the selection (part of
// CGXGridCore): it moves the current cell, opens, ends and cancels the edit of the cell's value in
// the cell's editor control, stores the edited text as the cell's value, keeps the selected ranges
// and scrolls the current cell into view, calling a hook at each step.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cyrodor.Grid;

/// <summary>
/// The control that edits the current cell: the window's text box (GXEditControl), or one that
/// GetCellEditorHook supplies for the cell.
/// </summary>
internal abstract class GXCellEditor : GXControl
{
	internal GXGridCore Core;

	/// <summary>The cell became current: its value is loaded into the control.</summary>
	internal abstract void Init(uint row, uint col, string value);

	/// <summary>
	/// Editing starts: the control is shown over rect (window coordinates) and takes the focus. When
	/// it is already shown, it keeps its text.
	/// </summary>
	internal abstract void Activate(Rectangle rect);

	/// <summary>Editing ended or was cancelled.</summary>
	internal abstract void Deactivate();

	/// <summary>The cell moved in the window; an empty rect when it is out of view.</summary>
	internal abstract void Place(Rectangle rect);

	/// <summary>Characters typed on the cell that started the edit.</summary>
	internal abstract void TypeChars(string chars);

	/// <summary>The text the control holds.</summary>
	internal abstract string GetText();

	/// <summary>The cell's value is loaded again, the cell staying current (an edit cancelled or transferred back).</summary>
	internal virtual void Reload(string value)
	{
		Init(Row, Col, value);
	}

	/// <summary>The current cell moved to another cell.</summary>
	internal virtual void Leave()
	{
	}

	/// <summary>The grid has no current cell any more (ResetCurrentCell).</summary>
	internal virtual void Reset()
	{
	}
}

internal unsafe partial class GXGridCore
{
	// Activation flags of the param (GX_CAFOCUS_*): when the current cell's editor opens.
	const int ActivateOnClickInText = 1, ActivateOnClick = 2, ActivateOnSetCurrentCell = 4, ActivateOnDoubleClick = 8;

	internal uint CurrentRow, CurrentCol;
	internal bool HasCurrentCell;
	internal List<Range> Selection = new List<Range>();
	// The editor of the current cell, open while Editing; Modified once its text changed.
	internal GXCellEditor Editor;
	internal bool Editing, Modified;
	// The current cell's text while StoreCurrentCell is raised for it, before it is stored; else null.
	internal string StoringText;
	// Where a Shift selection starts, and the range it has built so far.
	internal uint AnchorRow, AnchorCol;
	Range extending;
	bool frameHidden;

	/// <summary>True while the current cell's frame is not drawn: always, when the param says so (1), else as set.</summary>
	internal bool HideCurrentCellFrame
	{
		get { return frameHidden || (ParamPtr != null && Module1.GetHideCurrentCell(ParamPtr) == (int)HideCellMode.Always); }
		set { frameHidden = value; }
	}

	internal bool IsCurrentCell(uint row, uint col)
	{
		return HasCurrentCell && (row == uint.MaxValue || row == CurrentRow) && (col == uint.MaxValue || col == CurrentCol);
	}

	internal bool IsSelected(uint row, uint col)
	{
		foreach (Range r in Selection)
			if (r.IsTable || (r.IsRows && row >= r.Top && row <= r.Bottom) || (r.IsCols && col >= r.Left && col <= r.Right)
				|| (r.IsCells && r.IsCellInRange(row, col)))
				return true;
		return false;
	}

	/// <summary>Keeps the current cell inside the grid after rows or columns went away.</summary>
	void ClampCurrentCell()
	{
		if (HasCurrentCell && (CurrentRow > M.RowCount || CurrentCol > M.ColCount))
		{
			CloseEditor();
			if (Editor != null)
				Editor.Reset();
			Editor = null;
			HasCurrentCell = false;
		}
	}

	#region Cells

	internal uint FirstRow { get { return M.HeaderRows + 1; } }
	internal uint FirstCol { get { return M.HeaderCols + 1; } }

	bool RowShown(uint row) { return row >= FirstRow && row <= M.RowCount && GetRowHeight(row) > 0; }
	bool ColShown(uint col) { return col >= FirstCol && col <= M.ColCount && GetColWidth(col) > 0; }

	/// <summary>
	/// The row count shown rows away from row (below it for a positive count, above for a negative
	/// one), or the last shown row the grid has that way.
	/// </summary>
	uint StepRow(uint row, int count)
	{
		uint r = row;
		for (long next = row; count != 0; )
		{
			next += Math.Sign(count);
			if (next < FirstRow || next > M.RowCount)
				break;
			if (!RowShown((uint)next))
				continue;
			r = (uint)next;
			count -= Math.Sign(count);
		}
		return r;
	}

	uint StepCol(uint col, int count)
	{
		uint c = col;
		for (long next = col; count != 0; )
		{
			next += Math.Sign(count);
			if (next < FirstCol || next > M.ColCount)
				break;
			if (!ColShown((uint)next))
				continue;
			c = (uint)next;
			count -= Math.Sign(count);
		}
		return c;
	}

	/// <summary>The cell's value as stored for it or inherited, "" when it has none.</summary>
	internal string CellValue(uint row, uint col)
	{
		GXStyle s = ComposeStyleRowCol(row, col);
		return s.IncludeValue && s.Value != null ? s.Value : "";
	}

	/// <summary>Stores text as the cell's value through StoreStyleRowCol, as one command.</summary>
	internal bool StoreValue(uint row, uint col, string text)
	{
		GXStyle s = new GXStyle();
		s.Value = text;
		return StoreStyleRowCol(row, col, s, CellModifyType.Override);
	}

	/// <summary>
	/// Whether the cell's value may be edited: the grid is not read-only, the cell is enabled (a style
	/// without Enabled counts as enabled), not read-only while the param locks read-only cells, and
	/// not a push button.
	/// </summary>
	internal bool CanEdit(uint row, uint col)
	{
		if (M.ReadOnly || row < FirstRow || col < FirstCol || row > M.RowCount || col > M.ColCount)
			return false;
		GXStyle s = ComposeStyleRowCol(row, col);
		return (s.Enabled || !s.Includes(GXStyleAttribute.Enabled)) && !(s.ReadOnly && Param.LockReadOnly) && s.Control != (ushort)ControlType.Button;
	}

	internal bool IsButton(uint row, uint col)
	{
		return row >= FirstRow && col >= FirstCol && ComposeStyleRowCol(row, col).Control == (ushort)ControlType.Button;
	}

	#endregion

	#region Current cell

	/// <summary>
	/// Makes (row, col) current: the edit of the old cell is ended (ValidateCell, EndEditing and
	/// StoreCurrentCell), LeftCell is raised (its Refresh says whether the whole grid or only the two
	/// cells repaint), then InitCurrentCell, the cell is scrolled into view and MovedCurrentCell is
	/// raised. False when the cell is not in the grid or the old cell's edit could not end.
	/// </summary>
	internal bool MoveTo(uint row, uint col, ScrollEventType scroll)
	{
		if (!RowShown(row) || !ColShown(col))
			return false;
		Range covered = GetCoveredCell(row, col);
		if (covered != null)
		{
			row = covered.Top;
			col = covered.Left;
		}
		if (IsCurrentCell(row, col))
		{
			ScrollInView(row, col, scroll);
			return true;
		}
		bool refresh = true;
		if (HasCurrentCell)
		{
			if (!EndEditing())
				return false;
			refresh = LeftCellHook(CurrentRow, CurrentCol, row, col);
			InvalidateCell(CurrentRow, CurrentCol);
			if (Editor != null)
				Editor.Leave();
		}
		CurrentRow = row;
		CurrentCol = col;
		HasCurrentCell = true;
		Editor = EditorFor(row, col);
		InitCurrentCellHook(row, col);
		if (Editor != null)
			Editor.Init(row, col, CellValue(row, col));
		ScrollInView(row, col, scroll);
		if (refresh)
			Redraw(RedrawFlags.Invalidate);
		else
			InvalidateCell(row, col);
		MovedCurrentCellHook(row, col);
		if ((ActivationFlags() & ActivateOnSetCurrentCell) != 0)
			StartEditing(null);
		return true;
	}

	int ActivationFlags()
	{
		return ParamPtr != null ? Module1.GetActivateCellFlags(ParamPtr) : ActivateOnClickInText;
	}

	GXCellEditor EditorFor(uint row, uint col)
	{
		GXCellEditor editor = GetCellEditorHook(row, col);
		if (editor == null && Window != null)
			editor = Window.EditControl;
		if (editor != null)
			editor.Core = this;
		return editor;
	}

	/// <summary>
	/// Moves the current cell n cells (PgUp and PgDown: n pages) in a direction, passing over
	/// hidden rows and columns and staying inside the grid; without a current cell the first cell
	/// becomes current. extend stretches the selection from its anchor to the new cell; otherwise,
	/// when select is set, the selection is cleared and the anchor moves with the cell.
	/// </summary>
	internal bool MoveCurrentCell(DirectionType direction, int n, bool extend, bool select)
	{
		uint first = StepRow(FirstRow - 1, 1), firstCol = StepCol(FirstCol - 1, 1);
		if (!RowShown(first) || !ColShown(firstCol))
			return false;
		n = Math.Max(1, n);
		uint row = HasCurrentCell ? CurrentRow : first, col = HasCurrentCell ? CurrentCol : firstCol;
		Range covered = HasCurrentCell ? GetCoveredCell(row, col) : null;
		int page = (Param == null || Param.ExcelLikeScrolling) ? Math.Max(1, RowsThatFit(TopRow, RowArea())) : 1;
		ScrollEventType scroll = ScrollEventType.SmallIncrement;
		if (HasCurrentCell)
		{
			switch (direction)
			{
				case DirectionType.Up:
					row = StepRow(row, -n);
					scroll = ScrollEventType.SmallDecrement;
					break;
				case DirectionType.Down:
					row = StepRow(covered != null ? covered.Bottom : row, n);
					break;
				case DirectionType.Left:
					col = StepCol(col, -n);
					scroll = ScrollEventType.SmallDecrement;
					break;
				case DirectionType.Right:
					col = StepCol(covered != null ? covered.Right : col, n);
					break;
				case DirectionType.PgUp:
					row = StepRow(row, -n * page);
					scroll = ScrollEventType.LargeDecrement;
					break;
				case DirectionType.PgDown:
					row = StepRow(row, n * page);
					scroll = ScrollEventType.LargeIncrement;
					break;
			}
		}
		switch (direction)
		{
			case DirectionType.Top:
				row = first;
				scroll = ScrollEventType.First;
				break;
			case DirectionType.Bottom:
				row = StepRow(M.RowCount + 1, -1);
				scroll = ScrollEventType.Last;
				break;
			case DirectionType.MostLeft:
				col = firstCol;
				scroll = ScrollEventType.First;
				break;
			case DirectionType.MostRight:
				col = StepCol(M.ColCount + 1, -1);
				scroll = ScrollEventType.Last;
				break;
			case DirectionType.TopLeft:
				row = first;
				col = firstCol;
				scroll = ScrollEventType.First;
				break;
			case DirectionType.BottomRight:
				row = StepRow(M.RowCount + 1, -1);
				col = StepCol(M.ColCount + 1, -1);
				scroll = ScrollEventType.Last;
				break;
		}
		if (HasCurrentCell && row == CurrentRow && col == CurrentCol)
			return false;
		extend &= HasCurrentCell;
		if (extend)
			SetCellAnchor();
		uint anchorRow = AnchorRow, anchorCol = AnchorCol;
		if (!MoveTo(row, col, scroll))
			return false;
		if (extend)
		{
			AnchorRow = anchorRow;
			AnchorCol = anchorCol;
			Extend(Range.Cells(anchorRow, anchorCol, CurrentRow, CurrentCol));
		}
		else if (select)
			Unselect(CurrentRow, CurrentCol);
		return true;
	}

	/// <summary>Ends the edit (saving and validating, or reloading the cell's value), then redraws and focuses as asked.</summary>
	internal bool TransferCurrentCell(bool saveAndValidate, RedrawFlags redraw, bool setFocus)
	{
		if (!HasCurrentCell)
			return false;
		bool done = true;
		if (saveAndValidate)
			done = EndEditing();
		else if (Editor != null)
		{
			Editor.Reload(CellValue(CurrentRow, CurrentCol));
			if (Editing)
				Editor.Activate(CellWindowRect(CurrentRow, CurrentCol));
			Modified = false;
		}
		Redraw(redraw);
		if (setFocus && Window != null && Window.CanFocus && !Editing)
			Window.Focus();
		return done;
	}

	/// <summary>
	/// No cell is current any more. An open edit ends first: its value is stored when ValidateCell
	/// and EndEditing accept it, and dropped when they do not.
	/// </summary>
	internal void ResetCurrentCell(RedrawFlags redraw)
	{
		if (!HasCurrentCell)
			return;
		if (!EndEditing())
			CloseEditor();
		if (Editor != null)
			Editor.Reset();
		Editor = null;
		HasCurrentCell = false;
		CurrentRow = CurrentCol = 0;
		Redraw(redraw);
	}

	#endregion

	#region Editing

	/// <summary>
	/// Opens the current cell's editor when the cell may be edited and StartEditing allows it;
	/// typed, when given, is typed into it. True while editing.
	/// </summary>
	internal bool StartEditing(string typed)
	{
		if (Editing)
			return true;
		if (!HasCurrentCell || Editor == null || !CanEdit(CurrentRow, CurrentCol))
			return false;
		if (!StartEditingHook(CurrentRow, CurrentCol))
			return false;
		ScrollInView(CurrentRow, CurrentCol, ScrollEventType.SmallIncrement);
		Editing = true;
		Modified = false;
		Editor.Activate(CellWindowRect(CurrentRow, CurrentCol));
		if (!string.IsNullOrEmpty(typed))
			Editor.TypeChars(typed);
		Redraw(RedrawFlags.Invalidate);
		return true;
	}

	/// <summary>The editor's text changed while editing: ModifyCell.</summary>
	internal void EditorTextChanged()
	{
		if (!Editing)
			return;
		Modified = true;
		ModifyCellHook(CurrentRow, CurrentCol);
	}

	/// <summary>
	/// Ends the edit: a modified text is validated (ValidateCell), EndEditing is raised with it,
	/// and when both accept it the editor closes and, when StoreCurrentCell allows it, the text
	/// (as EndEditing left it) is stored as the cell's value. False, with the editor left open,
	/// when either refuses.
	/// </summary>
	internal bool EndEditing()
	{
		if (!Editing)
			return true;
		uint row = CurrentRow, col = CurrentCol;
		string text = Editor.GetText();
		if (Modified && !ValidateCellHook(row, col))
		{
			Editor.Activate(CellWindowRect(row, col));
			return false;
		}
		string before = text;
		if (!EndEditingHook(row, col, ref text))
		{
			Editor.Activate(CellWindowRect(row, col));
			return false;
		}
		bool modified = Modified || text != before;
		CloseEditor();
		StoringText = text ?? "";
		bool store = modified && StoreCurrentCellHook(row, col);
		StoringText = null;
		if (store)
			StoreValue(row, col, text ?? "");
		Redraw(RedrawFlags.Invalidate);
		return true;
	}

	/// <summary>Esc: CancelEditing may refuse; otherwise the editor closes, the value unchanged, and CanceledEditing follows.</summary>
	internal bool CancelEditing()
	{
		if (!Editing)
			return false;
		uint row = CurrentRow, col = CurrentCol;
		if (!CancelEditingHook(row, col))
			return false;
		CloseEditor();
		Editor.Reload(CellValue(row, col));
		CanceledEditingHook(row, col);
		Redraw(RedrawFlags.Invalidate);
		return true;
	}

	void CloseEditor()
	{
		if (Editing && Editor != null)
			Editor.Deactivate();
		Editing = false;
		Modified = false;
	}

	/// <summary>Moves the open editor with its cell, after a scroll or a resize.</summary>
	internal void PlaceEditor()
	{
		if (Editing && Editor != null)
			Editor.Place(CellWindowRect(CurrentRow, CurrentCol));
	}

	#endregion

	#region Mouse and keys

	/// <summary>The left button went down on a cell or header: the current cell and the selection follow, as the param allows.</summary>
	internal void CellPressed(uint row, uint col, int keyFlags)
	{
		bool shift = (keyFlags & (int)KeyType.Shift) != 0, ctrl = (keyFlags & (int)KeyType.Control) != 0;
		bool keep = ctrl && CanSelect(CellSelections.SelectMultiple);
		if (row < FirstRow || col < FirstCol)
		{
			bool stretch = shift && CanSelect(CellSelections.SelectShift);
			Range header = HeaderRange(row, col, stretch ? AnchorRow : row, stretch ? AnchorCol : col);
			if (header == null)
				return;
			if (!stretch)
			{
				if (!keep)
					Selection.Clear();
				extending = null;
				AnchorRow = row;
				AnchorCol = col;
			}
			Extend(header);
			return;
		}
		if (shift && HasCurrentCell && CanSelect(CellSelections.SelectShift) && CanSelect(CellSelections.SelectCell))
		{
			SetCellAnchor();
			Extend(Range.Cells(AnchorRow, AnchorCol, row, col));
			return;
		}
		if (!MoveTo(row, col, ScrollEventType.SmallIncrement))
			return;
		if (keep)
		{
			extending = null;
			AnchorRow = CurrentRow;
			AnchorCol = CurrentCol;
		}
		else
			Unselect(CurrentRow, CurrentCol);
	}

	/// <summary>A Shift selection of cells starts where the last one did, else at the current cell.</summary>
	void SetCellAnchor()
	{
		if (extending != null && extending.IsCells)
			return;
		AnchorRow = CurrentRow;
		AnchorCol = CurrentCol;
	}

	/// <summary>The left button was dragged from (row, col) to (toRow, toCol): the selection stretches over them.</summary>
	internal void CellDragged(uint row, uint col, uint toRow, uint toCol)
	{
		if (row < FirstRow || col < FirstCol)
		{
			Range header = HeaderRange(row, col, toRow, toCol);
			if (header != null)
				Extend(header);
		}
		else if (toRow >= FirstRow && toCol >= FirstCol && CanSelect(CellSelections.SelectCell) && IsCurrentCell(row, col))
		{
			AnchorRow = row;
			AnchorCol = col;
			if (toRow == row && toCol == col && extending != null)
			{
				Selection.Remove(extending);
				extending = null;
				Redraw(RedrawFlags.Invalidate);
			}
			else if (toRow != row || toCol != col)
				Extend(Range.Cells(row, col, toRow, toCol));
		}
	}

	/// <summary>A click on a cell (not handled by its Clicked event): a push button reports ClickedButtonRowCol; the editor opens as the param's activation flags say.</summary>
	internal void CellClicked(uint row, uint col, bool wasCurrent)
	{
		if (!IsCurrentCell(row, col))
			return;
		if (IsButton(row, col))
		{
			ClickedButtonHook(row, col);
			return;
		}
		int flags = ActivationFlags();
		// Taken as a click in the text: a second click on the current cell while it holds a value.
		if ((flags & ActivateOnClick) != 0 || ((flags & ActivateOnClickInText) != 0 && wasCurrent && CellValue(row, col).Length > 0))
			StartEditing(null);
	}

	internal void CellDblClicked(uint row, uint col)
	{
		if (IsCurrentCell(row, col) && (ActivationFlags() & ActivateOnDoubleClick) != 0)
			StartEditing(null);
	}

	/// <summary>
	/// The grid's own keys: the arrows, PgUp, PgDown, Home and End move the current cell (with Ctrl
	/// to the grid's edges, with Shift stretching the selection as the param allows); Tab and Enter
	/// end the edit and move right and down (with Shift left and up); Esc cancels the edit. While
	/// editing, Left, Right, Home and End belong to the editor. False when the key is not the grid's.
	/// </summary>
	internal bool ProcessGridKey(Keys keyData)
	{
		bool shift = (keyData & Keys.Shift) != 0, ctrl = (keyData & Keys.Control) != 0;
		if ((keyData & Keys.Alt) != 0)
			return false;
		bool extend = shift && CanSelect(CellSelections.SelectKeyboard) && CanSelect(CellSelections.SelectCell);
		switch (keyData & Keys.KeyCode)
		{
			case Keys.Up:
				MoveCurrentCell(ctrl ? DirectionType.Top : DirectionType.Up, 1, extend, true);
				return true;
			case Keys.Down:
				MoveCurrentCell(ctrl ? DirectionType.Bottom : DirectionType.Down, 1, extend, true);
				return true;
			case Keys.Left:
				if (Editing)
					return false;
				MoveCurrentCell(ctrl ? DirectionType.MostLeft : DirectionType.Left, 1, extend, true);
				return true;
			case Keys.Right:
				if (Editing)
					return false;
				MoveCurrentCell(ctrl ? DirectionType.MostRight : DirectionType.Right, 1, extend, true);
				return true;
			case Keys.PageUp:
				MoveCurrentCell(DirectionType.PgUp, 1, extend, true);
				return true;
			case Keys.PageDown:
				MoveCurrentCell(DirectionType.PgDown, 1, extend, true);
				return true;
			case Keys.Home:
				if (Editing)
					return false;
				MoveCurrentCell(ctrl ? DirectionType.TopLeft : DirectionType.MostLeft, 1, extend, true);
				return true;
			case Keys.End:
				if (Editing)
					return false;
				MoveCurrentCell(ctrl ? DirectionType.BottomRight : DirectionType.MostRight, 1, extend, true);
				return true;
			case Keys.Tab:
				if (EndEditing())
					MoveCurrentCell(shift ? DirectionType.Left : DirectionType.Right, 1, false, true);
				return true;
			case Keys.Enter:
				if (EndEditing())
					MoveCurrentCell(shift ? DirectionType.Up : DirectionType.Down, 1, false, true);
				return true;
			case Keys.Escape:
				if (!Editing)
					return false;
				CancelEditing();
				return true;
		}
		return false;
	}

	/// <summary>A character typed on the current cell (not while editing) opens its editor with it.</summary>
	internal bool ProcessGridChar(char c)
	{
		if (Editing || char.IsControl(c) || !HasCurrentCell)
			return false;
		StartEditing(c.ToString());
		return true;
	}

	#endregion

	#region Selection

	internal bool CanSelect(CellSelections flag)
	{
		return ParamPtr == null || Module1.IsSelectionEnabled(ParamPtr, (ushort)flag) == 1;
	}

	/// <summary>The rows, columns or table that a header press (row, col) dragged to (toRow, toCol) selects, as the param allows.</summary>
	Range HeaderRange(uint row, uint col, uint toRow, uint toCol)
	{
		if (row < FirstRow && col < FirstCol)
			return CanSelect(CellSelections.SelectTable) ? Range.Table() : null;
		if (col < FirstCol)
			return CanSelect(CellSelections.SelectRow) && row <= M.RowCount ? Range.Rows(row, Math.Max(FirstRow, Math.Min(toRow, M.RowCount))) : null;
		return CanSelect(CellSelections.SelectCol) && col <= M.ColCount ? Range.Cols(col, Math.Max(FirstCol, Math.Min(toCol, M.ColCount))) : null;
	}

	/// <summary>Replaces the range being stretched by range.</summary>
	void Extend(Range range)
	{
		if (extending != null)
			Selection.Remove(extending);
		extending = range;
		Selection.Add(range);
		Redraw(RedrawFlags.Invalidate);
	}

	/// <summary>Clears the selection; (row, col) anchors the next Shift selection.</summary>
	void Unselect(uint row, uint col)
	{
		bool had = Selection.Count > 0;
		Selection.Clear();
		extending = null;
		AnchorRow = row;
		AnchorCol = col;
		if (had)
			Redraw(RedrawFlags.Invalidate);
	}

	/// <summary>Selects the range, or takes its cells out of the selected ranges.</summary>
	internal void SelectRange(Range range, bool select, RedrawFlags redraw)
	{
		if (range == null || !range.IsValid)
			return;
		extending = null;
		if (select)
		{
			if (!Selection.Exists(s => s.Equals(range)))
				Selection.Add((Range)range.Clone());
		}
		else
		{
			List<Range> kept = new List<Range>();
			foreach (Range s in Selection)
				kept.AddRange(Subtract(s, range));
			Selection = kept;
		}
		Redraw(redraw);
	}

	/// <summary>
	/// What is left of range s with the cells of r taken out: whole rows (columns) of a row
	/// (column) range or the table stay rows (columns), the rest become cell ranges.
	/// </summary>
	List<Range> Subtract(Range s, Range r)
	{
		List<Range> rest = new List<Range>();
		if (r.IsTable)
			return rest;
		uint t, l, b, rt, t2, l2, b2, r2;
		if (!CellBounds(s, out t, out l, out b, out rt) || !CellBounds(r, out t2, out l2, out b2, out r2)
			|| b2 < t || t2 > b || r2 < l || l2 > rt)
		{
			rest.Add(s);
			return rest;
		}
		if (s.IsCols)
		{
			if (l < l2)
				rest.Add(Range.Cols(l, l2 - 1));
			if (rt > r2)
				rest.Add(Range.Cols(r2 + 1, rt));
			uint left = Math.Max(l, l2), right = Math.Min(rt, r2);
			if (t < t2)
				rest.Add(Range.Cells(t, left, t2 - 1, right));
			if (b > b2)
				rest.Add(Range.Cells(b2 + 1, left, b, right));
			return rest;
		}
		bool rows = s.IsRows || s.IsTable;
		if (t < t2)
			rest.Add(rows ? Range.Rows(t, t2 - 1) : Range.Cells(t, l, t2 - 1, rt));
		if (b > b2)
			rest.Add(rows ? Range.Rows(b2 + 1, b) : Range.Cells(b2 + 1, l, b, rt));
		uint top = Math.Max(t, t2), bottom = Math.Min(b, b2);
		if (l < l2)
			rest.Add(Range.Cells(top, l, bottom, l2 - 1));
		if (rt > r2)
			rest.Add(Range.Cells(top, r2 + 1, bottom, rt));
		return rest;
	}

	/// <summary>
	/// The rows with a selected cell, in order; rangeRowsOnly keeps only whole selected rows (row
	/// ranges or the table); considerCurrentCell adds the current cell's row.
	/// </summary>
	internal uint[] SelectedRows(bool rangeRowsOnly, bool considerCurrentCell)
	{
		SortedSet<uint> rows = new SortedSet<uint>();
		foreach (Range s in Selection)
		{
			if (rangeRowsOnly && !s.IsRows && !s.IsTable)
				continue;
			uint t, l, b, r;
			if (CellBounds(s, out t, out l, out b, out r))
				for (uint i = Math.Max(t, FirstRow); i <= b; i++)
					rows.Add(i);
		}
		if (considerCurrentCell && !rangeRowsOnly && HasCurrentCell)
			rows.Add(CurrentRow);
		return new List<uint>(rows).ToArray();
	}

	/// <summary>The columns with a selected cell, in order, as SelectedRows.</summary>
	internal uint[] SelectedCols(bool rangeColsOnly, bool considerCurrentCell)
	{
		SortedSet<uint> cols = new SortedSet<uint>();
		foreach (Range s in Selection)
		{
			if (rangeColsOnly && !s.IsCols && !s.IsTable)
				continue;
			uint t, l, b, r;
			if (CellBounds(s, out t, out l, out b, out r))
				for (uint i = Math.Max(l, FirstCol); i <= r; i++)
					cols.Add(i);
		}
		if (considerCurrentCell && !rangeColsOnly && HasCurrentCell)
			cols.Add(CurrentCol);
		return new List<uint>(cols).ToArray();
	}

	#endregion

	#region Scrolling

	/// <summary>The window's height for the scrolling rows: below the header and frozen rows.</summary>
	internal int RowArea()
	{
		if (Window == null)
			return 0;
		int h = Window.CellArea.Height;
		for (uint r = 0; r <= Math.Min(M.FrozenRows, M.RowCount); r++)
			h -= GetRowHeight(r);
		return h;
	}

	internal int ColArea()
	{
		if (Window == null)
			return 0;
		int w = Window.CellArea.Width;
		for (uint c = 0; c <= Math.Min(M.FrozenCols, M.ColCount); c++)
			w -= GetColWidth(c);
		return w;
	}

	/// <summary>How many rows from row on fit whole into height.</summary>
	internal int RowsThatFit(uint row, int height)
	{
		int n = 0;
		for (uint r = Math.Max(row, M.FrozenRows + 1); r <= M.RowCount && (height -= GetRowHeight(r)) >= 0; r++)
			n++;
		return n;
	}

	internal int ColsThatFit(uint col, int width)
	{
		int n = 0;
		for (uint c = Math.Max(col, M.FrozenCols + 1); c <= M.ColCount && (width -= GetColWidth(c)) >= 0; c++)
			n++;
		return n;
	}

	/// <summary>The last TopRow that still fills the window: the rows from it to the end fit.</summary>
	internal uint MaxTopRow()
	{
		uint top = Math.Max(M.FrozenRows + 1, M.RowCount);
		for (int h = RowArea() - GetRowHeight(top); top > M.FrozenRows + 1 && h - GetRowHeight(top - 1) >= 0; top--)
			h -= GetRowHeight(top - 1);
		return top;
	}

	internal uint MaxLeftCol()
	{
		uint left = Math.Max(M.FrozenCols + 1, M.ColCount);
		for (int w = ColArea() - GetColWidth(left); left > M.FrozenCols + 1 && w - GetColWidth(left - 1) >= 0; left--)
			w -= GetColWidth(left - 1);
		return left;
	}

	/// <summary>Scrolls so that row is the first scrolling row shown, and raises VerticalScroll when it moved.</summary>
	internal bool ScrollRows(long top, ScrollEventType type)
	{
		uint min = M.FrozenRows + 1, max = Math.Max(min, M.RowCount);
		uint row = (uint)Math.Max(min, Math.Min(top, max));
		if (row == TopRow)
			return false;
		ScrollEventArgs e = new ScrollEventArgs(type, (int)TopRow, (int)row, ScrollOrientation.VerticalScroll);
		TopRow = row;
		Scrolled();
		VScrollHook(e);
		return true;
	}

	/// <summary>Scrolls so that col is the first scrolling column shown, and raises HorizontalScroll when it moved.</summary>
	internal bool ScrollCols(long left, ScrollEventType type)
	{
		uint min = M.FrozenCols + 1, max = Math.Max(min, M.ColCount);
		uint col = (uint)Math.Max(min, Math.Min(left, max));
		if (col == LeftCol)
			return false;
		ScrollEventArgs e = new ScrollEventArgs(type, (int)LeftCol, (int)col, ScrollOrientation.HorizontalScroll);
		LeftCol = col;
		Scrolled();
		HScrollHook(e);
		return true;
	}

	void Scrolled()
	{
		if (Window != null)
			CurrentLayout = ComputeLayout(Window.ClientSize);
		PlaceEditor();
		Redraw(RedrawFlags.Invalidate);
	}

	/// <summary>Scrolls by rows and columns until the cell lies whole inside the window (as far as it fits).</summary>
	internal void ScrollInView(uint row, uint col, ScrollEventType type)
	{
		if (Window == null)
			return;
		Range covered = GetCoveredCell(row, col);
		uint bottom = covered != null ? covered.Bottom : row, right = covered != null ? covered.Right : col;
		if (row > M.FrozenRows)
		{
			uint top = Math.Min(TopRow, row);
			int h = 0;
			for (uint r = top; r <= bottom; r++)
				h += GetRowHeight(r);
			for (int area = RowArea(); h > area && top < row; top++)
				h -= GetRowHeight(top);
			ScrollRows(top, top > TopRow ? Increment(type) : Decrement(type));
		}
		if (col > M.FrozenCols)
		{
			uint left = Math.Min(LeftCol, col);
			int w = 0;
			for (uint c = left; c <= right; c++)
				w += GetColWidth(c);
			for (int area = ColArea(); w > area && left < col; left++)
				w -= GetColWidth(left);
			ScrollCols(left, left > LeftCol ? Increment(type) : Decrement(type));
		}
	}

	static ScrollEventType Increment(ScrollEventType type)
	{
		return type == ScrollEventType.SmallDecrement ? ScrollEventType.SmallIncrement : type == ScrollEventType.LargeDecrement ? ScrollEventType.LargeIncrement : type;
	}

	static ScrollEventType Decrement(ScrollEventType type)
	{
		return type == ScrollEventType.SmallIncrement ? ScrollEventType.SmallDecrement : type == ScrollEventType.LargeIncrement ? ScrollEventType.LargeDecrement : type;
	}

	/// <summary>The cell's rectangle (a covered cell's whole range) in the window, empty when it is not shown.</summary>
	internal Rectangle CellWindowRect(uint row, uint col)
	{
		if (Window == null)
			return Rectangle.Empty;
		CurrentLayout = ComputeLayout(Window.ClientSize);
		Range covered = GetCoveredCell(row, col);
		if (covered != null)
			return CoveredRect(CurrentLayout, covered);
		if (!CurrentLayout.Shows(row, col))
			return Rectangle.Empty;
		Rectangle rect = CurrentLayout.CellRect(row, col);
		return rect.Width > 0 && rect.Height > 0 ? rect : Rectangle.Empty;
	}

	void InvalidateCell(uint row, uint col)
	{
		if (Window == null || LockCount > 0)
			return;
		Rectangle rect = CellWindowRect(row, col);
		if (!rect.IsEmpty)
			Window.Invalidate(rect);
	}

	#endregion

	#region Hooks

	// The engine tells its grid where the current cell goes and asks it along the way.
	internal virtual GXCellEditor GetCellEditorHook(uint row, uint col) { return null; }
	internal virtual void InitCurrentCellHook(uint row, uint col) { }
	internal virtual void MovedCurrentCellHook(uint row, uint col) { }
	internal virtual bool LeftCellHook(uint row, uint col, uint newRow, uint newCol) { return true; }
	internal virtual bool StoreCurrentCellHook(uint row, uint col) { return true; }
	internal virtual bool StartEditingHook(uint row, uint col) { return true; }
	internal virtual void ModifyCellHook(uint row, uint col) { }
	internal virtual bool ValidateCellHook(uint row, uint col) { return true; }
	internal virtual bool EndEditingHook(uint row, uint col, ref string value) { return true; }
	internal virtual bool CancelEditingHook(uint row, uint col) { return true; }
	internal virtual void CanceledEditingHook(uint row, uint col) { }
	internal virtual bool ProcessKeysHook(int message, int code, int repCnt, int flags) { return false; }
	internal virtual bool ButtonHitHook(MouseButtons button, uint row, uint col, uint dragRow, uint dragCol, Point point, int flags, int hitState) { return false; }
	internal virtual bool ButtonClickedHook(MouseButtons button, uint row, uint col, int flags, Point point) { return false; }
	internal virtual bool ButtonDblClkHook(MouseButtons button, uint row, uint col, int flags, Point point) { return false; }
	internal virtual bool ClickedButtonHook(uint row, uint col) { return false; }
	internal virtual void VScrollHook(ScrollEventArgs e) { }
	internal virtual void HScrollHook(ScrollEventArgs e) { }

	#endregion
}
