namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for MovedCurrentCellEventArgs.
	/// </summary>
	public class MovedCurrentCellEventArgs : CellEventArgs
	{
		/// <summary>
		/// Carries only the row and column of the cell that became current.
		/// </summary>
		public MovedCurrentCellEventArgs( uint row, uint col )
			: base( row, col )
		{
		}
	}
}
