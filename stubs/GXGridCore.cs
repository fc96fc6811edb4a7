// Stand-in for the native grid engine's core (CGXGridCore): a plain managed engine that keeps the
// cells' styles, the row and column counts, sizes, hidden, frozen and header rows and columns,
// covered cells, the current cell, the selection, zoom, read-only and lock state, and undo and redo
// of its own commands. Where the engine asks its grid or tells it something, it calls a virtual
// hook; the project's MFCGridCore overrides them to raise the GridControl's events.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cyrodor.Grid;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CGXGridCore
{
	private long nativeData;
}

internal unsafe partial class GXGridCore : IDisposable
{
	#region Model

	/// <summary>Everything a command can change; undo and redo swap whole copies of it.</summary>
	internal class Model
	{
		internal uint RowCount, ColCount;
		internal int DefaultRowHeight = 15, DefaultColWidth = 70;
		internal Dictionary<uint, int> RowHeights = new Dictionary<uint, int>();
		internal Dictionary<uint, int> ColWidths = new Dictionary<uint, int>();
		internal HashSet<uint> HiddenRows = new HashSet<uint>();
		internal HashSet<uint> HiddenCols = new HashSet<uint>();
		internal uint FrozenRows, FrozenCols, HeaderRows, HeaderCols;
		internal Dictionary<ulong, GXStyle> Cells = new Dictionary<ulong, GXStyle>();
		internal Dictionary<uint, GXStyle> RowStyles = new Dictionary<uint, GXStyle>();
		internal Dictionary<uint, GXStyle> ColStyles = new Dictionary<uint, GXStyle>();
		internal GXStyle TableStyle = new GXStyle();
		internal List<Range> Covered = new List<Range>();
		internal bool ReadOnly;
		internal int Zoom = 100;

		/// <summary>
		/// A copy that shares the styles: a command never changes a stored style in place, it
		/// stores a changed copy.
		/// </summary>
		internal Model Clone()
		{
			Model m = (Model)MemberwiseClone();
			m.RowHeights = new Dictionary<uint, int>(RowHeights);
			m.ColWidths = new Dictionary<uint, int>(ColWidths);
			m.HiddenRows = new HashSet<uint>(HiddenRows);
			m.HiddenCols = new HashSet<uint>(HiddenCols);
			m.Cells = new Dictionary<ulong, GXStyle>(Cells);
			m.RowStyles = new Dictionary<uint, GXStyle>(RowStyles);
			m.ColStyles = new Dictionary<uint, GXStyle>(ColStyles);
			m.Covered = new List<Range>(Covered);
			return m;
		}
	}

	internal Model M = new Model();
	internal GXStylesMap StylesMap;
	internal GXGridParam Param;
	internal CGXGridParam* ParamPtr;
	internal GXGridWindow Window;
	internal uint TopRow = 1, LeftCol = 1;
	internal int LockCount;
	// Kept as set: the stand-in has no formula engine, tips, floating or merging of its own.
	internal GridFeatures Features;
	internal FloatCellsMode FloatCells;
	internal MergeCellsMode MergeCells;

	readonly List<UndoRecord> undoList = new List<UndoRecord>();
	readonly List<UndoRecord> redoList = new List<UndoRecord>();

	internal static GXGridCore Of(MFCGridControl* p)
	{
		return NativeObject.Get<GXGridCore>(p);
	}

	internal static GXGridCore Of(CGXGridCore* p)
	{
		return NativeObject.Get<GXGridCore>(p);
	}

	internal static ulong Key(uint row, uint col)
	{
		return ((ulong)row << 32) | col;
	}

	/// <summary>Links the engine to its param; the param's properties and styles map follow it.</summary>
	internal void SetParam(CGXGridParam* param, CGXGridCore* self)
	{
		ParamPtr = param;
		Param = GXGridParam.Of(param);
		Param.Grid = self;
		GXProperties.Of(Param.Properties).Grid = self;
		StylesMap = NativeObject.Get<GXStylesMap>(Param.StylesMap);
	}

	internal GXStyle StandardStyle
	{
		get { return StylesMap.StandardStyle; }
	}

	internal GXProperties Properties
	{
		get { return GXProperties.Of(Param.Properties); }
	}

	public virtual void Dispose()
	{
		if (Window != null)
			Window.Dispose();
		Window = null;
	}

	#endregion

	#region Commands and undo

	/// <summary>
	/// One undoable command: whole copies of the model before and after it, or, for a command
	/// that stored one cell, that cell's style before and after.
	/// </summary>
	class UndoRecord
	{
		internal Model Before, After;
		internal ulong Cell;
		internal GXStyle CellBefore, CellAfter;
	}

	/// <summary>
	/// Runs a change of the model. CmdType.Do records it for undo when the param's undo flag is on
	/// and drops the redo list; Undo, Redo and Rollback record nothing.
	/// </summary>
	internal bool Command(CmdType cmd, RedrawFlags redraw, Func<bool> change)
	{
		return Command(cmd, redraw, change, null);
	}

	/// <summary>As Command; a change that stores only the cell with the given key records just that cell.</summary>
	bool Command(CmdType cmd, RedrawFlags redraw, Func<bool> change, ulong? cell)
	{
		bool record = cmd == CmdType.Do && Param.EnableUndo;
		UndoRecord rec = new UndoRecord();
		if (record && cell == null)
			rec.Before = M.Clone();
		else if (record)
			M.Cells.TryGetValue(rec.Cell = cell.Value, out rec.CellBefore);
		if (!change())
			return false;
		if (record)
		{
			if (cell == null)
				rec.After = M.Clone();
			else
				M.Cells.TryGetValue(rec.Cell, out rec.CellAfter);
			undoList.Add(rec);
			redoList.Clear();
		}
		Redraw(redraw);
		return true;
	}

	/// <summary>Puts the model, or the recorded cell, back as a record has it before or after its command.</summary>
	void Restore(UndoRecord rec, bool after)
	{
		if (rec.Before != null)
		{
			M = (after ? rec.After : rec.Before).Clone();
			return;
		}
		GXStyle style = after ? rec.CellAfter : rec.CellBefore;
		if (style != null)
			M.Cells[rec.Cell] = style;
		else
			M.Cells.Remove(rec.Cell);
	}

	internal void ClearUndo()
	{
		undoList.Clear();
		redoList.Clear();
	}

	internal bool CanUndo { get { return undoList.Count > 0; } }
	internal bool CanRedo { get { return redoList.Count > 0; } }

	internal bool Undo()
	{
		if (undoList.Count == 0)
			return false;
		UndoRecord rec = undoList[undoList.Count - 1];
		undoList.RemoveAt(undoList.Count - 1);
		redoList.Add(rec);
		Restore(rec, false);
		Redraw(RedrawFlags.Invalidate);
		return true;
	}

	internal bool Redo()
	{
		if (redoList.Count == 0)
			return false;
		UndoRecord rec = redoList[redoList.Count - 1];
		redoList.RemoveAt(redoList.Count - 1);
		undoList.Add(rec);
		Restore(rec, true);
		Redraw(RedrawFlags.Invalidate);
		return true;
	}

	#endregion

	#region Styles

	/// <summary>The cell's style as drawn: cell, then row, column and table base styles, then the standard style.</summary>
	internal GXStyle ComposeStyleRowCol(uint row, uint col)
	{
		GXStyle s = new GXStyle();
		GXStyle part;
		if (M.Cells.TryGetValue(Key(row, col), out part))
			s.ChangeStyle(part, CellModifyType.Copy);
		if (M.RowStyles.TryGetValue(row, out part))
			s.ChangeStyle(part, CellModifyType.ApplyNew);
		if (M.ColStyles.TryGetValue(col, out part))
			s.ChangeStyle(part, CellModifyType.ApplyNew);
		s.ChangeStyle(M.TableStyle, CellModifyType.ApplyNew);
		s.ChangeStyle(StandardStyle, CellModifyType.ApplyNew);
		GetStyleRowColHook(row, col, s);
		return s;
	}

	/// <summary>The style stored for the cell itself, or null.</summary>
	internal GXStyle StoredStyle(uint row, uint col)
	{
		GXStyle s;
		return M.Cells.TryGetValue(Key(row, col), out s) ? s : null;
	}

	internal bool StoreStyleRowCol(uint row, uint col, GXStyle style, CellModifyType mode)
	{
		return StoreStyleRowCol(row, col, style, mode, RedrawFlags.Invalidate, CmdType.Do);
	}

	internal bool StoreStyleRowCol(uint row, uint col, GXStyle style, CellModifyType mode, RedrawFlags redraw, CmdType cmd)
	{
		return Command(cmd, redraw, () => StoreOne(row, col, style, mode), Key(row, col));
	}

	bool StoreOne(uint row, uint col, GXStyle style, CellModifyType mode)
	{
		if (!StoreStyleRowColHook(row, col, style, mode))
			return false;
		GXStyle cell;
		cell = M.Cells.TryGetValue(Key(row, col), out cell) ? cell.Clone() : new GXStyle();
		cell.ChangeStyle(style, mode);
		M.Cells[Key(row, col)] = cell;
		return true;
	}

	/// <summary>Applies a style to cells, rows (their base styles), columns or the table.</summary>
	internal bool SetStyleRange(Range range, GXStyle style, CellModifyType mode, RedrawFlags redraw, CmdType cmd)
	{
		return Command(cmd, redraw, delegate
		{
			GXStyle b;
			if (range.IsTable)
			{
				b = ApplyBase(0, 0, M.TableStyle, style, mode);
				M.TableStyle = b ?? M.TableStyle;
				return b != null;
			}
			bool done = false;
			if (range.IsRows)
			{
				for (uint r = range.Top; r <= Math.Min(range.Bottom, M.RowCount); r++)
				{
					M.RowStyles.TryGetValue(r, out b);
					if ((b = ApplyBase(r, 0, b, style, mode)) != null)
						M.RowStyles[r] = b;
					done |= b != null;
				}
				return done;
			}
			if (range.IsCols)
			{
				for (uint c = range.Left; c <= Math.Min(range.Right, M.ColCount); c++)
				{
					M.ColStyles.TryGetValue(c, out b);
					if ((b = ApplyBase(0, c, b, style, mode)) != null)
						M.ColStyles[c] = b;
					done |= b != null;
				}
				return done;
			}
			for (uint r = range.Top; r <= Math.Min(range.Bottom, M.RowCount); r++)
				for (uint c = range.Left; c <= Math.Min(range.Right, M.ColCount); c++)
					done |= StoreOne(r, c, style, mode);
			return done;
		});
	}

	/// <summary>A changed copy of a base style (or of none), or null when the grid refuses it.</summary>
	GXStyle ApplyBase(uint row, uint col, GXStyle target, GXStyle style, CellModifyType mode)
	{
		if (!StoreStyleRowColHook(row, col, style, mode))
			return null;
		GXStyle changed = target != null ? target.Clone() : new GXStyle();
		changed.ChangeStyle(style, mode);
		return changed;
	}

	#endregion

	#region Rows and columns

	internal uint RowCount { get { return M.RowCount; } }
	internal uint ColCount { get { return M.ColCount; } }

	internal int GetRowHeight(uint row)
	{
		if (M.HiddenRows.Contains(row))
			return 0;
		int h;
		return (M.RowHeights.TryGetValue(row, out h) ? h : M.DefaultRowHeight) * M.Zoom / 100;
	}

	internal int GetColWidth(uint col)
	{
		if (M.HiddenCols.Contains(col))
			return 0;
		int w;
		return (M.ColWidths.TryGetValue(col, out w) ? w : M.DefaultColWidth) * M.Zoom / 100;
	}

	/// <summary>
	/// Moves every row-keyed (or column-keyed) part of the model through map: a row goes where map
	/// sends it, or is dropped when map gives uint.MaxValue.
	/// </summary>
	void Remap(bool rows, Func<uint, uint> map)
	{
		Dictionary<ulong, GXStyle> cells = new Dictionary<ulong, GXStyle>();
		foreach (KeyValuePair<ulong, GXStyle> kv in M.Cells)
		{
			uint r = (uint)(kv.Key >> 32), c = (uint)kv.Key;
			uint n = map(rows ? r : c);
			if (n != uint.MaxValue)
				cells[rows ? Key(n, c) : Key(r, n)] = kv.Value;
		}
		M.Cells = cells;
		if (rows)
		{
			M.RowStyles = RemapKeys(M.RowStyles, map);
			M.RowHeights = RemapKeys(M.RowHeights, map);
			M.HiddenRows = RemapSet(M.HiddenRows, map);
		}
		else
		{
			M.ColStyles = RemapKeys(M.ColStyles, map);
			M.ColWidths = RemapKeys(M.ColWidths, map);
			M.HiddenCols = RemapSet(M.HiddenCols, map);
		}
		List<Range> covered = new List<Range>();
		foreach (Range r in M.Covered)
		{
			uint a = map(rows ? r.Top : r.Left), b = map(rows ? r.Bottom : r.Right);
			if (a != uint.MaxValue && b != uint.MaxValue && a <= b)
				covered.Add(rows ? Range.Cells(a, r.Left, b, r.Right) : Range.Cells(r.Top, a, r.Bottom, b));
		}
		M.Covered = covered;
	}

	static Dictionary<uint, T> RemapKeys<T>(Dictionary<uint, T> d, Func<uint, uint> map)
	{
		Dictionary<uint, T> n = new Dictionary<uint, T>();
		foreach (KeyValuePair<uint, T> kv in d)
		{
			uint k = map(kv.Key);
			if (k != uint.MaxValue)
				n[k] = kv.Value;
		}
		return n;
	}

	static HashSet<uint> RemapSet(HashSet<uint> s, Func<uint, uint> map)
	{
		HashSet<uint> n = new HashSet<uint>();
		foreach (uint k in s)
			if (map(k) != uint.MaxValue)
				n.Add(map(k));
		return n;
	}

	internal bool InsertRows(uint row, int count, int[] heights, RedrawFlags redraw, CmdType cmd)
	{
		if (count <= 0 || row == 0 || row > M.RowCount + 1)
			return false;
		return Command(cmd, redraw, delegate
		{
			if (!StoreInsertRowsHook(row, count))
				return false;
			Remap(true, r => r >= row ? r + (uint)count : r);
			M.RowCount += (uint)count;
			for (int i = 0; heights != null && i < heights.Length && i < count; i++)
				M.RowHeights[row + (uint)i] = heights[i];
			return true;
		});
	}

	internal bool InsertCols(uint col, int count, int[] widths, RedrawFlags redraw, CmdType cmd)
	{
		if (count <= 0 || col == 0 || col > M.ColCount + 1)
			return false;
		return Command(cmd, redraw, delegate
		{
			if (!StoreInsertColsHook(col, count))
				return false;
			Remap(false, c => c >= col ? c + (uint)count : c);
			M.ColCount += (uint)count;
			for (int i = 0; widths != null && i < widths.Length && i < count; i++)
				M.ColWidths[col + (uint)i] = widths[i];
			return true;
		});
	}

	internal bool RemoveRows(uint from, uint to, RedrawFlags redraw, CmdType cmd)
	{
		if (from == 0 || from > to || to > M.RowCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			if (!StoreRemoveRowsHook(from, to))
				return false;
			Remap(true, r => r < from ? r : r > to ? r - (to - from + 1) : uint.MaxValue);
			M.RowCount -= to - from + 1;
			ClampCurrentCell();
			return true;
		});
	}

	internal bool RemoveCols(uint from, uint to, RedrawFlags redraw, CmdType cmd)
	{
		if (from == 0 || from > to || to > M.ColCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			if (!StoreRemoveColsHook(from, to))
				return false;
			Remap(false, c => c < from ? c : c > to ? c - (to - from + 1) : uint.MaxValue);
			M.ColCount -= to - from + 1;
			ClampCurrentCell();
			return true;
		});
	}

	/// <summary>Where index i goes when the block [from, to] is moved so that it starts at dest.</summary>
	static uint MoveMap(uint i, uint from, uint to, uint dest)
	{
		uint n = to - from + 1;
		if (i >= from && i <= to)
			return dest + (i - from);
		if (dest < from && i >= dest && i < from)
			return i + n;
		if (dest > from && i > to && i < dest + n)
			return i - n;
		return i;
	}

	internal bool MoveRows(uint from, uint to, uint dest, RedrawFlags redraw, CmdType cmd)
	{
		if (from == 0 || dest == 0 || from > to || to > M.RowCount || dest + (to - from) > M.RowCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			if (!StoreMoveRowsHook(from, to, dest))
				return false;
			Remap(true, r => MoveMap(r, from, to, dest));
			return true;
		});
	}

	internal bool MoveCols(uint from, uint to, uint dest, RedrawFlags redraw, CmdType cmd)
	{
		if (from == 0 || dest == 0 || from > to || to > M.ColCount || dest + (to - from) > M.ColCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			if (!StoreMoveColsHook(from, to, dest))
				return false;
			Remap(false, c => MoveMap(c, from, to, dest));
			return true;
		});
	}

	internal bool SetRowCount(uint count, RedrawFlags redraw, CmdType cmd)
	{
		if (count > M.RowCount)
			return InsertRows(M.RowCount + 1, (int)(count - M.RowCount), null, redraw, cmd);
		if (count < M.RowCount)
			return RemoveRows(count + 1, M.RowCount, redraw, cmd);
		return true;
	}

	internal bool SetColCount(uint count, RedrawFlags redraw, CmdType cmd)
	{
		if (count > M.ColCount)
			return InsertCols(M.ColCount + 1, (int)(count - M.ColCount), null, redraw, cmd);
		if (count < M.ColCount)
			return RemoveCols(count + 1, M.ColCount, redraw, cmd);
		return true;
	}

	internal bool HideRows(uint from, uint to, bool hide, RedrawFlags redraw, CmdType cmd)
	{
		if (from > to || to > M.RowCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			bool done = false;
			for (uint r = from; r <= to; r++)
			{
				if (M.HiddenRows.Contains(r) == hide || !StoreHideRowHook(r, hide))
					continue;
				if (hide)
					M.HiddenRows.Add(r);
				else
					M.HiddenRows.Remove(r);
				done = true;
			}
			return done;
		});
	}

	internal bool HideCols(uint from, uint to, bool hide, RedrawFlags redraw, CmdType cmd)
	{
		if (from > to || to > M.ColCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			bool done = false;
			for (uint c = from; c <= to; c++)
			{
				if (M.HiddenCols.Contains(c) == hide || !StoreHideColHook(c, hide))
					continue;
				if (hide)
					M.HiddenCols.Add(c);
				else
					M.HiddenCols.Remove(c);
				done = true;
			}
			return done;
		});
	}

	internal bool SetColWidth(uint from, uint to, int width, int[] widths, RedrawFlags redraw, CmdType cmd)
	{
		if (from > to || to > M.ColCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			bool done = false;
			for (uint c = from; c <= to; c++)
			{
				int w = widths != null && c - from < widths.Length ? widths[c - from] : width;
				if (!StoreColWidthHook(c, w))
					continue;
				M.ColWidths[c] = w;
				done = true;
			}
			return done;
		});
	}

	internal bool SetRowHeight(uint from, uint to, int height, int[] heights, RedrawFlags redraw, CmdType cmd)
	{
		if (from > to || to > M.RowCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			bool done = false;
			for (uint r = from; r <= to; r++)
			{
				int h = heights != null && r - from < heights.Length ? heights[r - from] : height;
				if (!StoreRowHeightHook(r, h))
					continue;
				M.RowHeights[r] = h;
				done = true;
			}
			return done;
		});
	}

	internal bool SetDefaultColWidth(int width, RedrawFlags redraw, CmdType cmd)
	{
		return Command(cmd, redraw, () => StoreDefaultColWidthHook(width) && (M.DefaultColWidth = width) == width);
	}

	internal bool SetDefaultRowHeight(int height, RedrawFlags redraw, CmdType cmd)
	{
		return Command(cmd, redraw, () => StoreDefaultRowHeightHook(height) && (M.DefaultRowHeight = height) == height);
	}

	internal bool SetFrozenRows(uint frozen, uint header, RedrawFlags redraw)
	{
		uint oldFrozen = M.FrozenRows, oldHeader = M.HeaderRows;
		if (header > frozen || !Command(CmdType.Do, RedrawFlags.NoRedraw, delegate
		{
			if (!StoreFrozenRowsHook(frozen, header))
				return false;
			M.FrozenRows = frozen;
			M.HeaderRows = header;
			return true;
		}))
			return false;
		UpdateFrozenRowsHook(oldFrozen, oldHeader, redraw);
		return true;
	}

	internal bool SetFrozenCols(uint frozen, uint header, RedrawFlags redraw)
	{
		uint oldFrozen = M.FrozenCols, oldHeader = M.HeaderCols;
		if (header > frozen || !Command(CmdType.Do, RedrawFlags.NoRedraw, delegate
		{
			if (!StoreFrozenColsHook(frozen, header))
				return false;
			M.FrozenCols = frozen;
			M.HeaderCols = header;
			return true;
		}))
			return false;
		UpdateFrozenColsHook(oldFrozen, oldHeader, redraw);
		return true;
	}

	internal bool SetReadOnly(bool readOnly)
	{
		return Command(CmdType.Do, RedrawFlags.NoRedraw, () => StoreReadOnlyHook(readOnly) && (M.ReadOnly = readOnly) == readOnly);
	}

	internal bool SetZoom(int zoom, RedrawFlags redraw)
	{
		return zoom > 0 && Command(CmdType.Do, redraw, () => StoreZoomHook(zoom) && (M.Zoom = zoom) == zoom);
	}

	internal bool SetCoveredCellsRowCol(uint row, uint col, uint toRow, uint toCol, RedrawFlags redraw, CmdType cmd)
	{
		if (row > toRow || col > toCol || toRow > M.RowCount || toCol > M.ColCount)
			return false;
		return Command(cmd, redraw, delegate
		{
			M.Covered.RemoveAll(r => r.Top == row && r.Left == col);
			if (toRow > row || toCol > col)
				M.Covered.Add(Range.Cells(row, col, toRow, toCol));
			return true;
		});
	}

	/// <summary>The covered range that holds the cell, or null.</summary>
	internal Range GetCoveredCell(uint row, uint col)
	{
		foreach (Range r in M.Covered)
			if (r.IsCellInRange(row, col))
				return r;
		return null;
	}

	#endregion

	internal void SetTopRow(uint row)
	{
		TopRow = Math.Max(1, Math.Min(row, Math.Max(1, M.RowCount)));
		Redraw(RedrawFlags.Invalidate);
	}

	internal void SetLeftCol(uint col)
	{
		LeftCol = Math.Max(1, Math.Min(col, Math.Max(1, M.ColCount)));
		Redraw(RedrawFlags.Invalidate);
	}

	/// <summary>Widens each column of the range to its widest cell text, in the cell's font; covered cells only when asked.</summary>
	internal bool ResizeColWidthsToFit(Range range, bool resizeCovered, RedrawFlags redraw)
	{
		uint left = range.IsRows || range.IsTable ? 1 : range.Left, right = range.IsRows || range.IsTable ? M.ColCount : Math.Min(range.Right, M.ColCount);
		uint top = range.IsCols || range.IsTable ? 1 : range.Top, bottom = range.IsCols || range.IsTable ? M.RowCount : Math.Min(range.Bottom, M.RowCount);
		int[] widths = new int[right >= left ? right - left + 1 : 0];
		using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1, 1))
		using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
		{
			for (uint c = left; c <= right; c++)
			{
				widths[c - left] = GetColWidth(c) * 100 / M.Zoom;
				for (uint r = top; r <= bottom; r++)
				{
					Range covered = GetCoveredCell(r, c);
					if (covered != null && (!resizeCovered || covered.Left != covered.Right))
						continue;
					GXStyle s = ComposeStyleRowCol(r, c);
					if (string.IsNullOrEmpty(s.Value))
						continue;
					using (System.Drawing.Font font = new Cyrodor.Grid._reversemarshal.OGFont(s.FontRef()).GetGdiPlusFont())
						widths[c - left] = Math.Max(widths[c - left], (int)Math.Ceiling(g.MeasureString(s.Value, font).Width) + 4);
				}
			}
		}
		return widths.Length > 0 && SetColWidth(left, right, 0, widths, redraw, CmdType.Do);
	}

	#region Redraw

	internal bool LockUpdate(bool lockIt)
	{
		bool old = LockCount > 0;
		LockCount = lockIt ? 1 : 0;
		return old;
	}

	internal void Redraw(RedrawFlags flags)
	{
		if (Window == null || LockCount > 0 || flags == RedrawFlags.NoRedraw)
			return;
		Window.Invalidate();
		if ((flags & RedrawFlags.UpdateNow) != 0)
			Window.Update();
	}

	#endregion

	#region Hooks

	// The engine asks its grid before it stores a change; false leaves the grid as it was.
	internal virtual bool StoreStyleRowColHook(uint row, uint col, GXStyle style, CellModifyType mode) { return true; }
	internal virtual void GetStyleRowColHook(uint row, uint col, GXStyle style) { }
	internal virtual bool StoreInsertRowsHook(uint row, int count) { return true; }
	internal virtual bool StoreInsertColsHook(uint col, int count) { return true; }
	internal virtual bool StoreRemoveRowsHook(uint from, uint to) { return true; }
	internal virtual bool StoreRemoveColsHook(uint from, uint to) { return true; }
	internal virtual bool StoreMoveRowsHook(uint from, uint to, uint dest) { return true; }
	internal virtual bool StoreMoveColsHook(uint from, uint to, uint dest) { return true; }
	internal virtual bool StoreHideRowHook(uint row, bool hide) { return true; }
	internal virtual bool StoreHideColHook(uint col, bool hide) { return true; }
	internal virtual bool StoreColWidthHook(uint col, int width) { return true; }
	internal virtual bool StoreRowHeightHook(uint row, int height) { return true; }
	internal virtual bool StoreDefaultColWidthHook(int width) { return true; }
	internal virtual bool StoreDefaultRowHeightHook(int height) { return true; }
	internal virtual bool StoreFrozenRowsHook(uint frozen, uint header) { return true; }
	internal virtual bool StoreFrozenColsHook(uint frozen, uint header) { return true; }
	internal virtual bool StoreReadOnlyHook(bool readOnly) { return true; }
	internal virtual bool StoreZoomHook(int zoom) { return true; }
	internal virtual bool StoreCopyCellsHook(Range range, uint row, uint col) { return true; }

	// The engine tells its grid what it did.
	internal virtual void UpdateFrozenRowsHook(uint oldFrozen, uint oldHeader, RedrawFlags redraw) { Redraw(redraw); }
	internal virtual void UpdateFrozenColsHook(uint oldFrozen, uint oldHeader, RedrawFlags redraw) { Redraw(redraw); }

	#endregion
}
