// Stand-in for the native grid engine's parameter object (CGXGridParam), its display properties
// (CGXProperties) and its styles map (CGXStylesMap). Each native struct is a GCHandle slot to the
// managed object below; the Module1 entry points read and write it. Values start as the
// DefaultValue attributes of Param, OGProperties and AllowableCellSelections name them.
using System.Runtime.InteropServices;
using Cyrodor.Grid;

/// <summary>
/// Keeps grid settings, display properties and a standard style in managed objects that three
/// 8-byte native structs refer to, and exposes them to native-style callers through Module1. Each
/// Module1 accessor first resolves its pointer with Of, which goes through NativeObject.Get, and
/// then reads or writes one field. Booleans come back as 1 or 0 through Flag. IsSelectionEnabled
/// gives 1 only when every bit of the requested mask is set, so asking for 3 when the flags are 1
/// gives 0. SetMargins overwrites all four margins, which otherwise start at 72.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct CGXGridParam
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct CGXProperties
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CGXStylesMap
{
	private long nativeData;
}

internal unsafe class GXGridParam
{
	internal bool ExcelLikeCurrentCell;
	internal bool ExcelLikeSelectionFrame;
	internal bool ExcelLikeHeaders;
	internal bool ExcelLikeScrolling = true;
	internal bool NumberedRowHeaders = true;
	internal bool NumberedColHeaders = true;
	internal bool VerticalSorting;
	internal bool HorizontalSorting;
	// 0 never, 1 always, 2 in an inactive frame.
	internal int HideCurrentCell = (int)HideCellMode.InActiveFrame;
	internal bool TransparentBackground;
	internal bool LockReadOnly = true;
	// 0 rows first, 1 columns first.
	internal int DrawOrder;
	// GX_CAFOCUS_*: 1 click in text, 2 click, 4 set current cell, 8 double click.
	internal int ActivateCellFlags = 1;
	internal uint SelectionFlags = (uint)CellSelections.SelectFull;
	internal bool EnableUndo = true;
	internal int TrackColWidth = (int)RowColTracking.Default;
	internal int TrackRowHeight = (int)RowColTracking.Default;
	internal CGXProperties* Properties;
	internal CGXStylesMap* StylesMap;
	internal CGXGridCore* Grid;

	internal static GXGridParam Of(CGXGridParam* p)
	{
		return NativeObject.Get<GXGridParam>(p);
	}
}

internal unsafe class GXProperties
{
	internal bool DisplayHorzLines = true;
	internal bool DisplayVertLines = true;
	internal bool Display3dButtons = true;
	internal bool MarkRowHeader = true;
	internal bool MarkColHeader = true;
	internal bool BlackWhite = true;
	internal int MarginTop = 72, MarginLeft = 72, MarginBottom = 72, MarginRight = 72;
	internal CGXGridCore* Grid;

	internal static GXProperties Of(CGXProperties* p)
	{
		return NativeObject.Get<GXProperties>(p);
	}
}

/// <summary>The styles map: holds the grid's standard style.</summary>
internal class GXStylesMap
{
	internal GXStyle StandardStyle = new GXStyle();
}

internal unsafe partial class Module1
{
	private static int Flag(bool b) { return b ? 1 : 0; }

	internal static CGXProperties* GetParamProperties(CGXGridParam* p) { return GXGridParam.Of(p).Properties; }
	internal static CGXStylesMap* GetParamStylesMap(CGXGridParam* p) { return GXGridParam.Of(p).StylesMap; }
	internal static CGXGridCore* GetParamGrid(CGXGridParam* p) { return GXGridParam.Of(p).Grid; }
	internal static int GetExcelLikeCurrentCell(CGXGridParam* p) { return Flag(GXGridParam.Of(p).ExcelLikeCurrentCell); }
	internal static int GetExcelLikeSelectionFrame(CGXGridParam* p) { return Flag(GXGridParam.Of(p).ExcelLikeSelectionFrame); }
	internal static int GetExcelLikeHeaders(CGXGridParam* p) { return Flag(GXGridParam.Of(p).ExcelLikeHeaders); }
	internal static int GetExcelLikeScrolling(CGXGridParam* p) { return Flag(GXGridParam.Of(p).ExcelLikeScrolling); }
	internal static int GetNumberedRowHeaders(CGXGridParam* p) { return Flag(GXGridParam.Of(p).NumberedRowHeaders); }
	internal static int GetNumberedColHeaders(CGXGridParam* p) { return Flag(GXGridParam.Of(p).NumberedColHeaders); }
	internal static int GetVerticalSorting(CGXGridParam* p) { return Flag(GXGridParam.Of(p).VerticalSorting); }
	internal static int GetHorizontalSorting(CGXGridParam* p) { return Flag(GXGridParam.Of(p).HorizontalSorting); }
	internal static int GetHideCurrentCell(CGXGridParam* p) { return GXGridParam.Of(p).HideCurrentCell; }
	internal static int GetTransparentBackground(CGXGridParam* p) { return Flag(GXGridParam.Of(p).TransparentBackground); }
	internal static int GetLockReadOnly(CGXGridParam* p) { return Flag(GXGridParam.Of(p).LockReadOnly); }
	internal static int GetDrawOrder(CGXGridParam* p) { return GXGridParam.Of(p).DrawOrder; }
	internal static int GetActivateCellFlags(CGXGridParam* p) { return GXGridParam.Of(p).ActivateCellFlags; }
	internal static void SetSelectionFlags(CGXGridParam* p, uint flags) { GXGridParam.Of(p).SelectionFlags = flags; }
	internal static int IsSelectionEnabled(CGXGridParam* p, ushort flags) { return Flag((GXGridParam.Of(p).SelectionFlags & flags) == flags); }
	internal static int GIsAddUndoC(CGXGridParam* p) { return Flag(GXGridParam.Of(p).EnableUndo); }
	internal static void GSetAddUndoC(CGXGridParam* p, int enable) { GXGridParam.Of(p).EnableUndo = enable != 0; }

	internal static CGXGridCore* GetPropertiesGrid(CGXProperties* p) { return GXProperties.Of(p).Grid; }
	internal static int GetDisplayHorzLines(CGXProperties* p) { return Flag(GXProperties.Of(p).DisplayHorzLines); }
	internal static int GetDisplayVertLines(CGXProperties* p) { return Flag(GXProperties.Of(p).DisplayVertLines); }
	internal static int GetDisplay3dButtons(CGXProperties* p) { return Flag(GXProperties.Of(p).Display3dButtons); }
	internal static int GetMarkRowHeader(CGXProperties* p) { return Flag(GXProperties.Of(p).MarkRowHeader); }
	internal static int GetMarkColHeader(CGXProperties* p) { return Flag(GXProperties.Of(p).MarkColHeader); }
	internal static int GetBlackWhite(CGXProperties* p) { return Flag(GXProperties.Of(p).BlackWhite); }

	internal static void SetMargins(CGXProperties* p, int top, int left, int bottom, int right)
	{
		GXProperties props = GXProperties.Of(p);
		props.MarginTop = top;
		props.MarginLeft = left;
		props.MarginBottom = bottom;
		props.MarginRight = right;
	}
}
