/*
 * Collects static helpers that the grid's native-backed types call with raw pointers: thin
 * forwards that reinterpret self as a base type and call its base routine, empty or zero-returning
 * hooks, GDI+ text drawing from a native style, native pen setup from a managed pen description,
 * and GCHandle slot management. The slot helpers share one layout, in which the root pointer
 * addresses an 8-byte field holding a GCHandle as a long. Alloc must run before Set or Get, and
 * Free clears the field to zero. Any Get after Free fails, because GCHandle.FromIntPtr rejects a
 * zero handle.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC.MFC;

internal unsafe partial class Module1 {
    /// <summary>
    /// Ignores self and returns the base class's message map.
    /// </summary>
    internal static AFX_MSGMAP* GetStaticMessageMap(Cyrodor.Grid.StaticTextControl* self) {
        return GetStaticBaseMessageMap();
    }
    
    /// <summary>
    /// Always returns 0 and leaves brush and path untouched.
    /// </summary>
    internal static int GetStaticGradientBrush(Cyrodor.Grid.StaticTextControl* self,int nBrush,Rectangle r,ref PathGradientBrush brush,ref GraphicsPath path) {
        return 0;
    }
    
    internal static void DrawStaticText(Cyrodor.Grid.StaticTextControl* self,Graphics g,CGXStyle* style,Rectangle* r) {
        StringFormat stringFormat;
        // uint.MaxValue marks an alignment the style does not include; it matches no case below,
        // so that axis falls through to its Center default.
        uint uiHorzAlign = uint.MaxValue;
        uint uiVertAlign = uint.MaxValue;
        if (GetStyleIncludeHorzAlign(style) != 0) {
            uiHorzAlign = GetStyleHorzAlign(style);
        }
        if (GetStyleIncludeVertAlign(style) != 0) {
            uiVertAlign = GetStyleVertAlign(style);
        }
        stringFormat = new StringFormat();
        // Horizontal codes 0, 1 and 2 map to Near, Center and Far, while the vertical switch uses
        // 0, 4 and 8 for the same three positions; any other value, such as 3, centers.
        switch (uiHorzAlign) {
        case 0:
            stringFormat.Alignment = StringAlignment.Near;
            break;
        case 1:
            stringFormat.Alignment = StringAlignment.Center;
            break;
        case 2:
            stringFormat.Alignment = StringAlignment.Far;
            break;
        default:
            stringFormat.Alignment = StringAlignment.Center;
            break;
        }
        switch (uiVertAlign) {
        case 0:
            stringFormat.LineAlignment = StringAlignment.Near;
            break;
        case 4:
            stringFormat.LineAlignment = StringAlignment.Center;
            break;
        case 8:
            stringFormat.LineAlignment = StringAlignment.Far;
            break;
        default:
            stringFormat.LineAlignment = StringAlignment.Center;
            break;
        }
        Color clrText;
        // Rectangle converts implicitly to RectangleF, so (10, 20, 100, 30) becomes (10f, 20f,
        // 100f, 30f).
        RectangleF rcText = *r;
        // The style's color is a Win32 COLORREF, so FromWin32 reads red from the low byte.
        clrText = ColorTranslator.FromWin32((int)GetStyleTextColor(style));
        CGXFont* font = GetStyleFontRef(style);
        // Each set flag ORs in its FontStyle bit, and Regular is zero, so bold plus underline
        // yields Bold | Underline.
        FontStyle fontStyle = (GetFontBold(font) != 0 ? FontStyle.Bold : FontStyle.Regular) | (GetFontItalic(font) != 0 ? FontStyle.Italic : FontStyle.Regular)
            | (GetFontUnderline(font) != 0 ? FontStyle.Underline : FontStyle.Regular) | (GetFontStrikeOut(font) != 0 ? FontStyle.Strikeout : FontStyle.Regular);
        // The face name and the cell value come from native null-terminated character buffers
        // copied into managed strings; the font and brush are disposed as soon as drawing
        // finishes.
        using (Font textFont = new Font(new string(GetFontFaceName(font)),(float)GetFontSize(font),fontStyle))
        using (SolidBrush textBrush = new SolidBrush(clrText))
            g.DrawString(new string(GetString((ATL.CSimpleStringT*)GetStyleValueRef(style))),textFont,textBrush,
                rcText,stringFormat);
        stringFormat.Dispose();
    }
    
    internal static void OnDrawTracking(Cyrodor.Grid.TrackingHelper* self,CDC* pDC,CRect* rect) {
    }
    
    /// <summary>
    /// Reads the GCHandle stored in the slot and casts its target; a null target returns null, and
    /// a target of another type throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static CWinFormsEventsHelper GetEventsHelper(EventsHelperRoot* root) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (CWinFormsEventsHelper)handle.Target;
    }

    /// <summary>
    /// Same lookup as GetEventsHelper.
    /// </summary>
    [SecuritySafeCritical]
    internal static CWinFormsEventsHelper GetEventsHelperTarget(EventsHelperRoot* root) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (CWinFormsEventsHelper)handle.Target;
    }

    internal static void CallWindowBase(Microsoft.VisualC.MFC.DerivedWnd* self) {
        CallWndDefault((CWnd*)self);
    }
    
    internal static void DoDataExchange(CWnd* self,CDataExchange* pDX) {
    }

    internal static void ConstructStatic(CGXStatic* self) {
        ConstructControl((CGXControl*)self);
    }
    
    internal static int _AfxInitManaged() {
        return 0;
    }

    /// <summary>
    /// These three have empty bodies, so serialization, validity checks and dumping do nothing.
    /// </summary>
    internal static void SerializeObject(CObject* self,CArchive* ar) {
    }

    internal static void AssertObjectValid(CObject* self) {
    }

    internal static void DumpObject(CObject* self,CDumpContext* dc) {
    }
    
    internal static void DeleteMemory(void* p) {
        delete(p);
    }
    
    internal static Cyrodor.Grid._marshal.CGXPen* InitializePen(Cyrodor.Grid._marshal.CGXPen* pen,Cyrodor.Grid.OGPen pPen) {
        ResetPen((CGXPen*)pen);
        if (pPen.DashStyle != Cyrodor.Grid.BorderDashStyle.None) {
            // The enum's integer value minus one becomes the native style, so a member with value
            // 3 is passed as 2.
            SetPenStyle((CGXPen*)pen,(uint)((int)pPen.DashStyle - 1));
            // ToWin32 packs the color as a Win32 COLORREF, dropping alpha.
            SetPenColor((CGXPen*)pen,(uint)ColorTranslator.ToWin32(pPen.BorderColor));
            SetPenWidth((CGXPen*)pen,pPen.Weight);
        } else {
            // With no dash style only the style is set, so color and width keep whatever ResetPen
            // left.
            SetPenStyle((CGXPen*)pen,5u);
        }
        // Returns the same pointer it was given, so callers can use the call inline.
        return pen;
    }

    internal static void DestroyFont(Cyrodor.Grid._marshal.CGXFont* font) {
        DestructFont((CGXFont*)font);
    }
    
    internal static int ProcessChars(Cyrodor.Grid.NativeCellControl* self,ATL.CStringT* sChar,uint nRepCnt,uint nFlags) {
        // self is reinterpreted as the base control pointer, not converted, so the call goes
        // straight to the base routine.
        return ProcessCharsBase((CGXControl*)self,sChar,nRepCnt,nFlags);
    }
    
    internal static int SetControlText(Cyrodor.Grid.NativeCellControl* self,uint nRow,uint nCol,ATL.CStringT* str,uint nFlags,CGXStyle* pOldStyle) {
        return SetControlTextBase((CGXControl*)self,nRow,nCol,str,nFlags,pOldStyle);
    }

    [SecuritySafeCritical]
    internal static Cyrodor.Grid.CellControl GetCellControl(CellControlRoot* root) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (Cyrodor.Grid.CellControl)handle.Target;
    }

    [SecuritySafeCritical]
    internal static Cyrodor.Grid.CellControl GetCellControlTarget(CellControlRoot* root) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (Cyrodor.Grid.CellControl)handle.Target;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static CellControlRoot* SetCellControl(CellControlRoot* root,Cyrodor.Grid.CellControl control) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        // Replaces the target in place; the handle value stored in the slot does not change, so
        // every later read of the slot sees the new control.
        handle.Target = control;
        return root;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeCellControl(CellControlRoot* root) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        // Frees the handle and zeroes the slot so a later read cannot reuse a freed handle value;
        // the slot must have been allocated and not already freed.
        handle.Free();
        *(long*)root = 0L;
    }
    
    /// <summary>
    /// Allocates a normal handle whose target starts null and writes its value into the slot,
    /// overwriting whatever the slot held; SetCellControl fills in the target afterwards.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static CellControlRoot* AllocCellControl(CellControlRoot* root) {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }
    
    internal static int CreateDialog(CDialog* self,uint nIDTemplate,CWnd* pParentWnd) {
        // The template ID is truncated to 16 bits before widening, so 0x12345 is passed as 0x2345.
        return CreateDialogBase(self,(ulong)(ushort)nIDTemplate,pParentWnd);
    }

    internal static void InitPrintingDialog(Cyrodor.Grid.GridPrintingDialog* self) {
        // The flag is set before ConstructDialog runs, so it already reads 1 during construction,
        // and this method never resets it.
        PrintingDialogInitializing = 1;
        ConstructDialog((CDialog*)self);
    }
    
    internal static CRuntimeClass* GetThisRuntimeClass() {
        return GetBaseRuntimeClass();
    }
    
    internal static AFX_MSGMAP* GetGridMessageMap(Cyrodor.Grid.MFCGridControl* self) {
        return GetGridBaseMessageMap();
    }
    
    /// <summary>
    /// Always returns 0 and leaves brush and path untouched, like GetStaticGradientBrush.
    /// </summary>
    internal static int GetGridGradientBrush(Cyrodor.Grid.MFCGridControl* self,int nBrush,Rectangle r,ref PathGradientBrush brush,ref GraphicsPath path) {
        return 0;
    }

    internal static int SetCellRange(Cyrodor.Grid.MFCGridControl* self,uint nRow,uint nCol,uint nToRow,uint nToCol,int bSet) {
        return SetCellRangeBase((CGXGridCore*)self,nRow,nCol,nToRow,nToCol,bSet);
    }

    /// <summary>
    /// Same slot layout and lookup as GetCellControl, typed for the grid control.
    /// </summary>
    [SecuritySafeCritical]
    internal static Cyrodor.Grid.GridControl GetGridControl(GridControlRoot* root) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (Cyrodor.Grid.GridControl)handle.Target;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static GridControlRoot* SetGridControl(GridControlRoot* root,Cyrodor.Grid.GridControl control) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = control;
        return root;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeGridControl(GridControlRoot* root) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }
    
    /// <summary>
    /// Same allocation as AllocCellControl, here for the grid control's slot.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static GridControlRoot* AllocGridControl(GridControlRoot* root) {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }
}
