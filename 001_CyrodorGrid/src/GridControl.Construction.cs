using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	public partial class GridControl
	{
		#region GridControl Construction
		/// <summary>
		/// Creates the grid: its param, features, style set, designer-cell table and native grid.
		/// </summary>
		public unsafe GridControl()
		{
			innerParam = new Param();
			innerFeatures = new GridFeatures();
			StyleSet = new HashSet<Style>();
			designerCells = new Hashtable();
			m_nDefaultColWidth = 70;
			m_nDefaultRowHeight = 15;
			m_nZoom = 100;
			m_bAccelerateArrowKey = true;
			m_bAccelerateScrollBars = true;
			m_apMFCGridControl = new GridCorePointer();
			m_apMFCGridControl.Reset(MFCGridCore.Create(this, innerParam));
			InitializeComponent();
		}

		/// <summary>
		/// The native grid's engine.
		/// </summary>
		internal unsafe GXGridCore Core
		{
			get { return GXGridCore.Of(m_apMFCGridControl.GetPointer()); }
		}

		/// <summary>
		/// True once GridControl_Load has set the grid going.
		/// </summary>
		private bool Started
		{
			get { return Core.Window != null; }
		}

		/// <summary>
		/// Starts initialization.
		/// </summary>
		public void BeginInit()
		{
			innerFeatures.BeginInit();
		}

		/// <summary>
		/// Ends initialization: the features are fixed, and the designer cells are applied when the
		/// grid has started (else GridControl_Load applies them).
		/// </summary>
		public void EndInit()
		{
			innerFeatures.EndInit();
			if (Started)
				ApplyDesignerCells();
		}

		/// <summary>
		/// Sets the grid going with its settings and designer cells, and raises GridInitialized.
		/// </summary>
		private void GridControl_Load(object sender, EventArgs e)
		{
			if (Started)
				return;
			GXGridCore core = Core;
			core.Features = innerFeatures;
			core.FloatCells = m_nFloatCells;
			core.MergeCells = m_nMergeCells;
			core.Window = new GXGridWindow(core);
			Controls.Add(core.Window);
			core.SetDefaultColWidth(m_nDefaultColWidth, RedrawFlags.NoRedraw, CmdType.Do);
			core.SetDefaultRowHeight(m_nDefaultRowHeight, RedrawFlags.NoRedraw, CmdType.Do);
			core.SetRowCount(rowCount, RedrawFlags.NoRedraw, CmdType.Do);
			core.SetColCount(colCount, RedrawFlags.NoRedraw, CmdType.Do);
			core.SetFrozenRows(m_nFrozenRows, m_nHeaderRows, RedrawFlags.NoRedraw);
			core.SetFrozenCols(m_nFrozenCols, m_nHeaderCols, RedrawFlags.NoRedraw);
			if (m_bReadOnly)
				core.SetReadOnly(m_bReadOnly);
			if (m_nZoom != 100)
				core.SetZoom(m_nZoom, RedrawFlags.NoRedraw);
			ApplyDesignerCells();
			core.ClearUndo();
			raise_GridInitialized(this, EventArgs.Empty);
			core.Redraw(RedrawFlags.Invalidate);
		}

		/// <summary>
		/// Lays the grid out again for its new size.
		/// </summary>
		private void GridControl_SizeChanged(object sender, EventArgs e)
		{
			Core.Redraw(RedrawFlags.Invalidate);
		}
		#endregion

		#region Grid Shape Properties
		/// <summary>
		/// The features of the grid; they are set during initialization.
		/// </summary>
		[Category("GridControl")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridFeatures Features
		{
			get { return innerFeatures; }
		}

		/// <summary>
		/// The number of rows; setting it inserts or removes rows at the end.
		/// </summary>
		[Category("GridControl")]
		public uint RowCount
		{
			get { return Started ? Core.RowCount : rowCount; }
			set
			{
				if (Started)
					Core.SetRowCount(value, RedrawFlags.Invalidate, CmdType.Do);
				else
					rowCount = value;
			}
		}

		/// <summary>
		/// The number of columns; setting it inserts or removes columns at the end.
		/// </summary>
		[Category("GridControl")]
		public uint ColCount
		{
			get { return Started ? Core.ColCount : colCount; }
			set
			{
				if (Started)
					Core.SetColCount(value, RedrawFlags.Invalidate, CmdType.Do);
				else
					colCount = value;
			}
		}

		/// <summary>
		/// The number of frozen rows below the column headers.
		/// </summary>
		[Category("GridControl")]
		public uint FrozenRows
		{
			get { return Started ? Core.M.FrozenRows : m_nFrozenRows; }
			set
			{
				if (Started)
					Core.SetFrozenRows(value, Math.Min(Core.M.HeaderRows, value), RedrawFlags.Invalidate);
				else
					m_nFrozenRows = value;
			}
		}

		/// <summary>
		/// The number of frozen columns right of the row headers.
		/// </summary>
		[Category("GridControl")]
		public uint FrozenCols
		{
			get { return Started ? Core.M.FrozenCols : m_nFrozenCols; }
			set
			{
				if (Started)
					Core.SetFrozenCols(value, Math.Min(Core.M.HeaderCols, value), RedrawFlags.Invalidate);
				else
					m_nFrozenCols = value;
			}
		}

		/// <summary>
		/// The number of frozen rows drawn as headers.
		/// </summary>
		[Category("GridControl")]
		public uint HeaderRows
		{
			get { return Started ? Core.M.HeaderRows : m_nHeaderRows; }
			set
			{
				if (Started)
					Core.SetFrozenRows(Math.Max(Core.M.FrozenRows, value), value, RedrawFlags.Invalidate);
				else
					m_nHeaderRows = value;
			}
		}

		/// <summary>
		/// The number of frozen columns drawn as headers.
		/// </summary>
		[Category("GridControl")]
		public uint HeaderCols
		{
			get { return Started ? Core.M.HeaderCols : m_nHeaderCols; }
			set
			{
				if (Started)
					Core.SetFrozenCols(Math.Max(Core.M.FrozenCols, value), value, RedrawFlags.Invalidate);
				else
					m_nHeaderCols = value;
			}
		}

		/// <summary>
		/// The first scrolling row shown.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(typeof(uint), "1")]
		public uint TopRow
		{
			get { return Core.TopRow; }
			set { Core.SetTopRow(value); }
		}

		/// <summary>
		/// The first scrolling column shown.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(typeof(uint), "1")]
		public uint LeftCol
		{
			get { return Core.LeftCol; }
			set { Core.SetLeftCol(value); }
		}
		#endregion

		#region Styles
		/// <summary>
		/// Applies a style to a range of cells, rows, columns or the table.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <param name="style">The style to apply.</param>
		/// <param name="modifyType">How the style is applied.</param>
		/// <returns>Returns true if set, otherwise false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool SetStyleRange(Range range, Style style, CellModifyType modifyType)
		{
			CellControl.Register(style);
			return Core.SetStyleRange(range, CGXStyle.Of(style.NativeStyle), modifyType, RedrawFlags.Invalidate, CmdType.Do);
		}

		/// <summary>
		/// Stores a formula as the cell's value, typed as an expression.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetExpressionRowCol(uint row, uint col, string formula, RedrawFlags redraw)
		{
			GXStyle s = new GXStyle();
			s.Value = formula;
			s.TypeOf = (uint)StyleValueType.typeExpression;
			return Core.StoreStyleRowCol(row, col, s, CellModifyType.Override, redraw, CmdType.Do);
		}

		internal bool HasGetStyleRowColHandlers
		{
			get { return GetStyleRowCol != null; }
		}

		internal bool HasDrawGridItemHandlers
		{
			get { return DrawGridItem != null; }
		}

		internal void InvokeOnGetStyleRowCol(GetStyleRowColEventArgs e)
		{
			raise_GetStyleRowCol(this, e);
		}
		#endregion

		#region Rows and Columns
		[return: MarshalAs(UnmanagedType.U1)]
		public bool InsertRows(uint row, int count, int[] heightArray, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.InsertRows(row, count, heightArray, redraw, cmdType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool InsertCols(uint col, int count, int[] widthArray, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.InsertCols(col, count, widthArray, redraw, cmdType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RemoveRows(uint fromRow, uint toRow, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.RemoveRows(fromRow, toRow, redraw, cmdType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RemoveCols(uint fromCol, uint toCol, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.RemoveCols(fromCol, toCol, redraw, cmdType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool MoveRows(uint fromRow, uint toRow, uint destRow, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.MoveRows(fromRow, toRow, destRow, redraw, cmdType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HideRows(uint fromRow, uint toRow, [MarshalAs(UnmanagedType.U1)] bool hide, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.HideRows(fromRow, toRow, hide, redraw, cmdType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HideCols(uint fromCol, uint toCol, [MarshalAs(UnmanagedType.U1)] bool hide, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.HideCols(fromCol, toCol, hide, redraw, cmdType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetColWidth(uint fromCol, uint toCol, int width, int[] widthArray, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.SetColWidth(fromCol, toCol, width, widthArray, redraw, cmdType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetRowHeight(uint fromRow, uint toRow, int height, int[] heightArray, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.SetRowHeight(fromRow, toRow, height, heightArray, redraw, cmdType);
		}

		/// <summary>
		/// Widens the range's columns so that each cell's text fits.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ResizeColWidthsToFit(Range range, [MarshalAs(UnmanagedType.U1)] bool resizeCoveredCells, RedrawFlags redraw)
		{
			return Core.ResizeColWidthsToFit(range, resizeCoveredCells, redraw);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetCoveredCellsRowCol(uint row, uint col, uint toRow, uint toCol, RedrawFlags redraw, CmdType cmdType)
		{
			return Core.SetCoveredCellsRowCol(row, col, toRow, toCol, redraw, cmdType);
		}

		/// <summary>
		/// Locks or unlocks drawing; returns the previous lock state.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool LockUpdate([MarshalAs(UnmanagedType.U1)] bool lockUpdate)
		{
			return Core.LockUpdate(lockUpdate);
		}

		public void RedrawGrid(RedrawFlags redraw)
		{
			Core.Redraw(redraw);
		}

		public void RedrawRowCol(Range range, RedrawFlags redraw)
		{
			Core.Redraw(redraw);
		}

		public void RedrawRowCol(uint row, uint col, RedrawFlags redraw)
		{
			Core.Redraw(redraw);
		}

		protected void UpdateFrozenRows(uint oldFrozenRows, uint oldHeaderRows, RedrawFlags redraw, [MarshalAs(UnmanagedType.U1)] bool createHint)
		{
			Core.Redraw(redraw);
		}

		protected void UpdateFrozenCols(uint oldFrozenCols, uint oldHeaderCols, RedrawFlags redraw, [MarshalAs(UnmanagedType.U1)] bool createHint)
		{
			Core.Redraw(redraw);
		}
		#endregion

		#region Store Events
		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreFrozenCols(StoreFrozenColsEventArgs e)
		{
			raise_StoreFrozenCols(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreFrozenRows(StoreFrozenRowsEventArgs e)
		{
			raise_StoreFrozenRows(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreHideCol(StoreHideColEventArgs e)
		{
			raise_StoreHideCol(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreHideRow(StoreHideRowEventArgs e)
		{
			raise_StoreHideRow(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreInsertCols(StoreInsertColsEventArgs e)
		{
			raise_StoreInsertCols(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreInsertRows(StoreInsertRowsEventArgs e)
		{
			raise_StoreInsertRows(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreMoveCols(StoreMoveColsEventArgs e)
		{
			raise_StoreMoveCols(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreMoveRows(StoreMoveRowsEventArgs e)
		{
			raise_StoreMoveRows(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreCopyCells(StoreCopyCellsEventArgs e)
		{
			raise_StoreCopyCells(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreReadOnly(StoreReadOnlyEventArgs e)
		{
			raise_StoreReadOnly(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreRemoveCols(StoreRemoveColsEventArgs e)
		{
			raise_StoreRemoveCols(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreRemoveRows(StoreRemoveRowsEventArgs e)
		{
			raise_StoreRemoveRows(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreRowHeight(StoreRowHeightEventArgs e)
		{
			raise_StoreRowHeight(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreStyleRowCol(StoreStyleRowColEventArgs e)
		{
			raise_StoreStyleRowCol(this, e);
			return e.CanStore;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreZoom(StoreZoomEventArgs e)
		{
			raise_StoreZoom(this, e);
			return e.CanStore;
		}
		#endregion
	}
}
