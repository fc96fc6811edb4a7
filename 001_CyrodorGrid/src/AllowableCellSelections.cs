using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	/// <summary>
	/// This class is used to specify which types of selections are allowed in the grid.
	/// The names are self explanatory, but GridselCell indicates that individual cells
	/// may be selected, GridselTable indicates that the entire grid may be selected, etc.
	/// </summary>
	/// <seealso cref="Param"/>
	/// <seealso cref="OGrid"/>
	/// <seealso cref="CGXGridParam"/>
	/// <seealso cref="CGXGridCore"/>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AllowableCellSelections : IDisposable
	{
		/// <summary>
		/// The param object containing these selections.
		/// </summary>
		private Param param;

		/// <summary>
		/// Creates an instance of the <code>AllowableCellSelections</code> class.
		/// </summary>
		/// <param name="param_">The parameters object associated with these properties</param>
		public AllowableCellSelections(Param param_)
		{
			// 255 sets all eight low bits, so every selection type starts enabled.
			this.param = param_;
			// selFlags mirrors the last value passed to the native grid; the setters below build
			// new masks from it, not from the native state.
			this.selFlags = (int)CellSelections.SelectFull;
		}

		private void CleanUp()
		{
		}

		/// <summary>
		/// Managed copy of the selection mask. Example: 255 with row selection turned off becomes
		/// 255 &amp; -2 = 254.
		/// </summary>
		private int selFlags;

		/// <summary>
		/// Call this to set the allowable cell selections.
		/// </summary>
		/// <param name="wFlags">
        /// One or more of the values in the GridSelect enumeration:
        /// Disable, SelectRow, SelectCol, SelectTable, SelectCell, SelectMultiple, SelectShift, and KeyboardF8
		/// </param>
		/// <seealso cref="OGrid"/>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        public unsafe void EnableSelection(int wFlags)
        {
            // The managed copy is updated before the native call, so it changes even if that call
            // fails.
            selFlags = wFlags;
            // The mask is passed as uint here but read back as ushort in IsEnableSelection, so
            // bits above 16 are not tested.
            Module1.SetSelectionFlags(param.GridParam, (uint)wFlags);
        }

		/// <summary>
		/// Call this to set the allowable cell selections to all types.
		/// </summary>
		public void EnableSelection()
		{
			this.EnableSelection((int)CellSelections.SelectFull);
		}

		/// <summary>
		/// Determines whether a particular selection type is allowed.
		/// Wraps CGXGridParam::IsEnableSelection.
		/// </summary>
		/// <returns>
		/// Whether a selection type is allowed
		/// </returns>
		/// <param name="wFlags">One or more selection types</param>
		/// <seealso cref="OGrid"/>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEnableSelection(int wFlags)
        {
            // wFlags is truncated to 16 bits; only a native result of exactly 1 counts as allowed.
            return Module1.IsSelectionEnabled(param.GridParam, (ushort)wFlags) == 1;
        }

		/// <summary>
		/// Data Property indicating whether grid selection by rows is enabled.
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(true)]
		public bool EnableSelectRow
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.IsEnableSelection((int)CellSelections.SelectRow); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Bit 1 is row selection; & -2 clears only that bit and keeps the others.
                int flags;
                if (value)
                    flags = this.selFlags | (int)CellSelections.SelectRow;
                else
                    flags = this.selFlags & -2;
                this.EnableSelection(flags);
            }
		}
		/// <summary>
		/// Data Property indicating whether grid selection by columns is enabled.
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(true)]
		public bool EnableSelectCol
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.IsEnableSelection((int)CellSelections.SelectCol); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Bit 2 is column selection; & -3 clears only that bit. The local shadows the
                // field, so the field is read through this.
                int selFlags;
                if (value)
                    selFlags = this.selFlags | (int)CellSelections.SelectCol;
                else
                    selFlags = this.selFlags & -3;
                this.EnableSelection(selFlags);
            }
		}
		/// <summary>
		/// Data Property indicating whether grid selection of the entire grid at once
		/// is enabled (if the user clicks on the testing area in the left corner of the grid).
		/// The testing area must be displayed in order for this setting to have a perceivable
		/// effect on the grid.
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(true)]
		public bool EnableSelectTable
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.IsEnableSelection((int)CellSelections.SelectTable); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Bit 4 is table selection; & -5 clears only that bit.
                int flags;
                if (value)
                    flags = this.selFlags | (int)CellSelections.SelectTable;
                else
                    flags = this.selFlags & -5;
                this.EnableSelection(flags);
            }
		}
		/// <summary>
		/// Data Property indicating whether cell by cell selection of the grid
		/// is enabled.
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(true)]
		public bool EnableSelectCell
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.IsEnableSelection((int)CellSelections.SelectCell); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Bit 8 is cell selection; & -9 clears only that bit.
                int flags;
                if (value)
                    flags = this.selFlags | (int)CellSelections.SelectCell;
                else
                    flags = this.selFlags & -9;
                this.EnableSelection(flags);
            }
		}
		/// <summary>
		/// Data Property indicating whether Multiple cell selection is enabled
		/// (as in Excel, Ctrl + Click or Ctrl + Mouse Drag selects multiple disjoint
		/// cells, rows, columns or the entire grid).
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(true)]
		public bool EnableSelectMultiple
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.IsEnableSelection((int)CellSelections.SelectMultiple); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Bit 16 is multiple selection; & -17 clears only that bit.
                int flags;
                if (value)
                    flags = this.selFlags | (int)CellSelections.SelectMultiple;
                else
                    flags = this.selFlags & -17;
                this.EnableSelection(flags);
            }
        }
		/// <summary>
		/// Data Property indicating whether Continuous cell selection is enabled
		/// (as in Excel, Shift + Click or Shift + Mouse Drag selects a continuous range
		/// of cells, rows, columns or the entire grid).
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(true)]
		public bool EnableSelectShift
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.IsEnableSelection((int)CellSelections.SelectShift); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Bit 32 is shift selection; & -33 clears only that bit.
                int flags;
                if (value)
                    flags = this.selFlags | (int)CellSelections.SelectShift;
                else
                    flags = this.selFlags & -33;
                this.EnableSelection(flags);
            }
        }
		/// <summary>
		/// Data Property indicating whether Keyboard usage is enabled (say for selection,
		/// moving the current cell, etc).
		/// </summary>
		/// <seealso cref="Param"/>
		/// <seealso cref="CGXGridParam"/>
		/// <seealso cref="CGXGridCore"/>
        [DefaultValue(true)]
		public bool EnableSelectKeyboard
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.IsEnableSelection((int)CellSelections.SelectKeyboard); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Bit 64 is keyboard selection; & -65 clears only that bit.
                int flags;
                if (value)
                    flags = this.selFlags | (int)CellSelections.SelectKeyboard;
                else
                    flags = this.selFlags & -65;
                this.EnableSelection(flags);
            }
        }

		/// <summary>
		/// The actual Dispose method of this class.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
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
