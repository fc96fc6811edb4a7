// Stand-in for the native grid engine's printing (part of CGXGridCore): lays the grid out on pages,
// the rows and columns that fit within the properties' margins, page after page, with the header
// rows and columns repeated on every page, and draws a page through the renderer (DrawRange) in
// black and white when the properties ask for it. Grid sizes are taken as page units (1/100 inch).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

internal unsafe partial class GXGridCore
{
	/// <summary>The body rows and columns one printed page shows (Bottom &lt; Top when none).</summary>
	internal struct PrintedPage
	{
		internal uint Top, Bottom, Left, Right;
	}

	internal List<PrintedPage> PrintedPages = new List<PrintedPage>();
	internal Rectangle PrintArea;

	/// <summary>
	/// Lays the grid out on pages of the given bounds, within the properties' margins; returns the
	/// page count. Pages run down the rows, then across to the next columns.
	/// </summary>
	internal int BeginPrinting(Rectangle page)
	{
		GXProperties p = Properties;
		PrintArea = Rectangle.FromLTRB(page.Left + p.MarginLeft, page.Top + p.MarginTop,
			page.Right - p.MarginRight, page.Bottom - p.MarginBottom);
		List<uint[]> rows = Breaks(M.RowCount, PrintHeaderRows, PrintArea.Height - HeaderExtent(true), GetRowHeight);
		List<uint[]> cols = Breaks(M.ColCount, PrintHeaderCols, PrintArea.Width - HeaderExtent(false), GetColWidth);
		PrintedPages.Clear();
		foreach (uint[] c in cols)
			foreach (uint[] r in rows)
				PrintedPages.Add(new PrintedPage { Top = r[0], Bottom = r[1], Left = c[0], Right = c[1] });
		return PrintedPages.Count;
	}

	uint PrintHeaderRows
	{
		get { return Math.Min(M.HeaderRows, M.RowCount); }
	}

	uint PrintHeaderCols
	{
		get { return Math.Min(M.HeaderCols, M.ColCount); }
	}

	int HeaderExtent(bool rows)
	{
		int extent = 0;
		for (uint i = 0; i <= (rows ? PrintHeaderRows : PrintHeaderCols); i++)
			extent += rows ? GetRowHeight(i) : GetColWidth(i);
		return extent;
	}

	/// <summary>
	/// Splits the body rows (or columns) after the headers into runs that fit in extent. A run holds
	/// at least one row that takes space, so one taller than the page gets a page of its own, clipped.
	/// </summary>
	static List<uint[]> Breaks(uint count, uint headers, int extent, Func<uint, int> size)
	{
		List<uint[]> runs = new List<uint[]>();
		uint first = headers + 1;
		int used = 0;
		bool shown = false;
		for (uint i = first; i <= count; i++)
		{
			int s = size(i);
			if (shown && s > 0 && used + s > extent)
			{
				runs.Add(new uint[] { first, i - 1 });
				first = i;
				used = 0;
				shown = false;
			}
			used += s;
			shown |= s > 0;
		}
		if (first <= count || runs.Count == 0)
			runs.Add(new uint[] { first, count });
		return runs;
	}

	/// <summary>Draws page (1-based) of the last BeginPrinting: headers, then its rows and columns.</summary>
	internal void PrintPage(Graphics g, uint page)
	{
		PrintedPage pp = PrintedPages[(int)page - 1];
		Layout l = new Layout();
		l.Printing = true;
		int y = PrintArea.Top;
		for (uint r = 0; r <= PrintHeaderRows; r++)
			y += AddPrintedRow(l, r, y);
		for (uint r = pp.Top; r <= pp.Bottom; r++)
			y += AddPrintedRow(l, r, y);
		int x = PrintArea.Left;
		for (uint c = 0; c <= PrintHeaderCols; c++)
			x += AddPrintedCol(l, c, x);
		for (uint c = pp.Left; c <= pp.Right; c++)
			x += AddPrintedCol(l, c, x);
		GraphicsState state = g.Save();
		try
		{
			g.IntersectClip(PrintArea);
			DrawRange(g, l, 0, 0, Math.Max(pp.Bottom, PrintHeaderRows), Math.Max(pp.Right, PrintHeaderCols));
		}
		finally
		{
			g.Restore(state);
		}
	}

	int AddPrintedRow(Layout l, uint r, int y)
	{
		l.AddRow(r, y, GetRowHeight(r));
		return GetRowHeight(r);
	}

	int AddPrintedCol(Layout l, uint c, int x)
	{
		l.AddCol(c, x, GetColWidth(c));
		return GetColWidth(c);
	}

	internal void EndPrinting()
	{
		PrintedPages.Clear();
	}
}
