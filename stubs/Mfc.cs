// Stand-in for MFC and the Windows Forms hosting helpers that the grid was built on: plain structs
// with an 8-byte slot (CWnd, HWND__, CDialog, CPrintInfo, CRect, CObject, CArchive, CDumpContext,
// CDataExchange, CRuntimeClass, AFX_MSGMAP) and the few calls the code makes into them. A CWnd's
// slot holds the Windows Forms control that is its window.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CWnd
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct HWND__
{
	private int unused;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CDialog
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CPrintInfo
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CRect
{
	internal int left, top, right, bottom;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CObject
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CArchive
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CDumpContext
{
	private long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CDataExchange
{
	private long nativeData;
}

/// <summary>A class's run-time name, as RUNTIME_CLASS gives it.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CRuntimeClass
{
	private long nativeData;
}

/// <summary>A message map; the stand-in window routes its messages through Windows Forms, so the map is empty.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct AFX_MSGMAP
{
	private long nativeData;
}

/// <summary>gcroot slot holding a CWinFormsEventsHelper.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct EventsHelperRoot
{
	private long nativeData;
}

namespace Microsoft.VisualC.MFC
{
	/// <summary>A native class derived from CWnd (its slot is the CWnd's).</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct DerivedWnd
	{
		private long nativeData;
	}

	/// <summary>Forwards a hosted Windows Forms control's events to its native site.</summary>
	internal class CWinFormsEventsHelper
	{
		internal Control Control;
	}
}

internal unsafe partial class Module1
{
	static AFX_MSGMAP* emptyMessageMap;
	static CRuntimeClass* baseRuntimeClass;

	/// <summary>Message map of CGXStatic.</summary>
	internal static AFX_MSGMAP* GetStaticBaseMessageMap()
	{
		return EmptyMessageMap();
	}

	/// <summary>Message map of the grid window's base class.</summary>
	internal static AFX_MSGMAP* GetGridBaseMessageMap()
	{
		return EmptyMessageMap();
	}

	static AFX_MSGMAP* EmptyMessageMap()
	{
		if (emptyMessageMap == null)
			emptyMessageMap = (AFX_MSGMAP*)@new(16);
		return emptyMessageMap;
	}

	/// <summary>RUNTIME_CLASS of the base class.</summary>
	internal static CRuntimeClass* GetBaseRuntimeClass()
	{
		if (baseRuntimeClass == null)
			baseRuntimeClass = (CRuntimeClass*)NativeObject.Create(8, "CWnd");
		return baseRuntimeClass;
	}

	/// <summary>CWnd's default handling: the window repaints.</summary>
	internal static void CallWndDefault(CWnd* wnd)
	{
		Control c = NativeObject.Get<Control>(wnd);
		if (c != null)
			c.Invalidate();
	}

	/// <summary>Set before the printing dialog's base is initialised.</summary>
	internal static int PrintingDialogInitializing;
}

/// <summary>An MFC dialog's window: a plain Windows Forms form.</summary>
internal class GXDialog : Form
{
}

internal unsafe partial class Module1
{
	/// <summary>CDialog's base construction: the dialog gets its form.</summary>
	internal static void ConstructDialog(CDialog* dialog)
	{
		*(long*)dialog = *(long*)NativeObject.Create(8, new GXDialog());
	}

	/// <summary>CDialog::Create: shows the dialog's form, modeless, over its parent window.</summary>
	internal static int CreateDialogBase(CDialog* dialog, ulong nIDTemplate, CWnd* parent)
	{
		GXDialog form = NativeObject.Get<GXDialog>(dialog);
		if (form == null)
			return 0;
		Control owner = NativeObject.Get<Control>(parent);
		form.Show(owner != null ? owner.FindForm() : null);
		return 1;
	}
}
