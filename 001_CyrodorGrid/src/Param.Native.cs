using System;
using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	public partial class Param
	{
		/// <summary>
		/// Creates the param with its native parameter object, its properties and its allowable
		/// selections.
		/// </summary>
		public unsafe Param()
		{
			gxParam = new CGXGridParamWrapper();
			gxParam.Reset(CGXGridParamWrapper.CreateParam());
			innerProp = new OGProperties(this);
			selections = new AllowableCellSelections(this);
		}

		/// <summary>
		/// Sets how a drag on a column header border resizes the column.
		/// </summary>
		public unsafe void EnableTrackingColWidth(RowColTracking flags)
		{
			GXGridParam.Of(GridParam).TrackColWidth = (int)flags;
		}

		/// <summary>
		/// Sets how a drag on a row header border resizes the row.
		/// </summary>
		public unsafe void EnableTrackingRowHeight(RowColTracking flags)
		{
			GXGridParam.Of(GridParam).TrackRowHeight = (int)flags;
		}

		private unsafe void SetLockReadOnly([MarshalAs(UnmanagedType.U1)] bool value)
		{
			if (cacheLockReadOnly)
				cachedLockReadOnly = value;
			else
				GXGridParam.Of(GridParam).LockReadOnly = value;
		}
	}

	public partial class CGXGridParamWrapper
	{
		/// <summary>
		/// A new native param with its properties and styles map.
		/// </summary>
		internal static unsafe CGXGridParam* CreateParam()
		{
			GXGridParam param = new GXGridParam();
			param.Properties = (CGXProperties*)NativeObject.Create(8, new GXProperties());
			param.StylesMap = (CGXStylesMap*)NativeObject.Create(8, new GXStylesMap());
			return (CGXGridParam*)NativeObject.Create(8, param);
		}

		/// <summary>
		/// Wraps another native param; the wrapper owns it from then on.
		/// </summary>
		public unsafe void Reset(CGXGridParam* pParam)
		{
			if (m_ptr != null && m_ptr != pParam)
				DeleteThis();
			m_ptr = pParam;
		}

		/// <summary>
		/// Frees the native param with its properties and styles map.
		/// </summary>
		public unsafe void DeleteThis()
		{
			if (m_ptr == null)
				return;
			GXGridParam param = GXGridParam.Of(m_ptr);
			Module1.delete(param.Properties);
			Module1.delete(param.StylesMap);
			Module1.delete(m_ptr);
			m_ptr = null;
		}
	}
}
