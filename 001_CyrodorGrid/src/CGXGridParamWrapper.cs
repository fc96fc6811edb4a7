using System;
using System.Linq;

namespace Cyrodor.Grid
{
    /// <summary>
    /// Class representing a wrapper around a CGXGridParam.
    /// </summary>
    public partial class CGXGridParamWrapper : IDisposable
    {
        /// <summary>
        /// The CGXGridParam to be wrapped.
        /// </summary>
        unsafe private CGXGridParam* m_ptr;

        public unsafe CGXGridParamWrapper()
        {
            // Starts empty; callers must check GetPointer before dereferencing.
            m_ptr = null;
        }

        /// <summary>
        /// Member selection, allows calls of class member functions to 
        /// be forwarded to the wrapped CGXGridParam. 
        /// </summary>
        /// <param name="ptr">The CGXGridParamWrapper to be dereferenced.</param>
        /// <returns>The wrapped CGXGridParam.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static CGXGridParam * op_MemberSelection(CGXGridParamWrapper ptr)
        {
            // Returns the raw pointer with no null check.
            return ptr.m_ptr;
        }

        /// <summary>
        /// Returns the wrapped pointer.
        /// </summary>
        /// <returns>The wrapped pointer.</returns>
        public unsafe CGXGridParam * GetPointer()
        {
            return m_ptr;
        }

		/// <summary>
		/// The actual Dispose method of this class.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
            if (disposing)
            {
                // Native cleanup runs only when disposing explicitly.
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
}
