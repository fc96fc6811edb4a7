using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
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
			// The value must be an OGBrush, or the cast throws.
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(
				(OGBrush)value, attributes);
			// The listed names come first in that order; other properties follow in alphabetical
			// order.
			string[] propOrder = {"Style", "BackColor", "ForeColor"};
			return properties.Sort(propOrder);
		}
	}
}
