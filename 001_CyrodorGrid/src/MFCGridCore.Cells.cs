/*
 * Connects the native grid's current-cell, editing, key, mouse and scroll hooks to GridControl
 * events, and lets registered CellControls take part in editing and drawing. RegisterCellControl
 * builds one native host per CellControl ID and keeps it in m_cellControls. HostFor finds a host
 * from a style's Control attribute, which lets GetCellEditorHook hand it to the engine as a cell's
 * editor and lets DrawCellValue paint through it. While a host is the engine's Editor,
 * CurrentCellControl returns its CellControl, and the editing hooks raise the grid's event first
 * and then the CellControl's, each with freshly made args. The hosts live until the GridControl's
 * Disposed event runs FreeCellControls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	internal unsafe partial class MFCGridCore
	{
		// The NativeCellControl (as IntPtr) that hosts each registered CellControl, by the
		// CellControl's ID.
		private Dictionary<ushort, IntPtr> m_cellControls;

		#region Cell controls

		/// <summary>
		/// Creates the NativeCellControl that hosts the CellControl and registers it for the
		/// CellControl's ID; a CellControl registered before under that ID is replaced. The
		/// NativeCellControls are freed with the grid.
		/// </summary>
		internal void RegisterCellControl(CellControl control)
		{
			// The dictionary is created on the first registration, and the Disposed handler is
			// attached at the same time, so the native hosts are freed with the grid.
			if (m_cellControls == null)
			{
				m_cellControls = new Dictionary<ushort, IntPtr>();
				Grid.Disposed += delegate { FreeCellControls(); };
			}
			IntPtr old;
			// Registering the same CellControl again under its ID does nothing; a different
			// CellControl under that ID replaces the old host.
			if (m_cellControls.TryGetValue(control.ID, out old))
			{
				if (CellControlHost.Of((NativeCellControl*)old).CellControl == control)
					return;
				// If the old host is the current cell's editor, the current cell is reset before
				// that host is freed.
				if (Editor == CellControlHost.Of((NativeCellControl*)old))
					ResetCurrentCell(RedrawFlags.Invalidate);
				CellControlHost.Free((NativeCellControl*)old);
			}
			// The host is stored as an IntPtr because a generic type argument cannot be a pointer
			// type.
			m_cellControls[control.ID] = new IntPtr(CellControlHost.Create(control));
		}

		/// <summary>
		/// Frees every host and drops the dictionary, so a later RegisterCellControl starts a new
		/// one and attaches Disposed again.
		/// </summary>
		private void FreeCellControls()
		{
			if (m_cellControls == null)
				return;
			foreach (IntPtr p in m_cellControls.Values)
				CellControlHost.Free((NativeCellControl*)p);
			m_cellControls = null;
		}

		/// <summary>
		/// The host of the CellControl registered for the style's control ID, or null.
		/// </summary>
		private CellControlHost HostFor(GXStyle style)
		{
			IntPtr p;
			// Returns null when nothing is registered, when the style does not include the Control
			// attribute, or when no CellControl is registered under the style's control ID.
			if (m_cellControls == null || !style.Includes(GXStyleAttribute.Control) || !m_cellControls.TryGetValue(style.Control, out p))
				return null;
			return CellControlHost.Of((NativeCellControl*)p);
		}

		/// <summary>
		/// The current cell's CellControl, while its host edits the current cell, or null.
		/// </summary>
		private CellControl CurrentCellControl
		{
			get
			{
				// Editor is whatever editor the engine is using; only a CellControlHost yields a
				// CellControl, so any other editor gives null.
				CellControlHost host = Editor as CellControlHost;
				return host != null ? host.CellControl : null;
			}
		}

		internal override GXCellEditor GetCellEditorHook(uint row, uint col)
		{
			// Composes the cell's full style so that a Control set at any level counts, then looks
			// up its host; null when there is none.
			return HostFor(ComposeStyleRowCol(row, col));
		}

		/// <summary>
		/// Draws the value, then, for a cell whose style names a CellControl that draws inactive
		/// cells and that is not current, raises the CellControl's DrawCellControl.
		/// </summary>
		internal override void DrawCellValue(Graphics g, uint r, uint c, Rectangle rect, GXStyle style)
		{
			// The base draws the value first, so DrawCellControl paints over it. The current cell
			// is skipped, and the Style handed to the handler is a copy that is disposed once the
			// handler returns.
			base.DrawCellValue(g, r, c, rect, style);
			CellControlHost host = HostFor(style);
			if (host == null || !host.CellControl.DrawInactiveCell || IsCurrentCell(r, c))
				return;
			using (Style s = ToStyle(style))
			{
				host.CellControl.InvokeOnDraw(new DrawCellControlEventArgs(g, r, c, rect, s, false));
			}
		}

		#endregion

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

		/// <summary>
		/// Unlike GridThenControl, both events are always raised, and their results are ANDed: the
		/// hook returns true only if the grid's handler and the CellControl's both return true.
		/// </summary>
		internal override bool LeftCellHook(uint row, uint col, uint newRow, uint newCol)
		{
			bool refresh;
			using (LeftCellEventArgs e = new LeftCellEventArgs(row, col, newRow, newCol))
			{
				refresh = Grid.InvokeOnLeftCell(e);
			}
			CellControl control = CurrentCellControl;
			if (control != null)
			{
				using (LeftCellEventArgs e = new LeftCellEventArgs(row, col, newRow, newCol))
				{
					refresh &= control.InvokeOnLeftCell(e);
				}
			}
			return refresh;
		}

		internal override bool StoreCurrentCellHook(uint row, uint col)
		{
			// The grid's part calls OnStoreCurrentCell and reads CanStore from the args, because
			// it has no Invoke method returning a bool.
			return GridThenControl(() => new StoreCurrentCellEventArgs(row, col), e => { Grid.OnStoreCurrentCell(e); return e.CanStore; }, c => c.InvokeOnStore);
		}

		#endregion

		#region Editing hooks

		// The grid's event is raised first; for a cell edited by a CellControl, the CellControl's
		// follows, unless the grid's refused.
		private bool GridThenControl<T>(Func<T> args, Func<T, bool> grid, Func<CellControl, Func<T, bool>> control) where T : IDisposable
		{
			// args is a factory, called once for each event raised, so the grid's handler and the
			// CellControl's handler never share an args object, and each one is disposed after its
			// event. A refusal from the grid returns false without reaching the CellControl. With
			// no CellControl editing, the result is true; otherwise it is the CellControl's.
			// Example: the grid's handler returns true and the CellControl's returns false, so the
			// result is false.
			using (T e = args())
			{
				if (!grid(e))
					return false;
			}
			CellControl cellControl = CurrentCellControl;
			if (cellControl == null)
				return true;
			using (T e = args())
			{
				return control(cellControl)(e);
			}
		}

		internal override bool StartEditingHook(uint row, uint col)
		{
			return GridThenControl(() => new StartEditingEventArgs(row, col), Grid.InvokeOnStartEditing, c => c.InvokeOnStartEditing);
		}

		// A CellControl raises its own ModifyCell, from its control's TextChanged.
		internal override void ModifyCellHook(uint row, uint col)
		{
			using (ModifyCellEventArgs e = new ModifyCellEventArgs(row, col))
			{
				Grid.InvokeOnModifyCell(e);
			}
		}

		internal override bool ValidateCellHook(uint row, uint col)
		{
			return GridThenControl(() => new ValidateCellEventArgs(row, col), Grid.InvokeOnValidateCell, c => c.InvokeOnValidate);
		}

		/// <summary>
		/// The value passes through both handlers in turn. It is written back through ref before
		/// the grid's verdict is checked, and the CellControl then sees the grid's version.
		/// Example: the user types "1", the grid's handler sets "01", and the CellControl receives
		/// "01" and may change it again.
		/// </summary>
		internal override bool EndEditingHook(uint row, uint col, ref string value)
		{
			using (EndEditingEventArgs e = new EndEditingEventArgs(row, col))
			{
				e.Value = value;
				bool valid = Grid.InvokeOnEndEditing(e);
				value = e.Value;
				if (!valid)
					return false;
			}
			CellControl control = CurrentCellControl;
			if (control == null)
				return true;
			using (EndEditingEventArgs e = new EndEditingEventArgs(row, col))
			{
				e.Value = value;
				bool valid = control.InvokeOnEndEditing(e);
				value = e.Value;
				return valid;
			}
		}

		internal override bool CancelEditingHook(uint row, uint col)
		{
			return GridThenControl(() => new CancelEditingEventArgs(row, col), Grid.InvokeOnCancelEditing, c => c.InvokeOnCancelEditing);
		}

		/// <summary>
		/// Both events are always raised; there is no result to combine.
		/// </summary>
		internal override void CanceledEditingHook(uint row, uint col)
		{
			using (CanceledEditingEventArgs e = new CanceledEditingEventArgs(row, col))
			{
				Grid.InvokeOnCanceledEditing(e);
			}
			CellControl control = CurrentCellControl;
			if (control == null)
				return;
			using (CanceledEditingEventArgs e = new CanceledEditingEventArgs(row, col))
			{
				control.InvokeOnCanceledEditing(e);
			}
		}

		#endregion

		#region Key and mouse hooks

		internal override bool ProcessKeysHook(int message, int code, int repCnt, int flags)
		{
			// When there is no Window, the null native pointer becomes IntPtr.Zero in the
			// CWndPointer.
			CWndPointer wnd = new CWndPointer(new IntPtr(Window != null ? Window.NativeWnd : null));
			return Grid.InvokeOnProcessKeys(new ProcessKeysEventArgs(wnd, message, code, repCnt, flags));
		}

		internal override bool ButtonHitHook(MouseButtons button, uint row, uint col, uint dragRow, uint dragCol, Point point, int flags, int hitState)
		{
			// Each mouse button maps to its own L, M or R event. Any other button, such as an
			// extra X button, raises nothing and returns false.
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

		/// <summary>
		/// The engine's ScrollEventArgs are passed on as they are, with no copy.
		/// </summary>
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
