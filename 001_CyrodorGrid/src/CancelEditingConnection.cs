using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	/// <summary>
	/// CancelEditingEventArgs contains the event arguments for the CancelEditing
	/// event.
	/// </summary>
	public class CancelEditingEventArgs : CellEventArgs
	{
		/// <summary>
		/// Contains a value indicating whether editing can be canceled.
		/// </summary>
		bool m_CanCancel;

		public bool CanCancel
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_CanCancel; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_CanCancel = value; }
		}

		public CancelEditingEventArgs(uint row, uint col) : base(row, col)
		{
			bool isSuccess = false;
            try
            {
                // Cancelling is allowed by default; a handler sets CanCancel to false to refuse.
                CanCancel = true;
                isSuccess = true;
            }
            finally // Handle SEHexceptions
            {
                if (!isSuccess)
                    Dispose(true);
            }
		}
	}


	/// <summary>
	/// CanceledEditingEventArgs contains the event arguments for the CanceledEditing
	/// event.
	/// </summary>
	public class CanceledEditingEventArgs : CellEventArgs
	{
		/// <summary>
		/// Notification only, sent after cancelling; there is nothing to veto.
		/// </summary>
		public CanceledEditingEventArgs(uint row, uint col) : base(row, col)
		{
		}
	}
}
