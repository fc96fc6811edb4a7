using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	internal unsafe partial class MFCGridCore
	{
		#region Current cell hooks

		internal override void InitCurrentCellHook(uint row, uint col)
		{
			using (InitCurrentCellEventArgs e = new InitCurrentCellEventArgs(row, col))
			{
				Grid.InvokeOnInitCurrentCell(e);
			}
		}

		internal override void MovedCurrentCellHook(uint row, uint col)
		{
			using (MovedCurrentCellEventArgs e = new MovedCurrentCellEventArgs(row, col))
			{
				Grid.InvokeOnMovedCurrentCell(e);
			}
		}

		internal override bool LeftCellHook(uint row, uint col, uint newRow, uint newCol)
		{
			using (LeftCellEventArgs e = new LeftCellEventArgs(row, col, newRow, newCol))
			{
				return Grid.InvokeOnLeftCell(e);
			}
		}

		internal override bool StoreCurrentCellHook(uint row, uint col)
		{
			using (StoreCurrentCellEventArgs e = new StoreCurrentCellEventArgs(row, col))
			{
				Grid.OnStoreCurrentCell(e);
				return e.CanStore;
			}
		}

		#endregion

		#region Editing hooks

		internal override bool StartEditingHook(uint row, uint col)
		{
			using (StartEditingEventArgs e = new StartEditingEventArgs(row, col))
			{
				return Grid.InvokeOnStartEditing(e);
			}
		}

		internal override void ModifyCellHook(uint row, uint col)
		{
			using (ModifyCellEventArgs e = new ModifyCellEventArgs(row, col))
			{
				Grid.InvokeOnModifyCell(e);
			}
		}

		internal override bool ValidateCellHook(uint row, uint col)
		{
			using (ValidateCellEventArgs e = new ValidateCellEventArgs(row, col))
			{
				return Grid.InvokeOnValidateCell(e);
			}
		}

		internal override bool EndEditingHook(uint row, uint col, ref string value)
		{
			using (EndEditingEventArgs e = new EndEditingEventArgs(row, col))
			{
				e.Value = value;
				bool valid = Grid.InvokeOnEndEditing(e);
				value = e.Value;
				return valid;
			}
		}

		internal override bool CancelEditingHook(uint row, uint col)
		{
			using (CancelEditingEventArgs e = new CancelEditingEventArgs(row, col))
			{
				return Grid.InvokeOnCancelEditing(e);
			}
		}

		internal override void CanceledEditingHook(uint row, uint col)
		{
			using (CanceledEditingEventArgs e = new CanceledEditingEventArgs(row, col))
			{
				Grid.InvokeOnCanceledEditing(e);
			}
		}

		#endregion

		#region Key and mouse hooks

		internal override bool ProcessKeysHook(int message, int code, int repCnt, int flags)
		{
			CWndPointer wnd = new CWndPointer(new IntPtr(Window != null ? Window.NativeWnd : null));
			return Grid.InvokeOnProcessKeys(new ProcessKeysEventArgs(wnd, message, code, repCnt, flags));
		}

		internal override bool ButtonHitHook(MouseButtons button, uint row, uint col, uint dragRow, uint dragCol, Point point, int flags, int hitState)
		{
			switch (button)
			{
				case MouseButtons.Left:
					using (LButtonHitRowColEventArgs e = new LButtonHitRowColEventArgs(row, col, dragRow, dragCol, point, flags, hitState))
						return Grid.InvokeOnLButtonHitRowCol(e);
				case MouseButtons.Middle:
					using (MButtonHitRowColEventArgs e = new MButtonHitRowColEventArgs(row, col, dragRow, dragCol, point, flags, hitState))
						return Grid.InvokeOnMButtonHitRowCol(e);
				case MouseButtons.Right:
					using (RButtonHitRowColEventArgs e = new RButtonHitRowColEventArgs(row, col, dragRow, dragCol, point, flags, hitState))
						return Grid.InvokeOnRButtonHitRowCol(e);
			}
			return false;
		}

		internal override bool ButtonClickedHook(MouseButtons button, uint row, uint col, int flags, Point point)
		{
			switch (button)
			{
				case MouseButtons.Left:
					using (LButtonClickedRowColEventArgs e = new LButtonClickedRowColEventArgs(row, col, flags, point))
						return Grid.InvokeOnLButtonClickedRowCol(e);
				case MouseButtons.Middle:
					using (MButtonClickedRowColEventArgs e = new MButtonClickedRowColEventArgs(row, col, flags, point))
						return Grid.InvokeOnMButtonClickedRowCol(e);
				case MouseButtons.Right:
					using (RButtonClickedRowColEventArgs e = new RButtonClickedRowColEventArgs(row, col, flags, point))
						return Grid.InvokeOnRButtonClickedRowCol(e);
			}
			return false;
		}

		internal override bool ButtonDblClkHook(MouseButtons button, uint row, uint col, int flags, Point point)
		{
			switch (button)
			{
				case MouseButtons.Left:
					using (LButtonDblClkRowColEventArgs e = new LButtonDblClkRowColEventArgs(row, col, flags, point))
						return Grid.InvokeOnLButtonDblClkRowCol(e);
				case MouseButtons.Middle:
					using (MButtonDblClkRowColEventArgs e = new MButtonDblClkRowColEventArgs(row, col, flags, point))
						return Grid.InvokeOnMButtonDblClkRowCol(e);
				case MouseButtons.Right:
					using (RButtonDblClkRowColEventArgs e = new RButtonDblClkRowColEventArgs(row, col, flags, point))
						return Grid.InvokeOnRButtonDblClkRowCol(e);
			}
			return false;
		}

		internal override bool ClickedButtonHook(uint row, uint col)
		{
			using (ClickedButtonRowColEventArgs e = new ClickedButtonRowColEventArgs(row, col))
			{
				return Grid.InvokeOnClickedButtonRowCol(e);
			}
		}

		#endregion

		#region Scroll hooks

		internal override void VScrollHook(ScrollEventArgs e)
		{
			Grid.InvokeOnVScroll(e);
		}

		internal override void HScrollHook(ScrollEventArgs e)
		{
			Grid.InvokeOnHScroll(e);
		}

		#endregion
	}
}
