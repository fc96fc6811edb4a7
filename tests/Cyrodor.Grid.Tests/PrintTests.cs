/*
 * Tests the grid's print preview and printing. StartGrid builds a shown grid whose handlers record
 * the preview events into log and the cells drawn on each page into drawn. Preview then creates
 * the grid's own preview document by reflection and prints it to a PreviewPrintController. The
 * assertions work out the expected page count and each page's rows and columns from the captured
 * page bounds, the margins set in StartGrid, and the row heights and column widths. The last test
 * calls DoPrint directly and expects it to succeed only when a printer is installed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Cyrodor.Grid;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	// .NET previews and prints only where a printer is installed; the preview tests need one.
	public class PrintTests
	{
		/// <summary>
		/// Event names in the order they were raised, such as "begin", "page 1", "page 2", "end";
		/// Events builds the expected sequence in the same form.
		/// </summary>
		readonly List<string> log = new List<string>();
		// Per page: the (row, col, value) of each cell drawn, and its rectangle.
		readonly List<List<Tuple<int, int, string, Rectangle>>> drawn = new List<List<Tuple<int, int, string, Rectangle>>>();
		/// <summary>
		/// Set by the PrintPage handler in Preview and overwritten on every page, so after Preview
		/// it holds the last page's bounds, from which the tests compute how many rows and columns
		/// fit.
		/// </summary>
		Rectangle pageBounds;

		GridControl StartGrid(Form form, uint rows, uint cols)
		{
			GridControl grid = new GridControl();
			grid.RowCount = rows;
			grid.ColCount = cols;
			form.Controls.Add(grid);
			form.Show();
			Application.DoEvents();
			for (uint r = 1; r <= rows; r++)
				grid[r, 1].Style.Value = "r" + r;
			// Left, right, top and bottom margins of 50, 50, 60 and 60: the tests subtract 100
			// from the page width and 120 from the page height, and expect the header corner at
			// (50, 60).
			grid.Properties.Margins = new Margins(50, 50, 60, 60);
			// The tests read drawn[p] as the cells of page p + 1, so the list added on begin
			// receives the first page's draws and the list added on page n receives those of page
			// n + 1.
			grid.GridBeginPrintPreview += (s, e) => { log.Add("begin"); drawn.Add(new List<Tuple<int, int, string, Rectangle>>()); };
			grid.GridPrintPreviewPage += (s, e) => { log.Add("page " + e.CurrentPage); drawn.Add(new List<Tuple<int, int, string, Rectangle>>()); };
			grid.GridEndPrintPreview += (s, e) => log.Add("end");
			// The Count check drops draws made before any preview begins, such as the form's own
			// painting after Show, which would otherwise index an empty list.
			grid.DrawGridItem += (s, e) => { if (drawn.Count > 0) drawn[drawn.Count - 1].Add(Tuple.Create(e.Row, e.Col, e.Style.Value, e.WindowRect)); };
			return grid;
		}

		// OnPrintPreview's document, built as it builds it (the class is internal), on a PreviewPrintController.
		PreviewPageInfo[] Preview(GridControl grid)
		{
			// Without an installed printer the test fails here with this message rather than
			// somewhere inside Print.
			Assert.True(PrinterSettings.InstalledPrinters.Count > 0, "no printer installed: .NET refuses to preview");
			// Activator passes the grid as the document's only constructor argument.
			Type type = typeof(GridControl).Assembly.GetType("Cyrodor.Grid.GridPreviewPrintDocument");
			using (PrintDocument document = (PrintDocument)Activator.CreateInstance(type, grid))
			{
				PreviewPrintController controller = new PreviewPrintController();
				document.PrintController = controller;
				document.PrintPage += (s, e) => pageBounds = e.PageBounds;
				document.Print();
				// GetPreviewPageInfo holds one entry per page produced, so its length is the page
				// count.
				return controller.GetPreviewPageInfo();
			}
		}

		/// <summary>
		/// For example, Events(2) gives begin, page 1, page 2, end.
		/// </summary>
		static string[] Events(int pages) => new[] { "begin" }.Concat(Enumerable.Range(1, pages).Select(p => "page " + p)).Concat(new[] { "end" }).ToArray();

		[Fact]
		public void PreviewOf120RowsShowsEachPagesRowsAndRaisesItsEventsInOrder()
		{
			using (Form form = new Form())
			{
				GridControl grid = StartGrid(form, 120, 3);
				PreviewPageInfo[] pages = Preview(grid);

				// Rows of 15 below a 15 high header row, within the top and bottom margins of 60.
				int perPage = (pageBounds.Height - 120 - 15) / 15;
				// Ceiling division; with a page 1100 high, perPage is (1100 - 135) / 15 = 64, and
				// 120 rows need (120 + 63) / 64 = 2 pages.
				int expected = (120 + perPage - 1) / perPage;
				Assert.Equal(expected, pages.Length);
				Assert.Equal(Events(expected), log.ToArray());
				for (int p = 0; p < expected; p++)
				{
					// Column 1 without the header row leaves one entry per data row, each holding
					// "r" plus its row number.
					var values = drawn[p].Where(d => d.Item2 == 1 && d.Item1 > 0).ToList();
					// Pages hold consecutive rows; with perPage 64, page 0 shows rows 1 to 64 and
					// page 1 shows rows 65 to 120.
					int first = p * perPage + 1, last = Math.Min(120, first + perPage - 1);
					Assert.Equal(Enumerable.Range(first, last - first + 1), values.Select(d => d.Item1));
					Assert.All(values, d => Assert.Equal("r" + d.Item1, d.Item3));
					// The column header cell is drawn again on every page.
					Assert.Contains(drawn[p], d => d.Item1 == 0 && d.Item2 == 1);
					// The value's text is on the page's image (Mono's preview pages are bitmaps in 1/100 inch).
					Bitmap image = (Bitmap)pages[p].Image;
					// Any dark pixel inside the first data cell, leaving out its right and bottom
					// edge, counts as its text having been drawn; cell and image coordinates are
					// compared directly.
					Rectangle cell = values[0].Item4;
					Assert.Contains(Enumerable.Range(cell.Left, cell.Width - 1).SelectMany(x => Enumerable.Range(cell.Top, cell.Height - 1).Select(y => image.GetPixel(x, y))),
						c => c.R < 128 && c.G < 128 && c.B < 128);
				}
				form.Close();
			}
		}

		[Fact]
		public void CancelFromAPreviewPageHandlerStopsAfterThatPage()
		{
			using (Form form = new Form())
			{
				GridControl grid = StartGrid(form, 120, 3);
				// This handler is added after StartGrid's logging handler, so page 1 is logged
				// before the cancel takes effect.
				grid.GridPrintPreviewPage += (s, e) => e.Cancel = true;
				Assert.Single(Preview(grid));
				Assert.Equal(Events(1), log.ToArray());
				form.Close();
			}
		}

		[Fact]
		public void PagesBreakAtTheMarginsRepeatingTheHeadersAndRunDownThenAcross()
		{
			using (Form form = new Form())
			{
				GridControl grid = StartGrid(form, 20, 8);
				grid.SetRowHeight(1, 20, 100, null);
				grid.SetColWidth(1, 8, 100, null, RedrawFlags.Invalidate, CmdType.Do);
				grid.HideRows(2, 2, true, RedrawFlags.Invalidate, CmdType.Do);
				PreviewPageInfo[] pages = Preview(grid);

				// Below the 15 high header row and right of the 70 wide header column.
				int rowsPerPage = (pageBounds.Height - 120 - 15) / 100, colsPerPage = (pageBounds.Width - 100 - 70) / 100;
				// Row 2 is hidden, so 19 rows need space; with a page 1100 by 850, rowsPerPage is
				// 9, rowPages (19 + 8) / 9 = 3, colsPerPage (850 - 170) / 100 = 6, colPages 2, and
				// there are 6 pages.
				int rowPages = (19 + rowsPerPage - 1) / rowsPerPage, colPages = (8 + colsPerPage - 1) / colsPerPage;
				Assert.Equal(rowPages * colPages, pages.Length);
				for (int p = 0; p < pages.Length; p++)
				{
					// Row 2 is hidden: it takes no space and is not drawn.
					int[] rows = Enumerable.Range(1, 20).Where(r => r != 2).Skip(p % rowPages * rowsPerPage).Take(rowsPerPage).ToArray();
					int[] cols = Enumerable.Range(1, 8).Skip(p / rowPages * colsPerPage).Take(colsPerPage).ToArray();
					// Row 0 and column 0 are on every page, so the headers repeat.
					Assert.Equal(new[] { 0 }.Concat(rows), drawn[p].Select(d => d.Item1).Distinct().OrderBy(r => r));
					Assert.Equal(new[] { 0 }.Concat(cols), drawn[p].Select(d => d.Item2).Distinct().OrderBy(c => c));
					Rectangle corner = drawn[p].First(d => d.Item1 == 0 && d.Item2 == 0).Item4;
					// The corner header sits at the left and top margins and is 70 wide and 15
					// high.
					Assert.Equal(new Rectangle(50, 60, 70, 15), corner);
				}
				form.Close();
			}
		}

		[Fact]
		public void DoPrintRaisesThePrintEventsWithTheDialogShownOrRefusesWithoutAPrinter()
		{
			using (Form form = new Form())
			{
				GridControl grid = StartGrid(form, 120, 3);
				// Counts the open forms other than the test's own, so a print dialog shows up as
				// one extra.
				int others = Application.OpenForms.Count - 1;
				bool dialogShown = false;
				grid.GridBeginPrint += (s, e) => log.Add("begin");
				grid.GridPrintPage += (s, e) =>
				{
					log.Add("page " + e.CurrentPage);
					// Checked inside the page handler, while a dialog opened by DoPrint may still
					// be open.
					dialogShown = Application.OpenForms.Count - 1 > others;
					// Cancelling stops after the first page, so a run with a printer logs
					// Events(1).
					e.Cancel = true;
				};
				grid.GridEndPrint += (s, e) => log.Add("end");
				bool printer = PrinterSettings.InstalledPrinters.Count > 0;
				Assert.Equal(printer, grid.DoPrint());
				Assert.Equal(printer ? Events(1) : new string[0], log.ToArray());
				Assert.Equal(printer, dialogShown);
				// Every form that DoPrint opened is closed again by the time it returns.
				Assert.Equal(others, Application.OpenForms.Count - 1);
				form.Close();
			}
		}
	}
}
