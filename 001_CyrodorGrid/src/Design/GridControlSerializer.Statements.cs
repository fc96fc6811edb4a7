using System;
using System.CodeDom;
using System.Collections;

namespace Cyrodor.Grid.Design
{
	public partial class GridControlSerializer
	{
		/// <summary>
		/// Runs each statement of the base serializer's output through ProcessStatement. Statements
		/// it stores for a cell (in grid.CellStatements) or as features (for PrependFeatures) are left
		/// out; the others are returned in their order. Each output starts a new cell collection and
		/// a new feature collection, so a host that serializes the grid twice in one session (Mono's
		/// RootCodeDomSerializer does) gets its cell and feature statements once.
		/// </summary>
		private object ProcessStatementCollection( object code, object value )
		{
			statements = code as CodeStatementCollection;
			grid = value as GridControl;
			if ( statements == null || grid == null )
			{
				return code;
			}
			processedStatement = false;
			processedFeature = false;
			collFeatures = null;
			CodeStatementCollection kept = new CodeStatementCollection();
			foreach ( CodeStatement statement in statements )
			{
				bool bFeature = false;
				bool bStored = false;
				ProcessStatement( statement, ref bFeature, ref bStored );
				if ( bStored == false && bFeature == false )
				{
					kept.Add( statement );
				}
			}
			return kept;
		}

		/// <summary>
		/// Appends the statements stored for every cell of the grid, in the order of their "[r,c]"
		/// keys, so the generated code is the same from one serialization to the next.
		/// </summary>
		private void AddCellSpecificCode( CodeStatementCollection code )
		{
			if ( code == null || grid == null )
			{
				return;
			}
			ArrayList keys = new ArrayList( grid.CellStatements.Keys );
			keys.Sort( StringComparer.Ordinal );
			foreach ( object key in keys )
			{
				CodeStatementCollection cellCode = grid.CellStatements[key] as CodeStatementCollection;
				if ( cellCode != null )
				{
					code.AddRange( cellCode );
				}
			}
		}
	}
}
