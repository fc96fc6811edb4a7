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
				Style s = grid[2, 3].Style;
				s.Value = "42";
				s.HorzAlign = HorizontalAlignment.Right;
				s.TextColor = Color.FromArgb(0, 0, 255);
				s.Interior = OGBrush.OGSolidBrush(Color.FromArgb(255, 255, 1));
				s.ReadOnly = true;
				grid.SetExpressionRowCol(3, 3, "=A1+1");

				Style back = grid[2, 3].Style;
				Assert.Equal("42", back.Value);
				Assert.Equal(HorizontalAlignment.Right, back.HorzAlign);
				Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), back.TextColor.ToArgb());
				Assert.Equal(OGBrush.OGSolidBrush(Color.FromArgb(255, 255, 1)), back.Interior);
				Assert.True(back.ReadOnly);
				// An unstyled cell reads the standard style.
				Assert.False(grid[1, 1].Style.ReadOnly);
				Assert.Equal("=A1+1", grid[3, 3].Style.Value);
				Assert.Equal(StyleValueType.typeExpression, grid[3, 3].Style.TypeOf);
			}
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

				Assert.True(grid.SetStyleRange(Range.Cells(1, 1, 1, 2), applied, CellModifyType.ApplyNew));
				Assert.Equal("kept", grid[1, 1].Style.Value);
				Assert.Equal("new", grid[1, 2].Style.Value);

				Assert.True(grid.SetStyleRange(Range.Cells(1, 1, 1, 2), applied, CellModifyType.Override));
				Assert.Equal("new", grid[1, 1].Style.Value);

				// A row's base style shows in its cells that have no value of their own.
				Style rowStyle = new Style();
				rowStyle.Value = "row";
				Assert.True(grid.SetStyleRange(Range.Row(4), rowStyle, CellModifyType.Override));
				Assert.Equal("row", grid[4, 2].Style.Value);
			}
		}

		[Fact]
		public void StoreAndGetStyleRowColHandlersDecideWhatIsStoredAndRead()
		{
			using (Form form = new Form())
			{
				GridControl grid = Start(form);
				grid[1, 1].Style.Value = "before";
				grid.StoreStyleRowCol += (sender, e) => e.CanStore = e.Row != 1;
				grid[1, 1].Style.Value = "after";
				Assert.Equal("before", grid[1, 1].Style.Value);

				grid.GetStyleRowCol += (sender, e) => { if (e.Col == 4) e.Style.Value = "computed"; };
				Assert.Equal("computed", grid[2, 4].Style.Value);
				Assert.Equal("before", grid[1, 1].Style.Value);
			}
		}
	}
}
