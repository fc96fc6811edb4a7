/*
 * Wraps one grid cell at a fixed row and column, optionally tied to a native grid core. The
 * pointer constructor builds a Style for that cell and, when the core is non-null, has
 * Module1.SetCellInfo fill it. The Style getter repeats that call on every read, so the object it
 * returns reflects the core's current state. Assigning Style and calling OverrideStyle both go
 * through ChangeStyle with CellModifyType.Override.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for Cell.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class Cell : IDisposable
	{
		/// <summary>
		/// Stays null for the two constructors that take no core, and the Style getter then skips
		/// the refresh from the core.
		/// </summary>
		private unsafe MFCGridControl* Core = null;
		private Style cellStyle = null;
		private uint row, col;
		private bool dirty;
		private bool m_bDisposed = false;

		//Constructors
		public Cell()
		{
			cellStyle = null;
			m_bDisposed = false;
			dirty = false;
		}

		public Cell(int row, int column)
		{
			// Negative arguments wrap on the cast, so -1 becomes 4294967295.
			this.row = (uint) row;
			this.col = (uint) column;
			this.cellStyle = null;
			m_bDisposed = false;
			dirty = false;
		}

		public unsafe Cell(uint r, uint c, MFCGridControl* grid)
		{
			row = r;
			col = c;

			Core = grid;
			m_bDisposed = false;
			dirty = false;
			// The style is built even when grid is null; only filling it from the core is skipped.
			cellStyle = new Style( grid, r, c );
			if (grid != null)
			{
				Module1.SetCellInfo( grid, cellStyle );
			}
		}

		[DefaultValue("0")]
		[Description("Read-only row value for the currently selected row.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public uint Row
		{
			get
			{
				return row;
			}
		}

		[Description("Read-only column value for the currently selected column.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("0")]
		public uint Col
		{
			get
			{
				return col;
			}
		}

		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Content ) ]
		public unsafe Style Style
		{
			get
			{
				//Set the cell_t info
				MFCGridControl* pointer = Core;
				if (pointer != null)
				{
					Module1.SetCellInfo( pointer, cellStyle );
				}

				return cellStyle;
			}
			set
			{
				ChangeStyle( value, CellModifyType.Override );
			}
		}

		
		public bool OverrideStyle( Style st )
		{      
			// Same path as the Style setter, but the caller also gets ChangeStyle's result.
			return ChangeStyle( st, CellModifyType.Override );
		}

		// Custom Dispose Implementation
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the explicit Dispose() path releases anything; a false argument does nothing
			// here.
			if (disposing)
			{
				__InternalDispose();
			}
		}

		//******************************************************//
		//********* IDisposable                           ******//
		//******************************************************//
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
