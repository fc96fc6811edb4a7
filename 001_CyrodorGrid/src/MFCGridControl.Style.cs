using System;

namespace Cyrodor.Grid
{
	public partial struct MFCGridControl
	{
		/// <summary>
		/// Copies the grid's standard style into s.
		/// </summary>
		internal unsafe void _GetDefaultStyle(Style s)
		{
			fixed (MFCGridControl* p = &this)
			{
				CGXStyle.Of(s.NativeStyle).ChangeStyle(GXGridCore.Of(p).StandardStyle, CellModifyType.Copy);
			}
		}
	}
}
