using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Globalization;

namespace Cyrodor.Grid
{
    /// <summary>
    /// Provides helper methods and shared data for cell styles.
    /// </summary>
    public class StyleInfo
    {
		/// <summary>Default value for <see cref="OGFont.Size"/> that signifies the default font size.</summary>
		public const int OGFONT_DEFAULT_SIZE = 0;

		/// <summary>Default value for <see cref="OGFont.Orientation"/> that signifies the default font orientation.</summary>
		public const int OGFONT_DEFAULT_ORIENTATION = 0;

        /// <summary>Default value for <see cref="OGFont.FaceName"/> that signifies the default font face name.</summary>
		public const string OGFONT_DEFAULT_FACENAME = "";
        
        /// <summary>Get the name of a font face, given an index.</summary>
         public static string GetFaceName(int index)
        {
            // Any index outside the installed families gives an empty name rather than an
            // exception.
            if (index < 0 || index >= installedFonts.Families.GetLength(0))
                return "";
        
            return installedFonts.Families[index].Name;
        }
    
        /// <summary>Get the the index of a font face, given the font face name.</summary>
        public static short GetFaceNameIndex(string faceName)
        {
            // The match is exact and case-sensitive, and the result is a short; -1 means the name
            // was not found.
            for (short i = 0; i < installedFonts.Families.GetLength(0); ++i)
        	{
                if (faceName == installedFonts.Families[i].Name)
        			return i;
        	}
        	return -1;
        }


        /// <summary>Get the BoradStyleDash as DashStyle, given a BorderDashStyle.</summary>
        public static DashStyle ConvertDashStyle(BorderDashStyle style)
        {
            // BorderDashStyle.None and any value not listed map to DashStyle.Custom.
            switch (style)
            {
                case BorderDashStyle.Solid:
                    return DashStyle.Solid;

                case BorderDashStyle.Dash:
                    return DashStyle.Dash;

                case BorderDashStyle.Dot:
                    return DashStyle.Dot;

                case  BorderDashStyle.DashDot:
                    return DashStyle.DashDot;

                case BorderDashStyle.DashDotDot:
                    return DashStyle.DashDotDot;

                default:
                    return DashStyle.Custom;
            }
        }

        /// <summary>Specifies the data type of cell.</summary>
        public static StyleValueType GetStyleValueType(TypeCode typeCode)
        {
            // Only the integer and floating-point codes count as numeric; every other code,
            // DateTime and Boolean included, is typed as a string.
            switch (typeCode)
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return StyleValueType.typeNumeric;
            }

            return StyleValueType.typeString;
        }

        /// <summary>Specifies a true type of value.</summary>
        public static FormatType GetFormatType(TypeCode typeCode)
        {
            switch (typeCode)
            {
                // Unlike GetStyleValueType, DateTime and Boolean get their own format types here.
                case TypeCode.Byte: 
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return FormatType.Numeric;

                case TypeCode.DateTime:
                    return FormatType.DateTime;

                case TypeCode.Boolean:
                    return FormatType.Boolean;
             
                case TypeCode.String:
                default:
                    return FormatType.String;
                    
            }
        }

        /// <summary>Checks whether the value is of numeric type.</summary>
        public static bool IsFormatTypeNumeric(TypeCode typeCode)
        {
            return GetFormatType(typeCode) == FormatType.Numeric;
        }

        /// <summary>Checks whether the value is of date/time type.</summary>
        public static bool IsFormatTypeDateTime(TypeCode typeCode)
        {
            return GetFormatType(typeCode) == FormatType.DateTime;
        }

        /// <summary>Checks whether the value is of string.</summary>
        public static bool IsFormatTypeString(TypeCode typeCode)
        {
            return GetFormatType(typeCode) == FormatType.String;
        }

        /// <summary>Checks whether the value is of boolean type.</summary>
        public static bool IsFormatTypeBoolean(TypeCode typeCode)
        {
            return GetFormatType(typeCode) == FormatType.Boolean;
        }

        /// <summary>Gets the value to use in preview display area.</summary>
        public static object GetFormatPreviewValue(TypeCode typeCode)
        {
            // A boxed int 0 is returned for numbers, DateTime.Now for dates, and the text "False"
            // for booleans.
            if (IsFormatTypeNumeric(typeCode))
                return 0;

            if (IsFormatTypeDateTime(typeCode))
                return DateTime.Now;

            if (IsFormatTypeBoolean(typeCode))
                return bool.FalseString;

            return "Format Preview";
        }

        /// <summary>Gets the culture display name.</summary>
        public static string CultureDisplayName(CultureInfo cultureInfo)
        {
            // Gives "DisplayName - [Name]"; isValidCulture and GetCulture expect text in this
            // shape.
            return cultureInfo.DisplayName + " - [" + cultureInfo.Name + "]";
        }

        /// <summary>Checks whether the culture is valid.</summary>
        public static bool isValidCulture(string culture)
        {
            // The only valid culture is a culture that CultureInfo can recognize in 
            // its GetCultures() list.
            foreach (CultureInfo info in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                // The whole display string is compared, so a bare culture name such as "en-US" is
                // not accepted here.
                if(CultureDisplayName(info) == culture)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Creates the culture, given the culture name.</summary>
        public static CultureInfo GetCulture(string name)
        {
            // A null name throws on IndexOf here.
            if(name == "")
                return CultureInfo.InvariantCulture;

            // Parse the culture out of the [*]
            int cultureStart = name.IndexOf("[") + 1;
            // cultureStart already has 1 added, so a missing "[" gives 0.
            int cultureStop  = name.IndexOf("]", cultureStart);

            if(cultureStart == 0 || cultureStop == -1)
                return CultureInfo.InvariantCulture;

            // Return the culture
            return new CultureInfo(name.Substring(cultureStart, cultureStop - cultureStart));
        }

		//***************************************************************************
        // Bit mask handling
        //***************************************************************************

        /// <summary>Array with values that represent bit flags.</summary>
        public static int[] bitMasks = {  
			0x00000001, 0x00000002, 0x00000004, 0x00000008, 
            0x00000010, 0x00000020, 0x00000040, 0x00000080, 
            0x00000100, 0x00000200, 0x00000400, 0x00000800, 
            0x00001000, 0x00002000, 0x00004000, 0x00008000, 
            0x00010000, 0x00020000, 0x00040000, 0x00080000, 
            0x00100000, 0x00200000, 0x00400000, 0x00800000, 
            0x01000000, 0x02000000, 0x04000000, 0x08000000, 
            0x10000000, 0x20000000, 0x40000000
        };

        /// <summary>
        /// This static field caches all font families that are defined on the system.
        ///</summary>        
        public static InstalledFontCollection installedFonts = new InstalledFontCollection();

		/// <summary>
		/// Packed layout: bold, italic, underline and strikeout take one bit each, then a face
		/// index up to 511, orientation up to 360 and size up to 1023, each section placed after
		/// the one before it.
		/// </summary>
		internal static BitVector32.Section sBold   = BitVector32.CreateSection(1);
		internal static BitVector32.Section sItalic = BitVector32.CreateSection(1, sBold);
		internal static BitVector32.Section sUnderLine = BitVector32.CreateSection(1, sItalic);
		internal static BitVector32.Section sStrikeOut = BitVector32.CreateSection(1, sUnderLine);
		internal static BitVector32.Section sFnIndex = BitVector32.CreateSection(511, sStrikeOut);
		internal static BitVector32.Section sOrientation = BitVector32.CreateSection(360, sFnIndex);
		internal static BitVector32.Section sSize = BitVector32.CreateSection(1023, sOrientation);
    }
}
