using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	/// <summary>
	/// The native control that hosts a CellControl, a CGXControl; its CellControlRoot slot holds the
	/// CellControl.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal unsafe struct NativeCellControl
	{
		private long nativeData;
		private long root;

		/// <summary>
		/// The CellControlRoot slot that holds the CellControl.
		/// </summary>
		internal static CellControlRoot* Root(NativeCellControl* self)
		{
			return (CellControlRoot*)&self->root;
		}
	}

	/// <summary>
	/// The managed side of a NativeCellControl: the grid's editor for the cells whose style names its
	/// CellControl. The CellControl's control is shown over the current cell, takes the cell's text
	/// through SetControlText and typed characters through ProcessChars, and is hidden when the cell
	/// stops being current; the CellControl's events are raised on the way.
	/// </summary>
	internal unsafe class CellControlHost : GXCellEditor
	{
		internal NativeCellControl* Native;
		/// <summary>
		/// True while the host itself sets the control's text, which is then no edit.
		/// </summary>
		internal bool Loading;

		/// <summary>
		/// A new NativeCellControl for the CellControl: its CGXControl part constructed, its
		/// CellControlRoot slot holding the CellControl.
		/// </summary>
		internal static NativeCellControl* Create(CellControl control)
		{
			CellControlHost host = new CellControlHost();
			NativeCellControl* p = (NativeCellControl*)NativeObject.Create((ulong)sizeof(NativeCellControl), host);
			host.Native = p;
			Module1.ConstructControl((CGXControl*)p);
			Module1.SetCellControl(Module1.AllocCellControl(NativeCellControl.Root(p)), control);
			return p;
		}

		internal static CellControlHost Of(NativeCellControl* p)
		{
			return NativeObject.Get<CellControlHost>(p);
		}

		/// <summary>
		/// Frees the NativeCellControl: its CellControlRoot slot, then its block.
		/// </summary>
		internal static void Free(NativeCellControl* p)
		{
			Module1.FreeCellControl(NativeCellControl.Root(p));
			Module1.delete(p);
		}

		internal CellControl CellControl
		{
			get { return Module1.GetCellControl(NativeCellControl.Root(Native)); }
		}

		internal override void Init(uint row, uint col, string value)
		{
			Row = row;
			Col = col;
			SetText();
			using (InitCurrentCellEventArgs e = new InitCurrentCellEventArgs(row, col))
			{
				CellControl.InvokeOnInit(e);
			}
			Show(Core.CellWindowRect(row, col));
		}

		internal override void Reload(string value)
		{
			SetText();
			using (RefreshCurrentCellEventArgs e = new RefreshCurrentCellEventArgs(Row, Col))
			{
				CellControl.InvokeOnRefresh(e);
			}
		}

		/// <summary>
		/// The control's text becomes the cell's, as GetControlText gives it from the cell's style,
		/// through SetControlText.
		/// </summary>
		void SetText()
		{
			string text;
			using (Style style = MFCGridCore.ToStyle(Core.ComposeStyleRowCol(Row, Col)))
			{
				text = CellControl.GetControlText(Row, Col, null, style);
			}
			ATL.CStringT* str = ATL.CStringT.New(text);
			try
			{
				Module1.SetControlText(Native, Row, Col, str, 0, null);
			}
			finally
			{
				ATL.CStringT.Free(str);
			}
			Loading = true;
			try
			{
				CellControl.Value = Text;
			}
			finally
			{
				Loading = false;
			}
		}

		/// <summary>
		/// Shows the control over rect in the grid's window, or hides it when rect is empty.
		/// </summary>
		void Show(Rectangle rect)
		{
			Control control = CellControl.NetControl;
			GXGridWindow window = Core.Window;
			if (window == null)
				return;
			if (control.Parent != window)
				window.Controls.Add(control);
			if (rect.IsEmpty)
			{
				Unfocus(control);
				control.Visible = false;
				return;
			}
			control.Bounds = rect;
			control.Visible = true;
			control.BringToFront();
		}

		void Unfocus(Control control)
		{
			if (control.ContainsFocus && Core.Window != null && Core.Window.CanFocus)
				Core.Window.Focus();
		}

		internal override void Activate(Rectangle rect)
		{
			Show(rect);
			Control control = CellControl.NetControl;
			if (control.CanFocus && !control.ContainsFocus)
				control.Focus();
		}

		internal override void Deactivate()
		{
			CellControl cellControl = CellControl;
			cellControl.Active = false;
			cellControl.Modified = false;
			Unfocus(cellControl.NetControl);
		}

		internal override void Place(Rectangle rect)
		{
			Show(rect);
		}

		internal override void TypeChars(string chars)
		{
			ATL.CStringT* str = ATL.CStringT.New(chars);
			try
			{
				Module1.ProcessChars(Native, str, 1, 0);
			}
			finally
			{
				ATL.CStringT.Free(str);
			}
			CellControl.Value = Text;
		}

		/// <summary>
		/// The control's Value, through GetControlText.
		/// </summary>
		internal override string GetText()
		{
			CellControl cellControl = CellControl;
			using (Style style = MFCGridCore.ToStyle(Core.ComposeStyleRowCol(Row, Col)))
			{
				return cellControl.GetControlText(Row, Col, cellControl.Value, style);
			}
		}

		internal override void Leave()
		{
			CellControl cellControl = CellControl;
			using (HideCurrentCellEventArgs e = new HideCurrentCellEventArgs(Row, Col))
			{
				cellControl.InvokeOnHide(e);
			}
			Unfocus(cellControl.NetControl);
			cellControl.NetControl.Visible = false;
			cellControl.Active = false;
		}

		internal override void Reset()
		{
			using (ResetCurrentCellEventArgs e = new ResetCurrentCellEventArgs(Row, Col))
			{
				CellControl.InvokeOnReset(e);
			}
			Leave();
		}
	}

	public partial class CellControl
	{
		/// <summary>
		/// Registers the CellControl that a Style names (Style.CustomControl) with its grid, for
		/// its ID: the grid's cells whose style's control is that ID are then edited with it.
		/// </summary>
		internal static void Register(Style style)
		{
			if (style != null && style.CustomControl != null && style.CustomControl.Grid != null)
				((MFCGridCore)style.CustomControl.Grid.Core).RegisterCellControl(style.CustomControl);
		}

		/// <summary>
		/// The grid's editor for this control while its cell is current, else null.
		/// </summary>
		private CellControlHost Host
		{
			get
			{
				if (m_grid == null)
					return null;
				CellControlHost host = m_grid.Core.Editor as CellControlHost;
				return host != null && host.CellControl == this ? host : null;
			}
		}

		/// <summary>
		/// Enter, Tab and the arrows end the edit and move the current cell, each only as
		/// ProcessEnterKey, ProcessTabKey, ProcessHorizontalArrows and ProcessVerticalArrows allow
		/// (with Shift: up, left); Esc cancels the edit.
		/// </summary>
		private void HandleKeyDownEvent(object sender, KeyEventArgs e)
		{
			CellControlHost host = Host;
			if (host == null)
				return;
			GXGridCore core = host.Core;
			DirectionType direction;
			switch (e.KeyCode)
			{
				case Keys.Enter:
					if (!m_processEnterKey)
						return;
					direction = e.Shift ? DirectionType.Up : DirectionType.Down;
					break;
				case Keys.Tab:
					if (!m_processTabKey)
						return;
					direction = e.Shift ? DirectionType.Left : DirectionType.Right;
					break;
				case Keys.Left:
				case Keys.Right:
					if (!m_processHorzArrows)
						return;
					direction = e.KeyCode == Keys.Left ? DirectionType.Left : DirectionType.Right;
					break;
				case Keys.Up:
				case Keys.Down:
					if (!m_processVertArrows)
						return;
					direction = e.KeyCode == Keys.Up ? DirectionType.Up : DirectionType.Down;
					break;
				case Keys.Escape:
					e.Handled = core.CancelEditing();
					return;
				default:
					return;
			}
			e.Handled = true;
			e.SuppressKeyPress = true;
			if (core.EndEditing())
				core.MoveCurrentCell(direction, 1, false, true);
		}

		private void HandleEnterEvent(object sender, EventArgs e)
		{
			m_active = true;
		}

		/// <summary>
		/// The control's text changed while its cell is current: the edit starts (StartEditing may
		/// refuse it, and the cell's text comes back), Modified is set and ModifyCell raised.
		/// </summary>
		private void HandleTextChanged(object sender, EventArgs e)
		{
			CellControlHost host = Host;
			if (host == null || host.Loading)
				return;
			host.Text = m_control.Text;
			GXGridCore core = host.Core;
			if (!core.Editing && !core.StartEditing(null))
			{
				host.Reload(null);
				return;
			}
			m_modified = true;
			using (ModifyCellEventArgs args = new ModifyCellEventArgs(m_nRow, m_nCol))
			{
				InvokeOnModifyCell(args);
			}
			core.EditorTextChanged();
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
