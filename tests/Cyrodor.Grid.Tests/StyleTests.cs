/*
 * Tests style merging and attribute storage on the managed GXStyle and on Style, whose native
 * style Native reads back through CGXStyle.Of. One test applies each CellModifyType to a clone of
 * the same style. The others check the include flags that decide whether an attribute is read,
 * Cell.ChangeStyle on a cell outside any grid, and round trips of brushes, borders and fonts
 * through both the Style property and the native style.
 */
using System;
using System.Drawing;
using Cyrodor.Grid;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	public class StyleTests
	{
		/// <summary>
		/// Lets a test check what was stored in the native style, not only what the managed
		/// property returns.
		/// </summary>
		private static GXStyle Native(Style style)
		{
			unsafe { return CGXStyle.Of(style.NativeStyle); }
		}

		[Fact]
		public void ModifyTypesFollowTheirNames()
		{
			// HorzAlign only in cell and TextColor only in src let each mode show what it takes,
			// keeps or drops.
			GXStyle cell = new GXStyle { Value = "cell", HorzAlign = 2 };
			GXStyle src = new GXStyle { Value = "src", TextColor = 255 };

			GXStyle over = cell.Clone();
			// Override takes src's attributes over cell's and keeps the ones that only cell has.
			over.ChangeStyle(src, CellModifyType.Override);
			Assert.Equal("src", over.Value);
			Assert.Equal(255u, over.TextColor);
			Assert.Equal(2u, over.HorzAlign);

			GXStyle applyNew = cell.Clone();
			// ApplyNew takes from src only what cell lacks, so cell's value stays.
			applyNew.ChangeStyle(src, CellModifyType.ApplyNew);
			Assert.Equal("cell", applyNew.Value);
			Assert.Equal(255u, applyNew.TextColor);
			Assert.Equal(2u, applyNew.HorzAlign);

			GXStyle copy = cell.Clone();
			// Copy replaces everything, so HorzAlign, which src lacks, is gone.
			copy.ChangeStyle(src, CellModifyType.Copy);
			Assert.Equal("src", copy.Value);
			Assert.False(copy.Includes(GXStyleAttribute.HorzAlign));

			foreach (CellModifyType mode in new[] { CellModifyType.Exclude, CellModifyType.Remove })
			{
				GXStyle exclude = cell.Clone();
				// Exclude and Remove both drop from cell the attributes that src includes, its
				// value and text colour, and keep HorzAlign, which src lacks.
				exclude.ChangeStyle(src, mode);
				Assert.False(exclude.IncludeValue);
				Assert.Equal("", exclude.Value);
				Assert.False(exclude.Includes(GXStyleAttribute.TextColor));
				Assert.Equal(2u, exclude.HorzAlign);
			}
			// Every mode worked on a clone, so cell itself is unchanged.
			Assert.Equal("cell", cell.Value);
		}

		[Fact]
		public void IncludeFlagsDecideWhatIsRead()
		{
			GXStyle s = new GXStyle();
			s.Value = "v";
			Assert.True(s.IncludeValue);
			// Clearing the flag hides the value without erasing it: setting the flag true again
			// shows "v".
			s.IncludeValue = false;
			Assert.Equal("", s.Value);
			s.IncludeValue = true;
			Assert.Equal("v", s.Value);

			// Setting a user attribute sets its include flag; clearing the flag makes the getter
			// return null.
			s.SetUserAttribute(51015, 7);
			Assert.True(s.IncludesUserAttribute(51015));
			s.SetIncludeUserAttribute(51015, false);
			Assert.Null(s.GetUserAttribute(51015));

			using (Style style = new Style())
			{
				// A free Style with nothing included reads the default style.
				Assert.False(style.IncludeValue);
				Assert.Equal("", style.Value);
				Assert.Equal(ControlType.Label, style.Control);
				Assert.True(style.Enabled);
				style.Enabled = false;
				Assert.False(style.Enabled);
				// With its flag cleared, Enabled reads the default again, true.
				style.IncludeEnabled = false;
				Assert.True(style.Enabled);
				style.ChoiceList = @"A\tB\nC";
				Assert.Equal(@"A\tB\nC", style.ChoiceList);
				// EllipseType is stored as a user attribute under ELLIPSISTYPE and read from the
				// native style as a GXEllipseUserAttribute.
				style.EllipseType = EllipseType.DotEllipse;
				Assert.True(style.get_IncludeUserAttribute(UserAttributeID.ELLIPSISTYPE));
				GXEllipseUserAttribute ellipse = (GXEllipseUserAttribute)Native(style).GetUserAttribute((ushort)UserAttributeID.ELLIPSISTYPE);
				Assert.Equal(EllipseType.DotEllipse, ellipse.Type);
			}
		}

		[Fact]
		public void CellWithoutGridTakesStylesByMode()
		{
			using (Cell cell = new Cell(1, 2))
			using (Style first = new Style())
			using (Style second = new Style())
			{
				first.Value = "first";
				first.HorzAlign = HorizontalAlignment.Right;
				second.Value = "second";
				second.Places = 3;
				// Only this call's return value is checked; the later calls are checked by reading
				// the style.
				Assert.True(cell.ChangeStyle(first, CellModifyType.Override));
				// ApplyNew keeps first's value and adds Places 3, which the cell lacked.
				cell.ChangeStyle(second, CellModifyType.ApplyNew);
				Assert.Equal("first", cell.Style.Value);
				Assert.Equal(3, cell.Style.Places);
				// Override takes second's value and keeps HorzAlign Right, which second lacks.
				cell.ChangeStyle(second, CellModifyType.Override);
				Assert.Equal("second", cell.Style.Value);
				Assert.Equal(HorizontalAlignment.Right, cell.Style.HorzAlign);
				// Exclude with first, which includes Value and HorzAlign, clears the value;
				// Places, which first lacks, stays included.
				cell.ChangeStyle(first, CellModifyType.Exclude);
				Assert.False(cell.Style.IncludeValue);
				Assert.True(cell.Style.IncludePlaces);
			}
		}

		[Fact]
		public void BrushPenAndFontComeBackEqual()
		{
			using (Style style = new Style())
			{
				OGBrush[] brushes = {
					OGBrush.OGSolidBrush(Color.FromArgb(1, 2, 3)),
					OGBrush.OGHatchedBrush(Color.FromArgb(4, 5, 6), Color.FromArgb(7, 8, 9), HatchStyle.Cross)
				};
				foreach (OGBrush brush in brushes)
				{
					// Each brush is checked both through the property and in the native style.
					style.Interior = brush;
					Assert.Equal(brush, style.Interior);
					Assert.Equal(brush, Native(style).GetInterior());
				}

				CellBorders borders = new CellBorders(OGPen.OGBlankPen(), new OGPen(BorderDashStyle.Dash, Color.FromArgb(1, 2, 3), 2),
					OGPen.OGSolidPen(Color.FromArgb(4, 5, 6), 3), new OGPen(BorderDashStyle.DashDotDot, Color.FromArgb(7, 8, 9), 1));
				style.Borders = borders;
				CellBorders back = style.Borders;
				// CellBorders.Equals compares pen references, so the sides are compared by value.
				Assert.Equal(new[] { borders.Left, borders.Top, borders.Right, borders.Bottom }, new[] { back.Left, back.Top, back.Right, back.Bottom });

				// The first installed family makes sure the face exists on the machine running the
				// test.
				string face = StyleInfo.installedFonts.Families[0].Name;
				OGFont[] fonts = { new OGFont(face, 10, 90, true, false, true, false), new OGFont(face, 12) };
				foreach (OGFont font in fonts)
				{
					style.TextFont = font;
					OGFont read = style.TextFont;
					Assert.Equal(font.GetFontKey(), read.GetFontKey());
					// The include flags for bold and orientation must survive as well as the key.
					Assert.Equal(new[] { font.IncludeBold, font.IncludeOrientation }, new[] { read.IncludeBold, read.IncludeOrientation });
					Assert.Equal(font.FaceName, read.FaceName);
					Assert.Equal(font.Size, read.Size);
				}
			}
		}
	}
}
