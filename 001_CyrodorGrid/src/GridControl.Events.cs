using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics; 
using Bitmap = System.Drawing.Bitmap;
using System.Drawing; 
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Cyrodor.Grid.Design;

namespace Cyrodor.Grid
{
	#region GridControl Documentation
	/// <summary>
	/// The GridControl implementation wraps the Objective Grid control. The user control(UserControl)
	/// includes functions for GridControl that correspond with the Objective Grid control (CGXGridCore) 
	/// on which it is based. When you need to work with the Objective Grid control in .NET you base 
	/// your control on the GridControl.
	/// </summary>
	/// <remarks>
	/// <para>
	///  The control has the following features: 
	/// </para>
	/// <para><list type="bullet">
	/// <item> A divid view handler sheet containing two scroll-bars device for scrolling. </item>
	/// <item> A GridParam containing GridColParam, GridRowParam and a GridFeatures. </item>
	/// <item> Lots of styles (GridTableStyle and GridColumnStyle) derived from MFC. </item>
	/// <item> Several related grid models. </item>
	/// <item> Section of functions for associating the Objective Grid control and a control. </item>
	/// </list>
	/// </para>
	/// <para>Task based help: <a href="1000180.html">Creating a Grid Control in C# </a></para>
	/// </remarks>
	/// <example>
	/// The following sample creates and populates a simple GridControl.
	/// <code>
	/// 
	///public class Form1 : System.Windows.Forms.Form
	///{
	///	private System.ComponentModel.IContainer components;
	///	private GridControl gridControl;
	///	public Form1()
	///	{
	///		InitializeComponent();
	///	}
	///	  
	///	private void InitializeComponent()
	///	{
	///		this.gridControl = new Cyrodor.Grid.GridControl();
	///		((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
	///		this.SuspendLayout();
	///		// 
	///		// this.gridControl
	///		// 
	///		// Allows you to add cells directly to the grid's designer surface.
	///		this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
	///		// Attach EditText Event
	///		this.gridControl.EndEditing += new Cyrodor.Grid.EndEditingEventHandler(this.gridControl_EndEditing);
	///		// 
	///		// Adds the grid control to the form.
	///		this.Controls.Add(this.gridControl);
	///		((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
	///		this.ResumeLayout(false);
	///		
	///	}
	/// 
	///	private void gridControl_EndEditing(object sender, Cyrodor.Grid.EndEditingEventArgs e)
	///	{
	///		// Raised when changes need to be reflected in the grid.
	///		if (e.Changed == true) 
	///		{
	///			// Add a reset hook and a reset here.
	///		}
	///	}
	///	
	///	protected override void Dispose( bool disposing )
	///	{
	///		// Dispose of our grid.
	///		if( disposing )
	///		{
	///			if(components != null)
	///			{
	///				components.Dispose();
	///			}
	///		}
	///		base.Dispose( disposing );
	///	}
	///	
	///	[STAThread]
	///	static void Main() 
	///	{
	///		Application.Run(new Form1());
	///	}
	///}
	/// </code>
	///<para> Task based help: <a href="1000180.html">Creating a Grid Control in C#</a></para>
	///</example>
	#endregion
	[ToolboxBitmapAttribute(typeof(OGUtilities),"GridControl.ico")]
	[Designer(typeof(GridControlDesigner))]
	[DesignerSerializer(typeof(GridControlSerializer), typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
	[ToolboxItem(true)]
	public partial class GridControl : UserControl, ISupportInitialize
	{
		#region GridControl Delegates
		/// <summary>
		/// The PaintEventHandler delegate.
		/// </summary>
		public new event PaintEventHandler Paint;
		/// <summary>
		/// The ScrollEventHandler delegate.
		/// </summary>
		[Browsable(true)] [Category("Grid Scroll Events")] [Description("Vertical Scroll Event")]
		public new event ScrollEventHandler VerticalScroll;
		/// <summary>
		/// The ScrollEventHandler delegate.
		/// </summary>
		[Browsable(true)] [Category("Grid Scroll Events")] [Description("Horizontal Scroll Event")]
		public new event ScrollEventHandler HorizontalScroll;
		/// <summary>
		/// The FindReplaceEventHandler delegate.
		/// </summary>
		public delegate void FindReplaceEventHandler(object sender,EventArgs e);
		#endregion
		#region GridControl Events
		/// <summary>
		/// The StartEditingEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Editing Events")] [Description("Start Editing Event")]
		public event StartEditingEventHandler StartEditing;
		/// <summary>
		/// The CancelEditingEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Editing Events")] [Description("Cancel Editing Event")]
		public event CancelEditingEventHandler CancelEditing;
		/// <summary>
		/// The CanceledEditingEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Editing Events")] [Description("Canceled Editing Event")]
		public event CanceledEditingEventHandler CanceledEditing;
		/// <summary>
		/// The ClickedButtonRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Clicked Button Row/Column Event")]
		public event ClickedButtonRowColEventHandler ClickedButtonRowCol;
		/// <summary>
		/// The DeleteCellHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Cell Events")] [Description("Delete Cell Event")]
		public event DeleteCellEventHandler DeleteCell;
		/// <summary>
		/// The EndEditingEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Editing Events")] [Description("End Editing Event")]
		public event EndEditingEventHandler EndEditing;
		/// <summary>
		/// The GridDrawEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Control Events")] [Description("Grid Draw Event")]
		public event GridDrawEventHandler GridDraw;
		/// <summary>
		/// The GridInitializedEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Control Events")] [Description("Grid Initialized")]
		public event EventHandler GridInitialized;
		/// <summary>
		/// The InitCurrentCellEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Cell Events")] [Description("Init Current Cell Event")]
		public event InitCurrentCellEventHandler InitCurrentCell;
		///<summary>
		/// The DrawTopLeftBottomRightEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Control Events")] [Description("Draw Top, Left, Botton, Right Event")]
		public event DrawTopLeftBottomRightEventHandler DrawTopLeftBottomRight;
		/// <summary>
		/// The DrawGridItemEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Cell Events")] [Description("Draw Grid Item Event")]
		public event DrawGridItemEventHandler DrawGridItem;
		/// <summary>
		/// The LButonClickedRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Left Button Clicked Row Column Event")]
		public event LButtonClickedRowColEventHandler LButtonClickedRowCol;
		/// <summary>
		/// The LButtonDblClkRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Left Button Double Clicked Row Column Event")]
		public event LButtonDblClkRowColEventHandler LButtonDblClkRowCol;
		/// <summary>
		/// The LButtonHitRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Left Button Hit Row Column Event")]
		public event LButtonHitRowColEventHandler LButtonHitRowCol;
		/// <summary>
		/// The LeftCellEventhandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Cell Events")] [Description("Left Cell Event")]
		public event LeftCellEventHandler LeftCell;
		/// <summary>
		/// The MButtonClickedRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Middle Button Clicked Row Column Event")]
		public event MButtonClickedRowColEventHandler MButtonClickedRowCol;
		/// <summary>
		/// The MButtonDblClkRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Middle Button Double Clicked Row Column Event")]
		public event MButtonDblClkRowColEventHandler MButtonDblClkRowCol;
		/// <summary>
		/// The MButtonHitRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Middle Button Hit Row Column Event")]
		public event MButtonHitRowColEventHandler MButtonHitRowCol;
		/// <summary>
		/// The ModifyCellEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Cell Events")] [Description("Modify Cell Event")]
		public event ModifyCellEventHandler ModifyCell;
		/// <summary>
		/// The MovedCurrentCellEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Cell Events")] [Description("Moved Current Cell Event")]
		public event MovedCurrentCellEventHandler MovedCurrentCell;
		/// <summary>
		/// The ProcessKeysEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Editing Events")] [Description("Process Keys Event")]
		public event ProcessKeysEventHandler ProcessKeys;
		/// <summary>
		/// The RButtonClickedRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Right Button Clicked Row Column Event")]
		public event RButtonClickedRowColEventHandler RButtonClickedRowCol;
		/// <summary>
		/// The RButtonDblClkRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Right Button Double Clicked Row Column Event")]
		public event RButtonDblClkRowColEventHandler RButtonDblClkRowCol;
		/// <summary>
		/// The RButtonHitRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Mouse Events")] [Description("Right Button Hit Row Column Event")]
		public event RButtonHitRowColEventHandler RButtonHitRowCol;
		/// <summary>
		/// The ValidateCellEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Cell Events")] [Description("Validate Cell Event")]
		public event ValidateCellEventHandler ValidateCell;
		#endregion
		#region GridControl Store Events
		/// <summary>
		/// The StoreCurrentCellEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Current Cell")]
		public event StoreCurrentCellEventHandler StoreCurrentCell;
		/// <summary>
		/// The StoreColWidthEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Column Width Event")]
		public event StoreColWidthEventHandler StoreColWidth;
		/// <summary>
		/// The StoreDefaultColWidthEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Default Column Width Event")]
		public event StoreDefaultColWidthEventHandler StoreDefaultColWidth;
		/// <summary>
		/// The StoreDefaultRowHeightEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Default Row Height Event")]
		public event StoreDefaultRowHeightEventHandler StoreDefaultRowHeight;
		/// <summary>
		/// The StoreFrozenColsEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Frozen Columns Event")]
		public event StoreFrozenColsEventHandler StoreFrozenCols;
		/// <summary>
		/// The StoreFrozenRowsEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Frozen Rows Event")]
		public event StoreFrozenRowsEventHandler StoreFrozenRows;
		/// <summary>
		/// The StoreHideColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Hide Column Event")]
		public event StoreHideColEventHandler StoreHideCol;
		/// <summary>
		/// The StoreHideRowEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Hide Row Event")]
		public event StoreHideRowEventHandler StoreHideRow;
		/// <summary>
		/// The StoreInsertColsEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Insert Columns Event")]
		public event StoreInsertColsEventHandler StoreInsertCols;
		/// <summary>
		/// The StoreInsertRowsEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Insert Rows Event")]
		public event StoreInsertRowsEventHandler StoreInsertRows;
		/// <summary>
		/// The StoreMoveColsEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Move Columns Event")]
		public event StoreMoveColsEventHandler StoreMoveCols;
		/// <summary>
		/// The StoreMoveRowsEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Move Rows Event")]
		public event StoreMoveRowsEventHandler StoreMoveRows;
		/// <summary>
		/// The StoreCopyCellsEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Copy Cells Event")]
		public event StoreCopyCellsEventHandler StoreCopyCells;
		/// <summary>
		/// The StoreReadOnlyEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store ReadOnly Event")]
		public event StoreReadOnlyEventHandler StoreReadOnly;
		/// <summary>
		/// The StoreRemoveColsEvent event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Remove Columns Event")]
		public event StoreRemoveColsEventHandler StoreRemoveCols;
		/// <summary>
		/// The StoreRemoveRowsEvent event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Remove Rows Event")]
		public event StoreRemoveRowsEventHandler StoreRemoveRows;
		/// <summary>
		/// The StoreRowHeightEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Row Height Event")]
		public event StoreRowHeightEventHandler StoreRowHeight;
		/// <summary>
		/// The StoreZoomEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Zoom Event")]
		public event StoreZoomEventHandler StoreZoom;
		/// <summary>
		/// The StoreStyleRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Store Events")] [Description("Store Style Row Column Event")]
		public event StoreStyleRowColEventHandler StoreStyleRowCol;
		#endregion
		#region GridControl Menu Command Events
		/// <summary>
		/// The CopyEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Copy")]
		public event CopyEventHandler Copy;
		/// <summary>
		/// The CutEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Cut")]
		public event CutEventHandler Cut;
		/// <summary>
		/// The PasteEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Paste")]
		public event PasteEventHandler Paste;
		/// <summary>
		/// The ClearEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Clear")]
		public event ClearEventHandler Clear;
		/// <summary>
		/// The FindEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Find")]
		public event FindReplaceEventHandler Find;
		/// <summary>
		/// The ReplaceEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Replace")]
		public event FindReplaceEventHandler Replace;
		/// <summary>
		/// The UndoEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Undo")]
		public event UndoEventHandler Undo;
		/// <summary>
		/// The RedoEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Redo")]
		public event RedoEventHandler Redo;
		/// <summary>
		/// The PrintEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Print")]
		public event GridPrintEventHandler Print;
		/// <summary>
		/// The PrintPreviewEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Menu Command Events")] [Description("Print Preview")]
		public event GridPrintPreviewEventHandler PrintPreview;
		/// <summary>
		/// The GetStyleRowColEventHandler event.
		/// </summary>
		[Browsable(true)] [Category("Grid Control Events")] [Description("Get Style Row Col Event")]
		public event GetStyleRowColEventHandler GetStyleRowCol;
		#endregion
		#region GridControl Print Events
		/// <summary>
		/// The PrintBeginEventHandler event,raised before the initial print to a device .
		/// </summary>
		[Browsable(true)] [Category("Grid Print Events")] [Description("Begin Print")]
		public event GridBeginPrintEventHandler GridBeginPrint;
		/// <summary>
		/// The PrintPageEventHadler event,raised when a single page is printed.
		/// </summary>
		[Browsable(true)] [Category("Grid Print Events")] [Description("Print Page")]
		public event GridPrintPageEventHandler GridPrintPage;
		/// <summary>
		/// The PrintEndEventHandler event,raised at the end of each print job.
		/// </summary>
		[Browsable(true)] [Category("Grid Print Events")] [Description("End Print")]
		public event GridEndPrintEventHandler GridEndPrint;
		/// <summary>
		/// The PrintPreviewBeginEventHandler event, raised before the initial print to a device.
		/// </summary>
		[Browsable(true)] [Category("Grid Print Events")] [Description("Begin Print Preview")]
		public event GridBeginPrintEventHandler GridBeginPrintPreview;
		/// <summary>
		/// The PrintPreviewPageEventHandler event, raised when a single page is printed.
		/// </summary>
		[Browsable(true)] [Category("Grid Print Events")] [Description("Print Preview Page")]
		public event GridPrintPageEventHandler GridPrintPreviewPage;
		/// <summary>
		/// The PrintPreviewEndEventHandler event, raised at the end of each print job.
		/// </summary>
		[Browsable(true)] [Category("Grid Print Events")] [Description("End Print Preview")]
		public event GridEndPrintEventHandler GridEndPrintPreview;
		#endregion
		#region GridControl Methods
		///<summary>
		///Retrieves the style set of this grid.
		///</summary>
		///<returns>Returns the style set</returns>
		public HashSet<Style> GetStyleSet()
		{
			// This returns the live set, not a copy, so callers share it with FreeNativeStyles.
			return StyleSet;
		}
		///<summary>
		///Frees all the styles in the style set.
		///</summary>
		public virtual void FreeNativeStyles()
		{
			// Each non-null style is disposed, but the set itself is not cleared. Afterwards
			// StyleSet and GetStyleSet() still return the disposed Style objects. A null or empty
			// set does nothing.
			if ( StyleSet != null && StyleSet.Count > 0 )
			{
				var hashSetEnumerator = StyleSet.GetEnumerator();
				if ( hashSetEnumerator.MoveNext() )
				{
					do
					{
						// Null entries are skipped, because a HashSet can hold a single null.
						var style = hashSetEnumerator.Current;
						if ( style != null )
							style.Dispose();					
					} 
					while ( hashSetEnumerator.MoveNext() );
				}
			}
		}
		///<summary>
		///Redraws the grid immediately.
		///</summary>
		public void RedrawGrid()
		{
			RedrawGrid ( RedrawFlags.UpdateNow );
		}
		///<summary>
		///Redraws the grid immediately, is the same as Update.
		///</summary>
		///<param name="range">The range to be redrawn. </param>
		public void RedrawRowCol( Range range ) 
		{
			RedrawRowCol ( range, RedrawFlags.UpdateNow );
		}
		///<summary>
		///Redraws the grid immediately.
		///</summary>
		///<param name="row">Start row. </param>
		///<param name="col">Start column. </param>
		public void RedrawRowCol( uint row, uint col )
		{
			RedrawRowCol ( row, col, RedrawFlags.UpdateNow );
		}
		///<summary>
		///Hides or unhides rows.
		///</summary>
		///<param name="fromRow">Row to be hidden.</param>
		///<param name="toRow">Row to be hidden. </param>
		///<param name="hide"> Specifies whether to hide rows. If hide = true (default), the rows are hidden, 
		///hide = false unhides the rows. </param>
		///<returns>Returns true if the rows have been successfully hidden or unhidden</returns>
		public bool HideRows( uint fromRow, uint toRow,[MarshalAs(UnmanagedType.U1)] bool hide)
		{
			// Convenience overload: redraws immediately and records the change as a normal command
			// (CmdType.Do).
			return HideRows ( fromRow, toRow, hide, RedrawFlags.UpdateNow, CmdType.Do );
		}
		///<summary>
		///Hides or unhides rows.
		///</summary>
		///<param name="fromRow">Row to be hidden.</param>
		///<param name="toRow">Row to be hidden.</param>
		///<param name="hide">Specifies whether to hide rows. If hide = true (default), the rows are hidden, 
		///hide = false unhides the rows.</param>
		///<param name="redraw">Flag that specifies whether redrawing is to take place.</param>
		///<returns>Returns true if the rows have been successfully hidden or unhidden</returns>
		public bool HideRows( uint fromRow, uint toRow,[MarshalAs(UnmanagedType.U1)] bool hide, RedrawFlags redraw)
		{
			return HideRows ( fromRow, toRow, hide, redraw, CmdType.Do );
		}
		///<summary>
		///Hides or unhides columns.
		///</summary>
		///<param name="fromCol">Row to be hidden.</param>
		///<param name="toCol">Row to be hidden.</param>
		///<param name="hide"> Specifies whether to hide rows. If hide = true (default), the rows are hidden, 
		///hide = false unhides the rows.</param>
		///<returns>Returns true if the columns have been successfully hidden or unhidden</returns>
		public bool HideCols( uint fromCol, uint toCol,[MarshalAs(UnmanagedType.U1)] bool hide)
		{
			// Convenience overload: redraws immediately and records the change as CmdType.Do.
			return HideCols(fromCol, toCol, hide, RedrawFlags.UpdateNow, CmdType.Do );
		}
		/// <summary>
		/// Hides or unhides columns.
		/// </summary>
		/// <param name="fromCol">From Column position.</param>
		/// <param name="toCol">To Column position.</param>
		/// <param name="hide">Set hidden = false to unhide the columns, Set hidden = true to hide columns.</param>
		/// <param name="redraw">The grid is redrawn if set to RedrawFlags.UpdateNow.</param>
		/// <returns>Returns true if hiding or unhiding was successfull, otherwise false.</returns>
		public bool HideCols( uint fromCol, uint toCol, [MarshalAs(UnmanagedType.U1)] bool hide, RedrawFlags redraw)
		{
			return HideCols ( fromCol, toCol, hide, redraw, CmdType.Do );
		}
		/// <summary>
		/// Sets a formula within a cell.
		/// </summary>
		/// <param name="row">Row of the cell.</param>
		/// <param name="col">Column of the cell.</param>
		/// <param name="formula">The cell's formula.</param>
		/// <returns>Returns true if the expression (formula) was successfully set, otherwise false.</returns>
		public bool SetExpressionRowCol( uint row, uint col, string formula )
		{
			return SetExpressionRowCol ( row, col, formula, RedrawFlags.UpdateNow );
		}
		/// <summary>
		/// Clears the content of a cell range from the grid. This method calls the ClearCells member function to erase 
		/// the content of a cell range from the grid.
		/// </summary>
		/// <param name="range">The Range object specifying the area of grid cells.</param>
		/// <returns>Returns true if successfully cleared otherwise false.</returns>
		public bool ClearCells( Range range ) 
		{
			// The extra true is passed on to the full ClearCells overload.
			return ClearCells (range, true);
		}
		/// <summary>
		/// Inserts column before the specified column.
		/// </summary>
		/// <param name="col">Start of the column insertion position.</param>
		/// <param name="count">Number of columns to be inserted.</param>
		/// <param name="widthArray">An int array containing the column width.</param>
		/// <param name="redraw">The grid is redrawn if set to RedrawFlags.UpdateNow.</param>
		/// <returns>Returns true if successfully inserted, otherwise false.</returns>
		public bool InsertCols( uint col, int count, int[] widthArray, RedrawFlags redraw )
		{
			// Records the insertion as CmdType.Do. widthArray and count are passed through
			// unchecked.
			return InsertCols ( col, count, widthArray, redraw, CmdType.Do );
		}
		/// <summary>
		/// Inserts column before the specified column.
		/// </summary>
		/// <param name="col">Start of the column insertion position.</param>
		/// <param name="count">Number of columns to be inserted.</param>
		/// <param name="widthArray">An int array containing the column width.</param>
		/// <returns>Returns true if successfully inserted columns, otherwise false.</returns>
		public bool InsertCols( uint col, int count, int[] widthArray ) 
		{
			return InsertCols ( col, count, widthArray, RedrawFlags.UpdateNow, CmdType.Do );
		}
		/// <summary>
		/// Inserts row before the specified row.
		/// </summary>
		/// <param name="row">Start of the inserted rows.</param>
		/// <param name="count">Number of rows to be inserted.</param>
		/// <param name="redraw">The grid is redrawn if set to RedrawFlags.UpdateNow.</param>
		/// <param name="heightArray">An int array containing the row height.</param>
		/// <returns>Returns true if successfully inserted rows, otherwise false.</returns>
		public bool InsertRows( uint row, int count, int[] heightArray, RedrawFlags redraw )
		{
			// Records the insertion as CmdType.Do. heightArray and count are passed through
			// unchecked.
			return InsertRows ( row, count, heightArray, redraw, CmdType.Do);
		}
		/// <summary>
		/// Inserts row before the specified row.
		/// </summary>
		/// <param name="row">Start of the inserted rows.</param>
		/// <param name="count">Number of rows to be inserted.</param>
		/// <param name="heightArray">An int array containing the row height.</param>
		/// <returns>Returns true if successfully inserted rows, otherwise false.</returns>
		public bool InsertRows( uint row, int count, int[] heightArray ) 
		{
			return InsertRows ( row, count, heightArray, RedrawFlags.UpdateNow, CmdType.Do );
		}
		/// <summary>
		/// Moves the selected rows in grid to the specified position.
		/// </summary>
		/// <param name="fromRow">Start of the range to be moved.</param>
		/// <param name="toRow">End of the range to be moved.</param>
		/// <param name="destRow">The rows will be moved to the destRow and preceding row.</param>
		/// <returns>Returns true if rows were successfully moved.</returns>
		public bool MoveRows( uint fromRow, uint toRow, uint destRow )
		{
			// Redraws immediately and records the move as CmdType.Do.
			return MoveRows( fromRow, toRow, destRow, RedrawFlags.UpdateNow, CmdType.Do );
		}
		/// <summary>
		/// Removes columns from the grid.
		/// </summary>
		/// <param name="fromCol"></param>
		/// <param name="toCol"></param>
		/// <returns>Returns true if successfully removed columns.</returns>
		public bool RemoveCols( uint fromCol, uint toCol )
		{
			return RemoveCols( fromCol, toCol, RedrawFlags.UpdateNow, CmdType.Do );
		}
		/// <summary>
		/// Copies a range of cells and formats.
		/// </summary>
		/// <param name="range">A Range object specifying the area of cells within the grid.</param>
		/// <param name="row">The row to which the range must be copied.</param>
		/// <param name="col">The col to which the range should be copied.</param>
		/// <returns>Returns true if successfully copied.</returns>
		public bool CopyCells( Range range, uint row, uint col )
		{
			return CopyCells ( range, row, col, RedrawFlags.UpdateNow );
		}
		///<summary>
		///Sets the selection state for a range of cells.
		///</summary>
		///<param name="range">A Range object specifying the area of cells within the grid</param>
		///<param name="select">if select = true, the range of cells is set to the "selected state."
		///Selected cells and ranges are highlighted when redrawn.</param>
		public virtual void SelectRange( Range range, [MarshalAs(UnmanagedType.U1)] bool select)
		{
			// The third argument, true, is passed to the full overload.
			SelectRange ( range, select, true );
		}
		/// <summary>
		/// Sets the column width of a range of columns.
		/// <para><strong>Please note:</strong> Cells that are merged are not accepted.</para>
		/// </summary>
		/// <param name="fromCol">The column specifying the first column for the range of columns
		/// for which the specified width is to be set</param>
		/// <param name="toCol">The column specifying the last column for the range of columns for
		/// which the specified width is to be set.</param>
		/// <param name="width">An integer containing the col width as standard units of logical measure.</param>
		/// <param name="widthArray">An int array containing the col width.</param>
		/// <param name="redraw">RedrawFlags.UpdateNow = The grid is always redrawn.</param>
		/// <returns>Returns true if successfully changed the column width, otherwise false.</returns>
		public bool SetColWidth( uint fromCol, uint toCol, int width, int[] widthArray, RedrawFlags redraw )
		{
			return SetColWidth ( fromCol, toCol, width, widthArray, redraw, CmdType.Do );
		}
		/// <summary>
		/// Sets the column width of a range of columns.
		/// </summary>
		/// <param name="fromCol">The column specifying the first column for the range of columns
		/// for which the specified width is to be set</param>
		/// <param name="toCol">The column specifying the last column for the range of columns for
		/// which the specified width is to be set.</param>
		/// <param name="width">An integer containing the col width as standard units of logical measure.</param>
		/// <param name="widthArray">An int array containing the col width.</param>
		/// <returns>Returns true if successfully changed the column width, otherwise false.</returns>
		public bool SetColWidth( uint fromCol, uint toCol, int width, int[] widthArray )
		{
			return SetColWidth ( fromCol, toCol, width, widthArray, RedrawFlags.UpdateNow, CmdType.Do );
		}
		/// <summary>
		/// Sets the row height of a range of rows.
		/// <para><strong>Please note:</strong> Cells that are merged are not accepted.</para>
		/// </summary>
		/// <param name="fromRow">The row specifying the first row for the range of rows.</param>
		/// <param name="toRow">The to row of the range os rows.</param>
		/// <param name="height">An integer containing the row height as standard units of logical measure.</param>
		/// <param name="redraw">RedrawFlags.UpdateNow = The grid is always redrawn.</param>
		/// <param name="heightArray">An int array containing the row height.</param>
		/// <returns>Returns true if successfully changed the row height, otherwise false.</returns>
		public bool SetRowHeight( uint fromRow, uint toRow, int height, int[] heightArray, RedrawFlags redraw )
		{
			return SetRowHeight ( fromRow, toRow, height, heightArray, redraw, CmdType.Do );
		}
		/// <summary>
		/// Sets the row height of a range of rows.
		/// </summary>
		/// <param name="fromRow">The row specifying the first row for the range of rows.</param>
		/// <param name="toRow">The to row of the range os rows.</param>
		/// <param name="height">An integer containing the row height as standard units of logical measure.</param>
		/// <param name="heightArray">An int array containing the row height.</param>
		/// <returns>Returns true if successfully changed the row height, otherwise false.</returns>
		public bool SetRowHeight( uint fromRow, uint toRow, int height, int[] heightArray )
		{
			return SetRowHeight ( fromRow, toRow, height, heightArray, RedrawFlags.UpdateNow, CmdType.Do );
		}
		/// <summary>
		///Adjusts the width of the specified columns so that all text within the cell is visible.
		/// </summary>
		/// <param name="range">The range of cells for which to resize column(s).</param>
		/// <returns>Returns true if successful.</returns>
		public bool ResizeColWidthsToFit( Range range )
		{
			// Covered cells are resized too (true) and the grid redraws immediately.
			return ResizeColWidthsToFit( range, true, RedrawFlags.UpdateNow );
		}
		/// <summary>
		/// Adjusts the width of the specified columns so that all text within the cell is visible.
		/// </summary>
		/// <param name="range">The range of cells for which to resize column(s).</param>
		/// <param name="resizeCoveredCells">Determines whether to resize all covered cells, merged cells.</param>
		/// <returns>Returns true if resized successfully, otherwise false.</returns>
		public bool ResizeColWidthsToFit( Range range, [MarshalAs(UnmanagedType.U1)] bool resizeCoveredCells )
		{
			return ResizeColWidthsToFit( range, resizeCoveredCells, RedrawFlags.UpdateNow );
		}
		/// <summary>
		/// Returns the row and column position of a covered cell.
		/// <para><strong>Please note:</strong> Cells that are not currently visible return the current cells row and column.</para>
		/// </summary>
		/// <param name="row">The row position.</param>
		/// <param name="col">The column position.</param>
		/// <param name="toRow">The to Row position.</param>
		/// <param name="toCol">The to column position.</param>
		/// <returns>Returns true if successful.</returns>
		public bool SetCoveredCellsRowCol(uint row, uint col, uint toRow, uint toCol )
		{
			return SetCoveredCellsRowCol ( row, col, toRow, toCol, RedrawFlags.UpdateNow, CmdType.Do );
		}
		/// <summary>
		/// Returns the row and column position of a covered cell.
		/// </summary>
		/// <param name="row">The row position.</param>
		/// <param name="col">The column position.</param>
		/// <param name="toRow">The to Row position.</param>
		/// <param name="toCol">The to column position.</param>
		/// <param name="redraw">Redraw flag.</param>
		/// <returns>Returns true if successfull.</returns>
		public bool SetCoveredCellsRowCol(uint row, uint col, uint toRow, uint toCol, RedrawFlags redraw )
		{
			return SetCoveredCellsRowCol ( row, col, toRow, toCol, redraw, CmdType.Do );
		}
		/// <summary>
		/// It is used to disable redrawing during one operation which can contain updating of the cells,
		/// sizing of grid structure,etc. without causing 2 or more redraws.
		/// </summary>
		/// <returns>Returns true if gives update lock.</returns>
		public bool LockUpdate()
		{
			// Equivalent to LockUpdate(true).
			return LockUpdate(true);
		}
		/// <summary>
		/// Returns true if the grid supports the Undo / Redo mechanism. If false, you will
		/// need to save the param settings prior to changes.
		/// </summary>
		[Browsable(false)]
		public bool EnableUndo 
		{
			[return:MarshalAs(UnmanagedType.U1)]
			get
			{
				unsafe
				{
					// The native flag is an integer and only exactly 1 counts as true. The setter
					// writes 1 or 0.
					return Module1.GIsAddUndoC(innerParam.GridParam)==1; 
				}
			}
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{
					Module1.GSetAddUndoC(innerParam.GridParam,value?1:0);
				}
			}
		}
		/// <summary>
		/// Returns whether the specified row and column position is the current cell.
		/// </summary>
		/// <param name="row">Row position.</param>
		/// <param name="col">Column position.</param>
		/// <returns>Returns true if it is the current cell, otherwise false.</returns>
		public bool IsCurrentCell(uint row, uint col) 
		{
			return IsCurrentCell(row,col,false);
		}
		/// <summary>
		/// Returns whether the specified row position is the current cell row.
		/// </summary>
		/// <param name="row">Row position.</param>
		/// <returns>Returns true if it is the current cell, otherwise false.</returns>
		public bool IsCurrentCell(uint row) 
		{
			// uint.MaxValue stands for "any column", so only the row is compared against the
			// current cell.
			return IsCurrentCell(row,uint.MaxValue,false);
		}
		/// <summary>
		/// Determines if the current cell is the active cell.
		/// </summary>
		/// <returns>Returns true if it the current cell, otherwise false.</returns>
		public bool IsCurrentCell() 
		{
			// Passing uint.MaxValue for both row and col asks whether any current cell exists,
			// without checking its position.
			return IsCurrentCell(uint.MaxValue,uint.MaxValue,false);
		}
		/// <summary>
		/// Causes the current cell to be reset.
		/// </summary>
		public void ResetCurrentCell() 
		{
			ResetCurrentCell(true);
		}
		/// <summary>
		/// Acquire selected columns.
		/// </summary>
		/// <returns></returns>
		/// <remarks>Function returns array of numbers of all columns that are at least partially selected.
		/// Default indicates any cell being selected. The second parameter, rangeColsOnly specifies whether 
		/// all selected columns should be returned. Default is no - only col range.</remarks>
		public uint[] GetSelectedCols() 
		{
			// Defaults: rangeColsOnly false, second flag true.
			return GetSelectedCols(false,true);
		}
		/// <summary>
		/// Acquire selected columns.
		/// </summary>
		/// <param name="rangeColsOnly">True specifies makes the grid support all selected columns be returned.</param>
		/// <returns>Function returns array of numbers of all columns that are at least partially selected.</returns>
		public uint[] GetSelectedCols([MarshalAs(UnmanagedType.U1)] bool rangeColsOnly) 
		{
			return this.GetSelectedCols(rangeColsOnly,true);
		}
		/// <summary>
		/// Gets selected rows.
		/// </summary>
		/// <returns>Returns array of numbers of all rows that are at least partially selected.</returns>
		public uint[] GetSelectedRows() 
		{
			// Defaults: rangeRowsOnly false, second flag true.
			return GetSelectedRows(false,true);
		}
		/// <summary>
		/// Gets selected rows.
		/// </summary>
		/// <param name="rangeRowsOnly">True specifies makes the grid support selected rows in range.</param>
		/// <returns>Returns array of numbers of all rows that are at least partially selected.</returns>
		public uint[] GetSelectedRows([MarshalAs(UnmanagedType.U1)] bool rangeRowsOnly) 
		{
			return GetSelectedRows(rangeRowsOnly,true);
		}
		/// <summary>
		/// Gets or sets whether navigation takes place within the grid.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NavigateInGrid { [return:MarshalAs(UnmanagedType.U1)] get; [param:MarshalAs(UnmanagedType.U1)] set; }
		#endregion
		#region Grid Properties
		/// <summary>
		/// The OG properties provides basic information and short cuts for the GridControl.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("GridControl")]
		public OGProperties Properties
		{
			get
			{
				return innerParam.Properties;
			}
		}
		/// <summary>
		/// The Param contains a code-name (string) for each property.
		/// </summary>
		[Category("GridControl")]	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Param Param
		{
			get
			{
				return innerParam;
			}
		}
		#endregion
		#region Non-Designer / Designer GridControl Properties
		/// <summary>
		/// This allows the s to use the arrow keys to scroll efficiently through cells. DrawCellSize returns -1 if this 
		/// flag is true. Added 10/07/97.
		/// </summary>
		[Category("GridControl")]
		[DefaultValue(true)]
		public bool AccelerateArrowKey
		{
			[return:MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bAccelerateArrowKey;
			}
		}
		/// <summary>
		/// Hidden, misspelled alias that carries the setter for AccelerateArrowKey, which is itself
		/// get-only. Designer-generated code that assigns this name depends on it, so renaming it
		/// breaks that code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue(true)]
		public bool AcclerateArrowKey
		{
			[return:MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.AccelerateArrowKey;
			}
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bAccelerateArrowKey = value;
			}
		}

		/// <summary>
		/// Enables the grid's speedy scrolling routines. If AccelerateArrowKey is true, the arrow keys
		/// are not redrawing all of the grid each time. Added 10/07/97.
		/// </summary>
		[Category("GridControl")]
		[DefaultValue(true)]
		public bool AccelerateScrollBars
		{
			[return:MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bAccelerateScrollBars;
			}	
		}
		/// <summary>
		/// Hidden, misspelled alias that carries the setter for AccelerateScrollBars, which is
		/// get-only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue(true)]
		public bool AcclerateScrollBars
		{
			[return:MarshalAs(UnmanagedType.U1)]
			get{return AccelerateScrollBars;}
			[param:MarshalAs(UnmanagedType.U1)]
			set{m_bAccelerateScrollBars = value;}
		}
		/// <summary>
		/// It's the main flag affecting the grid. If it is true no one data change could be entered.
		/// But this flag doesn't make a difference to the model data. You could enable and disable this
		/// flag to make and to lock changes.
		/// </summary>
		[Category("GridControl")]
		[DefaultValue(false)]
		public bool ReadOnly
		{
			[return:MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bReadOnly;
			}	
		}
		/// <summary>
		/// The default column width.
		/// </summary>
		[Category("GridControl")]
		[DefaultValue(70)]
		public int DefaultColWidth
		{
			get
			{
				return this.m_nDefaultColWidth;
			}
		}
		/// <summary>
		/// The default row width.
		/// </summary>
		[Category("GridControl")]
		[DefaultValue(15)]
		public int DefaultRowHeight
		{
			get
			{
				return this.m_nDefaultRowHeight;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool CurrentCellDirty
		{
			[return:MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_currentCellDirty;
			} 
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{
				// Assignments are only stored at design time. At run time the setter silently
				// ignores the value: ModifyCell sets m_currentCellDirty, and StoreCurrentCell,
				// CanceledEditing and ResetCurrentCell clear it.
				if ( DesignMode )
					m_currentCellDirty = value;  
			} 
		}
		#endregion
		#region GridControl Indexers
		/// <summary>
		/// Cell properties for the cell specified by row and col.
		/// </summary>
		[Browsable(false)]
		[IndexerName("Cell")]
		public unsafe Cell this [ uint row,uint col ]
		{
			get
			{
				// Every indexer access builds a new Cell bound to the current native grid pointer,
				// so two reads of the same row and col return distinct objects. Using the indexer
				// after disposal hands out that pointer as it stands.
				return new Cell ( row,col,m_apMFCGridControl.GetPointer() ); 
			}
		}
		#endregion
		#region CyrodorTable
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public RightToLeft RightToLeft
		{
			get
			{
				// Always No. This member hides the base property and has no setter, so
				// right-to-left layout cannot be turned on through it.
				return  RightToLeft.No;
			}
		}
		#endregion
		#region GridControl Overrides
		/// <summary>
		/// Fires the Paint event.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint( PaintEventArgs e ) 
		{
			// base.OnPaint is not called. Only the grid's own Paint event, which hides the base
			// one, is raised here.
			if (Paint != null)
				Paint(this, e);
		}
		/// <summary>
		/// Fires the HandleCreated event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnHandleCreated(EventArgs e) 
		{
			base.OnHandleCreated (e);
			// ParentForm is null unless the control already sits on a form when its handle is
			// created. In that case no Deactivate handler is attached. This runs again each time
			// the handle is recreated.
			if (ParentForm != null)
				ParentForm.Deactivate += new System.EventHandler(this.OnDeactivate);
		}
		///<summary>
		///Gets the auto size.
		///</summary>
		///<value>The auto size. This property has been changed to read-only and value should always be false.</value> 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool AutoSize
		{
			// Always false, and the setter throws the value away. This keeps the designer and
			// layout from auto-sizing the grid.
			[return:MarshalAs(UnmanagedType.U1)]
			get{return false;}
			[param:MarshalAs(UnmanagedType.U1)]
			set{}
		}

		#endregion
		#region GridControl Implementation
		/// <summary>
		/// Moves the current cell one cell from its current onscreen position in the specified direction.
		/// </summary>
		/// <param name="direction">DirectionType.enumCellUp();
		/// DirectionType.enumCellUpLeft();
		/// DirectionType.enumCellUpRight();
		/// DirectionType.enumCellDown();
		/// DirectionType.enumCellDownLeft();
		/// DirectionType.enumCellDownRight();
		/// DirectionType.enumCellLeft();
		/// DirectionType.enumCellRight();
		/// </param>
		/// <returns></returns>
		public bool MoveCurrentCell(DirectionType direction) 
		{
			// Moves one cell and passes true as the final flag.
			return MoveCurrentCell(direction, 1,true);
		}
		/// <summary>
		/// Moves the current cell one cell from its current onscreen position in the specified direction.
		/// </summary>
		/// <param name="direction">DirectionType.enumCellUp();
		/// DirectionType.enumCellUpLeft();
		/// DirectionType.enumCellUpRight();
		/// DirectionType.enumCellDown();
		/// DirectionType.enumCellDownLeft();
		/// DirectionType.enumCellDownRight();
		/// DirectionType.enumCellLeft();
		/// DirectionType.enumCellRight();
		/// </param>
		/// <param name="nCell">The native distance to scroll by when a new cell comes into view(default 1)</param>
		/// <returns></returns>
		public bool MoveCurrentCell(DirectionType direction,int nCell)  
		{
			return MoveCurrentCell(direction, nCell, true);
		}
		
		/// <summary>
		/// Transfers the current cell from the control to the grid.
		/// </summary>
		/// <param name="saveAndValidate">If TRUE, loads current cell valueit, otherwise, initializes the current cell value.</param>
		/// <param name="redraw">Redrawing options.</param>
		/// <returns>Returns true if successful, otherwise false.</returns>
		/// <remarks>Calls OnInitCurrentCell, OnStartEditingCell, OnModifyCell, OnValidateCell, OnCancelEditCell to verify your cell contents.</remarks>
		public bool TransferCurrentCell( [MarshalAs(UnmanagedType.U1)] bool saveAndValidate, RedrawFlags redraw )
		{
			// Passes true as the extra trailing argument.
			return TransferCurrentCell(saveAndValidate, redraw, true );
		}
		/// <summary>
		/// Calls the CancelEditing event.
		/// </summary>
		/// <param name="e">CancelEditingEventArgs object containing the event data.</param>
		/// <returns>Returns true if the cancel event should continue, otherwise false.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnCancelEditing(CancelEditingEventArgs e)
		{
			raise_CancelEditing (this,e);
			// Handlers can veto cancelling by clearing CanCancel. The value left after all
			// handlers have run is returned to the native caller.
			return e.CanCancel;
		}
		/// <summary>
		/// Fires the CanceledEditing event.
		/// </summary>
		///	<param name="e">CanceledEditingEventArgs object containing the event data.</param>
		protected virtual void OnCanceledEditing(CanceledEditingEventArgs e)
		{
			raise_CanceledEditing (this,e);
		}
		/// <summary>
		/// Fires the ClickedButtonRowCol event.
		/// </summary>
		/// <param name="e">ClickedButtonRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if handled otherwise false.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnClickedButtonRowCol(ClickedButtonRowColEventArgs e)
		{
			raise_ClickedButtonRowCol(this,e);
			// bProcessed is returned as set by the last handler. With no subscribers it is
			// whatever the event args held when they were created.
			return e.bProcessed;
		}
		/// <summary>
		/// Fires the GridDraw event.
		/// </summary>
		/// <param name="e">GridDrawEventArgs containing the event data.</param>
		protected virtual void OnGridDraw(GridDrawEventArgs e)
		{
			raise_GridDraw(this,e);
		}
		/// <summary>
		/// Fires the InitCurrentCell Event.
		/// </summary>
		/// <param name="e">An InitCurrentCellEventArgs object containing the event data.</param>
		protected virtual void OnInitCurrentCell(InitCurrentCellEventArgs e)
		{
			raise_InitCurrentCell(this,e);
		}
		/// <summary>
		/// Fires the DrawTopLeftBottomRight event.
		/// </summary>
		/// <param name="e">DrawTopLeftBottomRightEventArgs containing the event data.</param>
		protected virtual unsafe void OnDrawTopLeftBottomRight(DrawTopLeftBottomRightEventArgs e)
		{
			// The native engine draws first and the managed event is raised after it. Handlers
			// therefore paint on top of the native output. Swapping these two lines would let the
			// native drawing cover whatever the handlers draw.
			Module1.GOnDrawTopLeftBottomRightC (m_apMFCGridControl.GetPointer(),e);
			raise_DrawTopLeftBottomRight(this,e);
		}
		/// <summary>
		/// Fires the OnDrawGridItem event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnDrawGridItem(DrawGridItemEventArgs e) 
		{
			raise_DrawGridItem(this,e);
		}
		/// <summary>
		/// Fires the LButtonClickedRowCol event.
		/// </summary>
		/// <param name="e">LButtonClickedRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnLButtonClickedRowCol(LButtonClickedRowColEventArgs e)
		{
			raise_LButtonClickedRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the LButtonDblClkRowCol event.
		/// </summary>
		/// <param name="e">LButtonDblClkRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnLButtonDblClkRowCol(LButtonDblClkRowColEventArgs e)
		{
			raise_LButtonDblClkRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the LButtonHitRowCol event.
		/// </summary>
		/// <param name="e">LButtonHitRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnLButtonHitRowCol(LButtonHitRowColEventArgs e)
		{
			raise_LButtonHitRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the LeftCell event.
		/// </summary>
		/// <param name="e">LeftCellEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled, otherwise false.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnLeftCell(LeftCellEventArgs e)
		{
			raise_LeftCell(this,e);
			// This returns the Refresh flag from the args, not a handled flag, so the native side
			// decides on redraw from it.
			return e.Refresh;
		}
		/// <summary>
		/// Fires the MButtonClickedRowCol event.
		/// </summary>
		/// <param name="e">MButtonClickedRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnMButtonClickedRowCol(MButtonClickedRowColEventArgs e)
		{
			raise_MButtonClickedRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the MButtonDblClkRowCol event.
		/// </summary>
		/// <param name="e">MButtonDblClkRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnMButtonDblClkRowCol(MButtonDblClkRowColEventArgs e)
		{
			raise_MButtonDblClkRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the MButtonHitRowCol event.
		/// </summary>
		/// <param name="e">MButtonHitRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnMButtonHitRowCol(MButtonHitRowColEventArgs e)
		{
			raise_MButtonHitRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the MovedCurrentCell event.
		/// </summary>
		/// <param name="e">MovedCurrentCellEventArgs containing the event data.</param>
		protected virtual void OnMovedCurrentCell(MovedCurrentCellEventArgs e)
		{
			raise_MovedCurrentCell(this,e);
		}
		/// <summary>
		/// Fires the ProcessKeys event.
		/// </summary>
		/// <param name="e">ProcessKeysEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnProcessKeys(ProcessKeysEventArgs e)
		{
			raise_ProcessKeys(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the RButtonClickedRowCol Event.
		/// </summary>
		/// <param name="e">RButtonClickedRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnRButtonClickedRowCol(RButtonClickedRowColEventArgs e)
		{
			raise_RButtonClickedRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the RButtonDblClkRowCol event.
		/// </summary>
		/// <param name="e">RButtonDblClkRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnRButtonDblClkRowCol(RButtonDblClkRowColEventArgs e)
		{
			raise_RButtonDblClkRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Fires the RButtonHitRowCol event.
		/// </summary>
		/// <param name="e">ByRButtonHitRowColEventArgs containing the event data.</param>
		/// <returns>Returns true if the event is handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnRButtonHitRowCol(RButtonHitRowColEventArgs e)
		{
			raise_RButtonHitRowCol(this,e);
			return e.Handled;
		}
		/// <summary>
		/// Sets the cell style for a range of cells
		/// </summary>
		/// <param name="range">A Range object specifying the area of cells within the grid.</param>
		/// <param name="style">A style value to be set for the range of cells.</param>
		/// <returns>Returns true if set, otherwise false.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool SetStyleRange( Range range, Style style )
		{
			// Override mode replaces existing style settings in the range.
			return SetStyleRange( range, style, CellModifyType.Override );
		}
		#endregion
		#region GridControl Protected Methods
		///<summary>
		/// Retries the number of rows in the grid from the row count parameter.
		/// </summary>
		protected virtual uint GetRowCount() 
		{
			return this.RowCount;
		}
		/// <summary>
		/// Retrieves the number of columns present in the grid.
		/// </summary>
		protected virtual uint GetColCount()
		{
			return this.ColCount;
		}
		/// <summary>
		/// Updates the grid after a frozen rows change.
		/// </summary>
		/// <param name="oldFrozenRows">Specifies the old number of frozen rows.</param>
		/// <param name="oldHeaderRows">Specifies the old number of frozen rows in header area.</param>
		/// <param name="redraw">Determines whether to redraw the grid.</param>
		protected void UpdateFrozenRows(uint oldFrozenRows, uint oldHeaderRows, RedrawFlags redraw)
		{
			// No hint is created (false). The Invoke variant lets native code choose.
			this.UpdateFrozenRows(oldFrozenRows, oldHeaderRows, redraw, false);
		}
		/// <summary>
		/// Updates the grid after a frozen columns change.
		/// </summary>
		/// <param name="oldFrozenCols">Specifies the old number of frozen columns.</param>
		/// <param name="oldHeaderCols">Specifies the old number of frozen columns in header area.</param>
		/// <param name="redraw">Determines whether to redraw the grid.</param>
		protected void UpdateFrozenCols(uint oldFrozenCols, uint oldHeaderCols, RedrawFlags redraw)
		{
			this.UpdateFrozenCols(oldFrozenCols, oldHeaderCols, redraw, false);
		}
		#endregion
		#region GridControl Invoke Protected Methods
		/// <summary>
		/// Defines the method that is called when the Clear MenuCommand event is raised.
		/// </summary>
		/// <returns>Returns true if handled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public bool OnClear() 
		{
			return OnClear(true);
		}
		/// <summary>
		/// Defines the method that is called when the Print MenuCommand event is raised.
		/// </summary>
		/// <returns>Returns true if printing is successful, otherwise false.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool OnPrint() 
		{
			// The Print event is raised before printing starts. Its EventArgs carries no cancel
			// flag, so handlers cannot stop DoPrint.
			raise_Print(this, new EventArgs());
			return DoPrint();
		}
		/// <summary>
		/// Defines the method that is called when the PrintPreview MenuCommand event is raised.
		/// </summary>
		/// <returns>Returns true if printing is previewed.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public bool OnPrintPreview()
		{
			// Defaults to portrait.
			return OnPrintPreview(false);
		}
		/// <summary>
		/// Defines the method that is called when the PrintPreview MenuCommand event is raised.
		/// </summary>
		/// <param name="landscape">Controls the page orientation; true for landscape, false for portrait.</param>
		/// <returns>Returns true if printing is previewed.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool OnPrintPreview([MarshalAs(UnmanagedType.U1)] bool landscape)
		{
			// The PrintPreview event is raised before the document is built. Handlers cannot
			// cancel the preview.
			raise_PrintPreview(this, new EventArgs());
			GridPreviewPrintDocument document = new GridPreviewPrintDocument(this); 
			// The preview controller must be attached before the dialog shows the document,
			// otherwise the default controller would be used.
			document.PrintController = new GridPreviewPrintController(document); 
			// Orientation is set on the default page settings before ShowDialog, so every
			// previewed page uses it.
			document.DefaultPageSettings.Landscape = landscape;
			PrintPreviewDialog dialog = new PrintPreviewDialog();
			dialog.Document = document;
			// The dialog is modal and the method returns only after it closes. The result is
			// always true, whatever the dialog outcome.
			dialog.ShowDialog();
			dialog.Dispose();
			return true;
		}
		/// <summary>
		/// Fires the GridBeginPrint event.
		/// </summary>
		/// <param name="e">GridBeginPrintEventArgs containing the event data.</param>
		/// <returns>Returns true if print is canceled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool OnGridBeginPrint(GridBeginPrintEventArgs e)
		{
			raise_GridBeginPrint (this, e);
			// True means cancel. The value left by the last handler wins.
			return e.Cancel;
		}
		/// <summary>
		/// Fires the GridPrintPage event.
		/// </summary>
		/// <param name="e">GridPrintPageEventArgs containing the event data.</param>
		/// <returns>Returns true if print is canceled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool OnGridPrintPage(GridPrintPageEventArgs e)
		{
			raise_GridPrintPage(this,e);
			// Returning true cancels the print. It is the Cancel value from the event args after
			// all handlers have run.
			return e.Cancel;
		}
		/// <summary>
		/// Fires the GridEndPrint event.
		/// </summary>
		/// <param name="e">GridEndPrintEventArgs containing the event data.</param>
		/// <returns>Returns true if print is canceled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool OnGridEndPrint(GridEndPrintEventArgs e)
		{
			raise_GridEndPrint(this,e);
			// Returns Cancel from the args after the GridEndPrint handlers have run.
			return e.Cancel;
		}
		/// <summary>
		/// Fires the GridBeginPrintPreview event.
		/// </summary>
		/// <param name="e">GridBeginPrintEventArgs containing the event data.</param>
		/// <returns>Returns true if print is canceled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool OnGridBeginPrintPreview(GridBeginPrintEventArgs e)
		{
			raise_GridBeginPrintPreview(this, e);
			// Returns Cancel from the args after the GridBeginPrintPreview handlers have run.
			return e.Cancel;
		}
		/// <summary>
		/// Fires the GridPrintPreviewPage event.
		/// </summary>
		/// <param name="e">GridPrintPageEventArgs containing the event data.</param>
		/// <returns>Returns true if print is canceled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool OnGridPrintPreviewPage(GridPrintPageEventArgs e)
		{
			raise_GridPrintPreviewPage(this,e);
			// Returns Cancel from the args after the GridPrintPreviewPage handlers have run.
			return e.Cancel;
		}
		/// <summary>
		/// Fires the OnGridEndPrintPreview event.
		/// </summary>
		/// <param name="e">GridEndPrintEventArgs containing the event data.</param>
		/// <returns>Returns true if print is canceled.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public virtual bool OnGridEndPrintPreview(GridEndPrintEventArgs e)
		{
			raise_GridEndPrintPreview(this,e);
			// Returns Cancel from the args after the GridEndPrintPreview handlers have run.
			return e.Cancel;
		}
		#endregion
		#region GridControl Invoke Protected Events
		/// <summary>
		/// Fires the StoreColWidth event.
		/// </summary>
		/// <param name="e">StoreColWidthEventArgs containing the event data.</param>
		/// <returns>Returns true if the current event was successfully stored, otherwise false.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreColWidth(StoreColWidthEventArgs e)
		{
			raise_StoreColWidth(this,e);
			// False from CanStore tells the caller the column width is not stored.
			return e.CanStore;
		}
		/// <summary>
		/// Fires the StoreDefaultColWidth event.
		/// </summary>
		/// <param name="e">StoreDefaultColWidthEventArgs containing the event data.</param>
		/// <returns>Returns true if the current event was successfully stored, otherwise false.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreDefaultColWidth(StoreDefaultColWidthEventArgs e)
		{
			raise_StoreDefaultColWidth(this,e);
			// False from CanStore tells the caller the default column width is not stored.
			return e.CanStore;
		}
		/// <summary>
		/// Fires the StoreDefaultRowHeight event.
		/// </summary>
		/// <param name="e">StoreDefaultColWidthEventArgs containing the event data.</param>
		/// <returns>Returns true if the current event was successfully stored, otherwise false.</returns>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool OnStoreDefaultRowHeight(StoreDefaultRowHeightEventArgs e)
		{
			raise_StoreDefaultRowHeight(this,e);
			// False from CanStore tells the caller the default row height is not stored.
			return e.CanStore;
		}
		/// <summary>
		/// Fires the StoreCurrentCell event.
		/// </summary>
		/// <param name="e"> </param>
		internal virtual void OnStoreCurrentCell( StoreCurrentCellEventArgs e )
		{
			raise_StoreCurrentCell(this,e);
			m_currentCellDirty = false;
		}
		#endregion
		#region Variables

		/// <summary>
		/// MFC object linked to gridcontrol
		/// </summary>
		private readonly GridCorePointer m_apMFCGridControl ;
		/// <summary>
		/// Parameter object of the grid
		/// </summary>
		private Param innerParam;
		/// <summary>
		/// Features of the grid
		/// </summary>
		private GridFeatures innerFeatures;
		/// <summary>
		/// Styles used by the grid
		/// </summary>
		private HashSet<Style> StyleSet;
		/// <summary>
		/// Whether the current cell has been changed
		/// </summary>
		private bool m_currentCellDirty;
		/// <summary>
		/// Whether the scroll-bar settings have been initialized
		/// </summary>
		private bool m_bSbmPreInitialized;
		/// <summary>
		/// Stores the Grid Scroll Bar Master
		/// </summary>
		private ScrollBarId m_sbmId;
		/// <summary>
		/// Scroll-bar visibility
		/// </summary>
		private ScrollBarVisibility m_sbmVisibility;
		/// <summary>
		/// Holds the cells floated
		/// </summary>
		protected FloatCellsMode m_nFloatCells;
		/// <summary>
		/// Holds the merge cells
		/// </summary>
		protected MergeCellsMode m_nMergeCells;
		/// <summary>
		/// The row count in the grid
		/// </summary>
		protected uint rowCount;
		/// <summary>
		/// The col count in the grid
		/// </summary>
		protected uint colCount;
		/// <summary>
		/// Default width for a column with no explicit width
		/// </summary>
		protected int m_nDefaultColWidth;
		/// <summary>
		/// Default height for a row with no explicit height
		/// </summary>
		protected int m_nDefaultRowHeight;
		/// <summary>
		/// Frozen initial columns
		/// </summary>
		protected uint m_nFrozenCols;
		/// <summary>
		/// Frozen initial rows
		/// </summary>
		protected uint m_nFrozenRows;
		/// <summary>
		/// Number of header columns
		/// </summary>
		protected uint m_nHeaderCols;
		/// <summary>
		/// Number of header rows
		/// </summary>
		protected uint m_nHeaderRows;
		/// <summary>
		/// Entire Grid is inhibited
		/// </summary>
		protected bool m_bReadOnly;

		/// <summary>
		/// Zoom factor
		/// </summary>
		protected int m_nZoom; 
		/// <summary>
		/// Flag to accelerate arrowkeys scrolls
		/// </summary>
		protected bool m_bAccelerateArrowKey;
		/// <summary>
		/// Flag to accelerate scrollbars
		/// </summary>
		protected bool m_bAccelerateScrollBars;
		/// <summary>
		/// for Designer support
		/// </summary>
		protected Hashtable designerCells = null;
		/// <summary>
		/// for Designer support
		/// </summary>
		protected Hashtable cellStatements = null;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This flag is static, so it is shared by every GridControl in the process, not kept per
		/// instance.
		/// </summary>
		private static bool m_bInit = false;
		#endregion
		#region GridControl Dispose
		/// <summary>
		/// Control's disposal code
		/// </summary>
		/// <param name="disposing"></param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// Disposal order on the explicit path is components, then the base control, then the
			// native grid wrapper. Nested finally blocks make sure the native wrapper is released
			// even if an earlier step throws. The finalizer path (disposing false) only calls
			// base.Dispose(false) and never touches m_apMFCGridControl.
			if(disposing)
			{
				try
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					// base.Dispose(true) runs before the native wrapper is released, so handle
					// teardown and child disposal can still reach the native grid.
					try
					{	
						base.Dispose(true);	
					}
					finally
					{
						m_apMFCGridControl.Dispose();					
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			
			SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Name = "GridControl";
			this.Size=new Size(ClientRectangle.Right-ClientRectangle.Left,ClientRectangle.Bottom-ClientRectangle.Top);
			// Add the load event and Size Changed Event
			Load += new EventHandler(GridControl_Load);
			SizeChanged +=new EventHandler(GridControl_SizeChanged); 
			ResumeLayout(false);
		}
		#endregion Component Designer generated code

	

		#region GridControl Raise Events
		[SpecialName]
		protected void raise_Paint(object sender, PaintEventArgs e)
		{
			// Each raise_ method checks for null so that an event with no subscribers is skipped
			// instead of throwing.
			if (Paint != null)
			{
				Paint(sender, e);
			}
		}
		[SpecialName]
		protected void raise_VerticalScroll(object sender, ScrollEventArgs e)
		{
			if (VerticalScroll != null)
			{
				VerticalScroll(sender, e);
			}
		}
		[SpecialName]
		protected void raise_HorizontalScroll(object sender, ScrollEventArgs e)
		{
			if (HorizontalScroll != null)
			{
				HorizontalScroll(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StartEditing(object sender, StartEditingEventArgs e)
		{
			if (StartEditing != null)
			{
				StartEditing(sender, e);
			}
		}
		[SpecialName]
		protected void raise_CancelEditing(object sender, CancelEditingEventArgs e)
		{
			if (CancelEditing != null)
			{
				CancelEditing(sender, e);
			}
		}
		[SpecialName]
		protected void raise_CanceledEditing(object sender, CanceledEditingEventArgs e)
		{
			if (CanceledEditing != null)
			{
				CanceledEditing(sender, e);
			}
		}
		[SpecialName]
		protected void raise_ClickedButtonRowCol(object sender, ClickedButtonRowColEventArgs e)
		{
			if (ClickedButtonRowCol != null)
			{
				ClickedButtonRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_DeleteCell(object sender, DeleteCellEventArgs e)
		{
			if (DeleteCell != null)
			{
				DeleteCell(sender, e);
			}
		}
		[SpecialName]
		protected void raise_EndEditing(object sender, EndEditingEventArgs e)
		{
			if (EndEditing != null)
			{
				EndEditing(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GridDraw(object sender, GridDrawEventArgs e)
		{
			if (GridDraw != null)
			{
				GridDraw(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GridInitialized(object sender, EventArgs e) 
		{ 
			if (GridInitialized != null) 
			{
				GridInitialized(sender, e);
			}
		}
		[SpecialName]
		protected void raise_InitCurrentCell(object sender, InitCurrentCellEventArgs e)
		{
			if (InitCurrentCell != null)
			{
				InitCurrentCell(sender, e);
			}
		}
		[SpecialName]
		protected void raise_DrawTopLeftBottomRight(object sender, DrawTopLeftBottomRightEventArgs e)
		{
			if (DrawTopLeftBottomRight != null)
			{
				DrawTopLeftBottomRight(sender, e);
			}
		}
		[SpecialName]
		protected void raise_DrawGridItem(object sender, DrawGridItemEventArgs e)
		{
			if (DrawGridItem != null)
			{
				DrawGridItem(sender, e);
			}
		}
		[SpecialName]
		protected void raise_LButtonClickedRowCol(object sender, LButtonClickedRowColEventArgs e)
		{
			if (LButtonClickedRowCol != null)
			{
				LButtonClickedRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_LButtonDblClkRowCol(object sender, LButtonDblClkRowColEventArgs e)
		{
			if (LButtonDblClkRowCol != null)
			{
				LButtonDblClkRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_LButtonHitRowCol(object sender, LButtonHitRowColEventArgs e)
		{
			if (LButtonHitRowCol != null)
			{
				LButtonHitRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_LeftCell(object sender, LeftCellEventArgs e)
		{
			if (LeftCell != null)
			{
				LeftCell(sender, e);
			}
		}
		[SpecialName]
		protected void raise_MButtonClickedRowCol(object sender, MButtonClickedRowColEventArgs e)
		{
			if (MButtonClickedRowCol != null)
			{
				MButtonClickedRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_MButtonDblClkRowCol(object sender, MButtonDblClkRowColEventArgs e)
		{
			if (MButtonDblClkRowCol != null)
			{
				MButtonDblClkRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_MButtonHitRowCol(object sender, MButtonHitRowColEventArgs e)
		{
			if (MButtonHitRowCol != null)
			{
				MButtonHitRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_ModifyCell(object sender, ModifyCellEventArgs e)
		{
			if (ModifyCell != null)
			{
				ModifyCell(sender, e);
			}
		}
		[SpecialName]
		protected void raise_MovedCurrentCell(object sender, MovedCurrentCellEventArgs e)
		{
			if (MovedCurrentCell != null)
			{
				MovedCurrentCell(sender, e);
			}
		}
		[SpecialName]
		protected void raise_ProcessKeys(object sender, ProcessKeysEventArgs e)
		{
			if (ProcessKeys != null)
			{
				ProcessKeys(sender, e);
			}
		}
		[SpecialName]
		protected void raise_RButtonClickedRowCol(object sender, RButtonClickedRowColEventArgs e)
		{
			if (RButtonClickedRowCol != null)
			{
				RButtonClickedRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_RButtonDblClkRowCol(object sender, RButtonDblClkRowColEventArgs e)
		{
			if (RButtonDblClkRowCol != null)
			{
				RButtonDblClkRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_RButtonHitRowCol(object sender, RButtonHitRowColEventArgs e)
		{
			if (RButtonHitRowCol != null)
			{
				RButtonHitRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_ValidateCell(object sender, ValidateCellEventArgs e)
		{
			if (ValidateCell != null)
			{
				ValidateCell(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreCurrentCell(object sender, StoreCurrentCellEventArgs e)
		{
			if (StoreCurrentCell != null)
			{
				StoreCurrentCell(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreColWidth(object sender, StoreColWidthEventArgs e)
		{
			if (StoreColWidth != null)
			{
				StoreColWidth(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreDefaultColWidth(object sender, StoreDefaultColWidthEventArgs e)
		{
			if (StoreDefaultColWidth != null)
			{
				StoreDefaultColWidth(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreDefaultRowHeight(object sender, StoreDefaultRowHeightEventArgs e)
		{
			if (StoreDefaultRowHeight != null)
			{
				StoreDefaultRowHeight(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreFrozenCols(object sender, StoreFrozenColsEventArgs e)
		{
			if (StoreFrozenCols != null)
			{
				StoreFrozenCols(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreFrozenRows(object sender, StoreFrozenRowsEventArgs e)
		{
			if (StoreFrozenRows != null)
			{
				StoreFrozenRows(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreHideCol(object sender, StoreHideColEventArgs e)
		{
			if (StoreHideCol != null)
			{
				StoreHideCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreHideRow(object sender, StoreHideRowEventArgs e)
		{
			if (StoreHideRow != null)
			{
				StoreHideRow(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreInsertCols(object sender, StoreInsertColsEventArgs e)
		{
			if (StoreInsertCols != null)
			{
				StoreInsertCols(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreInsertRows(object sender, StoreInsertRowsEventArgs e)
		{
			if (StoreInsertRows != null)
			{
				StoreInsertRows(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreMoveCols(object sender, StoreMoveColsEventArgs e)
		{
			if (StoreMoveCols != null)
			{
				StoreMoveCols(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreMoveRows(object sender, StoreMoveRowsEventArgs e)
		{
			if (StoreMoveRows != null)
			{
				StoreMoveRows(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreCopyCells(object sender, StoreCopyCellsEventArgs e)
		{
			if (StoreCopyCells != null)
			{
				StoreCopyCells(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreReadOnly(object sender, StoreReadOnlyEventArgs e)
		{
			if (StoreReadOnly != null)
			{
				StoreReadOnly(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreRemoveCols(object sender, StoreRemoveColsEventArgs e)
		{
			if (StoreRemoveCols != null)
			{
				StoreRemoveCols(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreRemoveRows(object sender, StoreRemoveRowsEventArgs e)
		{
			if (StoreRemoveRows != null)
			{
				StoreRemoveRows(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreRowHeight(object sender, StoreRowHeightEventArgs e)
		{
			if (StoreRowHeight != null)
			{
				StoreRowHeight(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreZoom(object sender, StoreZoomEventArgs e)
		{
			if (StoreZoom != null)
			{
				StoreZoom(sender, e);
			}
		}
		[SpecialName]
		protected void raise_StoreStyleRowCol(object sender, StoreStyleRowColEventArgs e)
		{
			if (StoreStyleRowCol != null)
			{
				StoreStyleRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_Copy (object sender, CopyEventArgs e)
		{
			if (Copy != null) 
			{
				Copy (sender, e);
			}
		}
		[SpecialName]
		protected void raise_Cut (object sender, CutEventArgs e)
		{
			if (Cut != null) 
			{
				Cut (sender, e);
			}
		}
		[SpecialName]
		protected void raise_Paste (object sender, PasteEventArgs e)
		{
			if (Paste != null)
			{
				Paste (sender, e);
			}
		}
		[SpecialName]
		protected void raise_Clear (object sender, ClearEventArgs e)
		{
			if (Clear != null)
			{
				Clear (sender, e);
			}
		}
		[SpecialName]
		protected void raise_Find(object sender, EventArgs e)
		{
			if (Find != null)
			{
				Find(sender, e);
			}
		}
		[SpecialName]
		protected void raise_Replace(object sender, EventArgs e)
		{
			if (Replace != null)
			{
				Replace(sender, e);
			}
		}
		[SpecialName]
		protected void raise_Undo (object sender, UndoEventArgs e)
		{
			if (Undo != null)
			{
				Undo(sender, e);
			}
		}
		[SpecialName]
		protected void raise_Redo (object sender, RedoEventArgs e)
		{
			if (Redo != null)
			{
				Redo(sender, e);
			}
		}
		[SpecialName]
		protected void raise_Print(object sender,EventArgs e) 
		{ 
			if (Print != null) 
			{
				Print(sender, e);
			}
		}
		[SpecialName]
		protected void raise_PrintPreview(object sender,EventArgs e) 
		{ 
			if (PrintPreview != null) 
			{
				PrintPreview(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GetStyleRowCol(object sender,GetStyleRowColEventArgs e) 
		{ 
			if (GetStyleRowCol != null) 
			{
				GetStyleRowCol(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GridBeginPrint(object sender,GridBeginPrintEventArgs e) 
		{ 
			if (GridBeginPrint != null) 
			{
				GridBeginPrint(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GridPrintPage(object sender,GridPrintPageEventArgs e) 
		{ 
			if (GridPrintPage != null) 
			{
				GridPrintPage(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GridEndPrint(object sender,GridEndPrintEventArgs e) 
		{ 
			if (GridEndPrint != null) 
			{
				GridEndPrint(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GridBeginPrintPreview(object sender,GridBeginPrintEventArgs e) 
		{ 
			if (GridBeginPrintPreview != null) 
			{
				GridBeginPrintPreview(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GridPrintPreviewPage(object sender,GridPrintPageEventArgs e) 
		{ 
			if (GridPrintPreviewPage != null) 
			{
				GridPrintPreviewPage(sender, e);
			}
		}
		[SpecialName]
		protected void raise_GridEndPrintPreview(object sender,GridEndPrintEventArgs e) 
		{ 
			if (GridEndPrintPreview != null) 
			{
				GridEndPrintPreview(sender, e);
			}
		}

		#endregion

		#region GridControl InvokeMethodsForEvents	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal unsafe  MFCGridControl* MFCGrid
		{
			get
			{
				// This is the raw native pointer. It must not be used once the control is
				// disposed.
				return  m_apMFCGridControl.GetPointer();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue(false)]
		internal bool RemovingControl { [return:MarshalAs(UnmanagedType.U1)] get; [param:MarshalAs(UnmanagedType.U1)] set; }

		/// <summary>
		/// components is initialized to null, so it must be assigned before this is called.
		/// </summary>
		public void AddCustomComponent( Control pControl)
		{
			//Add the control to our designer.
			this.components.Add (pControl);
		}

		internal void InvokeOnPaint(PaintEventArgs e)
		{
			OnPaint (e);
		}		
		internal void InvokeOnVScroll(ScrollEventArgs e)
		{
			OnVerticalScroll (e);
		}
		internal void InvokeOnHScroll(ScrollEventArgs e)
		{
			OnHorizontalScroll (e);
		}

		internal void InvokeOnDrawGridItem(DrawGridItemEventArgs e) 
		{
			OnDrawGridItem (e);
		}
		/// <summary>
		/// Entry points for native callbacks. They forward to the protected or virtual handlers, so
		/// subclass overrides take effect.
		/// </summary>
		internal void InvokeUpdateFrozenRows(uint nOldFrozenRows, uint nOldHeaderRows, RedrawFlags flags, [MarshalAs(UnmanagedType.U1)] bool bCreateHint)
		{
			this.UpdateFrozenRows (nOldFrozenRows,nOldHeaderRows,flags,bCreateHint);
		}		
		internal void InvokeUpdateFrozenCols(uint nOldFrozenCols, uint nOldHeaderCols, RedrawFlags flags, [MarshalAs(UnmanagedType.U1)] bool bCreateHint)
		{
			this.UpdateFrozenCols (nOldFrozenCols,nOldHeaderCols,flags,bCreateHint);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnStartEditing(StartEditingEventArgs e)
		{
			return OnStartEditing(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnCancelEditing(CancelEditingEventArgs e)
		{
			return OnCancelEditing (e);
		}
		internal void InvokeOnCanceledEditing(CanceledEditingEventArgs e)
		{
			m_currentCellDirty = false;
			OnCanceledEditing(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnEndEditing(EndEditingEventArgs e)
		{
			return OnEndEditing(e);
		}
		internal void InvokeOnGridDraw(GridDrawEventArgs e)
		{
			this.OnGridDraw(e);
		}
		internal void InvokeOnInitCurrentCell(InitCurrentCellEventArgs e)
		{
			OnInitCurrentCell(e);
		}
		internal void InvokeOnDrawTopLeftBottomRight(DrawTopLeftBottomRightEventArgs e)
		{
			this.OnDrawTopLeftBottomRight(e);
		}
		internal void InvokeOnModifyCell(ModifyCellEventArgs e)
		{
			m_currentCellDirty = true;
			OnModifyCell(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnValidateCell(ValidateCellEventArgs e)
		{
			return OnValidateCell(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnLButtonClickedRowCol(LButtonClickedRowColEventArgs e )
		{
			return OnLButtonClickedRowCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnLButtonDblClkRowCol(LButtonDblClkRowColEventArgs e )
		{
			return OnLButtonDblClkRowCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnLButtonHitRowCol(LButtonHitRowColEventArgs e )
		{
			return OnLButtonHitRowCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnLeftCell(LeftCellEventArgs e)
		{
			return OnLeftCell(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnMButtonClickedRowCol(MButtonClickedRowColEventArgs e )
		{
			return OnMButtonClickedRowCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnMButtonDblClkRowCol(MButtonDblClkRowColEventArgs e )
		{
			return OnMButtonDblClkRowCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnMButtonHitRowCol(MButtonHitRowColEventArgs e)
		{
			return OnMButtonHitRowCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnRButtonClickedRowCol(RButtonClickedRowColEventArgs e)
		{
			return OnRButtonClickedRowCol(e);
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnRButtonDblClkRowCol(RButtonDblClkRowColEventArgs e)
		{
			return OnRButtonDblClkRowCol(e);
		}


		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnRButtonHitRowCol(RButtonHitRowColEventArgs e)
		{
			return OnRButtonHitRowCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnClickedButtonRowCol(ClickedButtonRowColEventArgs e)
		{
			return OnClickedButtonRowCol(e);
		}
		internal void InvokeOnMovedCurrentCell(MovedCurrentCellEventArgs e)
		{
			OnMovedCurrentCell(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnProcessKeys(ProcessKeysEventArgs e)
		{
			return OnProcessKeys(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnStoreColWidth(StoreColWidthEventArgs e)
		{
			return OnStoreColWidth(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnStoreDefaultColWidth(StoreDefaultColWidthEventArgs e)
		{
			return OnStoreDefaultColWidth(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal bool InvokeOnStoreDefaultRowHeight(StoreDefaultRowHeightEventArgs e)
		{
			return OnStoreDefaultRowHeight(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreFrozenCols(StoreFrozenColsEventArgs e)
		{
			return OnStoreFrozenCols(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreFrozenRows(StoreFrozenRowsEventArgs e)
		{
			return OnStoreFrozenRows(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreHideCol(StoreHideColEventArgs e)
		{
			return OnStoreHideCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreHideRow(StoreHideRowEventArgs e)
		{
			return OnStoreHideRow(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreInsertCols(StoreInsertColsEventArgs e)
		{
			return OnStoreInsertCols(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreInsertRows(StoreInsertRowsEventArgs e)
		{
			return OnStoreInsertRows(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreMoveCols(StoreMoveColsEventArgs e)
		{
			return OnStoreMoveCols(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreMoveRows(StoreMoveRowsEventArgs e)
		{
			return OnStoreMoveRows(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreCopyCells(StoreCopyCellsEventArgs e)
		{
			return OnStoreCopyCells(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreReadOnly(StoreReadOnlyEventArgs e)
		{
			return OnStoreReadOnly(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreRemoveCols(StoreRemoveColsEventArgs e)
		{
			return OnStoreRemoveCols(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreRemoveRows(StoreRemoveRowsEventArgs e)
		{
			return OnStoreRemoveRows(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreRowHeight(StoreRowHeightEventArgs e)
		{
			return OnStoreRowHeight(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreStyleRowCol(StoreStyleRowColEventArgs e)
		{
			return OnStoreStyleRowCol(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnStoreZoom(StoreZoomEventArgs e)
		{
			return OnStoreZoom(e);
		}
		[return:MarshalAs(UnmanagedType.U1)]
		internal  bool InvokeOnDeleteCell(DeleteCellEventArgs e)
		{
			return OnDeleteCell(e);
		}
		#endregion

		#region GridControl Enum Conversion
		public StyleValueType EnumConvert(Cyrodor.Grid.Design.StyleValueType type)
		{
			// The cast keeps the numeric value. The Design enum and the runtime enum must keep
			// identical member values, or values will map to the wrong members.
			return (StyleValueType)type; 
		}
		public NumericFormat EnumConvert(Cyrodor.Grid.Design.NumericFormat type)
		{
			return (NumericFormat)type;
		}
		public MergeCellType EnumConvert(Cyrodor.Grid.Design.MergeCellType type)
		{
			return (MergeCellType)type;
		}
		public VerticalAlignment EnumConvert(Cyrodor.Grid.Design.VerticalAlignment type)
		{
			return (VerticalAlignment)type;
		}
		public HorizontalAlignment EnumConvert(Cyrodor.Grid.Design.HorizontalAlignment type)
		{
			return (HorizontalAlignment)type;
		}
		public EllipseType EnumConvert(Cyrodor.Grid.Design.EllipseType type)
		{
			return (EllipseType)type;
		}
		public Draw3dFrameType EnumConvert(Cyrodor.Grid.Design.Draw3dFrameType type)
		{
			return (Draw3dFrameType)type;
		}
		public ControlType EnumConvert(Cyrodor.Grid.Design.ControlType type)
		{
			return (ControlType)type;
		}
		#endregion
		#region DesignerCell Support
		/// <summary>
		/// Retrieves a designer cell object for a given location.
		/// </summary>
		/// <param name="row">The row for the retrieval.</param>
		/// <param name="col">The column for the retrieval.</param>
		public DesignerCell GetDesignerCell(int row, int col)
		{
			DesignerCell retVal;
			// The key is built from row and col, for example row 3, col 5 gives "[3,5]". Each
			// position therefore maps to one DesignerCell. designerCells starts as null and must
			// be assigned before this is called.
			string key = String.Format("[{0},{1}]", row, col);
			if (designerCells.Contains(key))
			{
				retVal = designerCells[key] as DesignerCell;
			}
			else
			{
				// A missing cell is created and cached on first lookup, so later calls for the
				// same position return the same object.
				retVal = new DesignerCell(row, col);
				designerCells.Add(key,retVal);
			}
			return retVal;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Hashtable CellStatements
		{
			get 
			{
				// The table is created lazily, so the getter never returns null.
				if (cellStatements == null)
					cellStatements = new Hashtable();
				return cellStatements;
			}
			set 
			{
				// The previous table is emptied before it is replaced. Anyone still holding the
				// old reference sees it cleared. Assigning null is allowed, and the next get then
				// creates a new empty table.
				if (cellStatements != null)
					cellStatements.Clear();
				cellStatements = value;
			}
		}
		#endregion
	}
}
