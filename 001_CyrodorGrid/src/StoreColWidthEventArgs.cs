/*
 * Event data for storing one column's width; the column and the width stay writable after
 * construction.
 */
namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for StoreColWidthEventArgs.
	/// </summary>
	public class StoreColWidthEventArgs : StoreEventArgs
	{
		private uint col;
		/// <summary>
		/// Held as a signed int, and no range check is made.
		/// </summary>
		private int width;
		
		public StoreColWidthEventArgs( uint col, int width )
		{
			Col = col ;
			Width = width ;
		}

		public uint Col
		{
			get
			{
				return col;
			}

			set
			{
				col = value;
			}
		}

		public int Width
		{
			get
			{
				return width;
			}

			set
			{
				width = value;
			}
		}
	}
}
