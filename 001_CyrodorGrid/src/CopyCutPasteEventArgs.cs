/*
 * Event data for copy, cut, paste and clear requests. Each constructor sets its Can flag to true,
 * and a handler may set it to false. ClearEventArgs also records whether the clear covers style
 * and value.
 */
using System;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for CopyEventArgs.
	/// </summary>
	public class CopyEventArgs : EventArgs
	{
		/// <summary>
		/// The false initializer is always replaced by the constructor's true.
		/// </summary>
		private bool canCopy = false;
		public bool CanCopy
		{
			get
			{
				return canCopy;
			}
			set
			{
				canCopy = value;
			}
		}

		public CopyEventArgs()
		{
			CanCopy = true;
		}
	}

	/// <summary>
	/// Summary description for CutEventArgs.
	/// </summary>
	public class CutEventArgs : EventArgs
	{
		private bool canCut;
		public bool CanCut
		{
			get
			{
				return canCut;
			}
			set
			{
				canCut = value;
			}
		}

		public CutEventArgs()
		{
			CanCut = true;
		}
	}

	/// <summary>
	/// Summary description for PasteEventArgs.
	/// </summary>
	public class PasteEventArgs : EventArgs
	{
		private bool canPaste;
		public bool CanPaste
		{
			get
			{
				return canPaste;
			}
			set
			{
				canPaste = value;
			}
		}

		public PasteEventArgs()
		{
			CanPaste = true;
		}
	}

	/// <summary>
	/// Summary description for ClearEventArgs.
	/// </summary>
	public class ClearEventArgs : EventArgs
	{
		private bool canClear;
		private bool styleOrValue;
		public bool CanClear
		{
			get
			{
				return canClear;
			}
			set
			{
				canClear = value;
			}
		}

		public ClearEventArgs(int styleAndValue)
		{
			CanClear = true;
			// Only exactly 1 gives true; 0, 2 or any other value gives false.
			StyleOrValue = styleAndValue == 1;
		}

		public bool StyleOrValue
		{
			get
			{
				return styleOrValue;
			}
			set
			{
				styleOrValue = value;
			}
		}
	}
}
