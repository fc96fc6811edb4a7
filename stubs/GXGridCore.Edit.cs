// Stand-in for the native grid engine's edit commands (part of CGXGridCore): clearing cells,
// copying a range of cells inside the grid, copying, cutting and pasting the selected cells as
// tab- and newline-separated text through the Windows Forms clipboard, undo and redo of the
// engine's commands, and find and replace through the find-replace dialog's stand-in.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cyrodor.Grid;

internal unsafe partial class GXGridCore
{
	GXFindReplaceDialog findReplaceDialog;

	#region Ranges

	/// <summary>
	/// The rows and columns of a range that lie inside the grid, header rows and columns left out;
	/// false when none do.
	/// </summary>
	internal bool CellBounds(Range range, out uint top, out uint left, out uint bottom, out uint right)
	{
		top = FirstRow;
		left = FirstCol;
		bottom = M.RowCount;
		right = M.ColCount;
		if (range == null || !range.IsValid)
			return false;
		if (range.IsCells || range.IsRows)
		{
			top = Math.Max(FirstRow, range.Top);
			bottom = Math.Min(range.Bottom, M.RowCount);
		}
		if (range.IsCells || range.IsCols)
		{
			left = Math.Max(FirstCol, range.Left);
			right = Math.Min(range.Right, M.ColCount);
		}
		return top <= bottom && left <= right;
	}

	/// <summary>The selected ranges, or the current cell when nothing is selected.</summary>
	internal List<Range> SelectedOrCurrent()
	{
		List<Range> ranges = new List<Range>(Selection);
		if (ranges.Count == 0 && HasCurrentCell)
			ranges.Add(Range.Cell(CurrentRow, CurrentCol));
		return ranges;
	}

	/// <summary>The range the clipboard commands work on: the last selected range, or the current cell.</summary>
	Range ClipboardRange()
	{
		List<Range> ranges = SelectedOrCurrent();
		return ranges.Count > 0 ? ranges[ranges.Count - 1] : null;
	}

	#endregion

	#region Clear and copy cells

	/// <summary>
	/// Clears the cells of the ranges as one command: their stored styles with their values when
	/// styleOrValue is true, else only their values. DeleteCellHook is asked for each cell that
	/// holds something; editableOnly passes over the cells that may not be edited.
	/// </summary>
	internal bool ClearCells(List<Range> ranges, bool styleOrValue, bool editableOnly, RedrawFlags redraw, CmdType cmd)
	{
		return Command(cmd, redraw, delegate
		{
			bool done = false;
			foreach (Range range in ranges)
			{
				uint top, left, bottom, right;
				if (!CellBounds(range, out top, out left, out bottom, out right))
					continue;
				for (uint r = top; r <= bottom; r++)
					for (uint c = left; c <= right; c++)
					{
						GXStyle cell;
						if (!M.Cells.TryGetValue(Key(r, c), out cell) || (!styleOrValue && !cell.IncludeValue)
							|| (editableOnly && !CanEdit(r, c)) || !DeleteCellHook(r, c))
							continue;
						if (styleOrValue)
							M.Cells.Remove(Key(r, c));
						else
						{
							M.Cells[Key(r, c)] = cell = cell.Clone();
							cell.IncludeValue = false;
						}
						done = true;
					}
			}
			return done;
		});
	}

	/// <summary>
	/// The Clear command on the selected cells (or the current cell), those that may be edited:
	/// ClearHook first.
	/// </summary>
	internal bool ClearSelection(bool styleOrValue)
	{
		List<Range> ranges = SelectedOrCurrent();
		if (ranges.Count == 0 || M.ReadOnly || !ClearHook(styleOrValue))
			return false;
		return ClearCells(ranges, styleOrValue, true, RedrawFlags.Invalidate, CmdType.Do);
	}

	/// <summary>
	/// Copies the stored styles of a range's cells so that its top-left cell lands on (row, col),
	/// as one command; cells that would fall outside the grid are left out.
	/// </summary>
	internal bool CopyCells(Range range, uint row, uint col, RedrawFlags redraw, CmdType cmd)
	{
		uint top, left, bottom, right;
		if (!CellBounds(range, out top, out left, out bottom, out right) || row == 0 || col == 0
			|| row > M.RowCount || col > M.ColCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			if (!StoreCopyCellsHook(range, row, col))
				return false;
			Dictionary<ulong, GXStyle> copies = new Dictionary<ulong, GXStyle>();
			for (uint r = top; r <= bottom && row + (r - top) <= M.RowCount; r++)
				for (uint c = left; c <= right && col + (c - left) <= M.ColCount; c++)
				{
					GXStyle s = StoredStyle(r, c);
					copies[Key(row + (r - top), col + (c - left))] = s != null ? s.Clone() : null;
				}
			foreach (KeyValuePair<ulong, GXStyle> kv in copies)
			{
				if (kv.Value == null)
					M.Cells.Remove(kv.Key);
				else
					M.Cells[kv.Key] = kv.Value;
			}
			return true;
		});
	}

	#endregion

	#region Clipboard

	/// <summary>The cells' values as drawn: a tab between cells, a newline after each row.</summary>
	internal string RangeText(Range range)
	{
		uint top, left, bottom, right;
		if (!CellBounds(range, out top, out left, out bottom, out right))
			return null;
		StringBuilder text = new StringBuilder();
		for (uint r = top; r <= bottom; r++)
		{
			for (uint c = left; c <= right; c++)
			{
				if (c > left)
					text.Append('\t');
				text.Append(CellValue(r, c));
			}
			text.Append("\r\n");
		}
		return text.ToString();
	}

	/// <summary>Puts the selected cells' text on the clipboard, after CopyHook.</summary>
	internal bool CopyToClipboard()
	{
		string text = RangeText(ClipboardRange());
		if (text == null || !CopyHook())
			return false;
		Clipboard.SetText(text);
		return true;
	}

	/// <summary>
	/// Puts the selected cells' text on the clipboard and clears the values of those that may be
	/// edited, after CutHook.
	/// </summary>
	internal bool CutToClipboard()
	{
		Range range = ClipboardRange();
		string text = RangeText(range);
		if (text == null || M.ReadOnly || !CutHook())
			return false;
		Clipboard.SetText(text);
		ClearCells(new List<Range> { range }, false, true, RedrawFlags.Invalidate, CmdType.Do);
		return true;
	}

	/// <summary>
	/// Writes the clipboard's text into the cells from the top-left of the selection (or the
	/// current cell) on, a row per line and a cell per tab, as one command; after PasteHook.
	/// Cells outside the grid, and cells that may not be edited, are left out.
	/// </summary>
	internal bool PasteFromClipboard()
	{
		Range range = Selection.Count > 0 ? Selection[Selection.Count - 1] : HasCurrentCell ? Range.Cell(CurrentRow, CurrentCol) : null;
		uint top, left, bottom, right;
		if (!CellBounds(range, out top, out left, out bottom, out right) || M.ReadOnly || !Clipboard.ContainsText())
			return false;
		string[] lines = Clipboard.GetText().Replace("\r\n", "\n").Split('\n');
		int count = lines.Length > 1 && lines[lines.Length - 1].Length == 0 ? lines.Length - 1 : lines.Length;
		if (!PasteHook())
			return false;
		return Command(CmdType.Do, RedrawFlags.Invalidate, delegate
		{
			bool done = false;
			for (int i = 0; i < count && top + i <= M.RowCount; i++)
			{
				string[] values = lines[i].Split('\t');
				for (int j = 0; j < values.Length && left + j <= M.ColCount; j++)
				{
					if (!CanEdit(top + (uint)i, left + (uint)j))
						continue;
					GXStyle s = new GXStyle();
					s.Value = values[j];
					done |= StoreOne(top + (uint)i, left + (uint)j, s, CellModifyType.Override);
				}
			}
			return done;
		});
	}

	#endregion

	#region Undo and redo

	/// <summary>Undoes the last command, after UndoHook.</summary>
	internal bool UndoCommand()
	{
		if (!UndoHook() || !Undo())
			return false;
		ClampCurrentCell();
		return true;
	}

	/// <summary>Redoes the last undone command, after RedoHook.</summary>
	internal bool RedoCommand()
	{
		if (!RedoHook() || !Redo())
			return false;
		ClampCurrentCell();
		return true;
	}

	#endregion

	#region Find and replace

	/// <summary>Shows the find-replace dialog, after FindHook or ReplaceHook.</summary>
	internal bool ShowFindReplace(bool replace)
	{
		if (Features == null || !Features.EnableFindReplace || !(replace ? ReplaceHook() : FindHook()))
			return false;
		if (findReplaceDialog == null || findReplaceDialog.IsDisposed)
			findReplaceDialog = new GXFindReplaceDialog(this);
		findReplaceDialog.ReplaceMode = replace;
		if (!findReplaceDialog.Visible)
			findReplaceDialog.Show(Window != null ? Window.FindForm() : null);
		findReplaceDialog.Activate();
		return true;
	}

	/// <summary>The find-replace dialog last shown, or null.</summary>
	internal GXFindReplaceDialog FindReplaceDialog
	{
		get { return findReplaceDialog; }
	}

	bool CellHolds(uint row, uint col, string text, bool matchCase)
	{
		return CellValue(row, col).IndexOf(text, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
	}

	/// <summary>
	/// Makes the next cell holding the text current (MoveTo), row by row from the cell after the
	/// current one, round to the start; hidden rows and columns are passed over.
	/// </summary>
	internal bool FindNext(string text, bool matchCase)
	{
		if (string.IsNullOrEmpty(text) || FirstRow > M.RowCount || FirstCol > M.ColCount)
			return false;
		bool inside = HasCurrentCell && CurrentRow >= FirstRow && CurrentRow <= M.RowCount && CurrentCol <= M.ColCount;
		uint r = inside ? CurrentRow : FirstRow, c = inside ? Math.Max(CurrentCol, FirstCol - 1) : FirstCol - 1;
		ulong cells = (ulong)(M.RowCount - FirstRow + 1) * (M.ColCount - FirstCol + 1);
		for (ulong i = 0; i < cells; i++)
		{
			if (++c > M.ColCount)
			{
				c = FirstCol;
				if (++r > M.RowCount)
					r = FirstRow;
			}
			if (RowShown(r) && ColShown(c) && CellHolds(r, c, text, matchCase))
				return MoveTo(r, c, ScrollEventType.SmallIncrement);
		}
		return false;
	}

	static string ReplaceText(string value, string text, string with, bool matchCase)
	{
		return Regex.Replace(value, Regex.Escape(text), m => with, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
	}

	/// <summary>
	/// Replaces the text in the current cell when it holds it, then finds the next cell holding
	/// it; false when it neither replaced nor found.
	/// </summary>
	internal bool ReplaceNext(string text, string with, bool matchCase)
	{
		if (string.IsNullOrEmpty(text))
			return false;
		bool replaced = false;
		if (HasCurrentCell && CanEdit(CurrentRow, CurrentCol) && CellHolds(CurrentRow, CurrentCol, text, matchCase))
			replaced = StoreValue(CurrentRow, CurrentCol, ReplaceText(CellValue(CurrentRow, CurrentCol), text, with ?? "", matchCase));
		return FindNext(text, matchCase) | replaced;
	}

	/// <summary>
	/// Replaces the text in every cell holding it that may be edited, as one command; returns how
	/// many cells changed.
	/// </summary>
	internal int ReplaceAll(string text, string with, bool matchCase)
	{
		int count = 0;
		if (string.IsNullOrEmpty(text))
			return 0;
		Command(CmdType.Do, RedrawFlags.Invalidate, delegate
		{
			for (uint r = FirstRow; r <= M.RowCount; r++)
				for (uint c = FirstCol; c <= M.ColCount; c++)
				{
					if (!CellHolds(r, c, text, matchCase) || !CanEdit(r, c))
						continue;
					GXStyle s = new GXStyle();
					s.Value = ReplaceText(CellValue(r, c), text, with ?? "", matchCase);
					if (StoreOne(r, c, s, CellModifyType.Override))
						count++;
				}
			return count > 0;
		});
		return count;
	}

	#endregion

	#region Keys

	/// <summary>
	/// The edit command keys: Ctrl+C, Ctrl+X, Ctrl+V, Ctrl+Z, Ctrl+Y, Ctrl+F (with
	/// Features.EnableFindReplace), Ctrl+H (likewise) and Delete. True when the key was one of them.
	/// </summary>
	internal bool ProcessEditCommandKey(Keys keyData)
	{
		switch (keyData)
		{
			case Keys.Control | Keys.C:
				CopyToClipboard();
				return true;
			case Keys.Control | Keys.X:
				CutToClipboard();
				return true;
			case Keys.Control | Keys.V:
				PasteFromClipboard();
				return true;
			case Keys.Control | Keys.Z:
				UndoCommand();
				return true;
			case Keys.Control | Keys.Y:
				RedoCommand();
				return true;
			case Keys.Control | Keys.F:
			case Keys.Control | Keys.H:
				if (Features == null || !Features.EnableFindReplace)
					return false;
				ShowFindReplace(keyData == (Keys.Control | Keys.H));
				return true;
			case Keys.Delete:
				ClearSelection(false);
				return true;
		}
		return false;
	}

	#endregion

	#region Hooks

	// The engine asks its grid before an edit command; false refuses it.
	internal virtual bool ClearHook(bool styleOrValue) { return true; }
	internal virtual bool DeleteCellHook(uint row, uint col) { return true; }
	internal virtual bool CopyHook() { return true; }
	internal virtual bool CutHook() { return true; }
	internal virtual bool PasteHook() { return true; }
	internal virtual bool UndoHook() { return true; }
	internal virtual bool RedoHook() { return true; }
	internal virtual bool FindHook() { return true; }
	internal virtual bool ReplaceHook() { return true; }

	#endregion
}
