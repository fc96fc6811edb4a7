using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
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
				if(style == BorderDashStyle.None)
					return;
				Pen pen = new Pen(SystemColors.WindowFrame, 2);
				pen.DashStyle = StyleInfo.ConvertDashStyle(style);
				e.Graphics.DrawLine(pen, new Point(e.Bounds.Left, e.Bounds.Top + e.Bounds.Height / 2), new Point(e.Bounds.Right, e.Bounds.Top + e.Bounds.Height / 2));
				pen.Dispose();

			}
		}
	}
}
