using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Cyrodor.Grid
{
	/// <summary>
	/// The OGBrush class encapsulates brush objects. Once given values you can
	/// not change them. If you want to change the brush you will have to create a new one.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(BrushConverter))]
	[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
	public class OGBrush : ICloneable, ISerializable
	{
		#region Data members
		protected BrushStyle		style  = BrushStyle.Solid;
		protected Color				foreColor = SystemColors.WindowText;
		protected Color				backColor = SystemColors.Window;
		protected HatchStyle		hatch;
		#endregion Data members

		#region Properties
		/// <summary>
		/// Brush style - (Hollow,Solid,Hatched).
		/// </summary>
		[Browsable(true)]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGBrush")]
		public BrushStyle Style
		{
			get{ return style;}
		}

		/// <summary>
		/// Gets the brush foreground color.
		/// </summary>
		[Browsable(true)]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGBrush")]
		public Color ForeColor
		{
			get{ return foreColor;}
		}

		/// <summary>
		/// Gets the brush background color.
		/// </summary>
		[Browsable(true)]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGBrush")]
		public Color BackColor
		{
			get{ return backColor;}
		}

		/// <summary>
		/// Gets the brush hatch style.
		/// </summary>
		[Browsable(true)]
		[EditorAttribute(typeof(HatchStyleEditor), typeof(UITypeEditor))]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGBrush")]
		public HatchStyle Hatch
		{
			get{ return hatch;}
		}

		/// <summary> Returns a string that describes this Brush object. </summary>
		/// <remarks>
		/// This property is used internally for 
		/// walking the brush list and copying the brushes
		/// from one grid to another grid.
		/// It can also be used externally for similar purposes.
		/// </remarks>
		[Browsable(false)]
		public string Description
		{
			get
			{
				// Any style other than Hatched or Solid is described as "Hollow".
				string desc = "Hollow";
				switch (Style)
				{
					case BrushStyle.Hatched:
						TypeConverter hsConv = TypeDescriptor.GetConverter(typeof(HatchStyle));
						// The format is "Hatched,<hatch>,<back>,<fore>", while a solid brush gives
						// "Solid,<back>".
						desc = "Hatched," + hsConv.ConvertToString(hatch);
						desc += "," + ColorUtils.Color2String(BackColor);
						desc += "," + ColorUtils.Color2String(ForeColor);
						break;
					case BrushStyle.Solid:
						desc = "Solid,"+ColorUtils.Color2String(BackColor);
						break;
				}
				return desc;
			}
		}
		#endregion Properties

		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public OGBrush()
		{
		}
		/// <summary>
		/// Use this version of the constructor to make a copy the OGBrush object passed in the constuctor
		/// </summary>
		/// <param name="brush">The brush to copy.</param>
		public OGBrush(OGBrush brush)
		{
			style   = brush.style;
			hatch   = brush.hatch;
			foreColor = brush.foreColor;
			backColor = brush.backColor;
		}
		#endregion Constructor

		#region Static methods
		/// <summary>
		///  Makes an OGBrush which will be hollow when used for drawing.
		/// </summary>
		/// <returns>OGBrush</returns>
		public static OGBrush OGHollowBrush()
		{
			OGBrush br = new OGBrush();
			// A hollow brush keeps the default fore and back colors, and these still take part in
			// Equals and the hash.
			br.style  = BrushStyle.Hollow;
			return br;
		}
		/// <summary>
		///  Makes a solid OGBrush with the given color.
		/// </summary>
		/// <param name="color">Fill color.</param>
		/// <returns>OGBrush</returns>
		public static OGBrush OGSolidBrush(Color color)
		{
			OGBrush br = new OGBrush();
			br.style  = BrushStyle.Solid;
			// Only the back color is set. The fore color stays at its default and the hatch stays
			// at zero.
			br.backColor = color;
			return br;
		}
		/// <summary>
		/// Returns a hatch OGBrush with the default background color.
		/// </summary>
		/// <param name="color">Hatch color.</param>
		/// <param name="hatchStyle">Hatch style.</param>
		/// <returns>OGBrush</returns>
		public static OGBrush OGHatchedBrush(Color color, HatchStyle hatchStyle)
		{
			OGBrush br = new OGBrush();
			br.style     = BrushStyle.Hatched;
			br.foreColor   = color;
			br.hatch     = hatchStyle;
			return br;
		}
		
		/// <summary>
		/// Returns a hatch OGBrush with the given fore and back colors.
		/// </summary>
		/// <param name="fColor">Hatch color.</param>
		/// <param name="bColor">Background color.</param>
		/// <param name="hatchStyle">Hatch style.</param>
		/// <returns>OGBrush</returns>
		public static OGBrush OGHatchedBrush(Color fColor, Color bColor, HatchStyle hatchStyle)
		{
			OGBrush br = OGHatchedBrush(fColor,hatchStyle);
			// This replaces the default Window back color set by the two-argument overload.
			br.backColor = bColor;
			return br;
		}
		#endregion Static methods

		#region Public methods
		/// <summary>
		/// Makes a GDI+ Brush object based on the encepsulated brush.
		/// Caller is responsible to dispose the brush.
		/// </summary>
		/// <returns>Brush</returns>
		public Brush MakeGdiPlusBrush()
		{
			// Hollow brushes produce no drawing brush, so callers must check for null before
			// filling or disposing.
			if( Style == BrushStyle.Hollow) return null;
		
			// A solid brush, or a hatched one with no hatch, fills with the back color, not the
			// fore color.
			if(Style == BrushStyle.Solid || hatch == HatchStyle.None)
				return new SolidBrush(BackColor);

			// This cast converts the library's own HatchStyle to the drawing one by shifting its
			// numeric value down by one. For example, library value 1 becomes drawing value 0.
			return new HatchBrush((System.Drawing.Drawing2D.HatchStyle)((int)hatch-1),ForeColor,BackColor);
		}

		/// <summary>
		/// The key is the hash code, so brushes that are equal by value share a key.
		/// </summary>
		public int GetBrushKey()
		{
			return GetHashCode();
		}
 
		/// <summary>
		/// Determines whether the specified System.Object is equal to the current OGBrush object.
		/// </summary>
		/// <param name="obj">The System.Object to compare with the current System.Object. </param>
		/// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			bool isEqual = false;
			try
			{
				// If obj is not an OGBrush, this cast throws and the empty catch turns that into
				// false. A null obj also gives false.
				OGBrush compBrush = (OGBrush) obj;
				if  (compBrush != null && 
					 compBrush.BackColor == BackColor &&
					 compBrush.ForeColor == ForeColor &&
					 compBrush.Hatch == Hatch &&
					 compBrush.Style == Style
					 )  
					isEqual = true;
			}
			catch{}
			return isEqual;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// The hash uses the same four fields that Equals compares, so equal brushes get equal
			// hashes and equal brush keys.
			return Style.GetHashCode() ^ Hatch.GetHashCode() ^ ForeColor.GetHashCode() ^ BackColor.GetHashCode();
		}
		#endregion Public methods

		#region Serialization
		/// <summary>
		/// Initializes a new instance of the OGBrush class.
		/// </summary>
		/// <param name="info">Serialized data.</param>
		/// <param name="context">Streaming context.</param>
		protected OGBrush(SerializationInfo info, StreamingContext context)
		{
			// This reads only the keys GetObjectData wrote for the stored style. Fields that were
			// not stored keep their declared defaults, for example the fore color of a solid
			// brush.
			style  = (BrushStyle)info.GetValue("OGBrush_Style",typeof(BrushStyle));
			if(Style == BrushStyle.Hollow) return;

			// Brush is solid or hatched; a solid brush stores only its back color.
			backColor = (Color)info.GetValue("OGBrush_BackColor",typeof(Color));
			if(Style == BrushStyle.Solid) return;

			// If we get here we are a hatched brush
			foreColor = (Color)info.GetValue("OGBrush_ForeColor",typeof(Color));
			hatch  = (HatchStyle)info.GetValue("OGBrush_Hatch",typeof(HatchStyle));
		}

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">Data to populate.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The style must be written first, because the restoring constructor reads it to
			// decide which other keys exist.
			info.AddValue("OGBrush_Style", Style);
			if( Style == BrushStyle.Hollow) return;

			info.AddValue("OGBrush_BackColor",BackColor);
			if( Style == BrushStyle.Solid) return; // only serialize back ground color for solid fill brush
			info.AddValue("OGBrush_ForeColor",ForeColor);
			info.AddValue("OGBrush_Hatch", Hatch);
		}
		#endregion Serialization
		
		#region ICloneable Members
		/// <summary>
		/// Create a copy of the object
		/// </summary>
		/// <returns>The copy.</returns>
		public object Clone()
		{
			return new OGBrush(this);
		}
		#endregion

		#region Overrides
		/// <summary>
		/// This call has been overloaded from System::Object.  
		/// Called when using Debug.WriteLine(obj), for example.
		/// </summary>
		/// <returns>Brush description</returns>
		public override string ToString()
		{
			// A hollow brush gives an empty string. A hatched one lists only hatch and fore color,
			// so it differs from Description.
			string s="";
			switch (Style)
			{
				case BrushStyle.Hatched:
					TypeConverter hsConv = TypeDescriptor.GetConverter(typeof(HatchStyle));
					s =hsConv.ConvertToString(hatch);
					s += "," + ColorUtils.Color2String(ForeColor);
					break;
				case BrushStyle.Solid:
					s += "Solid,"+ColorUtils.Color2String(BackColor);
					break;
			}
			return s;
		}
		#endregion Overrides
	}
}
