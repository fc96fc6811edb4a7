/*
 * Offers a sorted drop-down of TypeCode values for a property; the base editor shows the list and
 * returns the picked value.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
	[ComVisible(false)]
	public class TypeCodeEditor: DropDownListTypeEditor
	{
		protected override void CustomizeListBox(ListBox lb)
		{
			// Sorting goes by item text, so the codes are listed alphabetically rather than in
			// enum order.
			lb.Sorted = true;
			lb.BorderStyle = BorderStyle.FixedSingle;

			// Resizing of the dropdown list box
			lb.Width += 100;
			lb.Height += 100;
		}
	
		protected override void FillInList(ITypeDescriptorContext pContext, IServiceProvider pProvider, ListBox pListBox)
		{
			foreach(System.TypeCode code in Enum.GetValues(typeof(System.TypeCode))) 
			{
				switch(code) 
				{
				case System.TypeCode.Empty:
				case System.TypeCode.DBNull:
				case System.TypeCode.Object:
					break;
				default:
					pListBox.Items.Add(code);
					break;
				}
			}
		}
	}

}
