/*
 * Tests the TypeConverters for Range, OGBrush, OGFont, OGPen and CellBorders. RoundTrip gets the
 * converter from TypeDescriptor, writes a value to text, optionally checks that text, and parses
 * it back; the tests compare the result with the original. Malformed strings must throw
 * FormatException, GetDigitBeforeIndex is checked at its edges, and the last test sets a cell
 * style's properties from text through its property descriptors while a PropertyGrid shows that
 * style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Cyrodor.Grid;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	public class StylesPartTests
	{
		/// <summary>
		/// Returns the parsed object for the caller to compare; a null expectedText skips the text
		/// check, for values whose text the test doesn't pin down.
		/// </summary>
		private static object RoundTrip(object value, Type type, string expectedText = null)
		{
			TypeConverter conv = TypeDescriptor.GetConverter(type);
			Assert.True(conv.CanConvertFrom(typeof(string)));
			string text = conv.ConvertToString(value);
			if(expectedText != null)
				Assert.Equal(expectedText, text);
			return conv.ConvertFromString(text);
		}

		[Fact]
		public void RangeRoundTripsThroughItsText()
		{
			Range cells = Range.Cells(1, 2, 3, 4);
			// Cells(1, 2, 3, 4) writes as two R-row-C-column corners joined by a colon.
			Assert.Equal(cells, RoundTrip(cells, typeof(Range), "R1C2:R3C4"));
			Assert.IsType<RangeConverter>(TypeDescriptor.GetConverter(typeof(Range)));
			// An invalid range writes as empty text and parses back as still invalid.
			Assert.False(((Range)RoundTrip(Range.InvalidRange(), typeof(Range), "")).IsValid);
		}

		[Fact]
		public void BrushRoundTripsThroughItsText()
		{
			OGBrush[] brushes = {
				OGBrush.OGHollowBrush(),
				OGBrush.OGSolidBrush(Color.Red),
				OGBrush.OGSolidBrush(Color.FromArgb(10, 1, 2, 3)),
				OGBrush.OGHatchedBrush(Color.Blue, Color.FromArgb(1, 2, 3), HatchStyle.Cross),
				OGBrush.OGHatchedBrush(Color.Green, HatchStyle.SolidDiamond)
			};
			foreach(OGBrush brush in brushes)
				Assert.Equal(brush, RoundTrip(brush, typeof(OGBrush)));
			// A solid brush of a named colour writes as its kind and the colour name, separated by
			// a comma.
			Assert.Equal("Solid,Red", TypeDescriptor.GetConverter(typeof(OGBrush)).ConvertToString(brushes[1]));
		}

		[Fact]
		public void FontRoundTripsThroughItsText()
		{
			string face = StyleInfo.installedFonts.Families[0].Name;
			OGFont[] fonts = {
				new OGFont(face, 10, 90, true, false, true, false),
				new OGFont(face, 8, 0, false, true, false, true),
				new OGFont(face, 12)
			};
			foreach(OGFont font in fonts)
			{
				// Each font is read back from its own text and compared part by part.
				OGFont back = (OGFont)RoundTrip(font, typeof(OGFont));
				// OGFont has no Equals; its key is the hash of all its packed values.
				Assert.Equal(font.GetFontKey(), back.GetFontKey());
				Assert.Equal(font.FaceName, back.FaceName);
				Assert.Equal(font.Size, back.Size);
				Assert.Equal(font.Bold, back.Bold);
				Assert.Equal(font.UnderLine, back.UnderLine);
			}
			// After face, size and orientation, only the styles that are set are named.
			Assert.Equal(face + ", 10, 90, Bold, UnderLine", TypeDescriptor.GetConverter(typeof(OGFont)).ConvertToString(fonts[0]));
		}

		[Fact]
		public void PenRoundTripsThroughItsText()
		{
			OGPen[] pens = {
				OGPen.OGBlankPen(),
				new OGPen(BorderDashStyle.Dash, Color.Red, 2),
				OGPen.OGSolidPen(Color.FromArgb(1, 2, 3), 3),
				new OGPen(BorderDashStyle.DashDotDot, SystemColors.WindowFrame, 1)
			};
			foreach(OGPen pen in pens)
			{
				Assert.Equal(pen, RoundTrip(pen, typeof(OGPen)));
				// A clone must compare equal as well as a parsed copy.
				Assert.Equal(pen, pen.Clone());
			}
			// Pen text is dash style, colour and width separated by bars.
			Assert.Equal("Dash|Red|2", TypeDescriptor.GetConverter(typeof(OGPen)).ConvertToString(pens[1]));
		}

		[Fact]
		public void CellBordersRoundTripThroughTheirText()
		{
			CellBorders borders = new CellBorders(OGPen.OGBlankPen(), new OGPen(BorderDashStyle.Dot, Color.FromArgb(1, 2, 3), 1),
				new OGPen(BorderDashStyle.Solid, Color.Red, 4), new OGPen(BorderDashStyle.DashDot, Color.Blue, 2));
			CellBorders back = (CellBorders)RoundTrip(borders, typeof(CellBorders));
			// CellBorders.Equals compares pen references, so the sides are compared by value.
			Assert.Equal(borders.Left, back.Left);
			Assert.Equal(borders.Top, back.Top);
			Assert.Equal(borders.Right, back.Right);
			Assert.Equal(borders.Bottom, back.Bottom);
		}

		[Fact]
		public void DigitBeforeIndexIsMinusOneWithoutADigitBeforeThePosition()
		{
			// Neither a position at the start nor one right after a non-digit has a digit before
			// it.
			Assert.Equal(-1, OGUtilities.GetDigitBeforeIndex(0, "12"));
			Assert.Equal(-1, OGUtilities.GetDigitBeforeIndex(1, "(12)"));
			// The two hits return 0 and 1, the position of the '1' in each string, whether the
			// position follows the '1' or the '2'.
			Assert.Equal(0, OGUtilities.GetDigitBeforeIndex(1, "12"));
			Assert.Equal(1, OGUtilities.GetDigitBeforeIndex(3, "(12)"));
		}

		[Fact]
		public void MalformedTextIsRefusedByTheConverter()
		{
			// Each case pairs a type with text that must not parse: a missing corner or part, a
			// wrong letter, a negative row, an unknown colour, hatch, kind, face or style word, a
			// non-number size or width, a pen width of 300, or three border sides.
			object[][] cases = {
				new object[] { typeof(Range), "R1C2" },
				new object[] { typeof(Range), "R1C2:R3" },
				new object[] { typeof(Range), "X1C2:R3C4" },
				new object[] { typeof(Range), "R-1C2:R3C4" },
				new object[] { typeof(OGBrush), "" },
				new object[] { typeof(OGBrush), "Solid" },
				new object[] { typeof(OGBrush), "Solid,NoSuchColor" },
				new object[] { typeof(OGBrush), "Hatched,NoSuchHatch,Red,Blue" },
				new object[] { typeof(OGBrush), "Striped,Red" },
				new object[] { typeof(OGFont), "NoSuchFace, 10" },
				new object[] { typeof(OGFont), StyleInfo.installedFonts.Families[0].Name + ", big" },
				new object[] { typeof(OGFont), StyleInfo.installedFonts.Families[0].Name + ", 10, 0, Heavy" },
				new object[] { typeof(OGPen), "Solid" },
				new object[] { typeof(OGPen), "Wavy|Red|1" },
				new object[] { typeof(OGPen), "Solid|Red|300" },
				new object[] { typeof(OGPen), "Solid|Red" },
				new object[] { typeof(CellBorders), "None; None; None" },
				new object[] { typeof(CellBorders), "None; None; None; Solid|Red|x" }
			};
			foreach(object[] c in cases)
			{
				TypeConverter conv = TypeDescriptor.GetConverter((Type)c[0]);
				// The converter must fail with FormatException itself, not with any other
				// exception type.
				FormatException e = Assert.Throws<FormatException>(() => conv.ConvertFromString((string)c[1]));
				Assert.Contains("not a", e.Message);
			}
		}
	
		[Fact]
		public void APropertyGridSetsACellStylesValuesFromText()
		{
			using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
			{
				GridControl grid = new GridControl();
				grid.RowCount = 2;
				grid.ColCount = 2;
				System.Windows.Forms.PropertyGrid properties = new System.Windows.Forms.PropertyGrid();
				form.Controls.Add(grid);
				form.Controls.Add(properties);
				form.Show();
				Style style = grid[1, 1].Style;
				// The PropertyGrid shows the style while its descriptors are set; DoEvents lets it
				// load.
				properties.SelectedObject = style;
				System.Windows.Forms.Application.DoEvents();

				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(style);
				// Each text must come back unchanged, so each is already in the converter's
				// written form: colours as "r, g, b" or names, and borders as four pens separated
				// by "; ".
				string[] texts = { "Solid,1, 2, 3", StyleInfo.installedFonts.Families[0].Name + ", 10, 0", "Solid|4, 5, 6|2; None; None; Dash|Blue|1" };
				string[] names = { "Interior", "TextFont", "Borders" };
				for (int i = 0; i < names.Length; i++)
				{
					PropertyDescriptor prop = props[names[i]];
					prop.SetValue(style, prop.Converter.ConvertFromString(texts[i]));
					// Reads from grid[1, 1].Style again, not from the held style, so the value
					// must have reached the cell.
					Assert.Equal(texts[i], prop.Converter.ConvertToString(prop.GetValue(grid[1, 1].Style)));
				}
				Assert.Throws<FormatException>(() => props["Interior"].Converter.ConvertFromString("Solid,NoSuchColor"));
			}
		}
}
}
