using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	/// <summary>
	/// <b>LeftCellEventArgs</b> handler provides arguments for the LeftCell event handler.
	/// 
	/// This result is when the control is left when control is handing a particular cell, and
	/// seeking to hand another. </summary>
	public class LeftCellEventArgs : CellEventArgs
	{
		/// <summary>
		/// new row
		/// </summary>
		uint m_NewRow;

		/// <summary>
		/// new col
		/// </summary>
		uint m_NewCol;

		/// <summary>
		/// Return true to refresh everything
		/// </summary>
		private bool m_Refresh;

		public LeftCellEventArgs(uint row, uint col, uint newRow, uint newCol) : base(row, col)
		{
			bool isSuccess = false;
            try
            {
                NewRow = newRow;
                NewCol = newCol;
                // Refresh defaults to true, so a full redraw happens unless a handler turns it
                // off.
                Refresh = true;
                isSuccess = true;
            }
            finally // Handle SEHexceptions
            {
                if (!isSuccess)
                    Dispose(true);
            }
		}


		/// <summary>
		/// new row
		/// </summary>
		public uint NewRow
		{
			get { return m_NewRow; }
			set { m_NewRow = value; }
		}

		/// <summary>
		/// new col
		/// </summary>
		public uint NewCol
		{
			get { return m_NewCol; }
			set { m_NewCol = value; }
		}

		/// <summary>
		/// Return true to refresh everything
		/// </summary>
		public bool Refresh
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_Refresh; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_Refresh = value; }
		}
	}
}
