// Stand-in for the native grid engine's entry points on its style (CGXStyle), brush (CGXBrush), pen
// (CGXPen) and font (CGXFont), and ATL's CSimpleStringT::GetString. Each is a call on the managed
// object behind the pointer (stubs/GXStyle.cs).
internal unsafe partial class Module1
{
	#region CGXStyle

	internal static int axe(CGXStyle* style) { return CGXStyle.Of(style).Includes(GXStyleAttribute.HorzAlign) ? 1 : 0; }
	internal static uint axd(CGXStyle* style) { return CGXStyle.Of(style).HorzAlign; }
	internal static int axc(CGXStyle* style) { return CGXStyle.Of(style).Includes(GXStyleAttribute.VertAlign) ? 1 : 0; }
	internal static uint axb(CGXStyle* style) { return CGXStyle.Of(style).VertAlign; }
	internal static uint axa(CGXStyle* style) { return CGXStyle.Of(style).TextColor; }
	internal static ATL.v* aww(CGXStyle* style) { return CGXStyle.Of(style).ValueRef(); }
	internal static CGXFont* awy(CGXStyle* style) { return CGXStyle.Of(style).FontRef(); }

	#endregion

	#region CString

	internal static char* bat(ATL.at* s) { return s->GetString(); }

	#endregion

	#region CGXBrush

	internal static uint bhm(CGXBrush* brush) { return CGXBrush.Of(brush).Style; }
	internal static uint axg(CGXBrush* brush) { return CGXBrush.Of(brush).BkColor; }
	internal static uint bhl(CGXBrush* brush) { return CGXBrush.Of(brush).Color; }
	internal static uint bhk(CGXBrush* brush) { return CGXBrush.Of(brush).Hatch; }

	#endregion

	#region CGXPen

	internal static uint bhj(CGXPen* pen) { return CGXPen.Of(pen).Style; }
	internal static uint bhi(CGXPen* pen) { return CGXPen.Of(pen).Color; }
	internal static uint bhh(CGXPen* pen) { return CGXPen.Of(pen).Width; }
	internal static void bhz(CGXPen* pen) { CGXPen.Reset(pen); }
	internal static void bhy(CGXPen* pen, uint style) { CGXPen.Of(pen).Style = style; }
	internal static void bhx(CGXPen* pen, uint color) { CGXPen.Of(pen).Color = color; }
	internal static void bhw(CGXPen* pen, uint width) { CGXPen.Of(pen).Width = width; }

	#endregion

	#region CGXFont

	internal static char* awx(CGXFont* font) { return CGXFont.Of(font).FaceNameRef(); }
	internal static double awz(CGXFont* font) { return CGXFont.Of(font).Size; }
	internal static void bhu(CGXFont* font) { CGXFont.Destroy(font); }
	internal static int bhg(CGXFont* font) { return CGXFont.Of(font).IncludeWeight ? 1 : 0; }
	internal static int bhf(CGXFont* font) { return CGXFont.Of(font).Bold ? 1 : 0; }
	internal static int bhe(CGXFont* font) { return CGXFont.Of(font).IncludeItalic ? 1 : 0; }
	internal static int bhd(CGXFont* font) { return CGXFont.Of(font).Italic ? 1 : 0; }
	internal static int bhc(CGXFont* font) { return CGXFont.Of(font).IncludeUnderline ? 1 : 0; }
	internal static int bhb(CGXFont* font) { return CGXFont.Of(font).Underline ? 1 : 0; }
	internal static int bha(CGXFont* font) { return CGXFont.Of(font).IncludeStrikeOut ? 1 : 0; }
	internal static int bgz(CGXFont* font) { return CGXFont.Of(font).StrikeOut ? 1 : 0; }
	internal static int bgy(CGXFont* font) { return CGXFont.Of(font).IncludeOrientation ? 1 : 0; }
	internal static int bgx(CGXFont* font) { return CGXFont.Of(font).Orientation; }
	internal static int bgw(CGXFont* font) { return CGXFont.Of(font).IncludeSize ? 1 : 0; }
	internal static int bgv(CGXFont* font) { return CGXFont.Of(font).IncludeFaceName ? 1 : 0; }

	#endregion
}
