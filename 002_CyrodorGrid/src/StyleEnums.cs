using System;

namespace Cyrodor.Grid
{
	//! \brief  Specifies the type of line to use for borders in the grid.
	public enum BorderDashStyle 
	{
		/// <summary>
		/// The numbers are kept explicit because code may store or compare them as integers.
		/// </summary>
		None = 0, Solid = 1, Dash = 2, Dot = 3, DashDot = 4, DashDotDot = 5 
	};

	//! \brief  The brush styles available in the grid.
	public enum BrushStyle { Hollow=0, Solid=1, Hatched=2, Pattern=3 };

	//! \brief  Specifies the possible control types for the embedded grid controls.
	public enum ControlType
	{
		/// <summary>
		/// These values are identifiers, not an ordering. They are not in a contiguous range, and
		/// Checkbox lies outside the range of the other members, so code must never depend on their
		/// order or use them as array indexes.
		/// </summary>
		Label			= 52513,	//!< Control is a label.
		Header			= 52520,	//!< Control is a raised header.
		TextBox			= 52512,	//!< Control is a normal textbox.
		SpinEdit		= 52519,	//!< Control is a spin edit.
		ScrollEdit		= 52521,	//!< Control is a scroll axis.
		HotSpotEdit		= 52518,	//!< Control is a hotspot edit.
		RichEdit		= 52534,	//!< Control is a rich edit control.
		MaskEdit		= 52535,	//!< Control is a mask edit control.
		Password		= 52537,	//!< Control is a password control.
		Button			= 52514,	//!< Control is a \ref OGButton.
		RadioButton		= 52515,	//!< Control is a normal radio button.
		RadioButton3D	= 52524,	//!< Control is a \ref OGRadioTMSG.
		Checkbox		= 20131,	//!< Control is a \ref OGCheckBox.
		ListBox			= 52522,	//!< Control is a \ref OGListBox.
		DropDown		= 52528,	//!< Control is a \ref OGBaseComboBox object with a readonly edit control.
		DropDownList	= 52529,	//!< Control is a \ref OGBaseComboBox object without an edit control.
		TabbedDropDown	= 52539,	//!< Control is a \ref OGBaseComboBoxEx object with a readonly edit control.			
		TabbedDropDownList = 52540,	//!< Control is a \ref OGBaseComboBoxEx object without an edit control.			
		ComboBox		= 52517,	//!< Control is a \ref OGComboBox.		
		ValidatedComboBox= 52527,	//!< Control is a \ref OGValidatedComboBox object with a readonly edit control.			
		TabbedComboBox	= 52541,	//!< Control is a \ref OGLookUpComboBoxEx object with a readonly edit control.			
		CheckListComboBox= 52542,	//!< Control is a \ref OGCheckListComboBox object			
		ZeroBasedComboBox= 52525,	//!< Control is a \ref OGZeroBasedComboBox object with a readonly edit control.			
		OneBasedComboBox= 52526,	//!< Control is a \ref OGOneBasedComboBox object with a readonly edit control.			
		ZeroBasedComboBoxEx	= 52532,//!< Control is a \ref OGZeroBasedComboBoxEx  object with a readonly edit control.			
		OneBasedComboBoxEx = 52531,	//!< Control is a \ref OGOneBasedComboBoxEx object with a readonly edit control.			
		DateTime		= 52543,	//!< Control is a \ref OGCalCombo object with a readonly edit control.			
		DateTimeNoCalendar= 52544,	//!< Control is a \ref OGCalCombo object without an edit control.
		Currency		= 52545,	//!< Control is a \ref OGCurrency object.			
		ProgressBar		= 52536,//!< Control is a progress bar.		
	}

	//! \brief  Constants specifying some of the attributes that can be applied to the grid.
	public enum DefinedUserAttributes
	{
		OnlyNumericValues		=51010,		//!< nAttribute - boolean value specifying if only numeric values are allowed in a cell.
		ValidMinimum			=51011,		//!< nAttribute - valid minimum numeric value for the user attribute.
		ValidMaximum 			=51012,		//!< nAttribute - valid maximum numeric value for the user attribute.	
		ValidateMessage 		=51013,		//!< nAttribute - the validation message that will appear when an error occurs during user action. 
		/// <summary>
		/// This value is out of numeric order with its neighbours, so it should not be treated as
		/// part of a sequence.
		/// </summary>
		ToolTipText				=51022,	
		SpinEditMinimum 		=51014,		//!< nAttribute - minimum value for a spin control within a cell.
		SpinEditMaximum			=51015,		//!< nAttribute - maximum value for a spin control within a cell.
		SpinEditWrapValue 		=51016,		//!< nAttribute - integer value that specifies whether the spin control will wrap values or stop at its minimum/maximum.
		SpinEditInitialValue	=51021,		//!< nAttribute - integer value that specifies whether the starting value of a spin control.
		InputMask				=51023,		//!< nAttribute - sets the display mask for the control within a cell.
		InputPrompt				=51024,		//!< nAttribute - sets the prompt to display while the control in a cell is totally empty.
		/// <summary>
		/// The value tells whether a cell has an ellipse button. EllipseType appears to give the
		/// kind of button.
		/// </summary>
		Ellipse					=52792		//!< nAttribute - specifies whether the control in a cell will have an ellipse button or not.
	}

	//! \brief  Specifies the shape of the border lines for the grid.
	public enum Draw3dFrameType { Normal=0, Raised=1, Inset=2 };

	//! \brief  Specifies the kind of ellipse button shown by the control in a cell.
	public enum EllipseType { NoEllipse=0, DotEllipse=1, PoundEllipse=2 };

	//! Use these constants to specify the cFormat used in calls to OGBaseComboBox::AddItemEx or OGBaseComboBox::InsertItemEx
	public enum FormatType
	{
		/// <summary>
		/// These members take implicit values from zero. Inserting a new member before the others
		/// would change the numbers written in the comments.
		/// </summary>
		Numeric,	//!< 0 - Indicates the text string is in a numeric format.
		DateTime,	//!< 1 - Indicates the text string is in a datetime format.
		String,		//!< 2 - Indicates the text string is in a character format.
		Boolean		//!< 3 - Indicates the text string is in a boolean format.
	};

	//! Enum for controlling the horizontal alignment of control data.
	public enum HorizontalAlignment
	{
		/// <summary>
		/// Horizontal flags use the low two bits and vertical flags use 4 and 8. Because they do
		/// not overlap, one horizontal and one vertical value can be combined with OR.
		/// </summary>
		Left   = 0,		//!< Aligns text along left edge.
		Center = 0x0001,//!< Aligns control data to the center.
		Right  = 0x0002	//!< Aligns control data along the right edge.
	};
		 
	//! Specifies the type of merging performed by the OGGridCell::Merge functions.
	/*! Normally merging cells is based on the value of the cell. However, some
		cells don't have an associated value and need to be merged based on
		style information. This enum specifies how to merge the cells. */
	public enum MergeCellType
	{ 
		Disabled					= 0, 

		/// <summary>
		/// Bit 1 means horizontal and bit 2 means vertical, so both directions give 3. Adding 4
		/// selects merging on the same value. Without it, cells merge on the same style.
		/// </summary>
		HorizontalAndSameValue		= 1+04, 
		HorizontalAndSameStyle		= 1+00, 

		VerticalAndSameValue		= 2+04, 
		VerticalAndSameStyle		= 2+00, 

		BothDirectionsAndSameValue	= 3+04, 
		BothDirectionsAndSameStyle  = 3+00 
	};

	//! \brief  Specifies in combination with the \ref RowColFormattingStyleItems style what to do when the
	//! style is applied more than once to a given row or column.
	public enum ModifyType
	{
		Override = 0, 
		ApplyNew = 1, 
		Copy = 2, 
		Exclude = 3, 
		Remove = 4 
	};

	//! \brief  Use the following constants with the grid object's GetFirstRange and GetNextRange methods
	//! to specify the range selection's type.  
	public enum RangeType {
		/// <summary>
		/// The value matches the implicit position of each member, so the order of the members must
		/// be kept.
		/// </summary>
		rtCells,	//!< 0 - The entire range is contain in two dimensions (ex. B2:C2)
		rtRows,		//!< 1 - The entire range is contained in the row dimension (ex. 2:3)
		rtCols,		//!< 2 - The entire range is contained in the column dimension (ex. B:C)
		rtTable 	//!< 3 - The entire sheet is selected.
	};

	//! \brief  Specifies which scrollbar to manipulate. Not all methods allow for 
	//! use of SB_BOTH.
	public enum ScrollBarId
	{
		Horz=0, //!< Scroll bars located at the bottom of the control.
		Vert=1, //!< Scroll bars located at the right of the control.
		/// <summary>
		/// Both is 3, which is the two other values OR'd together, not the next number after them.
		/// </summary>
		Both=3, //!< Both scroll bars.
	};

	//! \brief  Specifies the visibility of the scrollbars.
	public enum ScrollBarVisibility
	{
		Disabled = 0, //!< Both scroll bars will be non scrollable.
		/// <summary>
		/// The scroll bar settings use the values 0, 9 and 10, which are not contiguous. Use the
		/// named members, not arithmetic on the numbers.
		/// </summary>
		Enabled = 9,  //!< Both scroll bars will be scrollable.
		Automatic =10 //!< Scroll bars will appear based the grid content and the size of the control.
	};

	//! \brief  Specifies the stored data type of the internal value in cell styles.
	public enum StyleValueType
	{
		typeString		= 0,	//!< Value is of type string.
		typeNumeric		= 1,	//!< Value is of type numeric value.
		typeExpression	= 2,	//!< Value is an expression. Expression formulas use [...] to specify which cells are acting as variables.
		typeError		= 3		//!< Value returned from an expression is invalid.
	};

	//! \brief  Specifies how text is placed vertically within the borders of the grid.
	public enum VerticalAlignment
	{
		Top    = 0,		//!< Text will align along the top of the cell.
		/// <summary>
		/// These values do not overlap the bits of HorizontalAlignment, so they can be combined
		/// with it.
		/// </summary>
		Center = 0x0004, 	//!< Text will align in the middle of the cell.
		Bottom = 0x0008		//!< Text will align along the bottom of the cell.
	};
}
