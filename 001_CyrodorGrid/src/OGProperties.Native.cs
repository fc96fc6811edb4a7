namespace Cyrodor.Grid
{
	public partial class OGProperties
	{
		/// <summary>
		/// The display properties of a param; the param owns the native properties.
		/// </summary>
		public unsafe OGProperties(Param param)
		{
			gxProp = new CGXPropertiesWrapper();
			gxProp.Reset(param.GridProperties);
		}
	}

	public partial class CGXPropertiesWrapper
	{
		/// <summary>
		/// Points the wrapper at a param's native properties, or at nothing.
		/// </summary>
		public unsafe void Reset(CGXProperties* pProperties)
		{
			m_ptr = pProperties;
		}

		/// <summary>
		/// The properties belong to their param, which frees them; the wrapper only lets go.
		/// </summary>
		public unsafe void DeleteThis()
		{
			m_ptr = null;
		}
	}
}
