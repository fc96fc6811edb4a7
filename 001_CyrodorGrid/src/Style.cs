using System;
using System.Runtime.ExceptionServices;
using System.Drawing;
using System.ComponentModel;

namespace Cyrodor.Grid
{
    /// <summary>
    /// <para>Declares a collection of attributes assigned to a grid cell that 
    /// control the display and behavior of the cell.</para>
    /// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class Style : IDisposable
    {
        /// <summary>
        /// Gets a pointer to the CGXStyle wrapped by this instance.
        /// </summary>
        [Browsable(false)]
        unsafe public CGXStyle* NativeStyle { get { return pstyle.GetPointer(); } }

        /// <summary>
        /// Gets or sets the custom <see cref="CellControl"/> type used with this <see cref="Style"/>.
        /// </summary>
        [DefaultValue(typeof(CellControl), "nullptr")]
        [Browsable(false)]
        public CellControl CustomControl
        {
            // CustomControl only keeps the managed reference and does not touch the native style.
            get { return customControl; }
            set { customControl = value; }
        }

		/// <summary>
		/// <para>Sets the control type.</para>
		/// <para>Use a value defined in the <see cref="ControlType"/> enumeration 
		/// as a parameter.</para>
		/// </summary>
		/// <param name="wControlID">Use a value defined in the <see cref="ControlType"/> enumeration.</param>
        
        unsafe public void SetControl(ushort wControlID)
        { 
            // Update is not called here, so the change is picked up by the next property set that
            // calls Update.
            pstyle._SetControl(wControlID); 
        }

        /// <summary>
        /// Gets or sets a value indicating whether the interior is included.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeInterior { get { return pstyle._IncludeInterior() == 1; } set { pstyle._SetIncludeInterior(value ? 1 : 0); } }

        /// <summary>
        /// <para>Creates a default Style, initialized from the grid core when one is attached.</para>
        /// </summary>
        unsafe public Style GetDefaultStyle()
        {
		    // A new default Style is built on every call and also stored in the shared static
		    // field, so each fallback read allocates a fresh native style and replaces the
		    // previously stored one.
		    defaultStyle_ = new Style();

		    // SetDefaults runs first and the core's defaults are copied over it, so the core's values
		    // win. SetDefaults turns every include flag on, as the core's standard style has them, so
		    // the default style's own getters read their stored values.
		    defaultStyle_.SetDefaults();

		    // Without an attached core, the result comes from SetDefaults alone.
		    if(pcore != null)
		    {
                pcore->_GetDefaultStyle(defaultStyle_);
		    }
		    return defaultStyle_;
        }

        /// <summary>
        /// <para>Restores this Style to its initial state.</para>
        /// </summary>
        unsafe public virtual void SetDefaults()
        {
            // The control type and value are set through the public properties, and then the value
            // type is reset to 0. Each native change is followed by Update so the wrapper stays in
            // step with the native style.
            Control = ControlType.Label;
            Value = "";
            pstyle._SetTypeOf(0);
            Update();

            // The ChoiceList setter turns the "\t" and "\n" sequences that its getter gives back
            // into tab and line-break characters.
            ChoiceList = "";
            pstyle._SetEnabled(1);
            Update();

            pstyle._SetReadOnly(0);
            Update();

            pstyle._SetMergeCell((uint)MergeCellType.Disabled);
            Update();

            pstyle._SetHorzAlign((uint)HorizontalAlignment.Left);
            Update();

            pstyle._SetVertAlign((uint)VerticalAlignment.Top);
            Update();

            pstyle._SetWrapText(1);
            Update();

            pstyle._SetAllowEnter(0);
            Update();

            pstyle._SetVerticalScroll(0);
            Update();

            pstyle._SetMaxLength(0);
            Update();

            pstyle._SetTriState(0);
            Update();

            pstyle._SetFloatCell(1);
            Update();

            pstyle._SetFloodCell(1);
            Update();

            pstyle._SetAutoSize(0);
            Update();

            pstyle._SetItemData(null);
            Update();

            pstyle._SetDraw3dFrame((GXDraw3dFrameType)Draw3dFrameType.Normal);
            Update();

            // Text colour, font, borders, interior, format, places and ellipse are set through
            // their properties, so their conversions and Update calls run as they would for normal
            // use.
            TextColor = Color.Black;

            TextFont = OGFont.DefaultFont();

            Borders = new CellBorders();

            Interior = OGBrush.OGSolidBrush(SystemColors.Window);

            Format = NumericFormat.Default;

            Places = 0;

            EllipseType = EllipseType.NoEllipse;

            // Include flags are switched on only after every value has been written. Any fallback
            // getter reached before this point builds its own default style and does not read this
            // half-initialised one.
            pstyle._SetIncludeControl(1);
            Update();

            pstyle._SetIncludeValue(1);
            Update();

            pstyle._SetIncludeChoiceList(1);
            Update();

            pstyle._SetIncludeEnabled(1);
            Update();

            pstyle._SetIncludeReadOnly(1);
            Update();

            pstyle._SetIncludeMergeCell(1);
            Update();

            pstyle._SetIncludeHorzAlign(1);
            Update();

            pstyle._SetIncludeVertAlign(1);
            Update();

            pstyle._SetIncludeWrapText(1);
            Update();

            pstyle._SetIncludeAllowEnter(1);
            Update();

            pstyle._SetIncludeVerticalScroll(1);
            Update();

            pstyle._SetIncludeMaxLength(1);
            Update();

            pstyle._SetIncludeTriState(1);
            Update();

            pstyle._SetIncludeFloatCell(1);
            Update();

            pstyle._SetIncludeFloodCell(1);
            Update();

            pstyle._SetIncludeAutoSize(1);
            Update();

            pstyle._SetIncludeItemData(1);
            Update();

            pstyle._SetIncludeDraw3dFrame(1);
            Update();

            pstyle._SetIncludeTextColor(1);
            Update();

            // Borders are deliberately left excluded, while the Borders value set above stays
            // stored. A single Update covers the font, borders, interior and format flags.
            IncludeTextFont = true;
            pstyle._SetIncludeBorders(0);
            pstyle._SetIncludeInterior(1);
            pstyle._SetIncludeFormat(1);
            Update();

            pstyle._SetIncludePlaces(1);
            Update();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control for this Style is included.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeControl { get { return pstyle._IncludeControl() == 1; } set { pstyle._SetIncludeControl(value ? 1 : 0); Update(); } }
        

        /// <summary>
        /// Gets or sets a value indicating whether to include the value of <see cref="Value"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeValue { get { return pstyle._IncludeValue() == 1; } set { pstyle._SetIncludeValue(value ? 1 : 0); Update(); } }

        /// <summary>
        /// <para>Gets or sets the type(s) of data the Style contains.</para>
        /// <para>Uses a value from the <see cref="StyleValueType"/> 
        /// enumeration, or a logical OR combination of the
        /// enumeration's values.</para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public StyleValueType TypeOf { get { return (StyleValueType)pstyle._TypeOf(); } set { pstyle._SetTypeOf((uint)value); Update(); } }

        /// <summary>
        /// <para>Gets the string specifying the values of a cell's ComboBox.</para>
        /// <para>Tab characters are returned as "\t" and line breaks as "\n".</para>
        /// </summary>
		[DefaultValue("")]
		unsafe public string ChoiceList
        {
            get
            {
                // When the choice list is not included, the default style's list is returned.
                // SetDefaults sets that list to the empty string.
                if (IncludeChoiceList)
                {
                    string ret = new string(pstyle._GetChoiceList()->GetString());
                    // Real tab and newline characters are turned into the two-character sequences
                    // "\t" and "\n". For example, "A<TAB>B<CR><LF>C" becomes the string A\tB\nC.
                    // Only Environment.NewLine is replaced, so a lone line feed is left as it is.
                    ret = ret.Replace("\t", @"\t");
                    ret = ret.Replace(Environment.NewLine, @"\n");
                    return ret;
                }
                else
                {
                    return GetDefaultStyle().ChoiceList;
                }
            }
            set { pstyle._SetChoiceList(value.Replace(@"\t", "\t").Replace(@"\n", Environment.NewLine)); Update(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ChoiceList of the Style is included.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeChoiceList {
            get { return pstyle._IncludeChoiceList() == 1; } 
            set { pstyle._SetIncludeChoiceList(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cell displaying this Style is enabled.
        /// The default value is true.
        /// </summary>
		[DefaultValue(true)]
        unsafe public bool Enabled
        {
            get
            {
                if (IncludeEnabled)
                {
                    return pstyle._GetEnabled() == 1;
                }
                else
                {
                    // Fallback getters like this one build a fresh default style on every read.
                    // Reading many excluded properties in a loop creates one native style per
                    // read.
                    return GetDefaultStyle().Enabled;
                }
            }
            set
            {
                pstyle._SetEnabled(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Enabled property is included.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeEnabled {
            get { return pstyle._IncludeEnabled() == 1; }
            set { pstyle._SetIncludeEnabled(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// <para>Gets or sets a value indicating whether the cell displaying this Style is read-only.</para>
        /// <para>The default value is false.</para>
        /// </summary>
		[DefaultValue(false)]
        unsafe public bool ReadOnly
        {
            get
            {
                if (IncludeReadOnly)
                {
                    return pstyle._GetReadOnly() == 1;
                }
                else
                {
                    return GetDefaultStyle().ReadOnly;
                }
            }
            set
            {
                pstyle._SetReadOnly(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ReadOnly property of the Style is included.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeReadOnly {
            get { return pstyle._IncludeReadOnly() == 1; } 
            set { pstyle._SetIncludeReadOnly(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// <para>Gets or sets how the cell is merged with neighbouring cells.</para>
		/// <para>The default value is <see cref="MergeCellType.Disabled"/>.</para>
        /// </summary>
		[DefaultValue(MergeCellType.Disabled)]
        unsafe public MergeCellType MergeCell
        {
            get
            {
                if (IncludeMergeCell)
                {
                    // The native integer is cast straight to the enum without validation, so
                    // unknown values come through as undefined enum members.
                    return (MergeCellType)pstyle._GetMergeCell();
                }
                else
                {
                    return GetDefaultStyle().MergeCell;
                }

            }
            set
            {
                pstyle._SetMergeCell((uint)value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the MergeCell property is included.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeMergeCell { get { return pstyle._IncludeMergeCell () == 1; } set { pstyle._SetIncludeMergeCell (value ? 1 : 0); Update (); } }

        /// <summary>
        /// <para>Gets or sets the horizontal alignment for cell contents.</para>
        /// </summary>
		[DefaultValue(HorizontalAlignment.Left)]
        unsafe public HorizontalAlignment HorzAlign
        {
            get
            {
                if (IncludeHorzAlign)
                {
                    return (HorizontalAlignment)pstyle._GetHorzAlign();
                }
                else
                {
                    return GetDefaultStyle().HorzAlign;
                }
            }
            set
            {
                pstyle._SetHorzAlign((uint)value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the HorzAlign property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeHorzAlign { get { return pstyle._IncludeHorzAlign () == 1; } set { pstyle._SetIncludeHorzAlign (value ? 1 : 0); Update (); } }

        /// <summary>
        /// <para>Gets or sets the vertical alignment for cell contents.</para>
        /// </summary>
		[DefaultValue(VerticalAlignment.Top)]
        unsafe public VerticalAlignment VertAlign
        {
            get
            {
                if (IncludeVertAlign)
                {
                    return (VerticalAlignment)pstyle._GetVertAlign();
                }
                else
                {
                    return GetDefaultStyle().VertAlign;
                }
            }
            set
            {
                pstyle._SetVertAlign((uint)value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the VertAlign property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeVertAlign { get { return pstyle._IncludeVertAlign () == 1; } set { pstyle._SetIncludeVertAlign (value ? 1 : 0); Update (); } }

        /// <summary>
        /// <para>Gets or sets a value indicating whether text that exceeds 
        /// the cell's width is wrapped to 
        /// fit in the cell.</para>
        /// <para>The default value is True.</para>
        /// </summary>
		[DefaultValue(true)]
        unsafe public bool WrapText
        {
            get
            {
                if (IncludeWrapText)
                {
                    return pstyle._GetWrapText() == 1;
                }
                else
                {
                    return GetDefaultStyle().WrapText;
                }
            }
            set
            {
                pstyle._SetWrapText(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the WrapText property is included.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeWrapText {
            get { return pstyle._IncludeWrapText() == 1; }
            set { pstyle._SetIncludeWrapText(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// <para>Gets or sets a value indicating whether the <kbd>ENTER</kbd> key 
        /// may be used while editing text in a cell.</para> 
        /// <para>The default value is false.</para>
        /// </summary>
		[DefaultValue(false)]
        unsafe public bool AllowEnter
        {
            get
            {
                if (IncludeAllowEnter)
                {
                    return pstyle._GetAllowEnter() == 1;
                }
                else
                {
                    return GetDefaultStyle().AllowEnter;
                }
            }
            set
            {
                pstyle._SetAllowEnter(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the AllowEnter property is included.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeAllowEnter {
            get { return pstyle._IncludeAllowEnter() == 1; }
            set { pstyle._SetIncludeAllowEnter(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// <para>Gets or sets a value indicating whether a vertical scroll bar should 
        /// be displayed.</para>
        /// <para>The default value is false.</para>
        /// </summary>
		[DefaultValue(false)]
        unsafe public bool VerticalScroll
        {
            get
            {
                if (IncludeVerticalScroll)
                {
                    return pstyle._GetVerticalScroll() == 1;
                }
                else
                {
                    return GetDefaultStyle().VerticalScroll;
                }
            }
            set
            {
                pstyle._SetVerticalScroll(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the VerticalScroll of 
        /// the Style is included.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeVerticalScroll {
            get { return pstyle._IncludeVerticalScroll() == 1; }
            set { pstyle._SetIncludeVerticalScroll(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// <para>Gets or sets the maximum number of characters permitted in a cell.</para>
        /// <para>The default value is zero.</para>
        /// </summary>
		[DefaultValue(0)]
        unsafe public int MaxLength
        {
            get
            {
                if (IncludeMaxLength)
                {
                    // The native ushort widens to int, so the value read back is always between 0
                    // and 65535.
                    return pstyle._GetMaxLength();
                }
                else
                {
                    return GetDefaultStyle().MaxLength;
                }
            }
            set
            {
                // The value is truncated to 16 bits with no range check. For example, 70000 is
                // stored as 4464 (70000 - 65536), and -1 becomes 65535.
                pstyle._SetMaxLength((ushort)value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the MaxLength property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeMaxLength { get { return pstyle._IncludeMaxLength () == 1; } set { pstyle._SetIncludeMaxLength (value ? 1 : 0); Update (); } }

        /// <summary>
        /// <para>Gets or sets a value indicating whether a cell is allowed 
        /// to assume three states.</para>
        /// <para>The default value is False.</para>
        /// </summary>
        [DefaultValue(false)]
        unsafe public bool TriState
        {
            get {
                if (IncludeTriState)
                {
                    return pstyle._GetTriState() == 1;
                }
                else
                {
                    return GetDefaultStyle().TriState;
                }
            }
            set {
                pstyle._SetTriState(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the TriState property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeTriState { get { return pstyle._IncludeTriState () == 1; } set { pstyle._SetIncludeTriState (value ? 1 : 0); Update (); } }

        /// <summary>
        /// <para>Gets or sets a value indicating 
        /// whether cells should float.</para>
        /// <para>When this property is set to True, the cells are allowed 
        /// to overlap one another horizontally when the text they contain 
        /// is wider than the cell width.</para>
        /// <para>The default value is True.</para>
        /// </summary>
		[DefaultValue(true)]
        unsafe public bool FloatCell
        {
            get
            {
                if (IncludeFloatCell)
                {
                    return pstyle._GetFloatCell() == 1;
                }
                else
                {
                    return GetDefaultStyle().FloatCell;
                }
            }
            set
            {
                pstyle._SetFloatCell(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the FloatCell property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeFloatCell {
            get { return pstyle._IncludeFloatCell() == 1; }
            set { pstyle._SetIncludeFloatCell(value ? 1 : 0); Update(); }
        }

        /// <summary>
        /// <para>Gets or sets a value indicating whether the cell may flood 
        /// neighbouring cells.</para>
        /// <para>This property is used together with 
        /// <see cref="FloatCell"/>.</para>
        /// </summary>
		[DefaultValue(true)]
        unsafe public bool FloodCell
        {
            get
            {
                if (IncludeFloodCell)
                {
                    return pstyle._GetFloodCell() == 1;
                }
                else
                {
                    return GetDefaultStyle().FloodCell;
                }
            }
            set
            {
                pstyle._SetFloodCell(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the FloodCell property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeFloodCell { get { return pstyle._IncludeFloodCell () == 1; } set { pstyle._SetIncludeFloodCell (value ? 1 : 0); Update (); } }

        /// <summary>
        /// <para>Gets or sets a value indicating whether the cell 
        /// should be automatically sized to fit its text.</para>
        /// </summary>
		[DefaultValue(false)]
        unsafe public bool AutoSize
        {
            get
            {
                if (IncludeAutoSize)
                {
                    return pstyle._GetAutoSize() == 1;
                }
                else
                {
                    return GetDefaultStyle().AutoSize;
                }
            }
            set
            {
                pstyle._SetAutoSize(value ? 1 : 0);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the AutoSize property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeAutoSize {get { return pstyle._IncludeAutoSize () == 1; }set { pstyle._SetIncludeAutoSize (value ? 1 : 0); Update (); } }

        /// <summary>
        /// <para>Gets or sets a reference to additional data that 
        /// the Style does not define itself.</para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public void* ItemData
        {
            get
            {
                if (IncludeItemData)
                {
                    // The pointer is returned as stored. This wrapper does not own or free the
                    // memory it points to.
                    return pstyle._GetItemData();
                }
                else
                {
                    return GetDefaultStyle().ItemData;
                }

            }
            set
            {
                pstyle._SetItemData(value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the ItemData property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeItemData {
            get { return pstyle._IncludeItemData() == 1; }
            set { pstyle._SetIncludeItemData(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// <para>Gets or sets a value indicating type of 3D frames to 
        /// display on the cell's edges.</para>
        /// </summary>
		[DefaultValue(Draw3dFrameType.Normal)]
        unsafe public Draw3dFrameType Draw3dFrame
        {
            get
            {
                if (IncludeDraw3dFrame)
                {
                    return (Draw3dFrameType)pstyle._GetDraw3dFrame();
                }
                else
                {
                    return GetDefaultStyle().Draw3dFrame;
                }
            }
            set
            {
                pstyle._SetDraw3dFrame((GXDraw3dFrameType)value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the Draw3dFrame property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeDraw3dFrame { get { return pstyle._IncludeDraw3dFrame () == 1; } set { pstyle._SetIncludeDraw3dFrame (value ? 1 : 0); Update (); } }

        /// <summary>
        /// Gets or sets the color to be used as the text color.
        /// </summary>
		[DefaultValue(typeof(Color), "Black")]
        unsafe public Color TextColor
        {
            get
            {
                if (IncludeTextColor)
                {
                    // The native value is a Win32 COLORREF, laid out as 0x00BBGGRR. Alpha is lost
                    // on the round trip, so a translucent colour reads back as opaque.
                    return ColorTranslator.FromWin32((int)pstyle._GetTextColor()); 
                }
                else
                {
                    return GetDefaultStyle().TextColor;
                }
            }
            set
            {
                // ColorTranslator.ToWin32 packs the colour as 0x00BBGGRR. For example, Color.Red
                // becomes 0x000000FF.
                pstyle._SetTextColor((uint)ColorTranslator.ToWin32(value));
                Update();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the TextColor property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeTextColor {
            get { return pstyle._IncludeTextColor() == 1; }
            set { pstyle._SetIncludeTextColor(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the TextFont property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeTextFont {
            get { return pstyle._IncludeTextFont() == 1; }
            // Unlike the other include setters, this one checks for a native pointer and does not
            // call Update. It is also used from SetDefaults, where its change is picked up by the
            // following Update.
            set { if (pstyle.GetPointer() != null) pstyle._SetIncludeTextFont(value ? 1 : 0); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Format property is included.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        unsafe public bool IncludeFormat {
            get { return pstyle._IncludeFormat() == 1; }
            set { pstyle._SetIncludeFormat(value ? 1 : 0); Update(); } 
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include the Places property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludePlaces {
            get { return pstyle._IncludePlaces() == 1; }
            set { pstyle._SetIncludePlaces(value ? 1 : 0); Update(); } }

        /// <summary>
        /// <para>Gets a value indicating whether a user-defined attribute is included.</para>
        /// </summary>
        /// <param name="id">The user attribute to examine.</param>
		unsafe public bool get_IncludeUserAttribute(UserAttributeID id)
        {
            // The enum value is narrowed to ushort before being passed to the native side.
            return pstyle._GetIncludeUserAttribute((ushort)id) == 1;
        }

        /// <summary>
        /// <para>Sets a value indicating whether a user-defined attribute is included.</para>
        /// </summary>
        /// <param name="id">The user attribute to change.</param>
        /// <param name="value">true to include the attribute.</param>
		unsafe public void set_IncludeUserAttribute(UserAttributeID id, bool value)
        {
            // Changing a user attribute's include flag calls Update, just as the named include
            // setters do.
            pstyle._SetIncludeUserAttribute((ushort)id, value ? 1 : 0);
            Update();
        }

        /// <summary>
        /// <para>Displays an ellipsis ("...") in the cell when the text in a cell is too long 
        /// for the cell.</para>
        /// <para>This property allows you to determine the type of ellipse, if any.</para>
        /// </summary>
		[DefaultValue(EllipseType.NoEllipse)]
        unsafe public EllipseType EllipseType
        {
            set
            {
                // A 24-byte native block is allocated and the ellipse attribute is constructed in
                // place inside it. That block is then handed to the native style under the ellipse
                // attribute id.
                CGXEllipseUserAttribute* ptr = (CGXEllipseUserAttribute*)Module1.@new(24);
                if (ptr != null)
                {
                    ptr = ptr->_Construct(value);
                }
                // This property has no getter, so the ellipse type can only be written, never read
                // back through this wrapper.
                pstyle._SetUserAttribute((ushort)UserAttributeID.ELLIPSISTYPE, (CGXAbstractUserAttribute*)ptr);
                Update();
            }
        }
		
		/// <summary>
		/// <para>Specifies the upper bound of the range of colors the cell uses 
		/// to indicate the cell value between the upper and lower bound.</para>
		/// </summary>
        [DefaultValue(0)]
        unsafe public int UpperBound
        {
            set
            {
                // UpperBound, LowerBound, WrapValue and InitialValue are stored as user attributes
                // under fixed ids. Each is write-only, and WrapValue is encoded as 1 or 0.
                pstyle._SetUserAttribute((ushort)UserAttributeID.SPINBOUND_MAX, value);
                Update();
            }
        }

		/// <summary>
		/// <para>Specifies the lower bound of the range of colors the cell uses 
		/// to indicate the cell value between the upper and lower bound.</para>
		/// </summary>
        [DefaultValue(0)]
        unsafe public int LowerBound
        {
            set
            {
                pstyle._SetUserAttribute((ushort)UserAttributeID.SPINBOUND_MIN, value);
                Update();
            }
        }

		/// <summary>
		/// <para>
		/// Specifies if the cell value returns to its lower bound value when
		/// the cell is incremented beyond its upper bound and vice versa.
		/// </para>
		/// </summary>
    	[DefaultValue(false)]
        unsafe public bool WrapValue
        {
            set
            {
                pstyle._SetUserAttribute((ushort)UserAttributeID.SPINBOUND_WRAP, value ? 1 : 0);
                Update();
            }
        }

		/// <summary>
		/// <para>
		/// Increments the cell value by this amount.
		/// </para>
		/// </summary>
        [DefaultValue(0)]
        unsafe public int InitialValue
        {
            set
            {
                pstyle._SetUserAttribute((ushort)UserAttributeID.SPINSTART, value);
                Update();
            }
        }

		/// <summary>
		/// <para>
		///	Sets a value indicating whether border information is included.
		/// </para>
		/// </summary>
    	[DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        unsafe public bool IncludeBorders
        {
            set
            {
                // No Update follows this setter, so the change is picked up by the next Update
                // call.
                pstyle._SetIncludeBorders(value ? 1 : 0);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // pstyle is disposed in finally, so it is released even if OnDispose throws. The
                // exception still propagates after that.
                try { OnDispose(); }
                finally { ((IDisposable)pstyle).Dispose(); }
            }
        }

        public void Dispose()
        {
            // The finalizer is suppressed after an explicit Dispose, so cleanup does not run a
            // second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #region Read-Only Members

        /// <summary>
        /// readonly keeps the native style bound to this instance for its whole lifetime. Dispose
        /// releases it.
        /// </summary>
        private readonly CGXStylePtr pstyle;

        // The static Style used for Default Style initialization
        static private Style defaultStyle_ = null;

        unsafe private MFCGridControl* pcore;
        /// <summary>
        /// The row index
        /// </summary>
        private uint row;
        /// <summary>
        /// The column index
        /// </summary>
        private uint col;

        /// <summary>
        /// The cell control
        /// </summary>
        private CellControl _cellControl;

        /// <summary>
        /// The custom cell control
        /// </summary>
        private CellControl customControl;


        #endregion Read-Only Members


    }
}
