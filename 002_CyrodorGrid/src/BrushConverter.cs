/*
 * Lets a property grid edit an OGBrush either as expandable sub-properties or as one line of text.
 * GetProperties lists Style, BackColor and ForeColor first. ConvertTo writes the brush's
 * Description. ConvertFrom splits the text into fields, picks a factory from the style word and
 * the field count, and reads colors through ParseColor. Each parse failure becomes a
 * FormatException with FormatMessage's text, keeping the underlying exception as inner where there
 * is one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	[ComVisible(false)]
	public class BrushConverter : ExpandableObjectConverter
	{
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
			object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(
				(OGBrush)value, attributes);
			// Sort puts these names first in this order, and any other property follows
			// alphabetically.
			string[] propOrder = {"Style", "BackColor", "ForeColor"};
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

		// The text is the brush's Description: "Hollow", "Solid,<back>" or
		// "Hatched,<hatch>,<back>,<fore>". ToString leaves out the back color of a hatched brush,
		// so it cannot be read back to an equal brush.
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string) && value is OGBrush)
				return ((OGBrush)value).Description;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if(text == null)
				return base.ConvertFrom(context, culture, value);

			// A color written by ColorUtils has ", " (or the list separator and a space) between
			// its components, so only a comma not followed by a space separates the fields.
			string[] fields = Regex.Split(text.Trim(), ",(?! )");
			// For "Solid,255, 0, 0" the split gives "Solid" and "255, 0, 0", two fields, so a
			// solid brush is built.
			for(int i = 0; i < fields.Length; i++)
				fields[i] = fields[i].Trim();

			string style = fields[0];
			// Style words match case-insensitively, but the field count must fit the style
			// exactly, so "Hollow,Red" or "Solid" alone falls through to the final throw.
			if(fields.Length == 1 && string.Compare(style, "Hollow", true, CultureInfo.InvariantCulture) == 0)
				return OGBrush.OGHollowBrush();
			if(fields.Length == 2 && string.Compare(style, "Solid", true, CultureInfo.InvariantCulture) == 0)
				return OGBrush.OGSolidBrush(ParseColor(fields[1], text));
			if(fields.Length == 4 && string.Compare(style, "Hatched", true, CultureInfo.InvariantCulture) == 0)
			{
				HatchStyle hatch;
				try
				{
					hatch = (HatchStyle)TypeDescriptor.GetConverter(typeof(HatchStyle)).ConvertFromString(fields[1]);
				}
				catch(Exception e)
				{
					throw new FormatException(FormatMessage(text), e);
				}
				// The enum converter also accepts a number, so a value that names no member is
				// refused here.
				if(!Enum.IsDefined(typeof(HatchStyle), hatch))
					throw new FormatException(FormatMessage(text));
				// The fourth field, the fore color, is passed before the third field, the back
				// color.
				return OGBrush.OGHatchedBrush(ParseColor(fields[3], text), ParseColor(fields[2], text), hatch);
			}
			// An empty or blank string also ends here, because it splits into one empty field.
			throw new FormatException(FormatMessage(text));
		}

		private static Color ParseColor(string field, string text)
		{
			try
			{
				return ColorUtils.String2Color(field);
			}
			catch(Exception e)
			{
				throw new FormatException(FormatMessage(text), e);
			}
		}

		private static string FormatMessage(string text)
		{
			return "\"" + text + "\" is not a valid brush; the expected form is Hollow, Solid,<back color> or Hatched,<hatch style>,<back color>,<fore color>.";
		}

		#endregion Text conversion
	}
}
