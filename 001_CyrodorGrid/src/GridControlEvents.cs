/*
 * Defines the argument types the grid passes with its mouse, drawing and printing events. All the
 * mouse arguments derive from ButtonClickedRowColEventArgs, which adds key flags, a point and a
 * Handled flag to the row and column that CellEventArgs carries. Among the derived types, only
 * LButtonHitRowColEventArgs adds fields: a drag row, a drag column and a hit state.
 * DrawGridItemEventArgs carries a surface, rectangle and style for painting one item. The print
 * types either reuse PrintEventArgs unchanged or add a page number with a cancel flag.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
    /// <summary>
    /// Adds nothing to CellEventArgs beyond the constructor.
    /// </summary>
    public class ClickedButtonRowColEventArgs : CellEventArgs
    {
        public ClickedButtonRowColEventArgs(uint row, uint col)
            : base(row, col)
        {
        }
    }
    /// <summary>
    /// The constructor takes row and column as uint, but the class stores them as int, unlike
    /// DrawCellControlEventArgs, which keeps them as uint.
    /// </summary>
    public class DrawGridItemEventArgs : EventArgs
    {
        private Graphics m_graphics;
        private int m_Row;
        private int m_Col;
        private Rectangle m_rect;
        private Style m_Style;

        public DrawGridItemEventArgs(Graphics graphics,
                                    uint row,
                                    uint col,
                                     Rectangle windowRect,
                                     Style style)
        {
            Graphics = graphics;
            // With the default unchecked conversion, a row above int.MaxValue turns negative;
            // 2147483648, for example, becomes -2147483648.
            Row = (int)row;
            Col = (int)col;
            WindowRect = windowRect;
            Style = style;
        }

        public Graphics Graphics
        {
            get
            {
                return m_graphics;
            }
            set
            {
                m_graphics = value;
            }
        }

        public int Row
        {
            get
            {
                return m_Row;
            }
            set
            {
                m_Row = value;
            }
        }

        public int Col
        {
            get
            {
                return m_Col;
            }
            set
            {
                m_Col = value;
            }
        }


        public Rectangle WindowRect
        {
            get
            {
                return m_rect;
            }
            set
            {
                m_rect = value;
            }
        }

        public Style Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                m_Style = value;
            }
        }
    }

    /// <summary>
    /// Neither print wrapper adds members, so handlers get only what PrintEventArgs itself
    /// provides.
    /// </summary>
    public class GridBeginPrintEventArgs : System.Drawing.Printing.PrintEventArgs
    {
        public GridBeginPrintEventArgs()
        {
        }
    }
    public class GridEndPrintEventArgs : System.Drawing.Printing.PrintEventArgs
    {
        public GridEndPrintEventArgs()
        {
        }
    }
    /// <summary>
    /// Cancel starts false and is settable by handlers; CurrentPage is whatever page number the
    /// caller passed in.
    /// </summary>
    public class GridPrintPageEventArgs : EventArgs
    {
        bool m_Cancel;
        int m_CurrentPage;

        public GridPrintPageEventArgs(int newCurrentPage)
        {
            Cancel = false;
            CurrentPage = newCurrentPage;
        }

        public bool Cancel
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_Cancel;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_Cancel = value;
            }
        }

        public int CurrentPage
        {
            get
            {
                return m_CurrentPage;
            }
            set
            {
                m_CurrentPage = value;
            }
        }
    }
    /// <summary>
    /// Base class for the mouse arguments. Flags takes the keys value as given, Point takes the
    /// position, and Handled starts false so that handlers can mark the click as dealt with.
    /// </summary>
    public class ButtonClickedRowColEventArgs : CellEventArgs
    {
        private int m_Flags;
        private System.Drawing.Point m_Point;
        private bool m_Handled;


        public ButtonClickedRowColEventArgs(uint row,
                                            uint col,
                                            int keys,
                                            System.Drawing.Point point
                                            )
            : base(row, col)
        {
            // If any assignment throws, the finally block calls Dispose(true) while
            // constructorSucceeded is still false. The exception then keeps propagating to the
            // caller, so no half-built object is returned.
            bool constructorSucceeded = false;

            try
            {
                Flags = keys;
                Point = point;
                Handled = false;

                constructorSucceeded = true;
            }
            finally
            {
                if (!constructorSucceeded)
                {
                    // object construction has failed. Do not leak memory - cleanup.
                    this.Dispose(true);
                }
            }
        }

        public int Flags
        {
            get
            {
                return m_Flags;
            }
            set
            {
                m_Flags = value;
            }
        }

        public System.Drawing.Point Point
        {
            get
            {
                return m_Point;
            }
            set
            {
                m_Point = value;
            }
        }

        public bool Handled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_Handled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_Handled = value;
            }
        }
    }

    /// <summary>
    /// Both left-button variants reuse the base constructor unchanged, in the order row, col, keys,
    /// point.
    /// </summary>
    public class LButtonClickedRowColEventArgs : ButtonClickedRowColEventArgs
    {
        public LButtonClickedRowColEventArgs(uint row, uint col, int keys, System.Drawing.Point point)
            : base(row, col, keys, point)
        {
        }
    }
    public class LButtonDblClkRowColEventArgs : ButtonClickedRowColEventArgs
    {
        public LButtonDblClkRowColEventArgs(uint row, uint col, int keys, System.Drawing.Point point)
            : base(row, col, keys, point)
        {
        }
    }
    /// <summary>
    /// Takes point before flags, which is the reverse of its base constructor, and forwards them to
    /// the base in the base's own order. Callers must follow this signature, since both are value
    /// types, not the other mouse arguments.
    /// </summary>
    public class LButtonHitRowColEventArgs : ButtonClickedRowColEventArgs
    {
        private uint m_DragRow, m_DragCol;
        private int m_HitState;

        // Constructor
        //  row     - The current row
        //  col     - The current column
        //	flags   - A bitmask identifying which keys were depressed                                
        //	point   - Object containing the mouse's position

        public LButtonHitRowColEventArgs(uint row,
                                        uint col,
                                        uint dragRow,
                                        uint dragCol,
                                        System.Drawing.Point point,
                                        int flags,
                                        int hitState)
            : base(row, col, flags, point)
        {
            // Same guard as the base constructor. The base part is already built when this block
            // runs, so a failure here also ends in Dispose(true).
            bool constructorSucceeded = false;

            try
            {
                DragRow = dragRow;
                DragCol = dragCol;
                HitState = hitState;

                constructorSucceeded = true;
            }
            finally
            {
                if (!constructorSucceeded)
                {
                    // object construction has failed. Do not leak memory - cleanup.
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Together with DragCol, it records a second cell alongside the Row and Col inherited from
        /// the base, which is how a single event can describe two positions.
        /// </summary>
        public uint DragRow
        {
            get
            {
                return m_DragRow;
            }
            set
            {
                m_DragRow = value;
            }
        }
        public uint DragCol
        {
            get
            {
                return m_DragCol;
            }
            set
            {
                m_DragCol = value;
            }
        }

        /// <summary>
        /// Stored exactly as the caller passed it; no code in these files interprets the value.
        /// </summary>
        public int HitState
        {
            get
            {
                return m_HitState;
            }
            set
            {
                m_HitState = value;
            }
        }
    }

    /// <summary>
    /// Adds nothing to the base. Unlike LButtonHitRowColEventArgs, it takes flags before point, as
    /// the base does.
    /// </summary>
    public class MButtonClickedRowColEventArgs : ButtonClickedRowColEventArgs
    {
        public MButtonClickedRowColEventArgs(uint row, uint col, int flags, System.Drawing.Point point)
            : base(row, col, flags, point)
        {
        }
    }

    /// <summary>
    /// Same shape as the other double-click arguments, forwarding keys and point unchanged.
    /// </summary>
    public class MButtonDblClkRowColEventArgs : ButtonClickedRowColEventArgs
    {
        public MButtonDblClkRowColEventArgs(uint row, uint col, int keys, System.Drawing.Point point)
            : base(row, col, keys, point)
        {
        }
    }
}
