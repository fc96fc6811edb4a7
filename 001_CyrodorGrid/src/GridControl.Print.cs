using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	public partial class GridControl
	{
		#region Printing
		/// <summary>
		/// Prints the grid's pages on the default printer, raising GridBeginPrint, GridPrintPage for
		/// each page and GridEndPrint, with the printing dialog shown while the pages go out. A Cancel
		/// from GridBeginPrint prints nothing, from GridPrintPage makes that page the last, and from
		/// GridEndPrint hands the cancel to the print controller.
		/// </summary>
		/// <returns>Returns false where .NET refuses to print (no printer installed) or a handler
		/// cancels the job at its begin or end, otherwise true.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool DoPrint()
		{
			using (PrintDocument document = new PrintDocument())
			{
				// .NET prints only to an installed printer.
				if (!document.PrinterSettings.IsValid)
					return false;
				GXGridCore core = Core;
				CPrintInfo* printInfo = Module1.NewPrintInfo();
				GXPrintInfo info = GXPrintInfo.Of(printInfo);
				IntPtr dialog = IntPtr.Zero;
				bool canceled = false;
				document.BeginPrint += delegate(object sender, PrintEventArgs e)
				{
					canceled = e.Cancel = OnGridBeginPrint(new GridBeginPrintEventArgs());
					if (!canceled)
						dialog = new IntPtr(ShowPrintingDialog(document.DocumentName));
				};
				document.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					if (info.MaxPage == 0)
						info.MaxPage = (uint)core.BeginPrinting(e.PageBounds);
					// In points: Mono's printer Graphics places text in points whatever its PageUnit, so text
					// drawn in Display units falls outside its cell's rectangle and is clipped away.
					e.Graphics.PageUnit = GraphicsUnit.Point;
					e.Graphics.PageScale = 1;
					core.PrintPage(e.Graphics, info.CurPage);
					bool cancel = OnGridPrintPage(new GridPrintPageEventArgs((int)info.CurPage));
					info.CurPage++;
					e.HasMorePages = !cancel && info.CurPage <= info.MaxPage;
				};
				document.EndPrint += delegate(object sender, PrintEventArgs e)
				{
					if (OnGridEndPrint(new GridEndPrintEventArgs()))
						canceled = e.Cancel = true;
				};
				try
				{
					document.Print();
				}
				catch (InvalidPrinterException)
				{
					return false;
				}
				finally
				{
					if (dialog != IntPtr.Zero)
					{
						Module1.DestroyWindow((CWnd*)dialog.ToPointer());
						Module1.delete(dialog.ToPointer());
					}
					core.EndPrinting();
					Module1.delete(printInfo);
				}
				return !canceled;
			}
		}

		/// <summary>
		/// Shows the printing dialog, modeless, over the grid's window.
		/// </summary>
		private unsafe GridPrintingDialog* ShowPrintingDialog(string documentName)
		{
			GridPrintingDialog* dialog = (GridPrintingDialog*)Module1.@new((ulong)sizeof(GridPrintingDialog));
			Module1.InitPrintingDialog(dialog);
			GXGridWindow window = Core.Window;
			Module1.CreateDialog((CDialog*)dialog, Module1.AFX_IDD_PRINTDLG, window != null ? window.NativeWnd : null);
			Module1.SetWindowText((CWnd*)dialog, documentName);
			Module1.UpdateWindow((CWnd*)dialog);
			return dialog;
		}
		#endregion
	}
}
