using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cyrodor.Grid
{
	/// <summary>
	/// A CellBorders object encapsulates borders (pens) for all four borders of a cells.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(CellBordersConverter))]
	public class CellBorders : ICloneable
	{
		#region Data members

		private OGPen		left;
		private OGPen		top;
		private OGPen		right;
		private OGPen		bottom;
		#endregion Data members

		#region Properties
		/// <summary>
		/// Left border pen.
		/// </summary>
		public OGPen Left
		{
			get{ return left;}
		}

		/// <summary>
		/// Top border pen.
		/// </summary>
		public OGPen Top
		{
			get{ return top;}
		}

		/// <summary>
		/// Right border pen.
		/// </summary>
		public OGPen Right
		{
			get{ return right;}
		}

		/// <summary>
		/// Bottom border pen.
		/// </summary>
		public OGPen Bottom
		{
			get{ return bottom;}
		}
		#endregion Properties

		#region Constructor
		/// <summary>
		/// Constructs a CellBorders object.
		/// </summary>
		public CellBorders()
		{
			left   = new OGPen(BorderDashStyle.Dot,SystemColors.WindowFrame,1);
			top    = new OGPen(BorderDashStyle.Dot,SystemColors.WindowFrame,1);
			right  = new OGPen(BorderDashStyle.Dot,SystemColors.WindowFrame,1);
			bottom = new OGPen(BorderDashStyle.Dot,SystemColors.WindowFrame,1);
		}

		/// <summary>
		/// Constructs a CellBorders object.
		/// </summary>
		/// <param name="pn">Borders pen.</param>
		public CellBorders(OGPen pn)
		{
			// All four sides hold the same pen instance.
			left   = pn;
			top    = pn;
			right  = pn;
			bottom = pn;
		}
		/// <summary>
		/// Constructs a CellBorders object.
		/// </summary>
		/// <param name="LeftRight">Left and right borders pen.</param>
		/// <param name="TopBottom">Top and bottom border pen.</param>
		public CellBorders(OGPen LeftRight,OGPen TopBottom)
		{
			// Each pair of opposite sides shares one pen instance.
			left   = right  = LeftRight;
			top    = bottom = TopBottom;
		}

		/// <summary>
		/// Constructs a CellBorders object.
		/// </summary>
		/// <param name="l">Left border pen.</param>
		/// <param name="t">Top border pen.</param>
		/// <param name="r">Right border pen.</param>
		/// <param name="b">Bottom border pen.</param>
		public CellBorders(OGPen l,OGPen t,OGPen r,OGPen b)
		{
			top    = t;
			bottom = b;
			left   = l;
			right  = r;
		}
		#endregion Constructor

		/// <summary>
		/// Are All Borders same.
		/// </summary>
		/// <returns>true if the same,false otherwise.</returns>
		public bool IsAllBordersSame()
		{
			// Equality is transitive here: top = bottom, left = right and top = right together
			// make all four sides equal.
			return top.Equals(bottom) && left.Equals(right) && top.Equals(right);
		}

		#region Overrides
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// XOR of the four pen hashes, so pens on opposite sides cancel out. A CellBorders
			// built from one pen for all four sides always hashes to 0, since x ^ x ^ x ^ x = 0.
			return Left.GetHashCode() ^ Top.GetHashCode() ^ Right.GetHashCode() ^ Bottom.GetHashCode();
		}
		/// <summary>
		/// Determines whether the specified System.Object is equal to the current System.Object.
		/// </summary>
		/// <param name="obj">The System.Object to compare with the current System.Object. </param>
		/// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			// check for out of scope.
			if( (obj == null) || (this.GetType() != obj.GetType()) )
				return false;

			CellBorders other = (CellBorders)obj;
			// These are reference comparisons on OGPen, so each side must hold the very same pen
			// instance. Equal-valued but distinct pens do not match here.
			if((other.Top == Top) && (other.Bottom == Bottom) && (other.Left == Left) && (other.Right == Right))
				return true;
			return false;
		}
		#endregion Overrides

		/// <summary>
		/// Copies a CellBorders object; the pens are shared.
		/// </summary>
		/// <returns>The copy.</returns>
		public Object Clone()
		{
			// The default constructor first creates four dotted pens, and the copy then replaces
			// them. The result shares its pens with this object instead of copying them.
			CellBorders cb = new CellBorders();
			cb.top    = top;
			cb.bottom = bottom;
			cb.left   = left;
			cb.right  = right;
			return cb; 
		}
	
		public override string ToString()
		{
			// A fixed text, the same for every instance whatever its pens.
			return "Cyrodor.CellBorders";
		}

	}
}
