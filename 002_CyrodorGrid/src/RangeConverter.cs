/*
 * Converts Range values to and from text, as for editing a range in a property grid. ConvertFrom
 * trims the text and turns empty text into an invalid range. Any other text is split at the colon
 * into two corners, and ParseCell reads each one as a row and a column. A malformed part throws a
 * FormatException carrying FormatMessage's text. ConvertTo hands Range values to Range.ToString,
 * and every other conversion goes to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Converts a Range to and from the text Range.ToString() writes: "R{top}C{left}:R{bottom}C{right}",
	/// or an empty string for an invalid range.
	/// </summary>
	[ComVisible(false)]
	public class RangeConverter : ExpandableObjectConverter
	{
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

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

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if(text == null)
				return base.ConvertFrom(context, culture, value);

			// The text holds no range type, so a non-empty text always gives a Cells range.
			text = text.Trim();
			if(text.Length == 0)
				return Range.InvalidRange();

			// Exactly one colon is allowed: "R1C1" alone gives one part and "R1C1:R2C2:R3C3" gives
			// three, and both are rejected.
			string[] corners = text.Split(':');
			if(corners.Length != 2)
				throw new FormatException(FormatMessage(text));

			UInt32 top, left, bottom, right;
			ParseCell(corners[0], text, out top, out left);
			ParseCell(corners[1], text, out bottom, out right);
			return Range.Cells(top, left, bottom, right);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Only a Range becomes text here; any other value, or any other target type, goes to
			// the base converter.
			if(destinationType == typeof(string) && value is Range)
				return ((Range)value).ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}

		#region Helpers

		// Reads one "R{row}C{col}" corner.
		private static void ParseCell(string cell, string text, out UInt32 row, out UInt32 col)
		{
			cell = cell.Trim();
			int c = cell.IndexOf('C');
			// c is the first 'C', so c < 2 rejects "RC5", which has no row digits, and
			// NumberStyles.None refuses signs and spaces inside a number. For "R12C7", c = 3, the
			// row is "12" and the column is "7".
			if(cell.Length < 4 || cell[0] != 'R' || c < 2 ||
				!UInt32.TryParse(cell.Substring(1, c - 1), NumberStyles.None, CultureInfo.InvariantCulture, out row) ||
				!UInt32.TryParse(cell.Substring(c + 1), NumberStyles.None, CultureInfo.InvariantCulture, out col))
				throw new FormatException(FormatMessage(text));
		}

		private static string FormatMessage(string text)
		{
			return "\"" + text + "\" is not a valid range; the expected form is R{top}C{left}:R{bottom}C{right}, for example R1C2:R3C4.";
		}

		#endregion Helpers
	}
}
