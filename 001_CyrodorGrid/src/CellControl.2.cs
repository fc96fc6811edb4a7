using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	/// <summary>
	/// The native control that hosts a CellControl, a CGXControl; its bj slot holds the CellControl.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct bi
	{
		private long nativeData;
		private long root;
	}

	public partial class CellControl
	{
		private void HandleKeyDownEvent(object sender, KeyEventArgs e)
		{
			throw new NotImplementedException("issue 8: custom cell controls");
		}

		private void HandleEnterEvent(object sender, EventArgs e)
		{
			throw new NotImplementedException("issue 8: custom cell controls");
		}

		private void HandleTextChanged(object sender, EventArgs e)
		{
			throw new NotImplementedException("issue 8: custom cell controls");
		}

		/// <summary>
		/// Fires the DrawCellControl event.
		/// </summary>
		protected virtual void OnDraw(DrawCellControlEventArgs e)
		{
			raise_DrawCellControl(this, e);
		}
	}
}
