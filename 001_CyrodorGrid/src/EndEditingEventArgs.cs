using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	/// <summary>
	/// EndEditingEventArgs contains the event arguments for the EndEditingEvent
	/// </summary>
	public class EndEditingEventArgs : CellEventArgs
	{
		/// <summary>
		/// Cell is valid
		/// </summary>
		bool m_IsValid;

		/// <summary>
		/// Value of the cell
		/// </summary>
		string m_Value;

		public EndEditingEventArgs(uint row, uint col) : base(row, col)
		{
			bool isSuccess = false;
            try
            {
                // Defaults to valid with an empty value, so an unhandled event accepts the edit.
                IsValid = true;
                Value = "";
                isSuccess = true;
            }
            finally // Handle SEHexceptions
            {
                if (!isSuccess)
                    Dispose(true);
            }
		}


		/// <summary>
		/// Cell is valid
		/// </summary>
		public bool IsValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_IsValid; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_IsValid = value; }
		}

		/// <summary>
		/// Value of the cell
		/// </summary>
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
	}
}
