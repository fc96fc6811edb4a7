/*
 * Lets a property grid edit an OGPen as expandable DashStyle, BorderColor and Weight
 * sub-properties or as one line of text, and paints a sample of each BorderDashStyle value.
 * ConvertTo writes the pen's Description. ConvertFrom splits on '|', checks the dash style first,
 * then reads the color through ColorUtils and the weight as a byte, wrapping each failure in a
 * FormatException with FormatMessage's text. BorderDashStyleEditor draws with
 * StyleInfo.ConvertDashStyle, so its preview follows that mapping.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	[ComVisible(false)]
	public class PenConverter : ExpandableObjectConverter
	{
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
			object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(
				(OGPen)value, attributes);
			string[] propOrder = {"DashStyle", "BorderColor", "Weight"};
			return properties.Sort(propOrder);
		}

		#region Text conversion

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(string))
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(string))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		// The text is the pen's Description: "None", or "<dash style>|<color>|<weight>". ToString
		// gives the dash style alone, so it cannot be read back to an equal pen.
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string) && value is OGPen)
				return ((OGPen)value).Description;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if(text == null)
				return base.ConvertFrom(context, culture, value);

			string[] fields = text.Trim().Split('|');
			// Two fields, as in "Solid|Black", or four or more are refused before any field is
			// read.
			if(fields.Length != 1 && fields.Length != 3)
				throw new FormatException(FormatMessage(text));

			BorderDashStyle style;
			try
			{
				style = (BorderDashStyle)TypeDescriptor.GetConverter(typeof(BorderDashStyle)).ConvertFromString(fields[0].Trim());
			}
			catch(Exception e)
			{
				throw new FormatException(FormatMessage(text), e);
			}
			// The enum converter also accepts a number, so a number that names no member is
			// refused here.
			if(!Enum.IsDefined(typeof(BorderDashStyle), style))
				throw new FormatException(FormatMessage(text));

			// Only a None pen is described by its style alone.
			if(fields.Length == 1)
			{
				// A lone style other than None is refused. "None|Black|1" is not refused, and it
				// builds a pen from its color and weight.
				if(style != BorderDashStyle.None)
					throw new FormatException(FormatMessage(text));
				return OGPen.OGBlankPen();
			}

			Color color;
			byte weight;
			try
			{
				color = ColorUtils.String2Color(fields[1].Trim());
				// NumberStyles.None takes digits only, so "-1" fails and "256" overflows a byte;
				// both end as a FormatException.
				weight = byte.Parse(fields[2].Trim(), NumberStyles.None, CultureInfo.InvariantCulture);
			}
			catch(Exception e)
			{
				throw new FormatException(FormatMessage(text), e);
			}
			return new OGPen(style, color, weight);
		}

		private static string FormatMessage(string text)
		{
			return "\"" + text + "\" is not a valid pen; the expected form is None or <dash style>|<color>|<weight>, for example Solid|Black|1.";
		}

		#endregion Text conversion
	}

	[ComVisible(false)]
	public class BorderDashStyleEditor: UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			if(e.Value is BorderDashStyle)
			{
				BorderDashStyle style = (BorderDashStyle)e.Value;
				// A None style paints nothing, which leaves the preview box blank.
				if(style == BorderDashStyle.None)
					return;
				Pen pen = new Pen(SystemColors.WindowFrame, 2);
				pen.DashStyle = StyleInfo.ConvertDashStyle(style);
				// The line runs across the vertical middle; for a box 15 high starting at 0,
				// integer division puts it at y 7.
				e.Graphics.DrawLine(pen, new Point(e.Bounds.Left, e.Bounds.Top + e.Bounds.Height / 2), new Point(e.Bounds.Right, e.Bounds.Top + e.Bounds.Height / 2));
				pen.Dispose();

			}
		}
	}
}
