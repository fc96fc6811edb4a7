/*
 * Turns the engine's edit command hooks (clear, delete cell, copy, cut, paste, undo, redo, find
 * and replace) into GridControl events. Each hook returns what the matching Invoke method returns,
 * which is the args' Can flag after the handlers have run. Only DeleteCell's args are disposed
 * here.
 */
using System;

namespace Cyrodor.Grid
{
	internal unsafe partial class MFCGridCore
	{
		#region Edit command hooks

		internal override bool ClearHook(bool styleOrValue)
		{
			// ClearEventArgs takes an int, so styleOrValue becomes 1 for true and 0 for false.
			return Grid.InvokeOnClear(new ClearEventArgs(styleOrValue ? 1 : 0));
		}

		internal override bool DeleteCellHook(uint row, uint col)
		{
			using (DeleteCellEventArgs e = new DeleteCellEventArgs(row, col))
			{
				return Grid.InvokeOnDeleteCell(e);
			}
		}

		internal override bool CopyHook()
		{
			return Grid.InvokeOnCopy(new CopyEventArgs());
		}

		internal override bool CutHook()
		{
			return Grid.InvokeOnCut(new CutEventArgs());
		}

		internal override bool PasteHook()
		{
			return Grid.InvokeOnPaste(new PasteEventArgs());
		}

		internal override bool UndoHook()
		{
			return Grid.InvokeOnUndo(new UndoEventArgs());
		}

		internal override bool RedoHook()
		{
			return Grid.InvokeOnRedo(new RedoEventArgs());
		}

		internal override bool FindHook()
		{
			return Grid.InvokeOnFind(new FindReplaceEventArgs());
		}

		internal override bool ReplaceHook()
		{
			return Grid.InvokeOnReplace(new FindReplaceEventArgs());
		}

		#endregion
	}
}
