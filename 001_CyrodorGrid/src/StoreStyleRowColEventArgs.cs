/*
 * Event data for storing a style on one cell. It carries the row, the column, the Style, the
 * modify type and the value type to retrieve. The constructor assigns each value through its
 * property, and every property can be changed afterwards.
 */
namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for StoreStyleRowColEventArgs.
	/// </summary>
	public class StoreStyleRowColEventArgs : StoreEventArgs
	{
		private uint row;
		private uint col;
		private Style style;
		private CellModifyType modType;
		private CellValueType retType;

		public StoreStyleRowColEventArgs( uint row, uint col, Style style, CellModifyType cellModifyType, CellValueType retrievalType )
		{
			Row = row;
			Col = col;
			Style = style;
			ModifyType = cellModifyType;
			RetrievalType = retrievalType;
		}

		public uint Row
		{
			get
			{
				return row;
			}

			set
			{
				row = value;
			}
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
		public Style Style
		{
			get
			{
				return style;
			}

			set
			{
				style = value;
			}
		}
		public CellModifyType ModifyType
		{
			get
			{
				return modType;
			}

			set
			{
				modType = value;
			}
		}

		public CellValueType RetrievalType
		{
			get
			{
				return retType;
			}

			set
			{
				retType = value;
			}
		}

	}
}
