/*
 * Converts native brush, pen and font objects into the grid's managed OGBrush, OGPen and OGFont
 * types. Each constructor reads its native object through Module1 accessors and fills the
 * inherited members, turning Win32 color values into System.Drawing colors.
 */
using System;
using System.Runtime.CompilerServices;
using Cyrodor.Grid;

namespace Cyrodor.Grid._reversemarshal
{
	internal class OGBrush : Cyrodor.Grid.OGBrush
	{
		#region Methods - Public

		public unsafe OGBrush(CGXBrush* pBrush)
		{
			// Any style code not listed falls to the default branch, which is handled the same as
			// codes 4 and 5: a solid brush that takes only the background color.
			switch ( Module1.GetBrushStyle(pBrush) )
			{
				default:
					style = BrushStyle.Solid;
					backColor = System.Drawing.ColorTranslator.FromWin32((int)Module1.GetBrushBkColor(pBrush));
					break;
				
				case 0u:
					style = BrushStyle.Pattern;
					foreColor = System.Drawing.ColorTranslator.FromWin32((int)Module1.GetBrushColor(pBrush));
					break;
				
				case 2u:
				case 3u:
					style = BrushStyle.Hatched;
					backColor = System.Drawing.ColorTranslator.FromWin32((int)Module1.GetBrushBkColor(pBrush));
					foreColor = System.Drawing.ColorTranslator.FromWin32((int)Module1.GetBrushColor(pBrush));
					// The native hatch value is shifted down by 41 before the cast, so 41 becomes
					// hatch style 0.
					hatch = (HatchStyle)(Module1.GetBrushHatch(pBrush) - 41);
					break;
				
				case 4u:
				case 5u:
					style = BrushStyle.Solid;
					backColor = System.Drawing.ColorTranslator.FromWin32((int)Module1.GetBrushBkColor(pBrush));
					break;
			}
		}

		#endregion Methods - Public

	}

	internal class OGPen : Cyrodor.Grid.OGPen
	{
		#region Methods - Public

		public unsafe OGPen(CGXPen* pPen)
		{
			switch ( Module1.GetPenStyle(pPen) )
			{
				// Code 5 returns at once, so neither color nor width is read. An unlisted code
				// keeps the inherited DashStyle but still gets color and width.
				case 5u:
					DashStyle = BorderDashStyle.None;
					return;
				
				case 4u:
					DashStyle = BorderDashStyle.DashDotDot;
					break;
				
				case 1u:
					DashStyle = BorderDashStyle.Dash;
					break;
				
				case 2u:
					DashStyle = BorderDashStyle.Dot;
					break;
				
				case 3u:
					DashStyle = BorderDashStyle.DashDot;
					break;
				
				case 0u:
					DashStyle = BorderDashStyle.Solid;
					break;
			}
			BorderColor = System.Drawing.ColorTranslator.FromWin32((int)Module1.GetPenColor(pPen));
			// The cast keeps only the low byte, so a width of 300 becomes 44.
			Weight = (byte)Module1.GetPenWidth(pPen);
		}

		#endregion Methods - Public

	}

	internal class OGFont : Cyrodor.Grid.OGFont
	{
		#region Methods - Public

		public unsafe OGFont(CGXFont* pFont)
		{
			// Each property is set only when its include flag is nonzero; otherwise the inherited
			// default stays.
			if ( Module1.GetFontIncludeWeight(pFont) != 0 )
			{
				SetBold(Module1.GetFontBold(pFont) != 0);
			}
			if ( Module1.GetFontIncludeItalic(pFont) != 0 )
			{
				SetItalic(Module1.GetFontItalic(pFont) != 0);
			}
			if ( Module1.GetFontIncludeUnderline(pFont) != 0 )
			{
				SetUnderLine(Module1.GetFontUnderline(pFont) != 0);
			}
			if ( Module1.GetFontIncludeStrikeOut(pFont) != 0 )
			{
				SetStrikeOut(Module1.GetFontStrikeOut(pFont) != 0);
			}
			if ( Module1.GetFontIncludeOrientation(pFont) != 0 )
			{
				// Integer division by ten, so 455 becomes 45.
				SetOrientation(Module1.GetFontOrientation(pFont) / 10);
			}
			if ( Module1.GetFontIncludeSize(pFont) != 0 )
			{
				SetSize(Convert.ToInt32(Module1.GetFontSize(pFont)));
			}
			if ( Module1.GetFontIncludeFaceName(pFont) != 0 )
			{
				SetFaceName(new string(Module1.GetFontFaceName(pFont)));
			}
		}

		#endregion Methods - Public

	}
}
