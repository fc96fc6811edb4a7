// Stand-in for the native grid engine's printing (part of CGXGridCore): lays the grid out on pages,
// the rows and columns that fit within the properties' margins, page after page, with the header
// rows and columns repeated on every page, and draws a page through the renderer (DrawRange) in
// black and white when the properties ask for it. Pages are laid out in 1/100 inch, the grid's sizes
// taken as such, and drawn in Display units (1/100 inch on a page) or in points.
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
	/// Lays the grid out on pages of the given bounds (in 1/100 inch, as .NET gives them), within the
	/// properties' margins (also 1/100 inch); returns the page count. Pages run down the rows, then
	/// across to the next columns.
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

	/// <summary>
	/// Draws page (1-based) of the last BeginPrinting: headers, then its rows and columns. g is in
	/// Display units, or in points (PageScale 1), into which the layout's 1/100 inch are turned.
	/// </summary>
	internal void PrintPage(Graphics g, uint page)
	{
		PrintedPage pp = PrintedPages[(int)page - 1];
		float k = g.PageUnit == GraphicsUnit.Point ? 0.72f : 1;
		Layout l = new Layout();
		l.Printing = true;
		int y = PrintArea.Top;
		for (uint r = 0; r <= PrintHeaderRows; r++)
			y = AddPrintedRow(l, r, y, k);
		for (uint r = pp.Top; r <= pp.Bottom; r++)
			y = AddPrintedRow(l, r, y, k);
		int x = PrintArea.Left;
		for (uint c = 0; c <= PrintHeaderCols; c++)
			x = AddPrintedCol(l, c, x, k);
		for (uint c = pp.Left; c <= pp.Right; c++)
			x = AddPrintedCol(l, c, x, k);
		GraphicsState state = g.Save();
		try
		{
			g.IntersectClip(Rectangle.FromLTRB(Scaled(PrintArea.Left, k), Scaled(PrintArea.Top, k), Scaled(PrintArea.Right, k), Scaled(PrintArea.Bottom, k)));
			DrawRange(g, l, 0, 0, Math.Max(pp.Bottom, PrintHeaderRows), Math.Max(pp.Right, PrintHeaderCols));
		}
		finally
		{
			g.Restore(state);
		}
	}

	static int Scaled(int hundredths, float k)
	{
		return (int)Math.Round(hundredths * k);
	}

	/// <summary>Adds the row at y (1/100 inch) in g's units; returns where the next row starts.</summary>
	int AddPrintedRow(Layout l, uint r, int y, float k)
	{
		int next = y + GetRowHeight(r);
		l.AddRow(r, Scaled(y, k), Scaled(next, k) - Scaled(y, k));
		return next;
	}

	int AddPrintedCol(Layout l, uint c, int x, float k)
	{
		int next = x + GetColWidth(c);
		l.AddCol(c, Scaled(x, k), Scaled(next, k) - Scaled(x, k));
		return next;
	}

	internal void EndPrinting()
	{
		PrintedPages.Clear();
	}
}
