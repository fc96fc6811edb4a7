using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	/// <summary>
	/// ResetCurrentCell is just what it sounds like: the current cell is reset.
	///<br></br> The handling 
	/// method should reset the cell information in the edit params of the appropriate 
	/// application control. 
	/// </summary>
	public class ResetCurrentCellEventArgs : CellEventArgs
	{
		/// <summary>
		/// Carries only the cell coordinates; handlers return nothing through these args.
		/// </summary>
		public ResetCurrentCellEventArgs(uint row, uint col)
			: base(row, col)
		{
		}
	}

	/// <summary>
	/// StoreCurrentCellEventArgs contains the event arguments for the StoreCurrentCell
	/// event.
	/// </summary>
	public class StoreCurrentCellEventArgs : CellEventArgs
	{
		/// <summary>
		/// Contains a value indicating whether store current cell is valid.
		/// </summary>
		private bool m_CanStore;

		public StoreCurrentCellEventArgs(uint row, uint col) : base(row, col)
		{
			bool isSuccess = false;
            try
            {
                // Storing is allowed by default; handlers veto it by setting CanStore to false.
                CanStore = true;
                isSuccess = true;
            }
            finally // Handle SEHexceptions
            {
                // Releases base resources only when construction did not complete.
                if (!isSuccess)
                    Dispose(true);
            }
		}

		/// <summary>
		/// Contains a value indicating whether store current cell is valid.
		/// </summary>
		public bool CanStore
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_CanStore; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_CanStore = value; }
		}
	}

}
