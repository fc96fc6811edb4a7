using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Cyrodor.Grid
{
	[ComVisible(false)]
	public class HatchStyleEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			if(e.Value is HatchStyle)
			{
				Brush brush;
				HatchStyle hStyle = (HatchStyle)e.Value;
				if(hStyle == HatchStyle.None)
                    brush = new SolidBrush(SystemColors.Window);
				else
                    brush = new HatchBrush((System.Drawing.Drawing2D.HatchStyle)(hStyle - 1), SystemColors.WindowText, SystemColors.Window);
				e.Graphics.FillRectangle(brush, e.Bounds);
				
				// Brushes created here are disposed after painting; the one-line preview paints on
				// every property grid refresh.
				brush.Dispose();
			}
		}
	}

	[ComVisible(false)]
	public class CellBordersConverter : ExpandableObjectConverter
	{
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
			object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(
				(CellBorders)value, attributes);
			// Sides are shown in Left, Top, Right, Bottom order instead of alphabetical order.
			string[] propOrder = {"Left", "Top", "Right", "Bottom"};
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

		// The text is the four pens' texts, as PenConverter writes them, in Left, Top, Right,
		// Bottom order and separated by "; ". ToString gives a fixed text for every instance.
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string) && value is CellBorders)
			{
				CellBorders borders = (CellBorders)value;
				TypeConverter penConv = TypeDescriptor.GetConverter(typeof(OGPen));
				return penConv.ConvertToString(borders.Left) + "; " + penConv.ConvertToString(borders.Top) + "; "
					+ penConv.ConvertToString(borders.Right) + "; " + penConv.ConvertToString(borders.Bottom);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if(text == null)
				return base.ConvertFrom(context, culture, value);

			// Each pen text starts with a dash style name, while a color written with ';' as the
			// list separator has a digit after it, so only a ';' before a letter separates pens.
			string[] fields = Regex.Split(text.Trim(), @";\s*(?=[A-Za-z])");
			if(fields.Length != 4)
				throw new FormatException("\"" + text + "\" is not a valid set of cell borders; the expected form is <left pen>; <top pen>; <right pen>; <bottom pen>, each pen as None or <dash style>|<color>|<weight>.");

			// A malformed pen is refused by PenConverter's own error.
			TypeConverter penConv = TypeDescriptor.GetConverter(typeof(OGPen));
			return new CellBorders((OGPen)penConv.ConvertFromString(fields[0]), (OGPen)penConv.ConvertFromString(fields[1]),
				(OGPen)penConv.ConvertFromString(fields[2]), (OGPen)penConv.ConvertFromString(fields[3]));
		}

		#endregion Text conversion
	}
}
