// Stand-in for ATL's CString: CStringT over its CSimpleStringT base. The text is kept as a char* to
// unmanaged UTF-16, NUL-terminated, so callers can do new string(p->GetString()).
using System;
using System.Runtime.InteropServices;

namespace ATL
{
	/// <summary>CSimpleStringT: the pointer to the string's characters.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal unsafe struct CSimpleStringT
	{
		internal char* m_pszData;

		internal char* GetString()
		{
			return m_pszData;
		}
	}

	/// <summary>
	/// CStringT (CString): its base CSimpleStringT is its whole layout, so a CStringT* casts to a
	/// CSimpleStringT*.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal unsafe struct CStringT
	{
		internal CSimpleStringT m_base;

		internal char* GetString()
		{
			return m_base.m_pszData;
		}

		/// <summary>Replaces the text; null gives the empty string.</summary>
		internal void SetString(string text)
		{
			char* old = m_base.m_pszData;
			m_base.m_pszData = (char*)Marshal.StringToHGlobalUni(text ?? "");
			if (old != null)
				Marshal.FreeHGlobal((IntPtr)old);
		}

		/// <summary>A new string holding text, to be released with Free.</summary>
		internal static CStringT* New(string text)
		{
			CStringT* p = (CStringT*)Marshal.AllocHGlobal(sizeof(CStringT));
			p->m_base.m_pszData = null;
			p->SetString(text);
			return p;
		}

		internal static void Free(CStringT* p)
		{
			if (p == null)
				return;
			if (p->m_base.m_pszData != null)
				Marshal.FreeHGlobal((IntPtr)p->m_base.m_pszData);
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}
}
