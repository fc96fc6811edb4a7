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
  /// The OGPen class encapsulates Pen objects.
  /// Once given values you can not change them.
  /// If you want to change the pen you will have to create a new one.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PenConverter))]
  [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
  public class OGPen : ICloneable, ISerializable
  {
    #region Data members
    private byte dashStyle = 0;
    private byte weight = 1;
    private Color borderColor = SystemColors.WindowFrame;
    #endregion Data members

    #region Public properties
    /// <summary>
    /// Gets the pen weight
    /// </summary>
    [Browsable(true)]
    [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
    [Category("OGPen")]
    public byte Weight
    {
      get { return weight; }
      set
      {
        if (value > 255)
          return;
        weight = value;
        // A weight above 1 turns a None pen into Solid, so a thick pen is always drawn.
        if (weight > 1 && DashStyle == BorderDashStyle.None)
          DashStyle = BorderDashStyle.Solid;
      }
    }

    /// <summary>
    /// Gets the border color.
    /// </summary>
    [Browsable(true)]
    [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
    [Category("OGPen")]
    public Color BorderColor
    {
      get { return borderColor; }
      set
      {
        borderColor = value;
        // Setting any color turns a None pen into Solid. Because the style constructor sets the
        // dash style before the color, passing None still ends up Solid; a copy sets it last.
        if (DashStyle == BorderDashStyle.None)
          DashStyle = BorderDashStyle.Solid;
      }
    }

    /// <summary>
    /// Gets the pen dash style
    /// </summary>
    [Browsable(true)]
    [EditorAttribute(typeof(BorderDashStyleEditor), typeof(UITypeEditor))]
    [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
    [Category("OGPen")]
    public BorderDashStyle DashStyle
    {
      get
      {
        switch (dashStyle)
        {
          // Stored codes 0 to 5 map to the six dash styles, and any other byte reads back as None.
          case 0: return BorderDashStyle.None;
          case 1: return BorderDashStyle.Solid;
          case 2: return BorderDashStyle.Dash;
          case 3: return BorderDashStyle.Dot;
          case 4: return BorderDashStyle.DashDot;
          case 5: return BorderDashStyle.DashDotDot;
        }
        return BorderDashStyle.None;

      }
      set
      {
        switch (value)
        {
          case BorderDashStyle.None: dashStyle = 0; break;
          case BorderDashStyle.Solid: dashStyle = 1; break;
          case BorderDashStyle.Dash: dashStyle = 2; break;
          case BorderDashStyle.Dot: dashStyle = 3; break;
          case BorderDashStyle.DashDot: dashStyle = 4; break;
          case BorderDashStyle.DashDotDot: dashStyle = 5; break;
          // Unknown enum values are stored as None.
          default: dashStyle = 0; break;
        }
      }
    }
    #endregion Public properties

    /// <summary> Returns a string that describes this Pen object</summary>
    /// <remarks>
    /// This property is used internally for 
    /// walking the pens list and copying the pens
    /// from one grid to another grid.
    /// It can also be used externally for similar purposes.
    /// </remarks>
    [Browsable(false)]
    public string Description
    {
      get
      {
        // A None pen is described by its style alone. Other pens give "style|color|weight", for
        // example "Solid|<color>|2".
        string desc = DashStyle.ToString();
        if (DashStyle == BorderDashStyle.None)
          return desc;

        TypeConverter colorConverter = TypeDescriptor.GetConverter(typeof(Color));
        desc += "|" + colorConverter.ConvertToString(BorderColor);
        desc += "|" + Weight.ToString();

        return desc;
      }
    }

    #region Constructor
    /// <summary>
    /// Construct a default pen object.
    /// </summary>
    public OGPen()
    {
    }

    /// <summary>
    /// Construct a pen object based upon an existing pen.
    /// </summary>
    /// <param name="pen">The pen to copy.</param>
    public OGPen(OGPen pen)
    {
      BorderColor = pen.BorderColor;
      Weight = pen.Weight;
      DashStyle = pen.DashStyle;
    }

    /// <summary>
    /// Construct a pen given the pen style, color and border width.
    /// </summary>
    /// <param name="style">Dash style.</param>
    /// <param name="color">Border color.</param>
    /// <param name="weight">Border width.</param>
    public OGPen(BorderDashStyle style, Color color, byte weight)
    {
      DashStyle = style;
      BorderColor = color;
      Weight = weight;
    }
    #endregion Constructor

    /// <summary>
    ///  Makes a pen whose dash style is None.
    /// </summary>
    /// <returns>The blank pen.</returns>
    public static OGPen OGBlankPen()
    {
      OGPen pen = new OGPen();
      // None is set after construction, so no color setter runs afterwards to promote it to Solid.
      pen.DashStyle = BorderDashStyle.None;
      return pen;
    }

    /// <summary>
    /// Solid pen with a given color and weight.
    /// </summary>
    /// <param name="color">Border color.</param>
    /// <param name="weight">Border width.</param>
    /// <returns>The solid pen.</returns>
    public static OGPen OGSolidPen(Color color, byte weight)
    {
      OGPen pen = new OGPen();
      pen.DashStyle = BorderDashStyle.Solid;
      pen.BorderColor = color;
      pen.Weight = weight;
      return pen;
    }

    #region Public methods
    public override bool Equals(object obj)
    {
      bool isEqual = false;
      try
      {
        // A cast failure, or a null obj, throws here and the empty catch turns it into false.
        OGPen compPen = (OGPen)(obj);
        if ((compPen.DashStyle == DashStyle) &&
              (compPen.BorderColor == BorderColor) &&
              (compPen.Weight == Weight)
            )
          isEqual = true;
      }
      catch { }
      return isEqual;
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>The hash code for this instance.</returns>
    public override int GetHashCode()
    {
      // The hash uses the same three values that Equals compares, so equal pens get equal pen
      // keys.
      return DashStyle.GetHashCode() ^ BorderColor.GetHashCode() ^ Weight;
    }

    public int GetPenKey()
    {
      return GetHashCode();
    }
    /// <summary>
    /// Makes a GDI+ Pen.
    /// </summary>
    /// <returns>GDI+ Pen.</returns>
    public Pen MakeGdiPlusPen()
    {
      // For None no case below applies, so the pen keeps the default dash style of the drawing
      // Pen. The caller must dispose the returned pen.
      Pen pen = new Pen(BorderColor, Weight);
      switch (DashStyle)
      {
        case BorderDashStyle.Solid: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
        case BorderDashStyle.Dash: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
        case BorderDashStyle.Dot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
        case BorderDashStyle.DashDot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
        case BorderDashStyle.DashDotDot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
      }
      return pen;
    }
    #endregion Public methods

    #region Serialization
    /// <summary>
    /// Initializes a new instance of the OGPen class.
    /// </summary>
    protected OGPen(SerializationInfo info, StreamingContext context)
    {
      // When the stored style is None, the method returns before the color setter runs, so None
      // survives the round trip.
      DashStyle = (BorderDashStyle)info.GetValue("OGPen_DashStyle", typeof(BorderDashStyle));
      if (DashStyle == BorderDashStyle.None)  // no color or width is stored.
        return;
      BorderColor = (Color)info.GetValue("OGPen_Color", typeof(Color));
      Weight = (byte)info.GetValue("OGPen_Weight", typeof(byte));
    }

    /// <summary>
    /// Populates a SerializationInfo with the data needed to serialize the target object.
    /// </summary>
    /// <param name="info">Data to populate.</param>
    /// <param name="context">Streaming context.</param>
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The dash style comes first, because the restoring constructor reads it to decide whether a
      // color and weight follow.
      info.AddValue("OGPen_DashStyle", DashStyle);
      if (DashStyle == BorderDashStyle.None) // no color or width is stored.
        return;

      info.AddValue("OGPen_Color", BorderColor);
      info.AddValue("OGPen_Weight", Weight);
    }
    #endregion Serialization
    #region ICloneable Members
    /// <summary>
    /// Create a copy of the object
    /// </summary>
    /// <returns>The copy.</returns>
    public object Clone()
    {
      return new OGPen(this);
    }
    #endregion
    #region Overrides
    public override string ToString()
    {
      return DashStyle.ToString();
    }
    #endregion Overrides
  }
}
