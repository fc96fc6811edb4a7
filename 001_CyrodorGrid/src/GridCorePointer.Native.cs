namespace Cyrodor.Grid
{
	public partial class GridCorePointer
	{
		/// <summary>
		/// Takes the given native grid, freeing the one held before.
		/// </summary>
		public unsafe void Reset(MFCGridControl* ptr)
		{
			if (m_ptr != null && m_ptr != ptr)
				__InternalDispose();
			m_ptr = ptr;
		}

		/// <summary>
		/// Frees the native grid and its engine.
		/// </summary>
		private unsafe void __InternalDispose()
		{
			if (m_ptr == null)
				return;
			GXGridCore core = GXGridCore.Of(m_ptr);
			if (core != null)
				core.Dispose();
			Module1.delete(m_ptr);
			m_ptr = null;
		}
	}
}
