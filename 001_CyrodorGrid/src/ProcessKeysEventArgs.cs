/*
 * Carries one keyboard message to handlers: the window wrapper, message id, character code, repeat
 * count and flags. Handled starts false and, like every other property, can be set by a handler.
 */
using System;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for ProcessKeysEventArgs.
	/// </summary>
	public class ProcessKeysEventArgs : EventArgs
	{
		//private members
		private int message;
		private int charCode;
		private int repCount;
		private int flags;
		private bool handled;
		private CWndPointer cwnd;
		//end private members
		
		//begin functions
		public ProcessKeysEventArgs( CWndPointer wnd,
			int	message,
			int	code,
			int	repCnt,
			int	flags ) 
		{
			CWnd = wnd;
			Message = message;
			// The code argument is stored as Char.
			Char = code;
			RepCount = repCnt;
			Flags = flags;
			// Every new instance starts unhandled, whatever the caller passed.
			Handled = false;
		}
		//end functions
		//begin properties
		public int Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}
		public int Char
		{
			get
			{
				return charCode;
			}
			set
			{
				charCode = value;
			}
		}
		public int RepCount
		{
			get
			{
				return repCount;
			}
			set
			{
				repCount = value;
			}
		}
		public int Flags
		{
			get
			{
				return flags;
			}
			set
			{
				flags = value;
			}
		}
		public bool Handled
		{
			get
			{
				return handled;
			}
			set
			{
				handled = value;
			}
		}
		public CWndPointer CWnd
		{
			get
			{
				return cwnd;
			}
			set
			{
				cwnd = value;
			}
		}
		//end properties
	}
}
