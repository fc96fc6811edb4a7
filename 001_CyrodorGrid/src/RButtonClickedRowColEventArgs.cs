using System.Drawing;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for RButtonClickedRowColEventArgs.
	/// </summary>
	public class RButtonClickedRowColEventArgs : ButtonClickedRowColEventArgs
	{
		//begin constructors
		public RButtonClickedRowColEventArgs( uint row, uint col, int	keys, Point point ) 
			: base( row, col, keys, point )
		{
		}
		//end constructors
	}
}
