// Stand-in for the native grid engine's drawing (part of CGXGridCore), a plain renderer: row and
// column headers numbered per the param, grid lines per the properties, each cell's interior, its
// value through its control and its borders, covered cells as one cell, the selection and the
// current cell's frame. The drawing hooks are raised on the way. Also MFC's device context, CDC,
// which carries a Graphics here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cyrodor.Grid;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CDC
{
	private long nativeData;

	internal static Graphics Of(CDC* p)
	{
		return NativeObject.Get<Graphics>(p);
	}
}

internal unsafe partial class Module1
{
	/// <summary>Draws the cells of e's range that the current layout shows onto e's device context.</summary>
	internal static void GOnDrawTopLeftBottomRightC(MFCGridControl* grid, DrawTopLeftBottomRightEventArgs e)
	{
		GXGridCore core = GXGridCore.Of(grid);
		core.DrawRange(CDC.Of((CDC*)e.CDC.CDC), core.CurrentLayout, e.Top, e.Left, e.Bottom, e.Right);
	}
}

internal unsafe partial class GXGridCore
{
	/// <summary>Where the rows and columns of one view (the window, or a printed page) are drawn.</summary>
	internal class Layout
	{
		internal List<uint> Rows = new List<uint>(), Cols = new List<uint>();
		internal Dictionary<uint, Rectangle> RowPos = new Dictionary<uint, Rectangle>();
		internal Dictionary<uint, Rectangle> ColPos = new Dictionary<uint, Rectangle>();
		internal bool Printing;

		internal void AddRow(uint row, int y, int height)
		{
			Rows.Add(row);
			RowPos[row] = new Rectangle(0, y, 0, height);
		}

		internal void AddCol(uint col, int x, int width)
		{
			Cols.Add(col);
			ColPos[col] = new Rectangle(x, 0, width, 0);
		}

		internal bool Shows(uint row, uint col)
		{
			return RowPos.ContainsKey(row) && ColPos.ContainsKey(col);
		}

		internal Rectangle CellRect(uint row, uint col)
		{
			Rectangle r = RowPos[row], c = ColPos[col];
			return new Rectangle(c.X, r.Y, c.Width, r.Height);
		}
	}

	internal Layout CurrentLayout = new Layout();
	internal Cyrodor.Grid.StaticTextControl* StaticControl;

	/// <summary>The window's layout: headers and frozen rows and columns, then from TopRow and LeftCol on.</summary>
	internal Layout ComputeLayout(Size client)
	{
		Layout l = new Layout();
		int y = 0;
		for (uint r = 0; r <= Math.Min(M.FrozenRows, M.RowCount) && y < client.Height; r++)
		{
			l.AddRow(r, y, GetRowHeight(r));
			y += GetRowHeight(r);
		}
		for (uint r = Math.Max(TopRow, M.FrozenRows + 1); r <= M.RowCount && y < client.Height; r++)
		{
			l.AddRow(r, y, GetRowHeight(r));
			y += GetRowHeight(r);
		}
		int x = 0;
		for (uint c = 0; c <= Math.Min(M.FrozenCols, M.ColCount) && x < client.Width; c++)
		{
			l.AddCol(c, x, GetColWidth(c));
			x += GetColWidth(c);
		}
		for (uint c = Math.Max(LeftCol, M.FrozenCols + 1); c <= M.ColCount && x < client.Width; c++)
		{
			l.AddCol(c, x, GetColWidth(c));
			x += GetColWidth(c);
		}
		return l;
	}

	/// <summary>Paints the window: GridDraw, then the range through DrawTopLeftBottomRight, then Paint.</summary>
	internal void PaintWindow(PaintEventArgs e, Size client)
	{
		CurrentLayout = ComputeLayout(client);
		e.Graphics.Clear(SystemColors.AppWorkspace);
		CDC* dc = (CDC*)NativeObject.Create(8, e.Graphics);
		try
		{
			CDCPointer cdc = new CDCPointer(new IntPtr(dc));
			GridDrawHook(cdc);
			uint bottom = CurrentLayout.Rows.Count > 0 ? CurrentLayout.Rows[CurrentLayout.Rows.Count - 1] : 0;
			uint right = CurrentLayout.Cols.Count > 0 ? CurrentLayout.Cols[CurrentLayout.Cols.Count - 1] : 0;
			DrawTopLeftBottomRightHook(new DrawTopLeftBottomRightEventArgs(0, 0, bottom, right, cdc));
		}
		finally
		{
			Module1.delete(dc);
		}
		PaintHook(e);
	}

	/// <summary>Draws every cell of layout l within the range, then the lines, selection and current cell frame.</summary>
	internal void DrawRange(Graphics g, Layout l, uint top, uint left, uint bottom, uint right)
	{
		bool black = l.Printing && Properties.BlackWhite;
		foreach (uint r in l.Rows)
		{
			if (r < top || r > bottom || l.RowPos[r].Height == 0)
				continue;
			foreach (uint c in l.Cols)
			{
				if (c < left || c > right || l.ColPos[c].Width == 0)
					continue;
				Rectangle rect = l.CellRect(r, c);
				Range covered = GetCoveredCell(r, c);
				if (covered != null)
				{
					// A covered range is drawn once, from the first of its cells that the layout shows.
					if (!IsFirstShown(l, covered, r, c))
						continue;
					rect = CoveredRect(l, covered);
				}
				bool header = r <= M.HeaderRows || c <= M.HeaderCols;
				if (header)
					DrawHeader(g, r, c, rect, black);
				else
					DrawCell(g, r, c, rect, black, l.Printing);
			}
		}
		if (!l.Printing)
			DrawCurrentCellFrame(g, l);
	}

	static bool IsFirstShown(Layout l, Range covered, uint row, uint col)
	{
		foreach (uint r in l.Rows)
			if (r >= covered.Top && r <= covered.Bottom && l.RowPos[r].Height > 0)
			{
				if (r != row)
					return false;
				break;
			}
		foreach (uint c in l.Cols)
			if (c >= covered.Left && c <= covered.Right && l.ColPos[c].Width > 0)
				return c == col;
		return false;
	}

	static Rectangle CoveredRect(Layout l, Range covered)
	{
		Rectangle rect = Rectangle.Empty;
		for (uint r = covered.Top; r <= covered.Bottom; r++)
			for (uint c = covered.Left; c <= covered.Right; c++)
				if (l.Shows(r, c))
					rect = rect.IsEmpty ? l.CellRect(r, c) : Rectangle.Union(rect, l.CellRect(r, c));
		return rect;
	}

	void DrawHeader(Graphics g, uint r, uint c, Rectangle rect, bool black)
	{
		g.FillRectangle(black ? Brushes.White : SystemBrushes.Control, rect);
		GXStyle stored = StoredStyle(r, c);
		string text = stored != null && stored.IncludeValue ? stored.Value : null;
		if (text == null && c == 0 && r > 0 && Param.NumberedRowHeaders)
			text = r.ToString();
		if (text == null && r == 0 && c > 0 && Param.NumberedColHeaders)
			text = c.ToString();
		if (!string.IsNullOrEmpty(text))
		{
			using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, rect, f);
		}
		g.DrawRectangle(black ? Pens.Black : SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
		DrawGridItemHook(g, r, c, rect, null);
	}

	void DrawCell(Graphics g, uint r, uint c, Rectangle rect, bool black, bool printing)
	{
		GXStyle style = ComposeStyleRowCol(r, c);
		OGBrush interior = style.GetInterior();
		if (black || interior == null)
			g.FillRectangle(Brushes.White, rect);
		else
			using (Brush b = interior.MakeGdiPlusBrush())
				g.FillRectangle(b, rect);
		if (!printing && IsSelected(r, c) && !IsCurrentCell(r, c))
			using (Brush sel = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight)))
				g.FillRectangle(sel, rect);
		DrawCellValue(g, r, c, rect, style);
		using (Pen line = new Pen(black ? Color.Black : SystemColors.ControlDark))
		{
			if (Properties.DisplayHorzLines)
				g.DrawLine(line, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
			if (Properties.DisplayVertLines)
				g.DrawLine(line, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
		}
		DrawBorders(g, style, rect);
		DrawGridItemHook(g, r, c, rect, style);
	}

	/// <summary>Draws each side of the style's borders that has a pen, inside the cell.</summary>
	static void DrawBorders(Graphics g, GXStyle style, Rectangle rect)
	{
		for (GXBorderType side = GXBorderType.Left; side <= GXBorderType.Bottom; side++)
		{
			if (!style.Includes(GXStyleAttribute.BorderLeft + (int)side))
				continue;
			OGPen border = new Cyrodor.Grid._reversemarshal.OGPen(style.BorderRef(side));
			if (border.DashStyle == BorderDashStyle.None)
				continue;
			using (Pen pen = border.MakeGdiPlusPen())
			{
				// The line's middle lies half its width inside the cell's edge.
				float inset = (border.Weight - 1) / 2f;
				float left = rect.Left + inset, top = rect.Top + inset, right = rect.Right - 1 - inset, bottom = rect.Bottom - 1 - inset;
				switch (side)
				{
					case GXBorderType.Left: g.DrawLine(pen, left, rect.Top, left, rect.Bottom - 1); break;
					case GXBorderType.Right: g.DrawLine(pen, right, rect.Top, right, rect.Bottom - 1); break;
					case GXBorderType.Top: g.DrawLine(pen, rect.Left, top, rect.Right - 1, top); break;
					default: g.DrawLine(pen, rect.Left, bottom, rect.Right - 1, bottom); break;
				}
			}
		}
	}

	/// <summary>Draws the value through the cell's control: static text unless a hook draws it.</summary>
	internal virtual void DrawCellValue(Graphics g, uint r, uint c, Rectangle rect, GXStyle style)
	{
		CGXStyle* native = CGXStyle.New(style);
		try
		{
			Rectangle text = Rectangle.Inflate(rect, -2, 0);
			Module1.DrawStaticText(StaticControl, g, native, &text);
		}
		finally
		{
			Module1.delete(native);
		}
	}

	void DrawCurrentCellFrame(Graphics g, Layout l)
	{
		if (!HasCurrentCell || !l.Shows(CurrentRow, CurrentCol) || HideCurrentCellFrame)
			return;
		Range covered = GetCoveredCell(CurrentRow, CurrentCol);
		Rectangle rect = covered != null ? CoveredRect(l, covered) : l.CellRect(CurrentRow, CurrentCol);
		using (Pen frame = new Pen(Color.Black, 2))
			g.DrawRectangle(frame, rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
	}

	internal virtual void GridDrawHook(CDCPointer cdc) { }
	internal virtual void DrawTopLeftBottomRightHook(DrawTopLeftBottomRightEventArgs e) { }
	internal virtual void DrawGridItemHook(Graphics g, uint row, uint col, Rectangle rect, GXStyle style) { }
	internal virtual void PaintHook(PaintEventArgs e) { }
}
