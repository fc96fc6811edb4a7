using System;
using System.ComponentModel;
using System.Drawing;

namespace Cyrodor.Grid
{
	public class ColorUtils
	{
        /// <summary>
        /// Convert string to color
        /// </summary>
        /// <param name="str">the string to be converted</param>
        /// <returns></returns>
        public static Color String2Color(String str)
        {
            // Uses the standard Color converter, so names and "R, G, B" text are accepted; unknown
            // text makes it throw.
            return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(str);
        }

        /// <summary>
        /// Convert color to string
        /// </summary>
        /// <param name="color">the color to be converted</param>
        /// <returns></returns>
        public static String Color2String(Color color)
        {
            return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(color);
        }
	}
}
