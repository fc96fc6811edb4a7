/*
 * Event data carrying a default row height, which a handler can change after construction.
 */
namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for StoreDefaultRowHeightEventArgs.
	/// </summary>
	public class StoreDefaultRowHeightEventArgs : StoreEventArgs
	{
		private int height;

		public StoreDefaultRowHeightEventArgs( int height )
		{
			Height = height;
		}

		public int Height
		{
			get
			{
				return height;
			}

			set
			{
				height = value;
			}
		}
	}
}
