/*
 * Holds a raw pointer to the native grid core, which is null on construction. op_MemberSelection
 * and GetPointer both return the stored pointer, and Reset() passes null to the Reset overload.
 */
using System;
using System.Runtime.CompilerServices;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for Helpers.
	/// </summary>
	public partial class GridCorePointer : IDisposable
	{
		private unsafe MFCGridControl* m_ptr;

		[SpecialName]
		public unsafe static MFCGridControl* op_MemberSelection( GridCorePointer ptr)
		{
			// ptr is dereferenced directly, so it must not be null.
			return ptr.m_ptr;
		}
		
		public unsafe MFCGridControl* GetPointer()
		{
			return m_ptr;
		}

		//******************************************************//
		//********* IDisposable                           ******//
		//******************************************************//
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				__InternalDispose();
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		public unsafe GridCorePointer()
		{
			m_ptr = null;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}
	}
}
