using System;
using System.Runtime.CompilerServices;
using Cyrodor.Grid;

namespace Cyrodor.Grid._reversemarshal
{
	/// <summary>
	/// Managed copy of a native grid brush; it only reads the pointer and keeps no reference to it.
	/// </summary>
	internal class OGBrush : global::Cyrodor.Grid.OGBrush
	{
		#region Methods - Public

		public unsafe OGBrush(global::CGXBrush* pBrush)
		{
			switch ( Module1.GetBrushStyle(pBrush) )
			{
				// Any unlisted style code falls back to a solid brush that uses the background
				// colour.
				default:
					base.@style = global::Cyrodor.Grid.BrushStyle.Solid;
					base.@backColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.GetBrushBkColor(pBrush));
					break;
				
				// Case 0 fills in only the foreground colour; the background keeps the base
				// default.
				case 0u:
					base.@style = global::Cyrodor.Grid.BrushStyle.Pattern;
					base.@foreColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.GetBrushColor(pBrush));
					break;
				
				case 2u:
				case 3u:
					base.@style = global::Cyrodor.Grid.BrushStyle.Hatched;
					base.@backColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.GetBrushBkColor(pBrush));
					base.@foreColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.GetBrushColor(pBrush));
					// The native hatch index is shifted down by 41 so that it lines up with the
					// managed HatchStyle values.
					base.@hatch = (global::Cyrodor.Grid.HatchStyle)(Module1.GetBrushHatch(pBrush) - (uint)41);
					break;
				
				case 4u:
				case 5u:
					base.@style = global::Cyrodor.Grid.BrushStyle.Solid;
					base.@backColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.GetBrushBkColor(pBrush));
					break;
			}
		}

		#endregion Methods - Public

	}

	internal class OGPen : global::Cyrodor.Grid.OGPen
	{
		#region Methods - Public

		public unsafe OGPen(global::CGXPen* pPen)
		{
			switch ( Module1.GetPenStyle(pPen) )
			{
				case 5u:
					base.@DashStyle = global::Cyrodor.Grid.BorderDashStyle.None;
					// Case 5 maps to no border, so colour and weight are left unset.
					return;
				
				case 4u:
					base.@DashStyle = global::Cyrodor.Grid.BorderDashStyle.DashDotDot;
					break;
				
				case 1u:
					base.@DashStyle = global::Cyrodor.Grid.BorderDashStyle.Dash;
					break;
				
				case 2u:
					base.@DashStyle = global::Cyrodor.Grid.BorderDashStyle.Dot;
					break;
				
				case 3u:
					base.@DashStyle = global::Cyrodor.Grid.BorderDashStyle.DashDot;
					break;
				
				case 0u:
					base.@DashStyle = global::Cyrodor.Grid.BorderDashStyle.Solid;
					break;
			}
			base.@BorderColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.GetPenColor(pPen));
			// The native weight is truncated to a byte.
			base.@Weight = (Byte)Module1.GetPenWidth(pPen);
		}

		#endregion Methods - Public

	}

	internal class OGFont : global::Cyrodor.Grid.OGFont
	{
		#region Methods - Public

		public unsafe OGFont(global::CGXFont* pFont)
		{
			// Each attribute is copied only when the native font flags it as set, so unset
			// attributes keep the managed defaults.
			if ( Module1.GetFontIncludeWeight(pFont) != 0 )
			{
				base.@SetBold(Module1.GetFontBold(pFont) != 0);
			}
			if ( Module1.GetFontIncludeItalic(pFont) != 0 )
			{
				base.@SetItalic(Module1.GetFontItalic(pFont) != 0);
			}
			if ( Module1.GetFontIncludeUnderline(pFont) != 0 )
			{
				base.@SetUnderLine(Module1.GetFontUnderline(pFont) != 0);
			}
			if ( Module1.GetFontIncludeStrikeOut(pFont) != 0 )
			{
				base.@SetStrikeOut(Module1.GetFontStrikeOut(pFont) != 0);
			}
			if ( Module1.GetFontIncludeOrientation(pFont) != 0 )
			{
				// The native orientation is divided by 10 with integer truncation, e.g. 450
				// becomes 45.
				base.@SetOrientation((Int32)(Module1.GetFontOrientation(pFont) / (Int16)10));
			}
			if ( Module1.GetFontIncludeSize(pFont) != 0 )
			{
				base.@SetSize(Convert.ToInt32(Module1.GetFontSize(pFont)));
			}
			if ( Module1.GetFontIncludeFaceName(pFont) != 0 )
			{
				base.@SetFaceName(new string(Module1.GetFontFaceName(pFont)));
			}
		}

		#endregion Methods - Public

	}
}
