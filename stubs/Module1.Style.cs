// Stand-in for the native grid engine's entry points on its style (CGXStyle), brush (CGXBrush), pen
// (CGXPen) and font (CGXFont), and ATL's CSimpleStringT::GetString. Each is a call on the managed
// object behind the pointer (stubs/GXStyle.cs).
internal unsafe partial class Module1
{
	#region CGXStyle

	/// <summary>
	/// This stub only reports whether the managed object includes the attribute; it offers no
	/// meaning here for the returned values.
	/// </summary>
	internal static int GetStyleIncludeHorzAlign(CGXStyle* style) { return CGXStyle.Of(style).Includes(GXStyleAttribute.HorzAlign) ? 1 : 0; }
	internal static uint GetStyleHorzAlign(CGXStyle* style) { return CGXStyle.Of(style).HorzAlign; }
	internal static int GetStyleIncludeVertAlign(CGXStyle* style) { return CGXStyle.Of(style).Includes(GXStyleAttribute.VertAlign) ? 1 : 0; }
	internal static uint GetStyleVertAlign(CGXStyle* style) { return CGXStyle.Of(style).VertAlign; }
	internal static uint GetStyleTextColor(CGXStyle* style) { return CGXStyle.Of(style).TextColor; }
	internal static ATL.CStringT* GetStyleValueRef(CGXStyle* style) { return CGXStyle.Of(style).ValueRef(); }
	internal static CGXFont* GetStyleFontRef(CGXStyle* style) { return CGXStyle.Of(style).FontRef(); }

	#endregion

	#region CString

	internal static char* GetString(ATL.CSimpleStringT* s) { return s->GetString(); }

	#endregion

	#region CGXBrush

	internal static uint GetBrushStyle(CGXBrush* brush) { return CGXBrush.Of(brush).Style; }
	internal static uint GetBrushBkColor(CGXBrush* brush) { return CGXBrush.Of(brush).BkColor; }
	internal static uint GetBrushColor(CGXBrush* brush) { return CGXBrush.Of(brush).Color; }
	internal static uint GetBrushHatch(CGXBrush* brush) { return CGXBrush.Of(brush).Hatch; }

	#endregion

	#region CGXPen

	internal static uint GetPenStyle(CGXPen* pen) { return CGXPen.Of(pen).Style; }
	internal static uint GetPenColor(CGXPen* pen) { return CGXPen.Of(pen).Color; }
	internal static uint GetPenWidth(CGXPen* pen) { return CGXPen.Of(pen).Width; }
	internal static void ResetPen(CGXPen* pen) { CGXPen.Reset(pen); }
	internal static void SetPenStyle(CGXPen* pen, uint style) { CGXPen.Of(pen).Style = style; }
	internal static void SetPenColor(CGXPen* pen, uint color) { CGXPen.Of(pen).Color = color; }
	internal static void SetPenWidth(CGXPen* pen, uint width) { CGXPen.Of(pen).Width = width; }

	#endregion

	#region CGXFont

	internal static char* GetFontFaceName(CGXFont* font) { return CGXFont.Of(font).FaceNameRef(); }
	internal static double GetFontSize(CGXFont* font) { return CGXFont.Of(font).Size; }
	internal static void DestructFont(CGXFont* font) { CGXFont.Destroy(font); }
	internal static int GetFontIncludeWeight(CGXFont* font) { return CGXFont.Of(font).IncludeWeight ? 1 : 0; }
	internal static int GetFontBold(CGXFont* font) { return CGXFont.Of(font).Bold ? 1 : 0; }
	internal static int GetFontIncludeItalic(CGXFont* font) { return CGXFont.Of(font).IncludeItalic ? 1 : 0; }
	internal static int GetFontItalic(CGXFont* font) { return CGXFont.Of(font).Italic ? 1 : 0; }
	internal static int GetFontIncludeUnderline(CGXFont* font) { return CGXFont.Of(font).IncludeUnderline ? 1 : 0; }
	internal static int GetFontUnderline(CGXFont* font) { return CGXFont.Of(font).Underline ? 1 : 0; }
	internal static int GetFontIncludeStrikeOut(CGXFont* font) { return CGXFont.Of(font).IncludeStrikeOut ? 1 : 0; }
	internal static int GetFontStrikeOut(CGXFont* font) { return CGXFont.Of(font).StrikeOut ? 1 : 0; }
	internal static int GetFontIncludeOrientation(CGXFont* font) { return CGXFont.Of(font).IncludeOrientation ? 1 : 0; }
	internal static int GetFontOrientation(CGXFont* font) { return CGXFont.Of(font).Orientation; }
	internal static int GetFontIncludeSize(CGXFont* font) { return CGXFont.Of(font).IncludeSize ? 1 : 0; }
	internal static int GetFontIncludeFaceName(CGXFont* font) { return CGXFont.Of(font).IncludeFaceName ? 1 : 0; }

	#endregion
}
