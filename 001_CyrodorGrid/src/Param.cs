using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;


namespace Cyrodor.Grid
{
	/// <summary>
	/// The Param class is used by the client to specify parameters for the OGrid 
	/// control. The parameters are hierarchal in nature, i.e. they exist in a tree, 
	/// meaning there is generic default param object, and param objects with 
	/// individualized parameters. The parameters are set in this manner so that
    /// the parameters can be set on a grid by grid basis.
	///
	/// Below are examples of creating a default parameter object, setting the
	/// default parameters, creating a new parameter object based on the defaults,
	/// and customizing the individualized parameters:
	/// 
	/// <code>
	/// Param param = this.ogrid1.StylesMap.CreateBaseStyle();
	/// param.EnableVerticalSorting = true;
	/// param.EnableHorizontalSorting = true;
	/// param.HideCurrentCellMode = HideCellMode.Never;
	/// param.TransparentBackground=false;
	/// param.LockReadOnly = false;
	/// param.CellActivationMode = ActivateFlags.OnClick;
	///
	/// Param myParam = this.ogrid1.CreateParam();
	/// myParam.EnableHorizontalSorting = true;
	///
	/// this.ogrid1.DisplayParam = myParam;
	/// </code>
	///
	/// You may also wish to look at the <b>HideCurrentCellMode</b> in
	/// your application.
    /// <br><b>Note:</b></br> 
    /// The Param class should always be disposed of explicitly
    /// and not left up to the garbage collector.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class Param : IDisposable
	{
		/// <summary>
		/// Returns the internally-encapsulated CGXGridParam pointer.
		/// </summary>
		/// <returns>The wrapped CGXGridParam pointer.</returns>
		internal unsafe CGXGridParam* GetParamPtr()
		{
            return gxParam.GetPointer();
		}

		/// <summary>
		/// Gets the wrapped CGXGridParam object.
		/// </summary>
		[Browsable(false)]
        internal unsafe CGXGridParam* GridParam 
		{
            get { return gxParam.GetPointer(); }
        }

		/// <summary>
		/// Gets the CGXProperties associated with this CGXGridParam.
		/// </summary>
		[Category("Display Properties")]
		[Browsable(false)]
        internal unsafe CGXProperties* GridProperties
		{
            // These accessors dereference the wrapped param without a null check, so they require
            // a param to be set first.
            get { return Module1.GetParamProperties(CGXGridParamWrapper.op_MemberSelection(gxParam)); }
        }

		/// <summary>
		/// Gets the Styles Map from the current CGXGridParam.
		/// Wraps CGXGridParam::GetStylesMap.
		/// </summary>
		[Browsable(false)]
        internal unsafe CGXStylesMap* GridStylesMap
		{
            get { return Module1.GetParamStylesMap(CGXGridParamWrapper.op_MemberSelection(gxParam)); }
        }

		/// <summary>
		/// Gets the CGXGridCore object from the current CGXGridParam.
		/// </summary>
		[Browsable(false)]
        internal unsafe CGXGridCore* Grid
		{
            get { return Module1.GetParamGrid(CGXGridParamWrapper.op_MemberSelection(gxParam)); }
        }

		/// <summary>
		/// Internal copy of the pointer to the underlying grid param object.
		/// </summary>
		readonly CGXGridParamWrapper gxParam;

		/// <summary>
		/// The innerProp object.
		/// </summary>
		OGProperties innerProp;

		/// <summary>
		/// This stores info about how selections are handled in the grid.
		/// </summary>
		/// <seealso cref="Cyrodor.Grid.AllowableCellSelections"/>
		AllowableCellSelections selections;

		/// <summary>
		/// Whether the read-only setting is cached.
		/// </summary>
		bool cacheLockReadOnly;

		/// <summary>
		/// The cached read-only setting.
		/// </summary>
		bool cachedLockReadOnly;

		/// <summary>
		/// Gets an AllowableCellSelections object. This object is used to specify 
		/// which types of selections are allowed in the grid.
		/// The names are self explanatory, but GridselCell indicates that individual cells
		/// may be selected, GridselTable indicates that the entire grid may be selected, etc.
		/// </summary>
		[Browsable(true)]
		[Category("Param")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AllowableCellSelections Selections
		{
			get{return this.selections;}
		}

		/// <summary>
		/// Data Property indicating whether ExcelLikeMode is enabled
		/// for the grid. This means a few things. 1) If the current cell
		/// is covered by a combined cell, when the user passes their cursor
		/// over the combined cell, the tooltip will indicate to them the
		/// cell(s) that actually make up the combined cell, 2) clicking
		/// in the grid will no longer select a combined cell, instead the
		/// underlying cells will be selected, 3) The column width tracker
		/// will only track the cells selected by excel, not by the underlying
		/// combined cells.
		/// </summary>
        [DefaultValue(false)]
        public unsafe bool ExcelLikeCurrentCell
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetExcelLikeCurrentCell(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Data Property indicating whether Excel-Like selection frame behavior
		/// is enabled for the grid. This results in the current cell always
		/// being excluded from the selection frame if a selection frame exists.
		/// </summary>
        [DefaultValue(false)]
        public unsafe bool ExcelLikeSelectionFrame
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetExcelLikeSelectionFrame(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Data Property indicating whether the grid uses Excel like headers
		/// (such as A, B, C... for rows, or 1, 2, 3... for columns).
		/// </summary>
        [DefaultValue(false)]
        public unsafe bool ExcelLikeHeaders
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetExcelLikeHeaders(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Excel-Like scrolling will scroll a full page as opposed to a single line
		/// when the user press the page-down/up keys on the keyboard. When ExcelLikeCurrentCell
		/// is set, it is also handled a little differently.
		/// </summary>
        [DefaultValue(true)]
        public unsafe bool ExcelLikeScrolling
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetExcelLikeScrolling(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Data Property indicating whether row headers are to be numbered
		/// by position (instead of as in ExcelLikeMode, where they would be like
		/// A, B, C...).
		/// </summary>
        [DefaultValue(true)]
        public unsafe bool NumberedRowHeaders
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetNumberedRowHeaders(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Data Property indicating whether column headers are to be numbered
		/// by position (instead of as in ExcelLikeMode, where they would be like
		/// 1, 2, 3...).
		/// </summary>
        [DefaultValue(true)]
        public unsafe bool NumberedColHeaders
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetNumberedColHeaders(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Data Property indicating whether the user can sort by clicking the header
		/// buttons on a particular column.
		/// </summary>
        [DefaultValue(false)]
        public unsafe bool EnableVerticalSorting
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetVerticalSorting(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Data Property indicating whether the user can sort by clicking the header
		/// buttons on a particular row.
		/// </summary>
        [DefaultValue(false)]
        public unsafe bool EnableHorizontalSorting
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetHorizontalSorting(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Data Property indicating when the current cell marking should not be drawn.
		/// </summary>
        [DefaultValue(typeof(HideCellMode), "InActiveFrame")]
        public unsafe HideCellMode HideCurrentCellMode
        {
            get
            {
                // Native 0 maps to Never and 1 to Always; any other value falls back to
                // InActiveFrame.
                int mode = Module1.GetHideCurrentCell(CGXGridParamWrapper.op_MemberSelection(gxParam));
                switch (mode)
                {
                    // Never show the current cell
                    case 0:
                        return HideCellMode.Never;
                    // Always hide the current cell
                    case 1:
                        return HideCellMode.Always;
                    default:
                        return HideCellMode.InActiveFrame;
                }
            }
        }
		/// <summary>
		/// Data Property indicating whether the backdrop of the grid is transparent.
		/// This way a watermark can be seen behind the contents of the grid, which
		/// may give it a very nice appearance.
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [Browsable(false)]
        [DefaultValue(false)]
        public unsafe bool TransparentBackground
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.GetTransparentBackground(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1; }
        }
		/// <summary>
		/// Data Property indicating whether the control segregates cells into 
		/// read/write and read-only.
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(true)]
        public unsafe bool LockReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // While caching is on, the stored value is returned and the native setting is not
                // read.
                if (this.cacheLockReadOnly)
                    return this.cachedLockReadOnly;
                else
                    return Module1.GetLockReadOnly(CGXGridParamWrapper.op_MemberSelection(this.gxParam)) == 1;
            } set { SetLockReadOnly(value); }
        }

		/// <summary>
		/// Data Property indicating in which order the grid is drawn.
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(typeof(GridDrawOrder), "RowsFirst")]
        public unsafe GridDrawOrder DrawOrder
        {
            // Only native value 1 means column-first; everything else is treated as rows first.
            get { return Module1.GetDrawOrder(CGXGridParamWrapper.op_MemberSelection(gxParam)) == 1 ? GridDrawOrder.ColumnsFirst : GridDrawOrder.RowsFirst; }
        }

		/// <summary>
		/// Properties of this Activation flag<br></br>
		/// GridActivationHyperlink, GridActivationReadWrite, GridActivationOnChange, 
		/// GridActivationOnClick, GridActivationOnTab, GridActivationAlways.
		/// <br></br>
		/// <b>NOTES:</b> GridActivationAlways can be used to force activation 
		/// of a cell in various circumstances. Example: A column of ComboBoxes 
		/// is drawn before anything else, including rows and headers. To make 
		/// the comboboxes into actual ComboBoxes, the activation style must be 
		/// GridActivationAlways. Use this sparingly or you'll lose the multi-style
		/// feature of the cell.
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(typeof(ActivateFlags), "OnClickInText")]
        public unsafe ActivateFlags CellActivationMode
        {
            get
            {
                // Native values 2, 4 and 8 map to OnClick, OnSetCurrentCell and OnDoubleClick; any other
                // value, including combinations, reads as OnClickInText.
                int flags = Module1.GetActivateCellFlags(CGXGridParamWrapper.op_MemberSelection(gxParam));
                switch (flags)
                {
                    case 2:
                        return ActivateFlags.OnClick;
                    case 4:
                        return ActivateFlags.OnSetCurrentCell;
                    case 8:
                        return ActivateFlags.OnDoubleClick;
                    default:
                        return ActivateFlags.OnClickInText;
                }
            }
        }

		/// <summary>
		/// Gets an OGProperties object. This object is used to customize the 
		/// appearance of the OGrid itself (things like shading, margins, etc.) See 
		/// the online user's manual for more information on what options are 
		/// available here.
		/// </summary>
		[Browsable(false)]
		public OGProperties Properties
		{
			get {return innerProp;}
		}

        /// <summary>
        /// Whether the grid should cache (and not use) the read-only properties.
        /// </summary>
        [Browsable(false)]
        public bool CacheLockReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.cacheLockReadOnly; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The order matters: turning caching on snapshots the live value before the flag
                // is set; turning it off writes the snapshot back, only if caching was on.
                bool wasCaching = this.cacheLockReadOnly;
                if (value)
                    this.cachedLockReadOnly = this.LockReadOnly;
                this.cacheLockReadOnly = value;
                if (!value && wasCaching)
                    this.LockReadOnly = this.cachedLockReadOnly;
            }
        }

		/// <summary>
		/// Enables column width tracking with default options. 
		/// </summary>
		/// <seealso cref="Cyrodor.Grid.Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
		public void EnableTrackingColWidth()
		{
			this.EnableTrackingColWidth(RowColTracking.Default);
		}

		/// <summary>
		/// Enables row height tracking with default options.
		/// </summary>
		/// <seealso cref="Cyrodor.Grid.Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
		public void EnableTrackingRowHeight()
		{
			this.EnableTrackingRowHeight(RowColTracking.Default);
		}

        /// <summary>
        /// Sets the wrapped pointer.
        /// </summary>
        /// <param name="pParam">The wrapped pointer.</param>
        public unsafe void SetParam(CGXGridParam* pParam)
        {
            // Replaces the wrapped pointer; the getters above then read the new native param.
            gxParam.Reset(pParam);
        }

        public void CleanUp()
        {
        }

		/// <summary>
		/// The actual Dispose method of this class.
		/// </summary>
		/// <param name="disposing"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if ( disposing )
			{
                try
                {
                    // gxParam is disposed in finally so native cleanup still happens if CleanUp
                    // throws.
                    CleanUp();
                }
                finally //Handle SE Exceptions
                {
                    this.gxParam.Dispose();
                }
			}
		}

		/// <summary>
		/// Public interface for the Dispose method.
		/// </summary>
		public void Dispose()
		{
			// Call our virtual dispose method
			Dispose(true);

			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue 
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}
	}
}
