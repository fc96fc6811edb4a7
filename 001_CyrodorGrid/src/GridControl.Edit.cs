using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	public partial class GridControl
	{
		#region Edit Commands
		/// <summary>
		/// Clears the range's cells, as one command: their styles with their values when
		/// styleOrValue is true, else only their values. DeleteCell is raised for each cell.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ClearCells(Range range, [MarshalAs(UnmanagedType.U1)] bool styleOrValue)
		{
			return Core.ClearCells(new List<Range> { range }, styleOrValue, false, RedrawFlags.Invalidate, CmdType.Do);
		}

		/// <summary>
		/// Copies the range's cell styles so that its top-left cell lands on (row, col), after
		/// StoreCopyCells.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CopyCells(Range range, uint row, uint col, RedrawFlags redraw)
		{
			return Core.CopyCells(range, row, col, redraw, CmdType.Do);
		}

		/// <summary>
		/// The Clear command: raises Clear, then clears the selected cells (or the current cell)
		/// as ClearCells does.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool OnClear([MarshalAs(UnmanagedType.U1)] bool styleOrValue)
		{
			return Core.ClearSelection(styleOrValue);
		}

		/// <summary>
		/// The Undo command: raises Undo, then undoes the last command.
		/// </summary>
		public void OnUndo()
		{
			Core.UndoCommand();
		}
		#endregion

		#region Edit Command Events
		[return: MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnClear(ClearEventArgs e)
		{
			raise_Clear(this, e);
			return e.CanClear;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnCopy(CopyEventArgs e)
		{
			raise_Copy(this, e);
			return e.CanCopy;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnCut(CutEventArgs e)
		{
			raise_Cut(this, e);
			return e.CanCut;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnPaste(PasteEventArgs e)
		{
			raise_Paste(this, e);
			return e.CanPaste;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnUndo(UndoEventArgs e)
		{
			raise_Undo(this, e);
			return e.CanUndo;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnRedo(RedoEventArgs e)
		{
			raise_Redo(this, e);
			return e.CanRedo;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnFind(FindReplaceEventArgs e)
		{
			raise_Find(this, e);
			return e.CanFindReplace;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnReplace(FindReplaceEventArgs e)
		{
			raise_Replace(this, e);
			return e.CanFindReplace;
		}
		#endregion
	}
}
