/*
 * Defines the data types a grid control hands to event handlers: cell-addressed argument classes,
 * a drawing-range argument, and a family of store arguments whose flags a handler may set on the
 * same instance it receives. Each constructor routes its initial values through the class's own
 * property setters, which only assign, so no value is validated or clamped anywhere. Native
 * objects appear only as IntPtr values or raw window pointers wrapped without ownership, and
 * nothing here frees them. RowCol supplies the sentinel and the upper bound for row and column
 * indices.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyrodor.Grid {
    public class RowCol
    {
        /// <summary>
        /// Invalid equals uint.MaxValue and MaxRowCol is one less, so MaxRowCol is the largest
        /// index that is still distinct from the Invalid sentinel.
        /// </summary>
        public static uint Invalid = 0xFFFFFFFFU;
        public static uint MaxRowCol = 0xFFFFFFFEU;
    }
}
namespace Microsoft.VisualC.MFC
{
    /// <summary>
    /// Adapts a raw native window handle to IWin32Window so WinForms APIs that take an owner
    /// window, such as MessageBox.Show or Form.ShowDialog, can accept it.
    /// </summary>
    public class CWin32Window : IWin32Window
    {
        /// <summary>
        /// Stored exactly as given; the wrapper never checks, owns or destroys the window.
        /// </summary>
        unsafe private HWND__* m_hWnd;

        unsafe public CWin32Window(HWND__* hWnd)
        {
            m_hWnd = hWnd;
        }

        unsafe public virtual IntPtr Handle
        {
            // Builds a fresh IntPtr from the pointer on each read, so a null pointer yields
            // IntPtr.Zero.
            get { return new IntPtr(m_hWnd); }
        }
    }
}
namespace Cyrodor.Grid
{
    /// <summary>
    /// Carries a cell's row and column to a handler plus a bProcessed flag that starts false; Row
    /// and Col are not range-checked, so RowCol.Invalid passes through unchanged.
    /// </summary>
    public class CellEventArgs : EventArgs, IDisposable
    {
        uint m_uiRow;
        uint m_uiCol;
        bool bProcessed_;

        public CellEventArgs(uint row, uint col)
        {
            Row = row;
            Col = col;
            this.bProcessed = false;
        }
        /// <summary>
        /// Has an empty body, so disposing an instance releases nothing beyond suppressing
        /// finalization.
        /// </summary>
        private void DisposeUnmanaged()
        {
        }

        public uint Row
        {
            get
            {
                return m_uiRow;
            }
            set
            {
                this.m_uiRow = value;
            }
        }

        public uint Col
        {
            get
            {
                return m_uiCol;
            }
            set
            {
                this.m_uiCol = value;
            }
        }

        public bool bProcessed
        {
            get
            {
                return this.bProcessed_;
            }
            set
            {
                this.bProcessed_ = value;
            }
        }

        /// <summary>
        /// The MarshalAs attribute only matters when the call crosses into native code; with
        /// disposing false nothing runs at all.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to run a finalizer for this instance once it has been disposed
            // explicitly.
            System.GC.SuppressFinalize(this);
        }
    }

    public class ModifyCellEventArgs : CellEventArgs
    {
        public ModifyCellEventArgs(uint row, uint col) : base(row, col)
        { }
    }

    /// <summary>
    /// Adds an IsValid verdict that starts true.
    /// </summary>
    public class ValidateCellEventArgs : CellEventArgs
    {
        bool m_bIsValid;

        unsafe public ValidateCellEventArgs(uint row, uint col) : base(row, col)
        {
            // If setting IsValid throws, the finally block sees constructorSucceeded still false
            // and disposes the base part before the exception leaves the constructor.
            bool constructorSucceeded = false;
            try
            {
                this.IsValid = true;
                constructorSucceeded = true;
            }
            finally
            {
                if (!constructorSucceeded)
                    base.Dispose(true);
            }
        }

        public bool IsValid
        {
            get
            {
                return m_bIsValid;
            }
            set
            {
                m_bIsValid = value;
            }
        }
    }

    /// <summary>
    /// Adds a CanDelete flag that starts true, using the same dispose-on-failure guard as
    /// ValidateCellEventArgs.
    /// </summary>
    public class DeleteCellEventArgs : CellEventArgs
    {
        bool m_bCanDelete;

        unsafe public DeleteCellEventArgs(uint row, uint col) : base(row, col)
        {
            bool constructorSucceeded = false;
            try
            {
                this.CanDelete = true;
                constructorSucceeded = true;
            }
            finally
            {
                if (!constructorSucceeded)
                    base.Dispose(true);
            }
        }

        public bool CanDelete
        {
            get
            {
                return m_bCanDelete;
            }
            set
            {
                m_bCanDelete = value;
            }
        }
    }

    /// <summary>
    /// Wraps a native device-context pointer as an IntPtr; the setter lets a handler swap the
    /// pointer, and nothing here validates or releases it.
    /// </summary>
    public class CDCPointer
    {
        private IntPtr m_pCDC;

        public CDCPointer(IntPtr cdc)
        {
            this.m_pCDC = cdc;
        }

        public IntPtr CDC
        {
            get
            {
                return m_pCDC;
            }
            set
            {
                this.m_pCDC = value;
            }
        }
    }

    /// <summary>
    /// Same non-owning IntPtr wrapper, here for a native style object.
    /// </summary>
    public class CGXStylePointer
    {
        private IntPtr mStyle;

        public CGXStylePointer(IntPtr style)
        {
            this.mStyle = style;
        }

        public IntPtr Style
        {
            get
            {
                return mStyle;
            }
            set
            {
                this.mStyle = value;
            }
        }
    }

    /// <summary>
    /// Same non-owning wrapper for a native window object pointer; unlike CWin32Window it does not
    /// implement IWin32Window.
    /// </summary>
    public class CWndPointer
    {
        private IntPtr m_pCWnd;

        public CWndPointer(IntPtr cWnd)
        {
            this.m_pCWnd = cWnd;
        }

        public IntPtr CWnd
        {
            get
            {
                return m_pCWnd;
            }
            set
            {
                this.m_pCWnd = value;
            }
        }
    }

    /// <summary>
    /// Describes a rectangular block of cells plus the device context to draw it on; the four
    /// bounds are stored as passed, so nothing enforces Top &lt;= Bottom or Left &lt;= Right, and
    /// CDC may be null.
    /// </summary>
    public class DrawTopLeftBottomRightEventArgs : EventArgs
    {
        uint m_uiTop;
        uint m_uiLeft;
        uint m_uiBottom;
        uint m_uiRight;
        CDCPointer m_pCDC;

        public DrawTopLeftBottomRightEventArgs(uint top, uint left, uint bottom, uint right, CDCPointer cdc)
        {
            this.Top = top;
            this.Left = left;
            this.Bottom = bottom;
            this.Right = right;
            this.CDC = cdc;
        }

        public uint Top
        {
            get
            {
                return m_uiTop;
            }
            set
            {
                this.m_uiTop = value;
            }
        }

        public uint Left
        {
            get
            {
                return m_uiLeft;
            }
            set
            {
                this.m_uiLeft = value;
            }
        }

        public uint Bottom
        {
            get
            {
                return m_uiBottom;
            }
            set
            {
                this.m_uiBottom = value;
            }
        }

        public uint Right
        {
            get
            {
                return m_uiRight;
            }
            set
            {
                this.m_uiRight = value;
            }
        }

        public CDCPointer CDC
        {
            get
            {
                return m_pCDC;
            }
            set
            {
                this.m_pCDC = value;
            }
        }
    }

    /// <summary>
    /// Base for the Store arguments: CanStore starts true and Stored starts false, and each derived
    /// constructor calls this parameterless constructor implicitly, so every subclass begins with
    /// those same defaults.
    /// </summary>
    public class StoreEventArgs : EventArgs
    {
        bool m_bCanStore;
        bool m_bStored;

        public StoreEventArgs()
        {
            this.CanStore = true;
            this.Stored = false;
        }

        public bool CanStore
        {
            get
            {
                return m_bCanStore;
            }
            set
            {
                m_bCanStore = value;
            }
        }

        public bool Stored
        {
            get
            {
                return m_bStored;
            }
            set
            {
                m_bStored = value;
            }
        }
    }

    /// <summary>
    /// Frozen and header column counts are independent unsigned values; no relation between them is
    /// checked.
    /// </summary>
    public class StoreFrozenColsEventArgs : StoreEventArgs
    {
        uint m_uiFrozenCols;
        uint m_uiHeaderCols;

        public StoreFrozenColsEventArgs(uint frozenCols, uint headerCols)
        {
            this.FrozenCols = frozenCols;
            this.HeaderCols = headerCols;
        }

        public uint FrozenCols
        {
            get
            {
                return m_uiFrozenCols;
            }
            set
            {
                this.m_uiFrozenCols = value;
            }
        }

        public uint HeaderCols
        {
            get
            {
                return m_uiHeaderCols;
            }
            set
            {
                this.m_uiHeaderCols = value;
            }
        }
    }

    public class StoreFrozenRowsEventArgs : StoreEventArgs
    {
        uint m_uiFrozenRows;
        uint m_uiHeaderRows;

        public StoreFrozenRowsEventArgs(uint frozenRows, uint headerRows)
        {
            this.FrozenRows = frozenRows;
            this.HeaderRows = headerRows;
        }

        public uint FrozenRows
        {
            get
            {
                return m_uiFrozenRows;
            }
            set
            {
                this.m_uiFrozenRows = value;
            }
        }

        public uint HeaderRows
        {
            get
            {
                return m_uiHeaderRows;
            }
            set
            {
                this.m_uiHeaderRows = value;
            }
        }
    }

    /// <summary>
    /// Names a single column and whether it is to be hidden (true) or not (false).
    /// </summary>
    public class StoreHideColEventArgs : StoreEventArgs
    {
        private uint m_uiCol;
        bool m_bHide;

        public StoreHideColEventArgs(uint col, [MarshalAs(UnmanagedType.U1)] bool hide)
        {
            this.Col = col;
            this.Hide = hide;
        }

        public uint Col
        {
            get
            {
                return m_uiCol;
            }
            set
            {
                this.m_uiCol = value;
            }
        }

        public bool Hide
        {
            get
            {
                return m_bHide;
            }
            set
            {
                this.m_bHide = value;
            }
        }
    }

    public class StoreHideRowEventArgs : StoreEventArgs
    {
        private uint m_uiRow;
        bool m_bHide;

        public StoreHideRowEventArgs(uint row, [MarshalAs(UnmanagedType.U1)] bool hide)
        {
            this.Row = row;
            this.Hide = hide;
        }

        public uint Row
        {
            get
            {
                return m_uiRow;
            }
            set
            {
                this.m_uiRow = value;
            }
        }

        public bool Hide
        {
            get
            {
                return m_bHide;
            }
            set
            {
                this.m_bHide = value;
            }
        }
    }

    /// <summary>
    /// Count is a signed int and, unlike the column index, may be negative; Processed is its own
    /// field, separate from the bProcessed flag on CellEventArgs, because this class derives from
    /// StoreEventArgs instead.
    /// </summary>
    public class StoreInsertColsEventArgs : StoreEventArgs
    {
        private uint m_uiCol;
        int m_nCount;
        bool m_bProcessed;

        public StoreInsertColsEventArgs(uint col, int count, [MarshalAs(UnmanagedType.U1)] bool processed)
        {
            this.Col = col;
            this.Count = count;
            this.Processed = processed;
        }

        public uint Col
        {
            get
            {
                return m_uiCol;
            }
            set
            {
                this.m_uiCol = value;
            }
        }

        public int Count
        {
            get
            {
                return m_nCount;
            }
            set
            {
                this.m_nCount = value;
            }
        }

        public bool Processed
        {
            get
            {
                return m_bProcessed;
            }
            set
            {
                this.m_bProcessed = value;
            }
        }
    }
}
