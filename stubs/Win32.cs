// Stand-in for Win32's GetKeyState (user32). It answers from Windows Forms' own view of the
// keyboard and mouse, Control.ModifierKeys and Control.MouseButtons, for the virtual-key codes
// that have one there: 16 Shift, 17 Control, 18 Alt, 1 left, 2 right and 4 middle button.
using System.Windows.Forms;

internal unsafe partial class Module1
{
	/// <summary>
	/// The state of virtual key nVirtKey: the 0x8000 bit is set while it is down. The toggle bit
	/// (0x0001) is never set, and any other key reads as up.
	/// </summary>
	internal static short GetKeyState(int nVirtKey)
	{
		bool down;
		switch (nVirtKey)
		{
		case (int)Keys.ShiftKey:
			down = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
			break;
		case (int)Keys.ControlKey:
			down = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			break;
		case (int)Keys.Menu:
			down = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			break;
		case (int)Keys.LButton:
			down = (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left;
			break;
		case (int)Keys.RButton:
			down = (Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right;
			break;
		case (int)Keys.MButton:
			down = (Control.MouseButtons & MouseButtons.Middle) == MouseButtons.Middle;
			break;
		default:
			down = false;
			break;
		}
		return down ? unchecked((short)0x8000) : (short)0;
	}
}
