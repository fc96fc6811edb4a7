namespace Cyrodor.Grid
{
	/// <summary>
	/// InitCurrentCell is just what it sounds like: an initializer for the current cell.
	///<br></br>You should initialize the current cell in this callback if you wish to 
	/// customize the initial current cell of the grid. </summary>
	public class InitCurrentCellEventArgs : CellEventArgs
	{
		public InitCurrentCellEventArgs(uint row, uint col)
			: base(row, col)
		{
			bool isSuccess = false;
            try
            {
                // Sets Row and Col again after the base constructor; on failure the finally block
                // disposes the base.
                Row = row;
                Col = col;
                isSuccess = true;
            }
            finally // Handle SEHexceptions
            {
                if (!isSuccess)
                    Dispose(true);
            }
		}
	}
}
