/*
 * Connects a Windows Forms control to one cell of a GridControl and exposes the editing lifecycle
 * of that cell as public events. The grid drives it through the internal InvokeOn* methods. Each
 * of these calls a protected virtual On* method, which raises the matching event; for the decision
 * steps (store, validate, start, cancel, end, leave) it then returns a flag that handlers may have
 * changed on the arguments. The hosted control is hidden when constructed, and its Text serves as
 * the cell's value through both Value and CurrentText. Row and Col follow the current cell only
 * after OnInit has run, because that is where they are copied from the init arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrodor.Grid
{
    /// <summary>
    /// Carries everything a DrawCellControl handler is given for painting: the drawing surface, the
    /// target rectangle, the cell position and style, and whether this is the current cell. Every
    /// property has a public setter, so a handler can replace any of them before later handlers see
    /// the arguments.
    /// </summary>
    public class DrawCellControlEventArgs : EventArgs
    {
        Graphics m_graphics;
        Rectangle m_windowRect;
        uint m_Row;
        uint m_Col;
        Style m_Style;
        bool m_CurrentCell;

        /// <summary>
        /// Assigns through the property setters rather than the fields; for these plain properties
        /// the effect is the same.
        /// </summary>
        public DrawCellControlEventArgs(Graphics g, uint nRow, uint nCol, Rectangle r, Style style, [MarshalAs(UnmanagedType.U1)] bool current)
        {
            Graphics = g;
            WindowRect = r;
            Row = nRow;
            Col = nCol;
            Style = style;
            IsCurrent = current;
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
        public Rectangle WindowRect
        {
            get
            {
                return m_windowRect;
            }
            set
            {
                m_windowRect = value;
            }
        }
        public uint Row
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
        public uint Col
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
        public bool IsCurrent
        {
            // The one-byte marshaling attribute, here and on the other flag properties in these
            // files, makes the bool cross to native code as a single byte rather than the default
            // four-byte form.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_CurrentCell;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_CurrentCell = value;
            }
        }
    }
    /// <summary>
    /// Adds nothing to CellEventArgs; the row and column it carries are all that HideCurrentCell
    /// handlers receive.
    /// </summary>
    public class HideCurrentCellEventArgs : CellEventArgs
    {
        public HideCurrentCellEventArgs(uint row, uint col)
            : base(row, col)
        {
        }
    }
    /// <summary>
    /// Like the hide arguments, it only forwards row and column to the base class.
    /// </summary>
    public class RefreshCurrentCellEventArgs : CellEventArgs
    {
        public RefreshCurrentCellEventArgs(uint row, uint col)
            : base(row, col)
        {
        }
    }
    public partial class CellControl
    {
        private Rectangle rect_;
        private bool relinquishFocus;
        private Control m_control;
        /// <summary>
        /// Stored as ushort while the constructor takes an int; with the default unchecked
        /// conversion, an ID of 70000 is kept as 4464 (70000 - 65536).
        /// </summary>
        private ushort m_wID;
        /// <summary>
        /// Set by OnInit from the init arguments and by the public Row and Col setters; no other
        /// shown code writes them.
        /// </summary>
        private uint m_nRow;
        private uint m_nCol;
        private GridControl m_grid;
        private bool m_drawInactiveCell;
        private bool m_processHorzArrows;
        private bool m_processVertArrows;
        private bool m_useCellStyle;
        private bool m_processEnterKey;
        private bool m_processTabKey;
        private bool m_useChoiceList;
        private bool m_active;
        private bool m_bActiveAlways;
        /// <summary>
        /// Starts false in the constructor and is exposed only internally through Modified.
        /// </summary>
        private bool m_modified;
            
        #region Constructors/Destructor/Finalizer

        /// <summary>
        /// Hides the hosted control, gives every behaviour flag its default and subscribes the
        /// key-down, got-focus and text-changed handlers. DrawInactiveCell is the only flag that
        /// starts true; ActiveAlways is left at its default of false. A null control throws at the
        /// Visible assignment, before any field other than the first three is set.
        /// </summary>
        public CellControl(GridControl grid, Control control, int wID)
        {
            m_grid = grid;
            m_control = control;
            m_wID = (ushort)wID;

            m_control.Visible = false;
            m_active = false;
            m_modified = false;
            m_drawInactiveCell = true;
            m_processHorzArrows = false;
            m_processVertArrows = false;
            m_processEnterKey = false;
            m_useCellStyle = false;
            relinquishFocus = false;

            m_processTabKey = false;
            m_useChoiceList = false;

            // The handlers are attached to the control passed in here; assigning another control
            // through NetControl later does not attach them to it.
            m_control.KeyDown += new KeyEventHandler(HandleKeyDownEvent);
            m_control.GotFocus += new EventHandler(HandleEnterEvent);
            m_control.TextChanged += new EventHandler(HandleTextChanged);
        }
        #endregion

        #region Events

        public event InitCurrentCellEventHandler InitCurrentCell;
        /// <summary>
        /// Each raise_ helper copies the delegate into a local before the null check, so a handler
        /// that unsubscribes on another thread between the check and the call cannot leave a null
        /// to invoke.
        /// </summary>
        protected void raise_InitCurrentCell(Object sender, InitCurrentCellEventArgs e)
        {
            InitCurrentCellEventHandler handler = InitCurrentCell;
            if (handler != null) handler(sender, e);
        }

        public event ResetCurrentCellEventHandler ResetCurrentCell;
        protected void raise_ResetCurrentCell(Object sender, ResetCurrentCellEventArgs e)
        {
            ResetCurrentCellEventHandler handler = ResetCurrentCell;
            if (handler != null) handler(sender, e);
        }

        public event StoreCurrentCellEventHandler StoreCurrentCell;
        protected void raise_StoreCurrentCell(Object sender, StoreCurrentCellEventArgs e)
        {
            StoreCurrentCellEventHandler handler = StoreCurrentCell;
            if (handler != null) handler(sender, e);
        }

        public event ValidateCellEventHandler ValidateCell;
        protected void raise_ValidateCell(Object sender, ValidateCellEventArgs e)
        {
            ValidateCellEventHandler handler = ValidateCell;
            if (handler != null) handler(sender, e);
        }

        public event StartEditingEventHandler StartEditing;
        protected void raise_StartEditing(Object sender, StartEditingEventArgs e)
        {
            StartEditingEventHandler handler = StartEditing;
            if (handler != null) handler(sender, e);
        }

        public event ModifyCellEventHandler ModifyCell;
        protected void raise_ModifyCell(Object sender, ModifyCellEventArgs e)
        {
            ModifyCellEventHandler handler = ModifyCell;
            if (handler != null) handler(sender, e);
        }

        public event CancelEditingEventHandler CancelEditing;
        protected void raise_CancelEditing(Object sender, CancelEditingEventArgs e)
        {
            CancelEditingEventHandler handler = CancelEditing;
            if (handler != null) handler(sender, e);
        }

        public event CanceledEditingEventHandler CanceledEditing;
        protected void raise_CanceledEditing(Object sender, CanceledEditingEventArgs e)
        {
            CanceledEditingEventHandler handler = CanceledEditing;
            if (handler != null) handler(sender, e);
        }

        public event EndEditingEventHandler EndEditing;
        protected void raise_EndEditing(Object sender, EndEditingEventArgs e)
        {
            EndEditingEventHandler handler = EndEditing;
            if (handler != null) handler(sender, e);
        }

        public event LeftCellEventHandler LeftCell;
        protected void raise_LeftCell(Object sender, LeftCellEventArgs e)
        {
            LeftCellEventHandler handler = LeftCell;
            if (handler != null) handler(sender, e);
        }

        public event DrawCellControlEventHandler DrawCellControl;
        protected void raise_DrawCellControl(Object sender, DrawCellControlEventArgs e)
        {
            DrawCellControlEventHandler handler = DrawCellControl;
            if (handler != null) handler(sender, e);
        }

        public event HideCurrentCellEventHandler HideCurrentCell;
        protected void raise_HideCurrentCell(Object sender, HideCurrentCellEventArgs e)
        {
            HideCurrentCellEventHandler handler = HideCurrentCell;
            if (handler != null) handler(sender, e);
        }

        public event RefreshCurrentCellEventHandler RefreshCurrentCell;
        protected void raise_RefreshCurrentCell(Object sender, RefreshCurrentCellEventArgs e)
        {
            RefreshCurrentCellEventHandler handler = RefreshCurrentCell;
            if (handler != null) handler(sender, e);
        }
        #endregion

        #region Virtual Worker Methods

        /// <summary>
        /// The row and column are stored before the event is raised, so any handler that reads Row
        /// or Col already sees the new cell.
        /// </summary>
        protected virtual void OnInit(InitCurrentCellEventArgs e)
        {
            m_nRow = e.Row;
            m_nCol = e.Col;

            if (null != InitCurrentCell)
                InitCurrentCell(this, e);
        }

        protected virtual void OnReset(ResetCurrentCellEventArgs e)
        {
            if (null != ResetCurrentCell)
                ResetCurrentCell(this, e);
        }

        /// <summary>
        /// Returns CanStore as it stands after all handlers have run. With no subscribers, the
        /// value the arguments were created with comes back unchanged. The validate, start, cancel
        /// and end methods below follow the same pattern with their own flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool OnStore(StoreCurrentCellEventArgs e)
        {
            if (null != StoreCurrentCell)
                StoreCurrentCell(this, e);

            return e.CanStore;
        }

        /// <summary>
        /// The result is the IsValid flag as the last handler left it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool OnValidate(ValidateCellEventArgs e)
        {
            if (null != ValidateCell)
                ValidateCell(this, e);

            return e.IsValid;
        }

        /// <summary>
        /// Returns CanStart, which any handler may set to refuse the start of editing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool OnStartEditing(StartEditingEventArgs e)
        {
            if (null != StartEditing)
                StartEditing(this, e);

            return e.CanStart;
        }

        /// <summary>
        /// Only notifies; no flag is read back from the arguments.
        /// </summary>
        protected virtual void OnModifyCell(ModifyCellEventArgs e)
        {
            if (null != ModifyCell)
                ModifyCell(this, e);
        }

        /// <summary>
        /// Returns CanCancel after handlers have had a chance to change it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool OnCancelEditing(CancelEditingEventArgs e)
        {
            if (null != CancelEditing)
                CancelEditing(this, e);

            return e.CanCancel;
        }

        /// <summary>
        /// A plain notification with no result, raised through the CanceledEditing event.
        /// </summary>
        protected virtual void OnCanceledEditing(CanceledEditingEventArgs e)
        {
            if (null != CanceledEditing)
                CanceledEditing(this, e);
        }

        /// <summary>
        /// Reads back IsValid, like OnValidate, so a handler can refuse to end editing with the
        /// current text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool OnEndEditing(EndEditingEventArgs e)
        {
            if (null != EndEditing)
                EndEditing(this, e);

            return e.IsValid;
        }

        /// <summary>
        /// Raises LeftCell and then calls Module1.MFCInvalidateRect on the grid's MFCGrid before
        /// returning e.Refresh. The order means the call happens after every handler has run.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual unsafe bool OnLeftCell(LeftCellEventArgs e)
        {
            if (null != LeftCell)
                LeftCell(this, e);

            // Runs whether or not LeftCell has subscribers, and it requires m_grid to be non-null
            // at this point.
            Module1.MFCInvalidateRect(m_grid.MFCGrid);

            return e.Refresh;
        }

        /// <summary>
        /// Plain notification; nothing is returned to the grid.
        /// </summary>
        protected virtual void OnHide(HideCurrentCellEventArgs e)
        {
            if (null != HideCurrentCell)
                HideCurrentCell(this, e);
        }

        protected virtual void OnRefresh(RefreshCurrentCellEventArgs e)
        {
            if (null != RefreshCurrentCell)
                RefreshCurrentCell(this, e);
        }

        #endregion

        #region Get/Set Accessor Methods

        /// <summary>
        /// The setter only swaps the reference. The new control keeps its own Visible state and
        /// does not receive the handlers that the constructor attached.
        /// </summary>
        public Control NetControl
        {
            get
            {
                return m_control;
            }
            set
            {
                m_control = value;
            }
        }

        public ushort ID
        {
            get
            {
                return m_wID;
            }
            set
            {
                m_wID = value;
            }
        }

        /// <summary>
        /// Writing Row or Col here moves the stored position without raising InitCurrentCell,
        /// unlike the path through OnInit.
        /// </summary>
        public uint Row
        {
            get
            {
                return m_nRow;
            }
            set
            {
                m_nRow = value;
            }
        }

        public uint Col
        {
            get
            {
                return m_nCol;
            }
            set
            {
                m_nCol = value;
            }
        }

        public GridControl Grid
        {
            get
            {
                return m_grid;
            }
            set
            {
                m_grid = value;
            }
        }

        public bool DrawInactiveCell
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_drawInactiveCell;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_drawInactiveCell = value;
            }
        }

        public bool ProcessHorizontalArrows
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_processHorzArrows;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_processHorzArrows = value;
            }
        }

        public bool ProcessVerticalArrows
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_processVertArrows;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_processVertArrows = value;
            }
        }

        public bool UseCellStyle
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_useCellStyle;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_useCellStyle = value;
            }
        }

        public bool ProcessEnterKey
        {

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_processEnterKey;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_processEnterKey = value;
            }
        }

        public bool ProcessTabKey
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_processTabKey;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_processTabKey = value;
            }
        }

        public bool TextInChoiceList
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_useChoiceList;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_useChoiceList = value;
            }
        }

        /// <summary>
        /// Reads and writes the hosted control's Text directly, so any formatting or conversion the
        /// control applies to its text shows up here too.
        /// </summary>
        public string Value
        {
            get
            {
                return m_control.Text;
            }
            set
            {
                m_control.Text = value;
            }
        }

        /// <summary>
        /// Same backing store as Value; both properties read and write m_control.Text.
        /// </summary>
        public string CurrentText
        {
            get
            {
                return m_control.Text;
            }
            set
            {
                m_control.Text = value;
            }
        }
        public bool Active
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_active;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_active = value;
            }
        }
        public bool ActiveAlways
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_bActiveAlways;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_bActiveAlways = value;
            }
        }

        internal bool Modified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_modified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_modified = value;
            }
        }

        /// <summary>
        /// This property, CanMergeCell, ReadOnly and WindowlessControl are get-only and always
        /// return false.
        /// </summary>
        internal bool CanFloatCell
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        internal bool CanMergeCell
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        internal bool ReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        internal bool WindowlessControl
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        #endregion

        #region Worker Methods

        /// <summary>
        /// Picks the text in priority order. Any non-null sValue wins, even an empty one. Otherwise
        /// the style's Value is used, but only when IncludeValue is set; failing both, the result
        /// is an empty string. Example: sValue null, IncludeValue true and Value "42" give "42";
        /// sValue "" gives "" whatever the style holds. nRow and nCol do not affect the result.
        /// </summary>
        internal string GetControlText(uint nRow, uint nCol, string sValue, Style style)
        {
            string value = "";

            if (null != sValue)
                value = sValue;
            else
            {
                // Reached only when sValue is null; in that case a null style throws here.
                if (style.IncludeValue)
                    value = style.Value;
            }

            return value;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// The internal entry points the grid calls. They route through the protected virtual On*
        /// methods, so a subclass override runs instead of the base behaviour.
        /// </summary>
        internal void InvokeOnInit(InitCurrentCellEventArgs e)
        {
            OnInit(e);
        }
        internal void InvokeOnReset(ResetCurrentCellEventArgs e)
        {
            OnReset(e);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool InvokeOnStore(StoreCurrentCellEventArgs e)
        {
            return OnStore(e);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool InvokeOnValidate(ValidateCellEventArgs e)
        {
            return OnValidate(e);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool InvokeOnStartEditing(StartEditingEventArgs e)
        {
            return OnStartEditing(e);
        }
        internal void InvokeOnModifyCell(ModifyCellEventArgs e)
        {
            OnModifyCell(e);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool InvokeOnCancelEditing(CancelEditingEventArgs e)
        {
            return OnCancelEditing(e);
        }
        internal void InvokeOnCanceledEditing(CanceledEditingEventArgs e)
        {
            OnCanceledEditing(e);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool InvokeOnEndEditing(EndEditingEventArgs e)
        {
            return OnEndEditing(e);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool InvokeOnLeftCell(LeftCellEventArgs e)
        {
            return OnLeftCell(e);
        }
        /// <summary>
        /// Forwards to OnDraw, which lives in the other part of this partial class.
        /// </summary>
        internal void InvokeOnDraw(DrawCellControlEventArgs e)
        {
            OnDraw(e);
        }
        internal void InvokeOnHide(HideCurrentCellEventArgs e)
        {
            OnHide(e);
        }
        internal void InvokeOnRefresh(RefreshCurrentCellEventArgs e)
        {
            OnRefresh(e);
        }
        #endregion
    }
}
