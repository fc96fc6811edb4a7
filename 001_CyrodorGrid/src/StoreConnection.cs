using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredInsertRowsEvent event 
	/// </summary>
	public class StoreInsertRowsEventArgs : StoreEventArgs
	{
		/// <summary>
		/// Contains information about the row inserted
        /// </summary>
		uint m_Row;

		/// <summary>
		/// Contains information about the number of rows inserted
		/// </summary>
		int m_Count;

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		private bool m_Processed;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="row">Contains information about the row inserted</param>
		/// <param name="count">Contains information about the number of rows inserted</param>
		/// <param name="processed">Indicates whether the message has been processed.</param>
		public StoreInsertRowsEventArgs(uint row, int count, [MarshalAs(UnmanagedType.U1)] bool processed)
        {
            // The constructor assigns through the properties rather than the fields, so any logic
            // later added to a setter also runs at construction.
            Row = row;
            Count = count;
            Processed = processed;
        }

		/// <summary>
		/// Contains information about the row inserted
		/// </summary>
		public uint Row
		{
			get { return m_Row; }
			set { m_Row = value; }
		}

		/// <summary>
		/// Contains information about the number of rows inserted
		/// </summary>
		public int Count
		{
			get { return m_Count; }
			set { m_Count = value; }
		}

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		public bool Processed
		{
			// U1 marshals the flag as a single byte to match a one-byte native bool; without it
			// interop would use a four-byte BOOL.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_Processed; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_Processed = value; }
		}
	}

	/// <summary>
	/// Contains information about the ControlConnection.OnStartEditing 
	/// event 
	/// </summary>
	public class StartEditingEventArgs : CellEventArgs
	{
		/// <summary>
		/// Contains a value indicating whether editing can start.
		/// </summary>
		private bool m_CanStart;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="row">Contains information about the row to the begin edit</param>
		/// <param name="col">Contains information about the col to begin edit.</param>
		public StartEditingEventArgs(uint row, uint col)
			: base(row, col)
		{
            bool constructorSucceeded = false;
            try
            {
                // Editing is allowed by default; a handler must set CanStart to false to veto it.
                CanStart = true;
                constructorSucceeded = true;
            }
            finally                 // Handle SE Exceptions
            {
                // The flag is set only after every step succeeds, so base resources are released
                // only when construction fails partway, not on the normal path.
                if (!constructorSucceeded)
                    Dispose(true);
            }
		}

		/// <summary>
		/// Contains a value indicating whether editing can start.
		/// </summary>
		public bool CanStart
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_CanStart; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_CanStart = value; }
		}
	}

	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredRemoveRowsEvent event 
	/// </summary>
	public class StoreRemoveRowsEventArgs : StoreEventArgs
	{

		/// <summary>
		/// First row removed.
		/// </summary>
		uint m_FromRow;

		/// <summary>
		/// Last row removed.
		/// </summary>
		uint m_ToRow;

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		private bool m_Processed;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="fromRow">First row removed.</param>
		/// <param name="toRow">Last row removed.</param>
		/// <param name="processed">Indicates whether the message has been processed.</param>
		public StoreRemoveRowsEventArgs(uint fromRow, uint toRow, [MarshalAs(UnmanagedType.U1)] bool processed)
        {
            // FromRow and ToRow bound the removed range as given; the code does not check that
            // FromRow is not greater than ToRow.
            FromRow = fromRow;
            ToRow = toRow;
            Processed = processed;
        }

		/// <summary>
		/// First row removed.
		/// </summary>
		public uint FromRow
		{
			get { return m_FromRow; }
			set { m_FromRow = value; }
		}

		/// <summary>
		/// Last row removed.
		/// </summary>
		public uint ToRow
		{
			get { return m_ToRow; }
			set { m_ToRow = value; }
		}

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		public bool Processed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_Processed; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_Processed = value; }
		}
	}

	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredRemoveColsEvent event 
	/// </summary>
	public class StoreRemoveColsEventArgs : StoreEventArgs
	{

		/// <summary>
		/// First col removed.
		/// </summary>
		uint m_FromCol;

		/// <summary>
		/// Last col removed.
		/// </summary>
		uint m_ToCol;

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		private bool m_Processed;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="fromCol">First col removed.</param>
		/// <param name="toCol">Last col removed.</param>
		/// <param name="processed">Indicates whether the message has been processed.</param>
		public StoreRemoveColsEventArgs(uint fromCol, uint toCol, [MarshalAs(UnmanagedType.U1)] bool processed)
        {
            // FromCol and ToCol bound the removed range as given; no ordering between them is
            // enforced here.
            FromCol = fromCol;
            ToCol = toCol;
            Processed = processed;
        }

		/// <summary>
		/// First col removed.
		/// </summary>
		public uint FromCol
		{
			get { return m_FromCol; }
			set { m_FromCol = value; }
		}

		/// <summary>
		/// Last col removed.
		/// </summary>
		public uint ToCol
		{
			get { return m_ToCol; }
			set { m_ToCol = value; }
		}

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		public bool Processed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_Processed; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_Processed = value; }
		}
	}

	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredReadOnlyEvent event 
	/// </summary>
	public class StoreReadOnlyEventArgs : StoreEventArgs
	{

		/// <summary>
		/// Indicates whether the client is read only.
		/// </summary>
		private bool m_ReadOnly;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="readOnly">Indicates whether the client is read only.</param>
		public StoreReadOnlyEventArgs([MarshalAs(UnmanagedType.U1)] bool readOnly)
        {
            ReadOnly = readOnly;
        }

		/// <summary>
		/// Indicates whether the client is read only.
		/// </summary>
		public bool ReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_ReadOnly; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_ReadOnly = value; }
		}
	}

	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredMoveRowsEvent event 
	/// </summary>
	public class StoreMoveRowsEventArgs : StoreEventArgs
	{

		/// <summary>
		/// Source range from row.
		/// </summary>
		uint m_FromRow;

		/// <summary>
		/// Source range to row.
		/// </summary>
		uint m_ToRow;

		/// <summary>
		/// Destination row
		/// </summary>
		uint m_DestinationRow;

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		private bool m_Processed;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="fromRow">Source range from row.</param>
		/// <param name="toRow">Source range to row.</param>
		/// <param name="destRow">Destination row</param>
		/// <param name="processed">Indicates whether the message has been processed.</param>
		public StoreMoveRowsEventArgs(uint fromRow, uint toRow, uint destRow, [MarshalAs(UnmanagedType.U1)] bool processed)
        {
            // The source range and destination are stored unchanged; no check is made that the
            // destination lies outside the source range.
            FromRow = fromRow;
            ToRow = toRow;
            DestinationRow = destRow;
            Processed = processed;
        }

		/// <summary>
		/// Source range from row.
		/// </summary>
		public uint FromRow
		{
			get { return m_FromRow; }
			set { m_FromRow = value; }
		}

		/// <summary>
		/// Source range to row.
		/// </summary>
		public uint ToRow
		{
			get { return m_ToRow; }
			set { m_ToRow = value; }
		}

		/// <summary>
		/// Destination row
		/// </summary>
		public uint DestinationRow
		{
			get { return m_DestinationRow; }
			set { m_DestinationRow = value; }
		}

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		public bool Processed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_Processed; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_Processed = value; }
		}
	}

	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredMoveColsEvent event 
	/// </summary>
	public class StoreMoveColsEventArgs : StoreEventArgs
	{

		/// <summary>
		/// Source range from col.
		/// </summary>
		uint m_FromCol;

		/// <summary>
		/// Source range to col.
		/// </summary>
		uint m_ToCol;

		/// <summary>
		/// Destination col.
		/// </summary>
		uint m_DestinationCol;

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		private bool m_Processed;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="fromCol">Source range from col.</param>
		/// <param name="toCol">Source range to col.</param>
		/// <param name="destCol">Destination col.</param>
		/// <param name="processed">Indicates whether the message has been processed.</param>
		public StoreMoveColsEventArgs(uint fromCol, uint toCol, uint destCol, [MarshalAs(UnmanagedType.U1)] bool processed)
        {
            FromCol = fromCol;
            ToCol = toCol;
            DestinationCol = destCol;
            Processed = processed;
        }

		/// <summary>
		/// Source range from col.
		/// </summary>
		public uint FromCol
		{
			get { return m_FromCol; }
			set { m_FromCol = value; }
		}

		/// <summary>
		/// Source range to col.
		/// </summary>
		public uint ToCol
		{
			get { return m_ToCol; }
			set { m_ToCol = value; }
		}

		/// <summary>
		/// Destination col.
		/// </summary>
		public uint DestinationCol
		{
			get { return m_DestinationCol; }
			set { m_DestinationCol = value; }
		}

		/// <summary>
		/// Indicates whether the message has been processed.
		/// </summary>
		public bool Processed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_Processed; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_Processed = value; }
		}
	}

	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredCopyCellsEvent event 
	/// </summary>
	public class StoreCopyCellsEventArgs : StoreEventArgs
	{


		/// <summary>
		/// Destination Range
		/// </summary>
		Range m_Range;

		/// <summary>
		/// Row.
		/// </summary>
		uint m_Row;

		/// <summary>
		/// Col.
		/// </summary>
		uint m_Col;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="range">Destination Range</param>
		/// <param name="row">Row.</param>
		/// <param name="col">Col.</param>
		public StoreCopyCellsEventArgs(Range range, uint row, uint col)
        {
            // Range is stored by reference or value as its type dictates; the code makes no copy
            // of it.
            Range = range;
            Row = row;
            Col = col;
        }

		/// <summary>
		/// Destination Range
		/// </summary>
		public Range Range
		{
			get { return m_Range; }
			set { m_Range = value; }
		}

		/// <summary>
		/// Row.
		/// </summary>
		public uint Row
		{
			get { return m_Row; }
			set { m_Row = value; }
		}

		/// <summary>
		/// Col.
		/// </summary>
		public uint Col
		{
			get { return m_Col; }
			set { m_Col = value; }
		}
	}

	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredRowHeightEvent event 
	/// </summary>
	public class StoreRowHeightEventArgs : StoreEventArgs
	{

		/// <summary>
		/// Indicates the row number.
		/// </summary>
		uint m_Row;

		/// <summary>
		/// Indicates the row height.
		/// </summary>
		int m_Height;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="row">Indicates the row number.</param>
		/// <param name="height">Indicates the row height.</param>
		public StoreRowHeightEventArgs(uint row, int height)
        {
            // Height is signed, so a negative value passes through unchanged; no range is enforced
            // here.
            Row = row;
            Height = height;
        }

		/// <summary>
		/// Indicates the row number.
		/// </summary>
		public uint Row
		{
			get { return m_Row; }
			set { m_Row = value; }
		}

		/// <summary>
		/// Indicates the row height.
		/// </summary>
		public int Height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
	}

	/// <summary>
	/// Contains information about the CGXActiveControlManager.OnStoredZoomEvent event 
	/// </summary>
	public class StoreZoomEventArgs : StoreEventArgs
	{


		/// <summary>
		/// Indicates the zoom
		/// </summary>
		int m_Zoom;

		/// <summary>
		/// Indicates whether a hint is created.
		/// </summary>
		private bool m_CreateHint;

		/// <summary>
		/// Construct an event args class
		/// </summary>
		/// <param name="zoom">Indicates the zoom</param>
		/// <param name="createHint">Indicates whether a hint is created.</param>
		public StoreZoomEventArgs(int zoom, [MarshalAs(UnmanagedType.U1)] bool createHint)
        {
            // Zoom is stored unvalidated; zero or negative values are passed through as given.
            Zoom = zoom;
            CreateHint = createHint;
        }

		/// <summary>
		/// Indicates the zoom
		/// </summary>
		public int Zoom
		{
			get { return m_Zoom; }
			set { m_Zoom = value; }
		}

		/// <summary>
		/// Indicates whether a hint is created.
		/// </summary>
		public bool CreateHint
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_CreateHint; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_CreateHint = value; }
		}
	}

	/// <summary>
	/// Contains the EventArgs for the OnGridDraw events fired by the 
	/// CGXViewsSynchronizerComponent, CGXViewsSynchronizerComponent.
	/// <seealso cref="CGXViewsSynchronizerComponent"/>
	/// <seealso cref="CGXSynchronizedScrollingComponent"/>
	/// </summary>
	public class GridDrawEventArgs : EventArgs
	{
		/// <summary>
		/// The CDC used to draw the grid.
		/// </summary>
		private CDCPointer m_dc;

		/// <summary>
		/// Constructs a new instance of GridDrawEventArgs.
		/// </summary>
		/// <param name="cdc">The CDC used to draw the grid.</param>
		public GridDrawEventArgs(CDCPointer cdc)
        {
            // The pointer is held, not owned; these args never release it.
            this.CDC = cdc;
        }

		/// <summary>
		/// Get/Set the CDC used to draw the grid.
		/// </summary>
		public CDCPointer CDC
		{
			get{return m_dc;}
			set{m_dc = value;}
		}
	}
}
