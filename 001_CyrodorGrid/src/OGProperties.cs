using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
    /// <summary>
    /// Class representing a wrapper around a CGXProperties.
    /// </summary>
    public partial class CGXPropertiesWrapper : IDisposable
    {
        /// <summary>
        /// The CGXProperties to be wrapped.
        /// </summary>
        unsafe private CGXProperties* m_ptr;

        public unsafe CGXPropertiesWrapper()
        {
            // The wrapper starts empty; every caller that dereferences it must first check
            // GetPointer against null.
            m_ptr = null;
        }

        /// <summary>
        /// Member selection, allows calls of class member functions to 
        /// be forwarded to the wrapped CGXProperties. 
        /// </summary>
        /// <param name="ptr">The CGXPropertiesWrapper to be dereferenced.</param>
        /// <returns>The wrapped CGXProperties.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static CGXProperties * op_MemberSelection(CGXPropertiesWrapper ptr)
        {
            // Returns the raw pointer without a null check, so callers get null back from an empty
            // wrapper.
            return ptr.m_ptr;
        }

        /// <summary>
        /// Returns the wrapped pointer.
        /// </summary>
        /// <returns>The wrapped pointer.</returns>
        public unsafe CGXProperties * GetPointer()
        {
            return m_ptr;
        }

        /// <summary>
        /// Resets the wrapper.
        /// </summary>
        public unsafe void Reset()
        {
            // Resetting to null clears the wrapped pointer so later null checks see an empty
            // wrapper.
            Reset(null);
        }

		/// <summary>
		/// The actual Dispose method of this class.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
            if (disposing)
            {
                // The native object is released only on explicit disposal; there is no finalizer
                // path here.
                this.DeleteThis();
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

	/// <summary>
	/// The class encapsulates properties of the active OGrid control.
	/// </summary>
	[TypeConverter(typeof (ExpandableObjectConverter))]
	public partial class OGProperties : IDisposable
	{
		/// <summary>
		/// Internal copy of the pointer to the underlying grid properties object.
		/// </summary>
		readonly CGXPropertiesWrapper gxProp;

		/// <summary>
		/// Gets the CGXGridCore object from the current CGXProperties.
		/// </summary>
		[Browsable(false)]
		unsafe internal CGXGridCore* Grid 
		{
            // Unlike most getters below, this one does not check for an empty wrapper first.
            get { return Module1.GetPropertiesGrid(CGXPropertiesWrapper.op_MemberSelection(gxProp)); }
        }

		private unsafe void CleanUp()
		{
			if(gxProp.GetPointer() != null)
				gxProp.Reset();
		}

        /// <summary>
        /// Whether grid can display horizontal lines.
        /// </summary>
        [DefaultValue(true)]
        public unsafe bool DisplayHorizontalLines
        {
            // The native getter returns an integer; only exactly 1 counts as true, so any other
            // nonzero value reads as false. With no native properties object this reports true.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return gxProp.GetPointer() == null || Module1.GetDisplayHorzLines(CGXPropertiesWrapper.op_MemberSelection(gxProp)) == 1; }
        }
		/// <summary>
		/// Whether the grid can display vertical lines.
		/// </summary>
        [DefaultValue(true)]
        public unsafe bool DisplayVerticalLines
        {
            // With no native properties object this reports true, matching the DefaultValue,
            // instead of dereferencing null.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return gxProp.GetPointer() == null || Module1.GetDisplayVertLines(CGXPropertiesWrapper.op_MemberSelection(gxProp)) == 1; }
        }
		/// <summary>
		/// Whether the header buttons should be 3D.
		/// </summary>
        [DefaultValue(true)]
        public unsafe bool Display3dButtons
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return gxProp.GetPointer() == null || Module1.GetDisplay3dButtons(CGXPropertiesWrapper.op_MemberSelection(gxProp)) == 1; }
        }
		/// <summary>
		/// Whether the header button for rows is highlighted if a cell in this row
		/// is current.
		/// </summary>
        [DefaultValue(true)]
        public unsafe bool MarkRowHeader
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return gxProp.GetPointer() == null || Module1.GetMarkRowHeader(CGXPropertiesWrapper.op_MemberSelection(gxProp)) == 1; }
        }
		/// <summary>
		/// Whether the header button for columns is highlighted if a cell in this column
		/// is current.
		/// </summary>
        [DefaultValue(true)]
        public unsafe bool MarkColHeader
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return gxProp.GetPointer() == null || Module1.GetMarkColHeader(CGXPropertiesWrapper.op_MemberSelection(gxProp)) == 1; }
        }

		/// <summary>
		/// Allows for setting the margins as a whole instead of individually.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public unsafe System.Drawing.Printing.Margins Margins
		{
			set 
            {
                // Setting margins on an empty wrapper is silently ignored. The native call takes
                // top, left, bottom, right in that order.
                if(gxProp.GetPointer() != null )
                    Module1.SetMargins(CGXPropertiesWrapper.op_MemberSelection(gxProp), value.Top, value.Left, value.Bottom, value.Right);
            }
		}

        /// <summary>
        /// Returns whether grid can display only black and white (no colors).
        /// </summary>
        [DefaultValue(true)]
        public unsafe bool BlackWhite
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return gxProp.GetPointer() == null || Module1.GetBlackWhite(CGXPropertiesWrapper.op_MemberSelection(gxProp)) == 1; }
        }

		/// <summary>
		/// The actual Dispose method of this class.
		/// </summary>
		/// <param name="disposing"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// CleanUp may reach native code, so wrapper disposal sits in finally and still runs if
			// CleanUp throws.
			if ( disposing )
			{
				// Dispose Managed Resources
                try
                {
                    // CleanUp resets the pointer only when one is present, so disposing an empty
                    // wrapper is harmless.
                    CleanUp();
                }
                finally //Handle SE Exceptions
                {
                    this.gxProp.Dispose();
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
