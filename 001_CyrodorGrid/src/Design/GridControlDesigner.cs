/*
 * Design-time support for GridControl. Initialize subscribes to three grid events and to the
 * host's ComponentRemoving notification, and __InternalDispose flags the grid as being removed and
 * drops that subscription. A cell store or modify raises a component-change notice for CurrentCell
 * and flushes the designer loader, and a failed flush after a modify is undone on the grid.
 * Deleting the grid needs Shift held. A left click selects the grid, or its parent when Alt is
 * held.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;

namespace Cyrodor.Grid.Design
{
	/// <summary>
	/// Summary description for GridControlDesigner.
	/// </summary>
	public class GridControlDesigner : ParentControlDesigner
	{
		//******************************************************//
		//********* Dispose functions                     ******//
		//******************************************************//
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					__InternalDispose();
				}
				finally
				{
					// Runs in finally, so the base designer is still disposed if detaching the
					// handler throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void __InternalDispose()
		{
			((GridControl) Control).RemovingControl = true;
			IComponentChangeService changeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			changeService.ComponentRemoving -=new ComponentEventHandler(OnComponentRemoving);
		}

		public override void Initialize(IComponent component)
		{
			// Base initialization comes first because Control is only available after it.
			base.Initialize(component);
			((GridControl) Control).StoreCurrentCell +=new StoreCurrentCellEventHandler(this.gridControl_OnStoreCurrentCell);
			((GridControl) Control).ModifyCell +=new ModifyCellEventHandler(this.gridControl_OnModifyCell);
			((GridControl) Control).LButtonHitRowCol +=new LButtonHitRowColEventHandler(OnLButtonHitRowCol);
			IComponentChangeService changeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			changeService.ComponentRemoving +=new ComponentEventHandler(OnComponentRemoving);

		}
		
		public void InvokeSerializer(GridControl grid)
		{
			// Old and new values are the same CurrentCell object; it is the change notification
			// that makes the designer reserialize the grid.
			this.RaiseComponentChanged(TypeDescriptor.GetProperties(grid).Find("CurrentCell", true), grid.CurrentCell, grid.CurrentCell);
			((BasicDesignerLoader)GetService(typeof(IDesignerLoaderService))).Flush();
		}

		public void gridControl_OnStoreCurrentCell(object sender,  StoreCurrentCellEventArgs e)
		{
			GridControl grid = (GridControl) Control;
			try
			{
				// Any failure is swallowed so that storing a cell never interrupts the designer.
				InvokeSerializer (grid);
			}
			catch(Exception)
			{ 
			}
		}

		public void gridControl_OnModifyCell(object sender, ModifyCellEventArgs e)
		{
			GridControl grid = (GridControl)Control;
			try
			{
				InvokeSerializer(grid);
			}
			catch(Exception)
			{
				// When serializing a modification fails, the grid's undo reverts that
				// modification.
				grid.OnUndo();			
			}
		}

		public void OnComponentRemoving( object sender, ComponentEventArgs e)
		{
			IDesignerHost host = sender as IDesignerHost;
			// This is an exact type match, so a class derived from GridControl is not handled
			// here.
			if(e.Component.GetType() == typeof(GridControl))
			{
				GridControl grid = (GridControl)e.Component;
				// The 0x8000 mask keeps only the key-down bit of the Shift state.
				int nKey = Module1.GetKeyState((int)Keys.ShiftKey) & 0x8000;
				// A Delete transaction without Shift is refused by throwing from the removal
				// handler. A Cut transaction resets the current cell before the grid is removed.
				if ( (host.TransactionDescription.Contains("Delete") == true) && (nKey == 0)  )
				{
					throw new Exception("If you want delete Grid control, press Shift+Del");
				}
				if ( host.TransactionDescription.Contains("Cut") == true )
				{
					grid.ResetCurrentCell();
				}
			
				grid.RemovingControl = true;
			}

		}

		[System.Security.SecurityCritical]
		protected override void OnContextMenu(int x, int y) 
		{ 
			GridControl grid = (GridControl) Control;

			// An active current cell is reset before the menu opens.
			if (grid.IsActiveCurrentCell() == true )
			{
				grid.ResetCurrentCell();
			}
            // The menu is placed at the current cursor position; the x and y passed in are
            // ignored.
            base.OnContextMenu(Cursor.Position.X, Cursor.Position.Y);
		 } 
		public void OnLButtonHitRowCol( object sender, LButtonHitRowColEventArgs e)
		{
			GridControl grid = (GridControl) Control;
			// Without Alt the click selects the grid itself; with Alt it selects the grid's parent
			// container.
			int keyState = Module1.GetKeyState((int)Keys.Menu) & 0x8000;
			if ( keyState == 0 )
			{
				ISelectionService selectionService = (ISelectionService) GetService( typeof( ISelectionService ) );
				Stack selectedComponents = new Stack();
				// The selection is replaced only if the target is not already selected, so an
				// existing selection that includes it is kept.
				if( !selectionService.GetComponentSelected( Control ) )
				{
					selectedComponents.Push( Control );
					selectionService.SetSelectedComponents( selectedComponents );
				}
			}
			else
			{
				ISelectionService selectionService = (ISelectionService) GetService( typeof( ISelectionService ) );
				Stack selectedComponents = new Stack();
				if( !selectionService.GetComponentSelected( Control.Parent ) )
				{
					selectedComponents.Push( Control.Parent );
					selectionService.SetSelectedComponents( selectedComponents );
				}
			}
		}
	}
}
