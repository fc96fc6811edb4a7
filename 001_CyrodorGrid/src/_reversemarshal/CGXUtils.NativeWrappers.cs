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
			switch ( Module1.bhm(pBrush) )
			{
				// Any unlisted style code falls back to a solid brush that uses the background
				// colour.
				default:
					base.@style = global::Cyrodor.Grid.BrushStyle.Solid;
					base.@backColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.axg(pBrush));
					break;
				
				// Case 0 fills in only the foreground colour; the background keeps the base
				// default.
				case 0u:
					base.@style = global::Cyrodor.Grid.BrushStyle.Pattern;
					base.@foreColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.bhl(pBrush));
					break;
				
				case 2u:
				case 3u:
					base.@style = global::Cyrodor.Grid.BrushStyle.Hatched;
					base.@backColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.axg(pBrush));
					base.@foreColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.bhl(pBrush));
					// The native hatch index is shifted down by 41 so that it lines up with the
					// managed HatchStyle values.
					base.@hatch = (global::Cyrodor.Grid.HatchStyle)(Module1.bhk(pBrush) - (uint)41);
					break;
				
				case 4u:
				case 5u:
					base.@style = global::Cyrodor.Grid.BrushStyle.Solid;
					base.@backColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.axg(pBrush));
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
			switch ( Module1.bhj(pPen) )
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
			base.@BorderColor = global::System.Drawing.ColorTranslator.FromWin32((Int32)Module1.bhi(pPen));
			// The native weight is truncated to a byte.
			base.@Weight = (Byte)Module1.bhh(pPen);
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
			if ( Module1.bhg(pFont) != 0 )
			{
				base.@SetBold(Module1.bhf(pFont) != 0);
			}
			if ( Module1.bhe(pFont) != 0 )
			{
				base.@SetItalic(Module1.bhd(pFont) != 0);
			}
			if ( Module1.bhc(pFont) != 0 )
			{
				base.@SetUnderLine(Module1.bhb(pFont) != 0);
			}
			if ( Module1.bha(pFont) != 0 )
			{
				base.@SetStrikeOut(Module1.bgz(pFont) != 0);
			}
			if ( Module1.bgy(pFont) != 0 )
			{
				// The native orientation is divided by 10 with integer truncation, e.g. 450
				// becomes 45.
				base.@SetOrientation((Int32)(Module1.bgx(pFont) / (Int16)10));
			}
			if ( Module1.bgw(pFont) != 0 )
			{
				base.@SetSize(Convert.ToInt32(Module1.awz(pFont)));
			}
			if ( Module1.bgv(pFont) != 0 )
			{
				base.@SetFaceName(new string(Module1.awx(pFont)));
			}
		}

		#endregion Methods - Public

	}
}
