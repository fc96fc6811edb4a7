/*
 * Tests cell styles on a 5x4 grid. Values and formats are written through a cell's Style and read
 * back through a fresh one, drawing is checked pixel by pixel in a bitmap, and a column is fitted
 * to its text. The tests also cover how SetStyleRange's modify types and a row's style combine
 * with a cell's own style, and how handlers decide what is stored and read.
 */
using System.Drawing;
using System.Windows.Forms;
using Cyrodor.Grid;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	public class GridStyleTests
	{
		static GridControl Start(Form form)
		{
			GridControl grid = new GridControl();
			grid.Dock = DockStyle.Fill;
			grid.RowCount = 5;
			grid.ColCount = 4;
			form.Controls.Add(grid);
			form.Show();
			Application.DoEvents();
			return grid;
		}

		[Fact]
		public void CellValuesAndStylesComeBackThroughNewCells()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				// Each property set on this Style is stored at once, since back is fetched fresh
				// from the grid below.
				Style s = grid[2, 3].Style;
				s.Value = "42";
				s.HorzAlign = HorizontalAlignment.Right;
				s.TextColor = Color.FromArgb(0, 0, 255);
				s.Interior = OGBrush.OGSolidBrush(Color.FromArgb(255, 255, 1));
				s.ReadOnly = true;
				// SetExpressionRowCol stores its text as an expression, which reads back unchanged
				// with TypeOf typeExpression.
				grid.SetExpressionRowCol(3, 3, "=A1+1");

				Style back = grid[2, 3].Style;
				Assert.Equal("42", back.Value);
				Assert.Equal(HorizontalAlignment.Right, back.HorzAlign);
				Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), back.TextColor.ToArgb());
				// Brushes compare by value, so a new solid brush of the same color equals the
				// stored one.
				Assert.Equal(OGBrush.OGSolidBrush(Color.FromArgb(255, 255, 1)), back.Interior);
				Assert.True(back.ReadOnly);
				// An unstyled cell reads the standard style.
				Assert.False(grid[1, 1].Style.ReadOnly);
				Assert.Equal("=A1+1", grid[3, 3].Style.Value);
				Assert.Equal(StyleValueType.typeExpression, grid[3, 3].Style.TypeOf);

				// Drawn: a bold font heavier than the same text regular, and a 2-px border on each side.
				grid[1, 1].Style.TextFont = new OGFont("Arial", 12, 0, true, false, false, false);
				grid[1, 2].Style.TextFont = new OGFont("Arial", 12, 0, false, false, false, false);
				grid[1, 1].Style.Value = grid[1, 2].Style.Value = "WWW";
				OGPen pen = new OGPen(BorderDashStyle.Solid, Color.Blue, 2);
				grid[4, 2].Style.Borders = new CellBorders(pen, pen, pen, pen);
				// A hatched interior with no hatch fills with its back color.
				grid[3, 1].Style.Interior = OGBrush.OGHatchedBrush(Color.Red, Color.Yellow, HatchStyle.None);
				// DrawToBitmap renders the grid window into a bitmap of the grid's size, and cell
				// rectangles in window coordinates serve as pixel positions in it.
				Rectangle b = grid.Core.CellWindowRect(4, 2);
				using (Bitmap bmp = new Bitmap(grid.Width, grid.Height))
				{
					grid.Core.Window.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
					// The bold "WWW" must have more than 1.2 times the dark pixels of the same
					// text in regular.
					Assert.True(Dark(bmp, grid.Core.CellWindowRect(1, 1)) > Dark(bmp, grid.Core.CellWindowRect(1, 2)) * 1.2, "bold is not drawn heavier");
					Rectangle h = grid.Core.CellWindowRect(3, 1);
					Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(h.Left + h.Width / 2, h.Top + h.Height / 2).ToArgb());
					int x = b.Left + b.Width / 2, y = b.Top + b.Height / 2;
					// The outermost two pixels on each side, at the cell's middle, must be blue,
					// which checks the 2-px width on all four sides. Right and Bottom are
					// exclusive, so Right-1 and Bottom-1 are the last pixels inside.
					foreach (Point p in new[] { new Point(b.Left, y), new Point(b.Left + 1, y), new Point(b.Right - 2, y), new Point(b.Right - 1, y),
						new Point(x, b.Top), new Point(x, b.Top + 1), new Point(x, b.Bottom - 2), new Point(x, b.Bottom - 1) })
						Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(p.X, p.Y).ToArgb());
				}

				// A column of 14-pt text is widened to fit it in that font.
				grid[2, 4].Style.TextFont = new OGFont("Arial", 14);
				grid[2, 4].Style.Value = "A value in 14 point";
				// Column 4 must end up at least as wide as GDI+ measures the text in the same face
				// at 14 points.
				Assert.True(grid.ResizeColWidthsToFit(Range.Col(4)));
				using (Bitmap bmp = new Bitmap(1, 1))
				using (Graphics g = Graphics.FromImage(bmp))
				using (Font font = new Font(grid[2, 4].Style.TextFont.FaceName, 14))
					Assert.True(grid.Core.GetColWidth(4) >= g.MeasureString("A value in 14 point", font).Width);
			}
		}

		// The dark pixels drawn in r.
		static int Dark(Bitmap bmp, Rectangle r)
		{
			int n = 0;
			// Pixels with brightness under 0.5 count as dark. The loops cover r with Right and
			// Bottom excluded.
			for (int x = r.Left; x < r.Right; x++)
				for (int y = r.Top; y < r.Bottom; y++)
					if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
						n++;
			return n;
		}

		[Fact]
		public void SetStyleRangeOverridesOrAppliesOnlyWhatCellsLack()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				grid[1, 1].Style.Value = "kept";
				Style applied = new Style();
				applied.Value = "new";
				applied.HorzAlign = HorizontalAlignment.Center;

				// ApplyNew fills what the cell never set, and writing a value set nothing else.
				Assert.True(grid.SetStyleRange(Range.Cells(1, 1, 1, 2), applied, CellModifyType.ApplyNew));
				// Cell 1,1 keeps "kept" but takes the centre alignment it never set. Cell 1,2 had
				// neither, so it takes both.
				Assert.Equal("kept", grid[1, 1].Style.Value);
				Assert.Equal(HorizontalAlignment.Center, grid[1, 1].Style.HorzAlign);
				Assert.Equal("new", grid[1, 2].Style.Value);

				// Override replaces values the cells already hold.
				Assert.True(grid.SetStyleRange(Range.Cells(1, 1, 1, 2), applied, CellModifyType.Override));
				Assert.Equal("new", grid[1, 1].Style.Value);

				// A row's base style shows in its cells that have no value of their own.
				grid[4, 1].Style.Value = "own";
				Style rowStyle = new Style();
				rowStyle.Value = "row";
				rowStyle.HorzAlign = HorizontalAlignment.Right;
				Assert.True(grid.SetStyleRange(Range.Row(4), rowStyle, CellModifyType.Override));
				Assert.Equal("row", grid[4, 2].Style.Value);
				// Cell 4,1 keeps its own value but still takes the row's right alignment.
				Assert.Equal("own", grid[4, 1].Style.Value);
				Assert.Equal(HorizontalAlignment.Right, grid[4, 1].Style.HorzAlign);
			}
		}

		[Fact]
		public void StoreAndGetStyleRowColHandlersDecideWhatIsStoredAndRead()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				grid[1, 1].Style.Value = "before";
				// The handler refuses stores for row 1, so "before" stays in 1,1.
				grid.StoreStyleRowCol += (sender, e) => e.CanStore = e.Row != 1;
				grid[1, 1].Style.Value = "after";
				Assert.Equal("before", grid[1, 1].Style.Value);

				// The handler changes the style as it is read, so column 4 shows "computed"
				// without anything being stored, while other cells read their stored values.
				grid.GetStyleRowCol += (sender, e) => { if (e.Col == 4) e.Style.Value = "computed"; };
				Assert.Equal("computed", grid[2, 4].Style.Value);
				Assert.Equal("before", grid[1, 1].Style.Value);
			}
		}
	}
}
