// Stand-in for the native grid engine's cell controls (CGXControl and its static-text subclass
// CGXStatic): the base behaviour that the project's own controls call into.
using System.Runtime.InteropServices;
using Cyrodor.Grid;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CGXControl
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CGXStatic
{
	private long nativeData;
}

/// <summary>A cell control: it holds the text typed into the cell it edits.</summary>
internal class GXControl
{
	internal string Text = "";
	internal uint Row, Col;
}

internal class GXStatic : GXControl
{
}

internal unsafe partial class Module1
{
	/// <summary>Constructs the CGXControl part: a control with no text.</summary>
	internal static void ConstructControl(CGXControl* control)
	{
		if (NativeObject.Get<GXControl>(control) == null)
			*(long*)control = *(long*)NativeObject.Create(8, new GXControl());
		NativeObject.Get<GXControl>(control).Text = "";
	}

	/// <summary>CGXControl::ProcessChars: the typed characters, nRepCnt times, are appended to the text.</summary>
	internal static int ProcessCharsBase(CGXControl* control, ATL.CStringT* sChar, uint nRepCnt, uint nFlags)
	{
		GXControl c = NativeObject.Get<GXControl>(control);
		string s = new string(sChar->GetString());
		for (uint i = 0; i < nRepCnt; i++)
			c.Text += s;
		return 1;
	}

	/// <summary>CGXControl::SetControlText: the cell's text becomes str.</summary>
	internal static int SetControlTextBase(CGXControl* control, uint nRow, uint nCol, ATL.CStringT* str, uint nFlags, CGXStyle* pOldStyle)
	{
		GXControl c = NativeObject.Get<GXControl>(control);
		c.Row = nRow;
		c.Col = nCol;
		c.Text = new string(str->GetString());
		return 1;
	}

	/// <summary>CGXGridCore::SetCellRange: selects (bSet) or unselects the cells.</summary>
	internal static int SetCellRangeBase(CGXGridCore* grid, uint nRow, uint nCol, uint nToRow, uint nToCol, int bSet)
	{
		GXGridCore core = GXGridCore.Of(grid);
		Range r = Range.Cells(nRow, nCol, nToRow, nToCol);
		core.Selection.RemoveAll(s => s.Equals(r));
		if (bSet != 0)
			core.Selection.Add(r);
		core.Redraw(RedrawFlags.Invalidate);
		return 1;
	}

	/// <summary>Repaints the grid's window.</summary>
	internal static void MFCInvalidateRect(MFCGridControl* grid)
	{
		GXGridCore.Of(grid).Redraw(RedrawFlags.Invalidate);
	}

	/// <summary>CGXRange assignment: the whole 24 bytes.</summary>
	internal static void AssignRange(CGXRange* destination, CGXRange* source)
	{
		*destination = *source;
	}

	/// <summary>Copy-assignment of an 8-byte holder.</summary>
	internal static void AssignHolder(ATL.NativeHolder* destination, ATL.NativeHolder* source)
	{
		*destination = *source;
	}

	/// <summary>The holder owns nothing; destroying it zeroes it.</summary>
	internal static void DestroyHolder(ATL.NativeHolder* target)
	{
		*target = default(ATL.NativeHolder);
	}
}
