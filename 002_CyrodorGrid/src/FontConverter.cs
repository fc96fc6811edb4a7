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
	public class FontConverter : ExpandableObjectConverter
	{
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
			object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(
				(OGFont)value, attributes);
			// Face, size and orientation come first, then the flags; any other properties follow
			// in alphabetical order.
			string[] propOrder = {"FaceName", "Size", "Orientation", "Bold", "Italic", "StrikeOut", "UnderLine"};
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

		// The text is ToString's "<face name>, <size>" followed by the orientation and the names of
		// the flags that are set, in the property order above, for example
		// "DejaVu Sans, 10, 0, Bold, UnderLine". ToString alone leaves out the orientation and the
		// flags, so it cannot be read back to an equal font.
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string) && value is OGFont)
			{
				OGFont font = (OGFont)value;
				string text = font.ToString() + ", " + font.Orientation.ToString(CultureInfo.InvariantCulture);
				if(font.Bold)
					text += ", Bold";
				if(font.Italic)
					text += ", Italic";
				if(font.StrikeOut)
					text += ", StrikeOut";
				if(font.UnderLine)
					text += ", UnderLine";
				return text;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if(text == null)
				return base.ConvertFrom(context, culture, value);

			string[] fields = text.Split(',');
			if(fields.Length < 2)
				throw new FormatException(FormatMessage(text));

			// An empty face name or a size of 0 leaves that aspect unset, as a blank font writes
			// them; any other face must be an installed one.
			string faceName = fields[0].Trim();
			if(faceName.Length > 0 && StyleInfo.GetFaceNameIndex(faceName) == -1)
				throw new FormatException("\"" + faceName + "\" is not an installed font face name.");

			int size;
			if(!int.TryParse(fields[1].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out size) || size > 1023)
				throw new FormatException(FormatMessage(text));

			// The orientation is optional, so ToString's text is read as well.
			int orientation = 0;
			int next = 2;
			if(fields.Length > 2 && int.TryParse(fields[2].Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out orientation))
				next = 3;

			bool bold = false, italic = false, underline = false, strikeout = false;
			for(int i = next; i < fields.Length; i++)
			{
				switch(fields[i].Trim().ToLowerInvariant())
				{
					case "bold":		bold = true; break;
					case "italic":		italic = true; break;
					case "strikeout":	strikeout = true; break;
					case "underline":	underline = true; break;
					default:
						throw new FormatException(FormatMessage(text));
				}
			}
			return new OGFont(faceName, size, orientation, bold, italic, underline, strikeout);
		}

		private static string FormatMessage(string text)
		{
			return "\"" + text + "\" is not a valid font; the expected form is <face name>, <size 0-1023>[, <orientation>][, Bold][, Italic][, StrikeOut][, UnderLine].";
		}

		#endregion Text conversion
	}


	[ComVisible(false)]
	public class FontNameEditor : DropDownListTypeEditor
	{
		// One list font for every drop-down: a control does not dispose a font given to it.
		private static readonly Font listFont = new Font("Arial", 8.25F);

		// This function for customizing a ListBox is overriden from "DropDownListTypeEditor" base class
		protected override void CustomizeListBox(ListBox lb)
		{
			// Sorting the list makes the Items indices differ from the installedFonts family
			// order.
			lb.Sorted = true;
			lb.HorizontalScrollbar = true;
			// A variable owner-draw list raises MeasureItem for each item, and OnDrawItem paints a
			// font sample beside every name.
			lb.DrawMode = DrawMode.OwnerDrawVariable;
			lb.Font = listFont;

			// Resizing of the dropdown list box
			lb.Width += 100;
			lb.Height += 100;

			lb.BorderStyle = BorderStyle.FixedSingle;

            // Register Ownerdraw events
            lb.MeasureItem += new MeasureItemEventHandler(this.OnMeasureItem);
            // Both handlers belong to this editor and are attached to each new list box made by
            // EditValue.
            lb.DrawItem += new DrawItemEventHandler(this.OnDrawItem);
        }


		#region Title OwnerDraw events

        private void OnMeasureItem(object sender, MeasureItemEventArgs e)
        {
            
            // Each row is sized for 13.75pt text in the list font so that the 9.75pt sample drawn
            // in the box fits.
            Font font = new Font(((ListBox)sender).Font.Name, 13.75F);
			Size size = e.Graphics.MeasureString("abcd", font).ToSize();
			e.ItemHeight = size.Height;
            font.Dispose();
        }
            
        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
           	ListBox lbox = (ListBox)sender;
           		
			// The item was added as a string in FillInList, so this cast holds.
			string fontName	= (string)lbox.Items[e.Index];

			DrawRectangularPortion(e, fontName);

			System.Drawing.Brush brush = SystemBrushes.ControlText;
			if( (e.State & DrawItemState.Selected) == DrawItemState.Selected )
				brush = SystemBrushes.HighlightText;	
			// The name starts 35 pixels in, clear of the 30-pixel sample box drawn at the left.
			e.Graphics.DrawString(fontName, lbox.Font, brush, e.Bounds.Left + 35, e.Bounds.Top + 5);

			if( (e.State & DrawItemState.Focus) == DrawItemState.Focus )
				e.DrawFocusRectangle();
        }

		private void DrawRectangularPortion(DrawItemEventArgs e, string fontName)
		{
			Rectangle rect = e.Bounds;
			rect.Inflate(-2, -2);
			rect.Width = 30;

			e.Graphics.FillRectangle(SystemBrushes.Highlight, rect);
			e.Graphics.DrawRectangle(SystemPens.WindowFrame, rect);

			Font font = GetFont(fontName);
			if(font == null)
				return;
			rect.Inflate(-1, -1);
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.FitBlackBox);
			e.Graphics.DrawString("abc", font, SystemBrushes.ControlText, rect, format);
			format.Dispose();
			font.Dispose();
		}

		// Prefer Regular Style for display. Otherwise, Italic Syle
		private Font GetFont(string fontName)
		{
			// Fonts with neither Regular nor Italic styles give no font, and their sample is
			// skipped.
			FontFamily family = new FontFamily(fontName);
			Font font = null;
			if(family.IsStyleAvailable(System.Drawing.FontStyle.Regular))
				font = new Font(fontName, 9.75F, System.Drawing.FontStyle.Regular);
			else if(family.IsStyleAvailable(System.Drawing.FontStyle.Italic))
				font = new Font(fontName, 9.75F, System.Drawing.FontStyle.Italic);
			family.Dispose();
            return font;
        }
	    #endregion Title OwnerDraw events

		// This function for populating values in a ListBox is overriden from "DropDownListTypeEditor" base class
		protected override	void FillInList(System.ComponentModel.ITypeDescriptorContext pContext, 
			IServiceProvider pProvider, ListBox pListBox)
		{
			foreach(System.Drawing.FontFamily ft in StyleInfo.installedFonts.Families)
			 {
				 pListBox.Items.Add(ft.Name);
			 }
		}
	}
}
