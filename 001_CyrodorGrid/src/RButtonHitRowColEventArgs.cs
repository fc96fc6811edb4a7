/*
 * Right-button hit event data. The row, column, flags and point go to the base class, and this
 * type adds the drag row, drag column and a hit state.
 */
using System.Drawing;
namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for RButtonHitRowColEventArgs.
	/// </summary>
	public class RButtonHitRowColEventArgs : ButtonClickedRowColEventArgs
	{
		private uint drow;
		private uint dcol;
		private int hitstate;

		//Constructors
		public RButtonHitRowColEventArgs( uint row, uint col, uint dragRow, uint dragCol, Point point, int	flags, int hitState ) 
			: base( row, col, flags, point )
		{
			// If a setter throws, Dispose(true) runs before the exception is rethrown.
			try
			{
				DragRow = dragRow;
				DragCol = dragCol;
				HitState = hitState;
			}
			catch
			{
				Dispose ( true );
				throw ;
			}
		}

		//Properties
		public uint DragRow
		{
			get
			{
				return drow;
			}

			set
			{
				drow = value;
			}
		}
		public uint DragCol
		{
			get
			{
				return dcol;
			}

			set
			{
				dcol = value;
			}
		}
		public int HitState
		{
			get
			{
				return hitstate;
			}

			set
			{
				hitstate = value;
			}
		}
	}
}
