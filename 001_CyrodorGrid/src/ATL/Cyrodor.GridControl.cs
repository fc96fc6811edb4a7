/*
 * Declares managed mirrors of native C++ classes together with the enums and event delegates of a
 * grid control. Each struct marked NativeCppClass exposes no usable data: it holds one private
 * field, and StructLayout Size sets its full byte count, so managed code can only embed, copy or
 * pass it by address. The enums supply numeric codes, and many pin explicit values that must not
 * be renumbered. The delegates all share the (sender, e) event shape, each taking its own argument
 * type. There are no methods, so no call order or shared state is involved.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	/// <summary>
	/// Here Size = 8 equals the size of the one long field, so the field covers the whole struct.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IAtlStringMgr
	{
		private long nativeData;
	}

	/// <summary>
	/// Size = 64 against an 8-byte field means the other 56 bytes exist only through Size; changing
	/// Size changes the layout of anything that embeds this struct.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct _ATL_OBJMAP_ENTRY110
	{
		private long nativeData;
	}
}
namespace ATL._ATL_SAFE_ALLOCA_IMPL
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct AllocaBufferManager
	{
		private long nativeData;
	}
}
namespace Microsoft.VisualC.MFC
{
	/// <summary>
	/// UnsafeValueType marks the struct as holding a buffer that could be overrun, which asks the
	/// runtime to add overrun checks around locals of this type.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[UnsafeValueType]
	internal struct CControlCreationInfoEx
	{
		private long nativeData;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 232)]
	internal struct NativeControlHost
	{
		private long nativeData;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 400)]
	[UnsafeValueType]
	internal struct CWinFormsControlSite
	{
		private long nativeData;
	}

	/// <summary>
	/// Unlike most of these structs, this one is public, so it can appear in signatures visible
	/// outside the assembly.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct IHandleEvents
	{
		private long nativeData;
	}
}
namespace Cyrodor.Grid
{
	/// <summary>
	/// Not a flags enum, and values run 0 to 3, so OR-ing two of them yields another member:
	/// OnClick | OnSetCurrentCell = 1 | 2 = 3 = OnDoubleClick.
	/// </summary>
	public enum ActivateFlags
	{
		OnClickInText,
		OnClick,
		OnSetCurrentCell,
		OnDoubleClick
	}

	/// <summary>
	/// CLSCompliant(false) tells compilers that consumers in languages limited to CLS features may
	/// not be able to use this type.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 456)]
	[CLSCompliant(false)]
	public struct CGXGdipDrawingAndFormatting
	{
		private long nativeData;
	}

	public delegate void CancelEditingEventHandler(object sender, CancelEditingEventArgs e);

	public delegate void CanceledEditingEventHandler(object sender, CanceledEditingEventArgs e);

	public enum CellModifyType
	{
		Override,
		ApplyNew,
		Copy,
		Exclude,
		Remove
	}

	/// <summary>
	/// Single bits from 1 to 64 combine freely; their sum is 127, while SelectFull = 255 also sets
	/// bit 128, which no named member uses.
	/// </summary>
	public enum CellSelections
	{
		SelectFull = 255,
		SelectNone = 0,
		SelectRow = 1,
		SelectCol = 2,
		SelectTable = 4,
		SelectCell = 8,
		SelectMultiple = 16,
		SelectShift = 32,
		SelectKeyboard = 64
	}

	/// <summary>
	/// BaseStyle sits below zero, so Text is 0 and is the default value of a field of this type.
	/// </summary>
	public enum CellValueType
	{
		BaseStyle = -1,
		Text,
		Expression
	}

	public delegate void ClearEventHandler(object sender, ClearEventArgs e);

	public delegate void ClickedButtonRowColEventHandler(object sender, ClickedButtonRowColEventArgs e);

	public enum CmdType
	{
		Do,
		Rollback,
		Undo,
		Redo
	}

	public delegate void CopyEventHandler(object sender, CopyEventArgs e);

	public delegate void CutEventHandler(object sender, CutEventArgs e);

	public delegate void DeleteCellEventHandler(object sender, DeleteCellEventArgs e);

	/// <summary>
	/// Numbering starts at 1, so default(DirectionType) is 0, which has no name; code reading an
	/// unset field gets an unnamed direction.
	/// </summary>
	public enum DirectionType
	{
		Up = 1,
		Left,
		Down,
		Right,
		PgDown,
		PgUp,
		Top,
		Bottom,
		MostLeft,
		MostRight,
		TopLeft,
		BottomRight
	}

	public enum DisplayExpression
	{
		ActiveCell,
		Always
	}

	public delegate void DrawCellControlEventHandler(object sender, DrawCellControlEventArgs e);

	public delegate void DrawGridItemEventHandler(object sender, DrawGridItemEventArgs e);

	public delegate void DrawTopLeftBottomRightEventHandler(object sender, DrawTopLeftBottomRightEventArgs e);

	public delegate void EndEditingEventHandler(object sender, EndEditingEventArgs e);

	public delegate void FindReplaceEventHandler(object sender, FindReplaceEventArgs e);

	/// <summary>
	/// Values 0, 1 and 2 equal the first three MergeCellsMode values, but this enum has no higher
	/// bits and no Flags attribute.
	/// </summary>
	public enum FloatCellsMode
	{
		Disable,
		DelayEval,
		EvalOnDisplay
	}

	public delegate void GetStyleRowColEventHandler(object sender, GetStyleRowColEventArgs e);

	public delegate void GridBeginPrintEventHandler(object sender, GridBeginPrintEventArgs e);

	public delegate void GridDrawEventHandler(object sender, GridDrawEventArgs e);

	public enum GridDrawOrder
	{
		RowsFirst,
		ColumnsFirst
	}

	public delegate void GridEndPrintEventHandler(object sender, GridEndPrintEventArgs e);

	public enum GridLineStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}

	/// <summary>
	/// Only these two print delegates take plain EventArgs, so their handlers receive no extra
	/// data.
	/// </summary>
	public delegate void GridPrintEventHandler(object sender, EventArgs e);

	public delegate void GridPrintPageEventHandler(object sender, GridPrintPageEventArgs e);

	public delegate void GridPrintPreviewEventHandler(object sender, EventArgs e);

	public enum HideCellMode
	{
		Never,
		Always,
		InActiveFrame
	}

	public delegate void HideCurrentCellEventHandler(object sender, HideCurrentCellEventArgs e);

	/// <summary>
	/// Hit is 1 and Select follows at 2. After that, every member is an explicit power of two, so
	/// states can be OR-ed and tested by bit even though Flags is absent.
	/// </summary>
	public enum HitState
	{
		Hit = 1,
		Select,
		HitStart = 4,
		HitMove = 8,
		HitEnd = 16,
		HitLeave = 32,
		HitInCell = 64,
		CtrlPressed = 128,
		HitCurrentCell = 256,
		FillDrag = 512
	}

	public enum HitTestType
	{
		NoHit,
		VertLine,
		HorzLine,
		CellHit,
		HeaderHit,
		SelEdgeHit,
		FillHandleHit,
		HdnColVertLine,
		HdnRowHorzLine
	}

	public delegate void InitCurrentCellEventHandler(object sender, InitCurrentCellEventArgs e);

	/// <summary>
	/// Members are listed out of numeric order, but each is a distinct bit: 1, 2, 4, 8, 16.
	/// </summary>
	public enum KeyType
	{
		Control = 8,
		LButton = 1,
		MButton = 16,
		RButton = 2,
		Shift = 4
	}

	public delegate void LButtonClickedRowColEventHandler(object sender, LButtonClickedRowColEventArgs e);

	public delegate void LButtonDblClkRowColEventHandler(object sender, LButtonDblClkRowColEventArgs e);

	public delegate void LButtonHitRowColEventHandler(object sender, LButtonHitRowColEventArgs e);

	public delegate void LeftCellEventHandler(object sender, LeftCellEventArgs e);

	public enum ListBoxMode
	{
		None,
		SingleSelection,
		MultipleSelection
	}

	public delegate void MButtonClickedRowColEventHandler(object sender, MButtonClickedRowColEventArgs e);

	public delegate void MButtonDblClkRowColEventHandler(object sender, MButtonDblClkRowColEventArgs e);

	public delegate void MButtonHitRowColEventHandler(object sender, MButtonHitRowColEventArgs e);

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 352)]
	internal struct NativeGridProperties
	{
		private long nativeData;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 2904)]
	[UnsafeValueType]
	public partial struct MFCGridControl
	{
		/// <summary>
		/// The declaration is partial, so other members of this struct may come from elsewhere; its
		/// Size = 2904 fixes the byte count no matter what those parts add.
		/// </summary>
		private long nativeData;
	}

	/// <summary>
	/// Modes combine by bit, for example EvalOnDisplay | HorizontalOnly = 2 | 4 = 6. Disable is 0,
	/// so testing it with HasFlag is always true.
	/// </summary>
	[Flags]
	public enum MergeCellsMode
	{
		Disable = 0,
		DelayEval = 1,
		EvalOnDisplay = 2,
		HorizontalOnly = 4,
		VerticalOnly = 8,
		MergeOverHidden = 16
	}

	public delegate void ModifyCellEventHandler(object sender, ModifyCellEventArgs e);

	public delegate void MovedCurrentCellEventHandler(object sender, MovedCurrentCellEventArgs e);

	/// <summary>
	/// Numbers 19 through 22 have no name, so a cast from int in that range gives an unnamed value.
	/// </summary>
	public enum NumericFormat
	{
		Default = 0,
		Float = 1,
		Fixed = 2,
		General = 3,
		Dollars = 4,
		Comma = 5,
		Hex = 6,
		Logic = 7,
		DayMonthYear = 8,
		DayMonth = 9,
		MonthYear = 10,
		Date = 11,
		Hidden = 12,
		Time = 13,
		Percent = 14,
		Text = 15,
		InternationalDate = 16,
		ISO8061Date = 17,
		DateTime = 18,
		FixedParens = 23,
		Fractions = 24,
		TimeHourMinuteAMPM = 25,
		TimeHourMinuteSecondAMPM = 26,
		TimeHourMinute = 27
	}

	public delegate void PasteEventHandler(object sender, PasteEventArgs e);

	public delegate void ProcessKeysEventHandler(object sender, ProcessKeysEventArgs e);

	public delegate void RButtonClickedRowColEventHandler(object sender, RButtonClickedRowColEventArgs e);

	public delegate void RButtonDblClkRowColEventHandler(object sender, RButtonDblClkRowColEventArgs e);

	public delegate void RButtonHitRowColEventHandler(object sender, RButtonHitRowColEventArgs e);

	public delegate void RedoEventHandler(object sender, RedoEventArgs e);

	/// <summary>
	/// Smart and NoShrinkSize are single bits that can be added to a base mode, e.g. Invalidate |
	/// Smart = 1 | 4 = 5. Invalidate | UpdateNow = 3 names no member.
	/// </summary>
	public enum RedrawFlags
	{
		NoRedraw,
		Invalidate,
		UpdateNow,
		Smart = 4,
		NoShrinkSize = 8
	}

	public delegate void RefreshCurrentCellEventHandler(object sender, RefreshCurrentCellEventArgs e);

	public delegate void ResetCurrentCellEventHandler(object sender, ResetCurrentCellEventArgs e);

	/// <summary>
	/// Default = 178 = 128 + 32 + 16 + 2, that is SmoothHeader | NoMarkTrackLine | NoPressedHeader
	/// | Individual.
	/// </summary>
	[Flags]
	public enum RowColTracking
	{
		Disable = 0,
		All = 1,
		Individual = 2,
		ExHitTest = 4,
		NotHeader = 8,
		NoPressedHeader = 16,
		NoMarkTrackLine = 32,
		NoInvertLine = 64,
		SmoothHeader = 128,
		SmoothCells = 256,
		Default = 178
	}

	/// <summary>
	/// Every member matches CellSelections by number, so a cast between the two keeps its meaning
	/// only while both lists stay identical.
	/// </summary>
	public enum SelFlags
	{
		SELFULL = 255,
		SELNONE = 0,
		SELROW = 1,
		SELCOL = 2,
		SELTABLE = 4,
		SELCELL = 8,
		SELMULTIPLE = 16,
		SELSHIFT = 32,
		SELKEYBOARD = 64
	}

	public delegate void StartEditingEventHandler(object sender, StartEditingEventArgs e);

	public delegate void StoreColWidthEventHandler(object sender, StoreColWidthEventArgs e);

	public delegate void StoreCopyCellsEventHandler(object sender, StoreCopyCellsEventArgs e);

	public delegate void StoreCurrentCellEventHandler(object sender, StoreCurrentCellEventArgs e);

	public delegate void StoreDefaultColWidthEventHandler(object sender, StoreDefaultColWidthEventArgs e);

	public delegate void StoreDefaultRowHeightEventHandler(object sender, StoreDefaultRowHeightEventArgs e);

	public delegate void StoreFrozenColsEventHandler(object sender, StoreFrozenColsEventArgs e);

	public delegate void StoreFrozenRowsEventHandler(object sender, StoreFrozenRowsEventArgs e);

	public delegate void StoreHideColEventHandler(object sender, StoreHideColEventArgs e);

	public delegate void StoreHideRowEventHandler(object sender, StoreHideRowEventArgs e);

	public delegate void StoreInsertColsEventHandler(object sender, StoreInsertColsEventArgs e);

	public delegate void StoreInsertRowsEventHandler(object sender, StoreInsertRowsEventArgs e);

	public delegate void StoreMoveColsEventHandler(object sender, StoreMoveColsEventArgs e);

	public delegate void StoreMoveRowsEventHandler(object sender, StoreMoveRowsEventArgs e);

	public delegate void StoreReadOnlyEventHandler(object sender, StoreReadOnlyEventArgs e);

	public delegate void StoreRemoveColsEventHandler(object sender, StoreRemoveColsEventArgs e);

	public delegate void StoreRemoveRowsEventHandler(object sender, StoreRemoveRowsEventArgs e);

	public delegate void StoreRowHeightEventHandler(object sender, StoreRowHeightEventArgs e);

	public delegate void StoreStyleRowColEventHandler(object sender, StoreStyleRowColEventArgs e);

	public delegate void StoreZoomEventHandler(object sender, StoreZoomEventArgs e);

	public delegate void UndoEventHandler(object sender, UndoEventArgs e);

	/// <summary>
	/// Unassigned members count up from the last explicit value. VALID_MIN is 51011, CUSTOMFORMAT
	/// is 51039, CURSHOWCALC is 51051, and PRECISION is 52572. The numbers 51017, 51040 to 51043,
	/// 51052, 51053 and 51056 are skipped. Inserting a member mid-run shifts every later implicit
	/// value.
	/// </summary>
	public enum UserAttributeID
	{
		NUMERICVALUE = 51010,
		VALID_MIN,
		VALID_MAX,
		VALID_MSG,
		SPINBOUND_MIN,
		SPINBOUND_MAX,
		SPINBOUND_WRAP,
		ODBCFIELDNO = 51018,
		CHECKBOX_CHECKED,
		CHECKBOX_UNCHECKED,
		SPINSTART,
		NMTTDISPINFOW,
		INPUTMASK,
		INPUTPROMPT,
		PROGRESS_MIN,
		PROGRESS_MAX,
		PROGRESS_CAPTIONMASK,
		TABLIST_KEYCOL,
		TABLIST_TEXTCOL,
		TABLIST_SHOWALLCOLS,
		TABLIST_TITLEROW,
		TABLIST_COLWIDTHS,
		TABLIST_SORTCOL,
		DATENOEDIT,
		DATEMIN,
		DATEMAX,
		DATEVALIDMODE,
		DATEFORMATTYPE,
		CUSTOMFORMAT,
		FASTINPUT = 51044,
		CURSEP,
		CURRENCYDEF,
		CURPOSFORMAT,
		CURNEGFORMAT,
		CURNUMDECIMALS,
		CURNUMFRACT,
		CURSHOWCALC,
		CURMON = 51054,
		TABLIST_CHOICELISTID,
		RADIOBUTTON_ALIGN = 51057,
		ELLIPSISTYPE = 52792,
		DAOOLEBMP = 52794,
		NEGATIVE_TEXT = 52797,
		OLEVIEWERID = 52801,
		RADIOBUTTONTEXTALIGN = 52568,
		BUTTONFACECOLOR,
		RTLREADING,
		FORCESTRVALUEASNUMBER,
		PRECISION
	}

	public delegate void ValidateCellEventHandler(object sender, ValidateCellEventArgs e);
}
namespace Cyrodor.Grid.Design
{
	/// <summary>
	/// All values are explicit and not in order, so listing order says nothing about the numbers;
	/// keep each number as given when adding members.
	/// </summary>
	public enum ControlType
	{
		Label = 52513,
		Header = 52520,
		TextBox = 52512,
		SpinEdit = 52519,
		ScrollEdit = 52521,
		HotSpotEdit = 52518,
		RichEdit = 52534,
		MaskEdit = 52535,
		Password = 52537,
		Button = 52514,
		RadioButton = 52515,
		RadioButton3D = 52524,
		Checkbox = 20131,
		ListBox = 52522,
		DropDown = 52528,
		DropDownList = 52529,
		TabbedDropDown = 52539,
		TabbedDropDownList = 52540,
		ComboBox = 52517,
		ValidatedComboBox = 52527,
		TabbedComboBox = 52541,
		CheckListComboBox = 52542,
		ZeroBasedComboBox = 52525,
		OneBasedComboBox = 52526,
		ZeroBasedComboBoxEx = 52532,
		OneBasedComboBoxEx = 52531,
		DateTime = 52543,
		DateTimeNoCalendar = 52544,
		Currency = 52545,
		ProgressBar = 52536
	}

	public enum Draw3dFrameType
	{
		Normal,
		Raised,
		Inset
	}

	public enum EllipseType
	{
		NoEllipse,
		DotEllipse,
		PoundEllipse
	}

	public enum HorizontalAlignment
	{
		Left,
		Center,
		Right
	}

	/// <summary>
	/// The numbers follow a bit pattern: 1 is horizontal and 2 is vertical, 3 is both, and adding 4
	/// gives the same-value variant, e.g. 4 + 3 = 7 = BothDirectionsAndSameValue.
	/// </summary>
	public enum MergeCellType
	{
		Disabled = 0,
		HorizontalAndSameValue = 5,
		HorizontalAndSameStyle = 1,
		VerticalAndSameValue = 6,
		VerticalAndSameStyle = 2,
		BothDirectionsAndSameValue = 7,
		BothDirectionsAndSameStyle = 3
	}

	/// <summary>
	/// This repeats Cyrodor.Grid.NumericFormat value for value. Any conversion by number between
	/// the two relies on the numbers staying identical.
	/// </summary>
	public enum NumericFormat
	{
		Default = 0,
		Float = 1,
		Fixed = 2,
		General = 3,
		Dollars = 4,
		Comma = 5,
		Hex = 6,
		Logic = 7,
		DayMonthYear = 8,
		DayMonth = 9,
		MonthYear = 10,
		Date = 11,
		Hidden = 12,
		Time = 13,
		Percent = 14,
		Text = 15,
		InternationalDate = 16,
		ISO8061Date = 17,
		DateTime = 18,
		FixedParens = 23,
		Fractions = 24,
		TimeHourMinuteAMPM = 25,
		TimeHourMinuteSecondAMPM = 26,
		TimeHourMinute = 27
	}

	public enum StyleValueType
	{
		typeString,
		typeNumeric,
		typeExpression,
		typeError
	}

	/// <summary>
	/// Values step by 4 (0, 4, 8), so code that combines them by bit does not collide with the 0 to
	/// 2 range of HorizontalAlignment.
	/// </summary>
	public enum VerticalAlignment
	{
		Top = 0,
		Center = 4,
		Bottom = 8
	}
}
namespace Cyrodor.Grid._marshal
{
	/// <summary>
	/// The field here is a 4-byte int inside a 12-byte struct, so Size alone accounts for the other
	/// 8 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct CGXBrush
	{
		private int nativeData;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct CGXFont
	{
		private long nativeData;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct CGXPen
	{
		private int nativeData;
	}

	/// <summary>
	/// The range struct is 24 bytes behind a single int field; only its address or a whole copy is
	/// meaningful to managed code.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct CGXRange
	{
		private int nativeData;
	}
}
namespace std
{
	/// <summary>
	/// Despite its name, this struct is a plain value type with no relation to System.Exception, so
	/// it cannot be thrown or caught.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct exception
	{
		private long nativeData;
	}
}
namespace Cyrodor.Grid
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 328)]
	internal struct NativeGridHelper
	{
		private long nativeData;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 2864)]
	[UnsafeValueType]
	internal struct NativeGridWindow
	{
		private long nativeData;
	}
}
namespace Cyrodor.Grid
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 304)]
	internal struct GridPrintingDialog
	{
		private long nativeData;
	}
}
