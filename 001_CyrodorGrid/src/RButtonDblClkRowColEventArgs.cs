using System.Drawing;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for RButtonDblClkRowColEventArgs.
	/// </summary>
	public class RButtonDblClkRowColEventArgs : ButtonClickedRowColEventArgs
	{
		//begin constructors
		public RButtonDblClkRowColEventArgs( uint row, uint col, int keys, Point point ) 
			: base( row, col, keys, point )
		{
		}
		//end constructors
	}
}
