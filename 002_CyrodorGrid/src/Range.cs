using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Cyrodor.Grid
{
    /// <summary>
    ///  Represents a grid range.
    /// </summary>
    [TypeConverter(typeof(RangeConverter))]
	public class Range : ICloneable, ISerializable
	{
		/// <summary>
		/// Rows ranges keep left and right at 0 and Cols ranges keep top and bottom at 0, so these
		/// fields only mean something for the axis the range type constrains.
		/// </summary>
		protected UInt32	left;     // a.k.a. Col1
        protected UInt32	top;    // a.k.a. Row1
        protected UInt32	right;	 // a.k.a. Col2
        protected UInt32	bottom;  // a.k.a. Row2
		protected RangeType	rangeType;
        protected bool      bValid;

        #region COM Public Members

		// Public properties

        /// <summary>
        ///  Gets left column index of range
        /// </summary>
		public UInt32	Left { get { return left; } }
        /// <summary>
        ///  Gets top row index of range
        /// </summary>
		public UInt32	Top { get { return top; } }
        /// <summary>
        ///  Gets right column index of range
        /// </summary>
		public UInt32	Right { get { return right; } }
        /// <summary>
        ///  Gets bottom row index of range
        /// </summary>
		public UInt32	Bottom { get { return bottom; } }

        /// <summary>
        ///  Gets the range type
        /// </summary>
		public RangeType RangeType { get { return rangeType; } }
        /// <summary>
        ///  Checks if the range is valid
        /// </summary>
		public bool		IsValid { get { return bValid; } }

        /// <summary>
        ///  Gets the width of the range
        /// </summary>
        public UInt32   Width { get { return Right - Left + 1; } }

        /// <summary>
        ///  Gets the height of the range
        /// </summary>
        public UInt32   Height { get { return Bottom - Top + 1; } }

        /// <summary>
        ///   Indicates that this range consists of entire rows
        /// </summary>
        public bool IsRows { get { return rangeType == RangeType.rtRows; } }

        /// <summary>
        ///    Indicate that this range consists of entire colunms
        /// </summary>
        public bool IsCols { get { return rangeType == RangeType.rtCols; } }

        /// <summary>
        ///   Indicates that this range consists of some cells
        /// </summary>
        public bool IsCells { get { return rangeType == RangeType.rtCells; } }

        /// <summary>
        ///   Indicates that this range considered as the whole Table
        /// </summary>
        public bool IsTable { get { return rangeType == RangeType.rtTable; } }

        #endregion COM Public Members

		// Constructors

        /// <summary>
        ///   Default constructor. Creates an invalid range.
        /// </summary>
        public Range()
		{
			// A default range has rangeType at its default enum value and bValid false; only the
			// factory methods set bValid to true.
			left = top = right = bottom = 0;
            bValid = false;
		}

        /// <summary>
        ///  Creates an invalid range.
        /// </summary>
        /// <returns>Invalid range</returns>
        public static Range InvalidRange() { return new Range(); }

        #region Factory Methods
		// Factory methods

        /// <summary>
        ///  Singles out the specified row from the table
        /// </summary>
        /// <param name="row">Index of row to create range from</param>
        /// <returns></returns>
        public static Range	Row(UInt32 row)
		{
			return Rows(row, row);
		}

        /// <summary>
        ///   Creates range from given rows set
        /// </summary>
        /// <param name="from">First index of row</param>
        /// <param name="to">Last index of row</param>
        /// <returns></returns>
        public static Range	Rows(UInt32 from, UInt32 to)
		{
			// The bounds are sorted, so Rows(5, 2) gives top 2 and bottom 5.
			Range range = new Range() {
                rangeType = RangeType.rtRows,
                top = Math.Min(from, to),
                bottom = Math.Max(from, to)
            };
            // Columns are unconstrained for a Rows range, and IsCellInRange ignores left and right
            // for it; Width here is always 1.
            range.left = range.right = 0;
            range.bValid = true;
            return range;
		}

        /// <summary>
        ///  Singles out the specified column from the table
        /// </summary>
        /// <param name="col">Index of column to create range from</param>
        /// <returns></returns>
        public static Range	Col(UInt32 col)
		{
			return Cols(col, col);
		}

        /// <summary>
        ///   Creates range from given colum set
        /// </summary>
        /// <param name="from">First index of colum</param>
        /// <param name="to">Last index of colum</param>
        /// <returns></returns>
        public static Range	Cols(UInt32 from, UInt32 to)
		{
			Range range = new Range() {
                rangeType = RangeType.rtCols,
                left = Math.Min(from, to),
                right = Math.Max(from, to)
            };
            // Rows are unconstrained for a Cols range, and IsCellInRange ignores top and bottom
            // for it; Height here is always 1.
            range.top = range.bottom = 0;
            range.bValid = true;
            return range;
		}

        /// <summary>
        ///  Creates a range of the cell identified by the given indices.
        /// </summary>
        /// <param name="nRow">Row index</param>
        /// <param name="nCol">Colum index</param>
        /// <returns></returns>
        public static Range	Cell(UInt32 nRow, UInt32 nCol)
		{
			return Cells(nRow, nCol, nRow, nCol);
		}

        /// <summary>
        ///  Creates a range of cells included of cells by given corner indices.
        /// </summary>
        /// <param name="row1">Index of row of the first corner</param>
        /// <param name="col1">Index of colum of the first corner</param>
        /// <param name="row2">Index of row of the second corner</param>
        /// <param name="col2">Index of colum of the second corner</param>
        /// <returns></returns>
        public static Range	Cells(UInt32 row1, UInt32 col1, UInt32 row2, UInt32 col2)
		{
			// The corners can come in any order, so Cells(4, 7, 1, 2) gives rows 1..4 and columns
			// 2..7.
			return new Range() {
                rangeType = RangeType.rtCells,
                top = Math.Min(row1, row2),
                left = Math.Min(col1, col2),
                bottom = Math.Max(row1, row2),
                right = Math.Max(col1, col2),
                bValid = true
            };
		}

        /// <summary>
        ///  Creates range which corresponds to whole contents of table
        /// </summary>
        /// <returns></returns>
        public static Range Table()
		{
            // All four bounds stay 0; a Table range matches every cell through the IsTable test,
            // not through its coordinates.
            return new Range() {
                bValid = true,
                rangeType = RangeType.rtTable
            };
		}

        /// <summary>
        ///  Creates a range of cells included of cells by given corner indices.
        /// </summary>
        /// <param name="left">Index of the left column</param>
        /// <param name="top">Index of the top row</param>
        /// <param name="right">Index of the right column</param>
        /// <param name="bottom">Index of the bottom row</param>
        /// <returns></returns>
        public static Range	FromLTRB(UInt32 left, UInt32 top, UInt32 right, UInt32 bottom)
		{
			// Cells takes its arguments row first, so left/top are swapped into row/col order
			// here.
			return Cells(top, left, bottom, right);
		}

        #endregion Factory Methods

        #region Class Methods

        /// <summary>
        ///   Gets the first cell of range
        /// </summary>
        /// <param name="row">Index of row</param>
        /// <param name="col">Index of column</param>
        /// <returns></returns>
        public bool GetFirstCell(ref UInt32 row, ref UInt32 col)
        {
            // For a Rows, Cols or Table range this returns the stored zero bounds, so iteration
            // only walks real cells after ExpandRange has turned it into a Cells range.
            if(!IsValid)
                return false;

            row = Top;
            col = Left;

            return true;
        }

        /// <summary>
        ///   Gets the next cell of range
        /// </summary>
        /// <param name="row">Index of row</param>
        /// <param name="col">Index of column</param>
        /// <returns></returns>
        public bool GetNextCell(ref UInt32 row, ref UInt32 col)
        {
            return GetNextCell(ref row, ref col, true);
        }

        /// <summary>
        ///   Gets the next cell of range.
        /// </summary>
        /// <param name="row">Index of the row.</param>
        /// <param name="col">Index of the column</param>
        /// <param name="sortByRow">Specify how it should be sorted.  Indicates if the cells returned from 
        /// the first to the last rows should be sorted by row and then by column.  For all other cases set it
        /// to __false__, the cells will be sorted in column-row order.</param>
        public bool GetNextCell(ref UInt32 row, ref UInt32 col, bool sortByRow)
        {
            if(!IsValid)
                return false;

            if(sortByRow)
            {
                // Row-major order: the column runs Left..Right, then wraps to Left on the next
                // row. For rows 1..2, columns 3..4 the sequence is (1,3) (1,4) (2,3) (2,4).
                if(++col > Right)
                {
                    if(++row > Bottom)
                    {
                        // Both are reset to 0 at the end, so a caller that keeps looping restarts
                        // from (0,0) rather than past the range.
                        row = col = 0;
                        return false;
                    }

                    col = Left;
                }
            }
            else
            {
                // Column-major order: the row runs Top..Bottom, then wraps to Top in the next
                // column.
                if(++row > Bottom)
                {
                    if(++col > Right) {
                        row = col = 0;
                        return false;
                    }

                    row = Top;
                }
            }

            // A cell at (0,0) is reported as "no next cell", because (0,0) is also the end marker
            // set above.
            return row != 0 || col != 0;
        }

        /// <summary>
        ///  Sets new range coordinates and type
        /// </summary>
        /// <param name="firstRow">Index of first row for new range</param>
        /// <param name="firstCol">Index of first column for new range</param>
        /// <param name="rowCount">Index of last row for new range</param>
        /// <param name="colCount">Index of last column for new range</param>
        public void ExpandRange(UInt32 firstRow, UInt32 firstCol, UInt32 rowCount, UInt32 colCount)
        {
            // The rowCount and colCount arguments are stored as the last row and column index, not
            // as counts.
            if(!IsValid)
                return;

			// A Cells range keeps its bounds and only has its type set again; every valid range is
			// a Cells range afterwards.
			switch(rangeType)
            {
			    case   RangeType.rtCols: 
				    top = firstRow;
                    bottom = rowCount;
				    break;

			    case   RangeType.rtRows: 
				    left = firstCol;
                    right = colCount;
				    break;

			    case   RangeType.rtTable: 
				    top = firstRow;
					bottom = rowCount;
				    left = firstCol;
                    right = colCount;
				    break;
		    }

			rangeType = RangeType.rtCells;
        }

        /// <summary>
        ///   Checks if the given cell is inside range
        /// </summary>
        /// <param name="row">Index of the row</param>
        /// <param name="col">Index of the column</param>
        /// <returns></returns>
        public bool IsCellInRange(UInt32 row, UInt32 col)
        {
            if(!IsValid)
                return false;

            // Cols ranges skip the row test and Rows ranges skip the column test; && binds tighter
            // than ||, so IsTable alone is enough to match.
            return (this.IsCols || (Top <= row && row <= Bottom)) && (IsRows || Left <= col && col <= Right) 
                   || this.IsTable;
        }

        /// <summary>
        ///   Expands the range to insert the indicated number of rows.
        /// </summary>
        /// <param name="row">Index of the row</param>
        /// <param name="count">Count of rows</param>
        public void InsertRows(UInt32 row, UInt32 count)
        {
            if(!IsValid)
                return;

            // A range starting at or after the insertion row shifts down; one that only covers it
            // has just its bottom grown. Inserting 2 rows at 3 turns rows 3..5 into 5..7 and rows
            // 1..4 into 1..6.
            if(Top >= row)
                top += count;

            // The sum can overflow UInt32 and wrap without an error, because no checked context is
            // used.
            if(Bottom >= row)
                bottom += count;
        }

        /// <summary>
        ///   Expands the range to insert the indicated number of columns.
        /// </summary>
        /// <param name="col">Index of the column</param>
        /// <param name="count">Count of columns</param>
        public void InsertCols(UInt32 col, UInt32 count)
        {
            if(!IsValid)
                return;

            if(Left >= col)
                left += count;

            if(Right >= col)
                right += count;
        }

        /// <summary>
        ///  Computes an intersection with another range and returns the result.
        /// </summary>
        /// <param name="range">Range to intersect with</param>
        /// <returns></returns>
        public Range IntersectRange(Range range)
        {
            return IntersectRange(this, range);
        }

        /// <summary>
        ///  Computes an intersection of two ranges.
        /// </summary>
        /// <param name="r1">First range</param>
        /// <param name="r2">Second range</param>
        /// <returns></returns>
        public static Range	IntersectRange(Range r1, Range r2)
        {
            // An invalid input always gives an invalid result, even when intersected with Table.
            if(!r1.IsValid || !r2.IsValid)
                return InvalidRange();

            Range result = new Range();

            if(r1.IsTable || r2.IsTable)
            {
                // Intersecting with Table gives a copy of the other range, or Table itself when
                // both are Table.
                result = (Range)((r1.IsTable ? r2 : r1).Clone());
                result.bValid = true;
            }
            else if(r1.IsRows && r2.IsCols || r1.IsCols && r2.IsRows)
            {
                // Rows crossing Cols gives the block where they meet: the columns from the Cols
                // range and the rows from the Rows range.
                result.left = (r1.IsCols ? r1 : r2).Left;
                result.right = (r1.IsCols ? r1 : r2).Right;

                result.top = (r1.IsCols ? r2 : r1).Top;
                result.bottom = (r1.IsCols ? r2 : r1).Bottom;

                result.rangeType = RangeType.rtCells;
                result.bValid = true;
            }
            else if(r1.IsCols || r2.IsCols)
            {
                // One side is Cols and the other is Cells here; the columns are clipped and the
                // rows and type come from the Cells side.
                result.left = Math.Max(r1.Left, r2.Left);
                result.right = Math.Min(r1.Right, r2.Right);

                result.top = (r1.IsCols ? r2 : r1).Top;
                result.bottom = (r1.IsCols ? r2 : r1).Bottom;

                result.rangeType = (r1.IsCols ? r2 : r1).RangeType;
                // A result with no overlapping columns still has its coordinates set but is marked
                // invalid.
                result.bValid = result.Left <= result.Right;
            }
            else if(r1.IsRows || r2.IsRows)
            {
                // One side is Rows and the other is Cells; the rows are clipped and the columns
                // and type come from the Cells side.
                result.left = (r1.IsRows ? r2 : r1).Left;
                result.right = (r1.IsRows ? r2 : r1).Right;

                result.top = Math.Max(r2.Top, r1.Top);
                result.bottom = Math.Min(r2.Bottom, r1.Bottom);

                result.rangeType = (r1.IsRows ? r2 : r1).RangeType;
                result.bValid = result.Top <= result.Bottom;
            }
            else
            {
                // Either both ranges are Rows or both are Cells. rangeType is never set here, so
                // the result keeps the default of a new Range.
                result.left = Math.Max(r1.Left, r2.Left);
                result.right = Math.Min(r1.Right, r2.Right);

                result.top = Math.Max(r1.Top, r2.Top);
                result.bottom = Math.Min(r1.Bottom, r2.Bottom);

                result.bValid = result.Left <= result.Right && result.Top <= result.Bottom;
            }

            return result;
        }

        /// <summary>
        ///  Computes a union of this range and another one passed as a parameter
        /// </summary>
        /// <param name="range">Second range</param>
        /// <returns></returns>
        public Range UnionRange(Range range)
        {
            return UnionRange(this, range);
        }

        /// <summary>
        ///  Computes a union of tow ranges
        /// </summary>
        /// <param name="r1">First range</param>
        /// <param name="r2">Second range</param>
        /// <returns></returns>
        public static Range	UnionRange(Range r1, Range r2)
		{
			if(!r1.IsValid || !r2.IsValid)
				return InvalidRange();

			Range result = new Range();

			// Rows joined with Cols cannot be described as a band of either kind, so it widens to
			// the whole table.
			if(r1.IsTable || r2.IsTable || r1.IsCols && r2.IsRows || r1.IsRows && r2.IsCols)
			{
				result = Table();
			}
			else if(r1.IsCols || r2.IsCols)
			{
				// Cols joined with Cells keeps only the column span; the Cells rows are dropped
				// because a Cols range covers every row.
				result = Cols(Math.Min(r1.Left, r2.Left), Math.Max(r1.Right, r2.Right));
			}
			else if(r1.IsRows || r2.IsRows)
			{
				result = Rows(Math.Min(r1.Top, r2.Top), Math.Max(r1.Bottom, r2.Bottom));
			} 
			else
			{
				// The result is the bounding box of both ranges, so it can include cells in
				// neither; (1,1)-(1,1) with (3,3)-(3,3) gives (1,1)-(3,3).
				result = Cells(Math.Min(r1.Top, r2.Top), Math.Min(r1.Left, r2.Left), Math.Max(r1.Bottom, r2.Bottom), Math.Max(r1.Right, r2.Right));
			}

			return result;
		}

        #endregion Class Methods

        /// <summary>
        /// Compares the two ranges.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
		{
			// A null or non-Range argument makes the cast throw; the empty catch turns that into
			// false.
			bool isEqual = false;
            try
            {
                Range other = (Range)obj;
                // bValid is not compared, so an invalid range can equal a valid one with the same
                // bounds and type.
                if (other.Left == this.Left &&
                    other.Top == this.Top &&
                    other.Right == this.Right &&
                    other.Bottom == this.Bottom &&
                    other.RangeType == this.RangeType)
                {
                    isEqual = true;
                }
            }
            catch { }
            return isEqual;
		}

        /// <summary>
        /// Gets hash code of range
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
		{
			// RangeType is left out of the hash, which still holds with Equals because equal
			// ranges have equal bounds.
			return (this.Left.ToString() + "," + this.Top.ToString() + "," + this.Right.ToString() + "," + this.Bottom.ToString()).GetHashCode();
		}

        /// <summary>
        /// Creates a range with the same value as existing instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
		{
			// NOTE: a derived class may not be fully cloned by this function.
			Range copy = Range.FromLTRB(this.Left, this.Top, this.Right, this.Bottom);
			// FromLTRB builds a Cells range marked valid, so the type and validity are copied over
			// afterwards.
			copy.rangeType = this.RangeType;
			copy.bValid = this.bValid;
			return copy;
		}

        /// <summary>
        /// Returns range as human-readable string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
		{
			// The text is "R{top}C{left}:R{bottom}C{right}", for example R1C2:R3C4; an invalid
			// range gives an empty string.
			string text = "R" + this.Top.ToString()
							 + "C" + this.Left.ToString()
							 + ":R" + this.Bottom.ToString()
							 + "C" + this.Right.ToString();
			if(this.IsValid)
				return text;
			return "";
		}

        #region ISerializable Members

        /// <summary>
        /// Serialization special constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected  Range(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the names written in GetObjectData, or deserialization throws.
            left = (UInt32)info.GetValue("Range_LEFT", typeof(UInt32));
            top = (UInt32)info.GetValue("Range_TOP", typeof(UInt32));
            right = (UInt32)info.GetValue("Range_RIGHT", typeof(UInt32));
            bottom = (UInt32)info.GetValue("Range_BOTTOM", typeof(UInt32));
            bValid = (bool)info.GetValue("Range_Valid", typeof(bool));
            rangeType = (RangeType)info.GetValue("Range_TYPE", typeof(RangeType));
        }

        /// <summary>
        /// Implementation of ISerializable interface
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter =true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Range_LEFT", Left);
            info.AddValue("Range_TOP", Top);
            info.AddValue("Range_RIGHT", Right);
            info.AddValue("Range_BOTTOM", Bottom);
            info.AddValue("Range_Valid", bValid);
            // The type is passed as well so the enum is read back as RangeType.
            info.AddValue("Range_TYPE", RangeType, typeof(RangeType));
        }

        #endregion
    } // class Range
}   // namespace Cyrodor.Grid
