// Stand-in for MFC's printing state and the window calls the printing dialog needs: CPrintInfo's
// members (its struct is in Mfc.cs; its slot holds a GXPrintInfo), the printing dialog's template
// ID, and CWnd's SetWindowText, UpdateWindow and DestroyWindow on a dialog's form.
using System.Windows.Forms;

/// <summary>CPrintInfo's members: the page being printed and the page count once laid out.</summary>
internal class GXPrintInfo
{
	// m_nCurPage, 1-based.
	internal uint CurPage = 1;
	// GetMaxPage(), set when the pages are laid out.
	internal uint MaxPage;

	internal static unsafe GXPrintInfo Of(CPrintInfo* p)
	{
		return NativeObject.Get<GXPrintInfo>(p);
	}
}

internal unsafe partial class Module1
{
	/// <summary>AFX_IDD_PRINTDLG of MFC's afxres.h: the template of the dialog shown while printing.</summary>
	internal const uint AFX_IDD_PRINTDLG = 30722;

	/// <summary>A CPrintInfo for a print job or a preview.</summary>
	internal static CPrintInfo* NewPrintInfo()
	{
		return (CPrintInfo*)NativeObject.Create(8, new GXPrintInfo());
	}

	/// <summary>CWnd::SetWindowText.</summary>
	internal static void SetWindowText(CWnd* wnd, string text)
	{
		Control c = NativeObject.Get<Control>(wnd);
		if (c != null)
			c.Text = text;
	}

	/// <summary>CWnd::UpdateWindow: the window paints now.</summary>
	internal static void UpdateWindow(CWnd* wnd)
	{
		Control c = NativeObject.Get<Control>(wnd);
		if (c != null)
			c.Update();
	}

	/// <summary>CWnd::DestroyWindow: closes the window's form and frees it.</summary>
	internal static void DestroyWindow(CWnd* wnd)
	{
		Control c = NativeObject.Get<Control>(wnd);
		if (c == null)
			return;
		Form f = c as Form;
		if (f != null)
			f.Close();
		c.Dispose();
	}
}
