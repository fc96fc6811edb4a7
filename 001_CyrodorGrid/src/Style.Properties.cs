using System;
using System.ComponentModel;

namespace Cyrodor.Grid
{
    public partial class Style
    {
        #region Constructors

        /// <summary>
        /// Creates a free Style: an empty native style that belongs to no cell.
        /// </summary>
        unsafe public Style()
        {
            pstyle = new CGXStylePtr();
            pstyle.Reset();
        }

        /// <summary>
        /// Creates the Style of a designer cell. It keeps its values, like a free Style.
        /// </summary>
        unsafe public Style(uint row, uint col) : this()
        {
            this.row = row;
            this.col = col;
        }

        /// <summary>
        /// Creates the Style of a grid cell. Each Update stores what was set on it into that cell.
        /// </summary>
        unsafe public Style(MFCGridControl* grid, uint row, uint col) : this(row, col)
        {
            pcore = grid;
        }

        #endregion Constructors

        /// <summary>
        /// Stores into its grid cell, when it belongs to one, what was set on this Style since it
        /// was read or last stored, in Override mode; the rest still comes from the row, column,
        /// table and standard styles.
        /// </summary>
        unsafe public void Update()
        {
            if (pcore != null)
            {
                CellControl.Register(this);
                using (GXStyle changes = CGXStyle.Of(NativeStyle).TakeChanges())
                    GXGridCore.Of(pcore).StoreStyleRowCol(row, col, changes, CellModifyType.Override);
            }
        }

        /// <summary>
        /// Gets or sets the value of the cell.
        /// </summary>
        [DefaultValue("")]
        unsafe public string Value
        {
            get
            {
                if (IncludeValue)
                {
                    return new string(pstyle._GetValue()->GetString());
                }
                else
                {
                    return GetDefaultStyle().Value;
                }
            }
            set
            {
                pstyle._SetValue(value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the control type of the cell.
        /// </summary>
        [DefaultValue(ControlType.Label)]
        unsafe public ControlType Control
        {
            get
            {
                if (IncludeControl)
                {
                    return (ControlType)pstyle._GetControl();
                }
                else
                {
                    return GetDefaultStyle().Control;
                }
            }
            set
            {
                pstyle._SetControl((ushort)value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the font of the cell's text. Only the aspects the font includes are set.
        /// </summary>
        unsafe public OGFont TextFont
        {
            get
            {
                if (IncludeTextFont)
                {
                    return new Cyrodor.Grid._reversemarshal.OGFont(pstyle._GetTextFont());
                }
                else
                {
                    return GetDefaultStyle().TextFont;
                }
            }
            set
            {
                pstyle._SetTextFont(value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the pens of the cell's four borders.
        /// </summary>
        unsafe public CellBorders Borders
        {
            get
            {
                if (pstyle._IncludeBorders() == 1)
                {
                    return new CellBorders(
                        new Cyrodor.Grid._reversemarshal.OGPen(pstyle._GetBorders(GXBorderType.Left)),
                        new Cyrodor.Grid._reversemarshal.OGPen(pstyle._GetBorders(GXBorderType.Top)),
                        new Cyrodor.Grid._reversemarshal.OGPen(pstyle._GetBorders(GXBorderType.Right)),
                        new Cyrodor.Grid._reversemarshal.OGPen(pstyle._GetBorders(GXBorderType.Bottom)));
                }
                else
                {
                    // SetDefaults stores new CellBorders() but leaves them excluded, so that is the
                    // default style's value; asking GetDefaultStyle would come back here.
                    return new CellBorders();
                }
            }
            set
            {
                pstyle._SetBorders(GXBorderType.Left, value.Left);
                pstyle._SetBorders(GXBorderType.Right, value.Right);
                pstyle._SetBorders(GXBorderType.Top, value.Top);
                pstyle._SetBorders(GXBorderType.Bottom, value.Bottom);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the brush that fills the cell.
        /// </summary>
        unsafe public OGBrush Interior
        {
            get
            {
                if (IncludeInterior)
                {
                    return new Cyrodor.Grid._reversemarshal.OGBrush(pstyle._GetInterior());
                }
                else
                {
                    return GetDefaultStyle().Interior;
                }
            }
            set
            {
                pstyle._SetInterior(value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the numeric format of the cell's value.
        /// </summary>
        [DefaultValue(NumericFormat.Default)]
        unsafe public NumericFormat Format
        {
            get
            {
                if (IncludeFormat)
                {
                    return (NumericFormat)pstyle._GetFormat();
                }
                else
                {
                    return GetDefaultStyle().Format;
                }
            }
            set
            {
                pstyle._SetFormat((uint)value);
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the number of decimal places shown for the cell's value.
        /// </summary>
        [DefaultValue(0)]
        unsafe public int Places
        {
            get
            {
                if (IncludePlaces)
                {
                    return pstyle._GetPlaces();
                }
                else
                {
                    return GetDefaultStyle().Places;
                }
            }
            set
            {
                pstyle._SetPlaces(value);
                Update();
            }
        }

        /// <summary>
        /// Called by Dispose before the native style is released.
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        // Designer code holds the font, borders and interior only where they differ from the
        // standard style.
        private bool ShouldSerializeTextFont()
        {
            return TextFont.GetFontKey() != GetDefaultStyle().TextFont.GetFontKey();
        }

        private bool ShouldSerializeInterior()
        {
            return !Interior.Equals(GetDefaultStyle().Interior);
        }

        private unsafe bool ShouldSerializeBorders()
        {
            return pstyle._IncludeBorders() == 1;
        }

        #region Internal Members

        internal uint Row { get { return row; } }

        internal uint Col { get { return col; } }

        #endregion Internal Members
    }
}
