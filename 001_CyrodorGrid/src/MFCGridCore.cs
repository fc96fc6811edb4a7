/*
 * Binds a native grid to its GridControl. MFCGridCore derives from GXGridCore and overrides its
 * hooks to raise the GridControl's store, style and drawing events. Create allocates the native
 * MFCGridControl tied to a new core, plus a native gcroot slot that holds the GridControl; the
 * Grid property reads the control back from that slot. Create also seeds the standard style and
 * builds the static-text control, and Dispose releases the slot and that control after the base
 * engine. The 8-byte structs are opaque native blocks used here only through pointers.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// gcroot slot holding the GridControl of a native grid.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct GridControlRoot
{
	private long nativeData;
}

/// <summary>
/// gcroot slot holding a CellControl.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CellControlRoot
{
	private long nativeData;
}

namespace Cyrodor.Grid
{
	/// <summary>
	/// The grid's static-text cell control, a CGXStatic.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StaticTextControl
	{
		private long nativeData;
	}

	/// <summary>
	/// The grid's row and column tracking helper.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct TrackingHelper
	{
		private long nativeData;
	}

	/// <summary>
	/// The native grid behind a GridControl: the engine's core, whose hooks raise the
	/// GridControl's events through its internal Invoke methods. An MFCGridControl* reaches it
	/// through the shared slot, as does the same pointer cast to CGXGridCore*.
	/// </summary>
	internal unsafe partial class MFCGridCore : GXGridCore
	{
		/// <summary>
		/// The native slot holding the GridControl. It becomes null after Dispose, which is why
		/// Dispose checks it.
		/// </summary>
		private GridControlRoot* m_root;

		/// <summary>
		/// Private, so cores are made inside this class, as Create does.
		/// </summary>
		private MFCGridCore()
		{
		}

		/// <summary>
		/// Creates the native grid for a GridControl and links it to the control's param.
		/// </summary>
		internal static MFCGridControl* Create(GridControl grid, Param param)
		{
			MFCGridCore core = new MFCGridCore();
			// The native block is tied to core, and GXGridCore.Of on this pointer later returns
			// the core.
			MFCGridControl* p = (MFCGridControl*)NativeObject.Create((ulong)sizeof(MFCGridControl), core);
			// Eight bytes, matching GridControlRoot's declared Size.
			core.m_root = (GridControlRoot*)Module1.@new(8);
			Module1.SetGridControl(Module1.AllocGridControl(core.m_root), grid);
			// The param is attached through the same pointer viewed as CGXGridCore*.
			core.SetParam(param.GridParam, (CGXGridCore*)p);
			// The standard style holds the values that Style.SetDefaults names.
			using (Style standard = new Style())
			{
				standard.SetDefaults();
				// Copy mode makes the standard style a copy of the defaults; the temporary Style
				// is disposed right after.
				core.StandardStyle.ChangeStyle(CGXStyle.Of(standard.NativeStyle), CellModifyType.Copy);
			}
			core.StaticControl = (StaticTextControl*)NativeObject.Create(8, new GXStatic());
			Module1.ConstructStatic((CGXStatic*)core.StaticControl);
			return p;
		}

		internal GridControl Grid
		{
			get { return Module1.GetGridControl(m_root); }
		}

		public override void Dispose()
		{
			// The base engine is disposed first. The m_root check then makes a second Dispose do
			// nothing here, since the fields are nulled on the first call.
			base.Dispose();
			if (m_root != null)
			{
				Module1.FreeGridControl(m_root);
				Module1.delete(m_root);
				Module1.delete(StaticControl);
				m_root = null;
				StaticControl = null;
			}
		}

		/// <summary>
		/// A managed Style holding a copy of an engine style, for the events that hand one out.
		/// </summary>
		internal static Style ToStyle(GXStyle style)
		{
			// The Style returned is the caller's to dispose; changing it does not change the
			// engine style it was copied from.
			Style s = new Style();
			CGXStyle.Of(s.NativeStyle).ChangeStyle(style, CellModifyType.Copy);
			return s;
		}

		#region Store hooks

		internal override bool StoreStyleRowColHook(uint row, uint col, GXStyle style, CellModifyType mode)
		{
			using (Style s = ToStyle(style))
			{
				// The handler receives a copy that is disposed once the handlers have run; the
				// hook returns the Invoke method's result.
				return Grid.InvokeOnStoreStyleRowCol(new StoreStyleRowColEventArgs(row, col, s, mode, CellValueType.Text));
			}
		}

		internal override void GetStyleRowColHook(uint row, uint col, GXStyle style)
		{
			// With no handlers, the style is neither copied nor written back.
			if (!Grid.HasGetStyleRowColHandlers)
				return;
			Style s = ToStyle(style);
			GetStyleRowColEventArgs e = new GetStyleRowColEventArgs(row, col, s, CellModifyType.Override, CellValueType.Text);
			Grid.InvokeOnGetStyleRowCol(e);
			// Whatever e.Style holds after the handlers is copied over the engine style; a handler
			// that sets it to null leaves the engine style unchanged.
			if (e.Style != null)
				style.ChangeStyle(CGXStyle.Of(e.Style.NativeStyle), CellModifyType.Copy);
			s.Dispose();
		}

		/// <summary>
		/// Each Store hook returns the Invoke method's result to the engine.
		/// </summary>
		internal override bool StoreInsertRowsHook(uint row, int count)
		{
			return Grid.InvokeOnStoreInsertRows(new StoreInsertRowsEventArgs(row, count, false));
		}

		internal override bool StoreInsertColsHook(uint col, int count)
		{
			return Grid.InvokeOnStoreInsertCols(new StoreInsertColsEventArgs(col, count, false));
		}

		internal override bool StoreRemoveRowsHook(uint from, uint to)
		{
			return Grid.InvokeOnStoreRemoveRows(new StoreRemoveRowsEventArgs(from, to, false));
		}

		internal override bool StoreRemoveColsHook(uint from, uint to)
		{
			return Grid.InvokeOnStoreRemoveCols(new StoreRemoveColsEventArgs(from, to, false));
		}

		internal override bool StoreMoveRowsHook(uint from, uint to, uint dest)
		{
			return Grid.InvokeOnStoreMoveRows(new StoreMoveRowsEventArgs(from, to, dest, false));
		}

		internal override bool StoreMoveColsHook(uint from, uint to, uint dest)
		{
			return Grid.InvokeOnStoreMoveCols(new StoreMoveColsEventArgs(from, to, dest, false));
		}

		internal override bool StoreHideRowHook(uint row, bool hide)
		{
			return Grid.InvokeOnStoreHideRow(new StoreHideRowEventArgs(row, hide));
		}

		internal override bool StoreHideColHook(uint col, bool hide)
		{
			return Grid.InvokeOnStoreHideCol(new StoreHideColEventArgs(col, hide));
		}

		internal override bool StoreColWidthHook(uint col, int width)
		{
			return Grid.InvokeOnStoreColWidth(new StoreColWidthEventArgs(col, width));
		}

		internal override bool StoreRowHeightHook(uint row, int height)
		{
			return Grid.InvokeOnStoreRowHeight(new StoreRowHeightEventArgs(row, height));
		}

		internal override bool StoreDefaultColWidthHook(int width)
		{
			return Grid.InvokeOnStoreDefaultColWidth(new StoreDefaultColWidthEventArgs(width));
		}

		internal override bool StoreDefaultRowHeightHook(int height)
		{
			return Grid.InvokeOnStoreDefaultRowHeight(new StoreDefaultRowHeightEventArgs(height));
		}

		internal override bool StoreFrozenRowsHook(uint frozen, uint header)
		{
			return Grid.InvokeOnStoreFrozenRows(new StoreFrozenRowsEventArgs(frozen, header));
		}

		internal override bool StoreFrozenColsHook(uint frozen, uint header)
		{
			return Grid.InvokeOnStoreFrozenCols(new StoreFrozenColsEventArgs(frozen, header));
		}

		internal override bool StoreReadOnlyHook(bool readOnly)
		{
			return Grid.InvokeOnStoreReadOnly(new StoreReadOnlyEventArgs(readOnly));
		}

		internal override bool StoreZoomHook(int zoom)
		{
			return Grid.InvokeOnStoreZoom(new StoreZoomEventArgs(zoom, false));
		}

		internal override bool StoreCopyCellsHook(Range range, uint row, uint col)
		{
			return Grid.InvokeOnStoreCopyCells(new StoreCopyCellsEventArgs(range, row, col));
		}

		internal override void UpdateFrozenRowsHook(uint oldFrozen, uint oldHeader, RedrawFlags redraw)
		{
			// Hands the previous frozen and header counts to the GridControl with the redraw
			// flags.
			Grid.InvokeUpdateFrozenRows(oldFrozen, oldHeader, redraw, false);
		}

		internal override void UpdateFrozenColsHook(uint oldFrozen, uint oldHeader, RedrawFlags redraw)
		{
			Grid.InvokeUpdateFrozenCols(oldFrozen, oldHeader, redraw, false);
		}

		#endregion

		#region Drawing hooks

		internal override void GridDrawHook(CDCPointer cdc)
		{
			Grid.InvokeOnGridDraw(new GridDrawEventArgs(cdc));
		}

		internal override void DrawTopLeftBottomRightHook(DrawTopLeftBottomRightEventArgs e)
		{
			Grid.InvokeOnDrawTopLeftBottomRight(e);
		}

		internal override void DrawGridItemHook(Graphics g, uint row, uint col, Rectangle rect, GXStyle style)
		{
			// With no DrawGridItem handlers, no style is composed or copied.
			if (!Grid.HasDrawGridItemHandlers)
				return;
			// When the engine passes no style, the cell's composed style is used instead.
			using (Style s = ToStyle(style ?? ComposeStyleRowCol(row, col)))
			{
				Grid.InvokeOnDrawGridItem(new DrawGridItemEventArgs(g, row, col, rect, s));
			}
		}

		internal override void PaintHook(PaintEventArgs e)
		{
			Grid.InvokeOnPaint(e);
		}

		#endregion
	}
}
