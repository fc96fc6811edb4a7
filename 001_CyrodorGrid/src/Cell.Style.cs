using System;

namespace Cyrodor.Grid
{
	public partial class Cell
	{
		/// <summary>
		/// Applies style to this cell in the given mode. In a grid the cell is stored through the
		/// grid (false when the grid refuses it) and Style is read back; without one, the cell's own
		/// Style is changed.
		/// </summary>
		public unsafe bool ChangeStyle(Style style, CellModifyType mode)
		{
			if (Core != null)
			{
				CellControl.Register(style);
				bool stored = GXGridCore.Of(Core).StoreStyleRowCol(row, col, CGXStyle.Of(style.NativeStyle), mode);
				Module1.SetCellInfo(Core, cellStyle);
				return stored;
			}
			if (cellStyle == null)
			{
				cellStyle = new Style(row, col);
			}
			CGXStyle.Of(cellStyle.NativeStyle).ChangeStyle(CGXStyle.Of(style.NativeStyle), mode);
			return true;
		}

		private void __InternalDispose()
		{
			if (m_bDisposed)
				return;
			m_bDisposed = true;
			if (cellStyle != null)
			{
				cellStyle.Dispose();
			}
		}
	}
}
