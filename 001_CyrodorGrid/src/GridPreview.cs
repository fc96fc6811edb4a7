using System.Drawing.Printing;
using System.Windows.Forms;

namespace Cyrodor.Grid

{
	/// <summary>
	/// Summary description for GridPreview.
	/// </summary>
	internal class GridPreviewPrintDocument : System.Drawing.Printing.PrintDocument
	{
		private unsafe GridControl grid;
		private unsafe CDC *dcPrint;
		private unsafe CPrintInfo *printInfo;
		private unsafe ulong pages;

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
		
	}


	////////////////////////////////////////////////////////////////////////

	internal class GridPreviewPrintController : System.Drawing.Printing.PreviewPrintController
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
