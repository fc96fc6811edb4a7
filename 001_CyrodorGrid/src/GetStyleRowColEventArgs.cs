/*
 * Event data asking for the style of one cell. It carries the row, the column, the Style to work
 * with, how the cell is modified and which kind of value is retrieved. The constructor assigns
 * each value through its property, and every property stays writable for handlers.
 */
namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for GetStyleRowColEventArgs.
	/// </summary>
	public class GetStyleRowColEventArgs : StoreEventArgs
	{
		private uint row;
		private uint col;
		private Style style;
		private CellModifyType modType;
		private CellValueType retType;

		public GetStyleRowColEventArgs ( uint row, uint col, Style style, CellModifyType cellModifyType, CellValueType retrievalType )
		{
			Row = row;
			Col = col;
			ModifyType = cellModifyType;
			RetrievalType = retrievalType;
			Style = style;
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
