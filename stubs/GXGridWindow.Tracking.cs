// Stand-in for the native grid window's row and column tracking: a drag on a header's border
// resizes that column or row when the param's tracking flags allow it. No tracking line is drawn.
using System;
using System.Drawing;
using Cyrodor.Grid;

internal unsafe partial class GXGridWindow
{
	const int TrackMargin = 3;
	uint trackCol = uint.MaxValue, trackRow = uint.MaxValue;
	Point trackFrom;

	static bool Tracks(int flags)
	{
		return (flags & (int)(RowColTracking.All | RowColTracking.Individual)) != 0;
	}

	/// <summary>Starts a resize when p lies on the right border of a column header or the bottom border of a row header.</summary>
	internal bool TrackStart(Point p)
	{
		GXGridCore.Layout l = Core.CurrentLayout;
		trackCol = trackRow = uint.MaxValue;
		foreach (uint r in l.Rows)
			foreach (uint c in l.Cols)
			{
				Rectangle cell = l.CellRect(r, c);
				if (!cell.Contains(p) && !Rectangle.Inflate(cell, TrackMargin, TrackMargin).Contains(p))
					continue;
				if (r <= Core.M.HeaderRows && c > 0 && Math.Abs(p.X - cell.Right) <= TrackMargin && Tracks(Core.Param.TrackColWidth))
					trackCol = c;
				else if (c <= Core.M.HeaderCols && r > 0 && Math.Abs(p.Y - cell.Bottom) <= TrackMargin && Tracks(Core.Param.TrackRowHeight))
					trackRow = r;
			}
		trackFrom = p;
		return trackCol != uint.MaxValue || trackRow != uint.MaxValue;
	}

	/// <summary>Ends a resize at p through the engine's SetColWidth or SetRowHeight.</summary>
	internal bool TrackEnd(Point p)
	{
		if (trackCol == uint.MaxValue && trackRow == uint.MaxValue)
			return false;
		int zoom = Core.M.Zoom;
		if (trackCol != uint.MaxValue)
			Core.SetColWidth(trackCol, trackCol, Math.Max(0, Core.GetColWidth(trackCol) + p.X - trackFrom.X) * 100 / zoom, null, RedrawFlags.Invalidate, CmdType.Do);
		else
			Core.SetRowHeight(trackRow, trackRow, Math.Max(0, Core.GetRowHeight(trackRow) + p.Y - trackFrom.Y) * 100 / zoom, null, RedrawFlags.Invalidate, CmdType.Do);
		trackCol = trackRow = uint.MaxValue;
		return true;
	}
}
