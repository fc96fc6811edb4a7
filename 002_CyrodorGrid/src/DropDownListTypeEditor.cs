using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Cyrodor.Grid
{
	/// <summary>
	/// 	// This is the base type editor class that can be used for "DropDownList" type editor
	/// </summary>
	[ComVisible(false)]
	public abstract class DropDownListTypeEditor: UITypeEditor
	{
		//These functions are overridden from base class
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext pContext)
		{
			// Without a context instance the base class's default edit style is used, so no
			// drop-down is shown.
			if (pContext != null && pContext.Instance != null)
				return UITypeEditorEditStyle.DropDown;//Since this is drop-down, we need to 
													 // write decorated "EditValue" function
			return base.GetEditStyle(pContext);
		}

		public override object EditValue(ITypeDescriptorContext pContext, IServiceProvider pProvider, object pValue)
		{
			if (pContext != null && pContext.Instance != null && pProvider != null)
			{
				ListBox lb = null;
				try
				{
					// Get the Editor Service.
					editorService = (IWindowsFormsEditorService)pProvider.GetService(typeof(IWindowsFormsEditorService));

					// Create a ListBox and populate its values
					lb	= new ListBox();
					// Clicking an item closes the drop-down, which makes DropDownControl return.
					lb.Click	+= new EventHandler(this.ListBox_Click);

					// Customize ListBox. Implemented by derived class
					CustomizeListBox(lb);

					// Populate ListBox. Implemented by derived class
					FillInList(pContext, pProvider, lb);

					// Track the existing value of the property
					lb.SelectedItem = pValue;

					// Show the DropDown (ListBox Editor) and wait for user to finish
					editorService.DropDownControl(lb);

					// Return the selected value back.
					return lb.SelectedItem;
				}
				finally
				{
					// The service is cleared even if filling the list throws, so ListBox_Click is
					// only valid while a drop-down is showing; the list box is disposed with it.
					editorService = null;
					if (lb != null)
						lb.Dispose();
				}
			}
			// Else return the passed in value
			return pValue;
		}

		/// Abstract functions for decendants for customization
		/// <summary>
		/// Decendant can customize look and feel of ListBox whose life time
		/// is taken care by "DropDownListTypeEditor" base class
		/// </summary>
		protected virtual void	CustomizeListBox(ListBox lb) { }

		/// <summary>
		/// Decendants fill in the values in ListBox as they need
		/// </summary>
		/// <param name="pContext"></param>
		/// <param name="pProvider"></param>
		/// <param name="pListBox"></param>
		protected abstract void	FillInList(ITypeDescriptorContext pContext, IServiceProvider pProvider, ListBox pListBox);

		/// Used by derived and base
		/// <summary>
		/// Click event handler of listbox when user selects a value in the ListBox
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pArgs"></param>
		protected void			ListBox_Click(object pSender, System.EventArgs pArgs)
		{
			// Close the DropDown
			editorService.CloseDropDown();
		}

		private IWindowsFormsEditorService editorService = null;
	}
    // Class DropDownListTypeEditor
}
