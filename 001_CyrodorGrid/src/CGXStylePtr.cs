using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	
	/// <summary>
	/// Holds a native CGXStyle* pointer and releases it when disposed.
	/// </summary>
	public partial class CGXStylePtr : IDisposable
	{
		#region Methods - Public

		public unsafe CGXStylePtr()
		{
			this.m_ptr = null;
		}

		[SpecialName]
		public static unsafe CGXStyle* op_MemberSelection(CGXStylePtr ptr)
		{
			// Returns the raw pointer without a null check; it is null until one is assigned.
			return ptr.m_ptr;
		}

		public static unsafe implicit operator CGXStyle*(CGXStylePtr ptr)
		{
			return ptr.m_ptr;
		}

		/// <summary>
		/// Returns the internal CGXStyle* pointer.
		/// </summary>
		/// <returns>The internal CGXStyle* pointer.</returns>
		public unsafe CGXStyle* GetPointer()
		{
			return this.m_ptr;
		}

		/// <summary>
		/// Resets the CGXStyle to newly created state. This resets 
		/// every item back to default, so any items previously set will be lost.
		/// </summary>
		public unsafe void Reset()
		{
			// Passing null resets the style to its newly created state.
			Reset(null);
		}

		#endregion Methods - Public

		#region Methods - Protected

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if ( disposing )
			{
				// The native release only runs on an explicit Dispose, and no finalizer calls it.
				__InternalDispose();
			}
		}

		#endregion Methods - Protected

		#region Methods - Public

		public void Dispose()
		{
			Dispose(true);
			// This is called after the release so that a finalizer cannot release the pointer a
			// second time.
			GC.SuppressFinalize(this);
		}

		#endregion Methods - Public

		#region Parameters - Private

		private unsafe CGXStyle* m_ptr;

		#endregion Parameters - Private

	}
}
