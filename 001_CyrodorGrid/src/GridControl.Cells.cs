/*
 * Exposes the current cell, selection and redraw calls by forwarding them to Core, the native
 * grid's engine. It also hides and shows the current cell's frame as the form is deactivated and
 * activated. The protected On methods raise the grid's cell events. Those that return a flag hand
 * back the value the handlers left in the event args, so the engine can go on or stop.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("Cyrodor.Grid.Tests")]

namespace Cyrodor.Grid
{
	public partial class GridControl
	{
		#region Current Cell
		/// <summary>
		/// The current cell.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public unsafe Cell CurrentCell
		{
			// Each read makes a new Cell from the core's current row and column at that moment.
			get { return new Cell(Core.CurrentRow, Core.CurrentCol, m_apMFCGridControl.GetPointer()); }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsCurrentCell(uint row, uint col, [MarshalAs(UnmanagedType.U1)] bool ignoreVisible)
		{
			return Core.IsCurrentCell(row, col);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsActiveCurrentCell()
		{
			// The active current cell is the one being edited, so this is true only while
			// Core.Editing is true.
			return Core.Editing;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool MoveCurrentCell(DirectionType direction, int nCell, [MarshalAs(UnmanagedType.U1)] bool process)
		{
			// Processed as the keyboard's move: the selection follows it, stretched while Shift is
			// held (as the param allows); otherwise the selection is left as it is.
			bool shift = (Module1.GetKeyState((int)Keys.ShiftKey) & 0x8000) != 0;
			// All four conditions must hold. With Shift down but SelectKeyboard not allowed,
			// extend is false and the move leaves the selection unstretched.
			bool extend = process && shift && Core.CanSelect(CellSelections.SelectKeyboard) && Core.CanSelect(CellSelections.SelectCell);
			return Core.MoveCurrentCell(direction, nCell, extend, process);
		}

		public void ResetCurrentCell([MarshalAs(UnmanagedType.U1)] bool update)
		{
			// update picks Invalidate or NoRedraw, and the dirty mark is cleared only after the
			// core has reset the cell.
			Core.ResetCurrentCell(update ? RedrawFlags.Invalidate : RedrawFlags.NoRedraw);
			m_currentCellDirty = false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool TransferCurrentCell([MarshalAs(UnmanagedType.U1)] bool saveAndValidate, RedrawFlags redraw, [MarshalAs(UnmanagedType.U1)] bool setFocus)
		{
			return Core.TransferCurrentCell(saveAndValidate, redraw, setFocus);
		}

		public void SelectRange(Range range, [MarshalAs(UnmanagedType.U1)] bool select, [MarshalAs(UnmanagedType.U1)] bool update)
		{
			// As in ResetCurrentCell, update picks Invalidate or NoRedraw.
			Core.SelectRange(range, select, update ? RedrawFlags.Invalidate : RedrawFlags.NoRedraw);
		}

		public uint[] GetSelectedRows([MarshalAs(UnmanagedType.U1)] bool rangeRowsOnly, [MarshalAs(UnmanagedType.U1)] bool considerCurrentCell)
		{
			return Core.SelectedRows(rangeRowsOnly, considerCurrentCell);
		}

		public uint[] GetSelectedCols([MarshalAs(UnmanagedType.U1)] bool rangeColsOnly, [MarshalAs(UnmanagedType.U1)] bool considerCurrentCell)
		{
			return Core.SelectedCols(rangeColsOnly, considerCurrentCell);
		}

		/// <summary>
		/// Hides the current cell's frame when the form is deactivated, as Param.HideCurrentCellMode says.
		/// </summary>
		private void OnDeactivate(object sender, EventArgs e)
		{
			// The frame is hidden for every HideCurrentCellMode except Never.
			Core.HideCurrentCellFrame = innerParam.HideCurrentCellMode != HideCellMode.Never;
			Core.Redraw(RedrawFlags.Invalidate);
			Form form = sender as Form;
			if (form != null)
			{
				// Removing the handler before adding it keeps one subscription, however many times
				// the form is deactivated.
				form.Activated -= OnActivated;
				form.Activated += OnActivated;
			}
		}

		/// <summary>
		/// Shows the current cell's frame again when the form is activated.
		/// </summary>
		private void OnActivated(object sender, EventArgs e)
		{
			// The frame is shown again whatever HideCurrentCellMode says.
			Core.HideCurrentCellFrame = false;
			Core.Redraw(RedrawFlags.Invalidate);
		}
		#endregion

		#region Cell Events
		protected virtual void OnVerticalScroll(ScrollEventArgs e)
		{
			raise_VerticalScroll(this, e);
		}

		protected virtual void OnHorizontalScroll(ScrollEventArgs e)
		{
			raise_HorizontalScroll(this, e);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStartEditing(StartEditingEventArgs e)
		{
			raise_StartEditing(this, e);
			// Handlers may set CanStart to false. That refuses the edit, and the refusal is what
			// the engine receives.
			return e.CanStart;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnEndEditing(EndEditingEventArgs e)
		{
			raise_EndEditing(this, e);
			return e.IsValid;
		}

		protected virtual void OnModifyCell(ModifyCellEventArgs e)
		{
			raise_ModifyCell(this, e);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnValidateCell(ValidateCellEventArgs e)
		{
			raise_ValidateCell(this, e);
			// A handler that sets IsValid to false makes the cell fail validation.
			return e.IsValid;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnDeleteCell(DeleteCellEventArgs e)
		{
			raise_DeleteCell(this, e);
			// CanDelete after the handlers decides whether the cell is deleted.
			return e.CanDelete;
		}
		#endregion
	}
}
