/*
 * Event data carrying a default column width, which a handler can change after construction.
 */
namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for StoreDefaultColWidthEventArgs.
	/// </summary>
	public class StoreDefaultColWidthEventArgs : StoreEventArgs
	{
		private int width;

		public StoreDefaultColWidthEventArgs( int width )
		{
			Width = width;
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
