using System.Drawing.Printing;
using System.Windows.Forms;

namespace Cyrodor.Grid

{
	/// <summary>
	/// Summary description for GridPreview.
	/// </summary>
	internal class GridPreviewPrintDocument : PrintDocument
	{
		private GridControl grid;
		private unsafe CDC *dcPrint;
		private unsafe CPrintInfo *printInfo;
		private ulong pages;

		private bool bPrnPreview;

		public unsafe GridPreviewPrintDocument(GridControl pGrid)
		{
			dcPrint = null;
			printInfo = null;
			pages = 0;

			// If setup throws, the document is disposed before the exception is rethrown.
			try
			{
				grid = pGrid;

				// A new document always starts in preview mode.
				Previewing = true;
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}

	
		public bool Previewing  
		{
			get
			{
				return bPrnPreview;
			}

			set
			{
				bPrnPreview = value;
			}	
		}
		
		/// <summary>
		/// Raises GridBeginPrintPreview; a Cancel from a handler stops the preview before any page.
		/// </summary>
		protected override unsafe void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			if (e.Cancel)
				return;
			e.Cancel = grid.OnGridBeginPrintPreview(new GridBeginPrintEventArgs());
			if (e.Cancel)
				return;
			// A run that .NET refused after this point left its CPrintInfo behind.
			Module1.delete(printInfo);
			printInfo = Module1.NewPrintInfo();
			pages = 0;
		}

		/// <summary>
		/// Draws the current page of the grid's page layout (laid out on the first page's bounds), then
		/// raises GridPrintPreviewPage with its number; a Cancel from a handler makes it the last page.
		/// </summary>
		protected override unsafe void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			if (e.Cancel || printInfo == null)
				return;
			GXPrintInfo info = GXPrintInfo.Of(printInfo);
			GXGridCore core = grid.Core;
			if (pages == 0)
			{
				pages = (ulong)core.BeginPrinting(e.PageBounds);
				info.MaxPage = (uint)pages;
			}
			dcPrint = (CDC*)NativeObject.Create(8, e.Graphics);
			try
			{
				core.PrintPage(CDC.Of(dcPrint), info.CurPage);
			}
			finally
			{
				Module1.delete(dcPrint);
				dcPrint = null;
			}
			bool cancel = grid.OnGridPrintPreviewPage(new GridPrintPageEventArgs((int)info.CurPage));
			info.CurPage++;
			e.HasMorePages = !cancel && info.CurPage <= pages;
		}

		/// <summary>
		/// Raises GridEndPrintPreview (its Cancel passed on to the print controller) and frees the
		/// page layout.
		/// </summary>
		protected override unsafe void OnEndPrint(PrintEventArgs e)
		{
			if (printInfo != null)
			{
				if (grid.OnGridEndPrintPreview(new GridEndPrintEventArgs()))
					e.Cancel = true;
				grid.Core.EndPrinting();
				Module1.delete(printInfo);
				printInfo = null;
				pages = 0;
			}
			base.OnEndPrint(e);
		}
	}


	////////////////////////////////////////////////////////////////////////

	internal class GridPreviewPrintController : PreviewPrintController
	{
		private GridPreviewPrintDocument doc;
		public GridPreviewPrintController( GridPreviewPrintDocument	pDoc)
		{
			doc=pDoc;
		}
		
		public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
		{
			// Previewing is false while the controller prints and set true again when printing
			// ends.
			doc.Previewing = false;
			base.OnStartPrint (document, e);
		}

		public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
		{
			doc.Previewing = true;
			base.OnEndPrint (document, e);
		}

	}
}
