using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Runtime.InteropServices;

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
	}
}
