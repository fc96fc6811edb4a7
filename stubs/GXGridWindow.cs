// Stand-in for the native grid engine's window (a CWnd): a Windows Forms child control docked in
// the GridControl. It paints the engine, turns mouse positions into row and column hit tests, and
// scrolls by rows and columns.
using System;
using System.Drawing;
using System.Windows.Forms;

internal unsafe partial class GXGridWindow : Control
{
	internal readonly GXGridCore Core;
	internal CWnd* NativeWnd;

	internal GXGridWindow(GXGridCore core)
	{
		Core = core;
		Dock = DockStyle.Fill;
		SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
			| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
		NativeWnd = (CWnd*)NativeObject.Create(8, this);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Core.PaintWindow(e, ClientSize);
	}

	/// <summary>The row and column under a point of the window, or false where no cell is.</summary>
	internal bool HitTest(Point p, out uint row, out uint col)
	{
		row = col = uint.MaxValue;
		GXGridCore.Layout l = Core.CurrentLayout;
		foreach (uint r in l.Rows)
			if (p.Y >= l.RowPos[r].Top && p.Y < l.RowPos[r].Bottom)
				row = r;
		foreach (uint c in l.Cols)
			if (p.X >= l.ColPos[c].Left && p.X < l.ColPos[c].Right)
				col = c;
		return row != uint.MaxValue && col != uint.MaxValue;
	}

	protected override void Dispose(bool disposing)
	{
		if (NativeWnd != null)
			Module1.delete(NativeWnd);
		NativeWnd = null;
		base.Dispose(disposing);
	}
}
