/*
 * Event data for undo, redo and find-replace requests. Each Can flag is declared false, but every
 * constructor sets it to true. A new instance therefore reads true until a handler sets it false.
 */
using System;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for UndoEventArgs.
	/// </summary>
	public class UndoEventArgs : EventArgs
	{
		/// <summary>
		/// The false initializer is always replaced by the constructor's true.
		/// </summary>
		private bool canUndo = false;
		public bool CanUndo
		{
			get
			{
				return canUndo;
			}
			set
			{
				canUndo = value;
			}
		}

		public UndoEventArgs()
		{
			CanUndo = true;
		}
	}

	/// <summary>
	/// Summary description for RedoEventArgs.
	/// </summary>
	public class RedoEventArgs : EventArgs
	{
		private bool canRedo = false;
		public bool CanRedo
		{
			get
			{
				return canRedo;
			}
			set
			{
				canRedo = value;
			}
		}

		public RedoEventArgs()
		{
			CanRedo = true;
		}
	}

	/// <summary>
	/// Summary description for FindReplaceEventArgs.
	/// </summary>
	public class FindReplaceEventArgs : EventArgs
	{
		private bool canFindReplace = false;
		public bool CanFindReplace
		{
			get
			{
				return canFindReplace;
			}
			set
			{
				canFindReplace = value;
			}
		}

		public FindReplaceEventArgs()
		{
			CanFindReplace = true;
		}
	}
}
