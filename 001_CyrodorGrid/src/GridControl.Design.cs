using System;
using System.Collections;
using Cyrodor.Grid.Design;

namespace Cyrodor.Grid
{
	public partial class GridControl
	{
		#region DesignerCell Support
		/// <summary>
		/// Applies the designer cells that InitializeComponent filled through GetDesignerCell to the
		/// grid's cells: each cell's style overrides the cell's own, then a formula, if the cell has
		/// one, is set as the cell's expression. Called when the grid starts, or when initialisation
		/// ends (EndInit) after it has started.
		/// </summary>
		internal void ApplyDesignerCells()
		{
			if ( designerCells == null )
			{
				return;
			}
			foreach ( DictionaryEntry entry in designerCells )
			{
				DesignerCell cell = entry.Value as DesignerCell;
				if ( cell == null )
				{
					continue;
				}
				if ( cell.Style != null )
				{
					this[(uint)cell.Row, (uint)cell.Col].Style = cell.Style;
				}
				if ( cell.Formula != "" )
				{
					SetExpressionRowCol( (uint)cell.Row, (uint)cell.Col, cell.Formula );
				}
			}
		}
		#endregion
	}
}
