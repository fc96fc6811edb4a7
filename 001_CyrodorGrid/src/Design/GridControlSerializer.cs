/*
 * CodeDom serializer for GridControl. The base control's serializer produces the statements, and
 * this class then rewrites them. Assignments to layout properties such as ColCount and RowCount
 * pass through Module1.GetUIntPrimitive, which may replace a cast to UInt32. CurrentCell
 * statements are retargeted to GetDesignerCell and stored in the grid's CellStatements under a
 * "[row,col]" key, and Features statements are gathered and inserted near the start. The processed
 * flags persist on the instance, so one cell collection and one features collection are created
 * per serializer.
 */
using System;
using System.CodeDom;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

namespace Cyrodor.Grid.Design
{
	/// <summary>
	/// Summary description for GridControlSerializer.
	/// </summary>
	public partial class GridControlSerializer : CodeDomSerializer
	{
		private bool processedStatement = false;
		private bool processedFeature = false;
		private CodeStatementCollection statements = null;
		private GridControl grid = null;
		private CodeStatementCollection collStatements = null;
		private CodeStatementCollection collFeatures = null;
		private string hashKey = null;
		private string gridName = null;
		//Properties being serialized. Only need to serialize once.
		private int colCount = -1;
		private int rowCount = -1;

		public GridControlSerializer()
		{
		}

		public override object Serialize( IDesignerSerializationManager manager, object value)
		{
			// Uses the serializer registered for GridControl's base type, so the ordinary control
			// properties are emitted as usual.
			object objReturn =  ((CodeDomSerializer)
				manager.GetSerializer(typeof(GridControl).BaseType, typeof(CodeDomSerializer))).Serialize(manager, value);
		
			if ( objReturn.GetType() == typeof( CodeStatementCollection ) )
			{
				objReturn = ProcessStatementCollection( objReturn, value );
			}
			AddCellSpecificCode( objReturn as CodeStatementCollection);
			PrependFeatures( objReturn as CodeStatementCollection);
			return objReturn;
		}

		private void ProcessStatement( CodeStatement statement, ref bool bFeature, ref bool bStored )
		{
			// Both outputs are cleared first, so a statement that matches no case reports neither
			// stored nor feature.
			bStored = false;
			bFeature = false;
			if ( statement.GetType() == typeof( CodeAssignStatement ) )
			{
				CodeAssignStatement assign;
				assign = statement as CodeAssignStatement;
				if ( assign.Left.GetType() == typeof( CodePropertyReferenceExpression ) )
				{
					CodePropertyReferenceExpression cr1, cr2;
					cr1 = assign.Left as CodePropertyReferenceExpression;
					if (cr1.PropertyName.Equals("ColCount")
						|| cr1.PropertyName.Equals("RowCount")
						|| cr1.PropertyName.Equals("FrozenRows")
						|| cr1.PropertyName.Equals("FrozenCols")
						|| cr1.PropertyName.Equals("HeaderRows")
						|| cr1.PropertyName.Equals("HeaderCols")
						|| cr1.PropertyName.Equals("TopRow")
						|| cr1.PropertyName.Equals("LeftCol") )
					{
						CodePrimitiveExpression primExpr = (assign.Right as CodePrimitiveExpression);
						if ( primExpr != null )
						{
							Module1.GetUIntPrimitive( primExpr, cr1.PropertyName, ref rowCount, ref colCount );
						}
						else
						{
							CodeCastExpression castExpr = (assign.Right as CodeCastExpression);
							// Only a cast to System.UInt32 is unwrapped, and the right side is
							// replaced only when the helper returns a primitive.
							if ( castExpr != null && castExpr.TargetType.BaseType.Equals( "System.UInt32"))
							{
								CodePrimitiveExpression primExpression = Module1.GetUIntPrimitive(castExpr.Expression, cr1.PropertyName, ref rowCount, ref colCount);
								if (primExpression != null)
								{
									assign.Right = primExpression;
								}
							}
						}
					}
					uint rowIndex = 0,
						colIndex = 0;
					if ( grid.IsHandleCreated == true )
					{
						rowIndex = grid.CurrentCell.Row;
						colIndex = grid.CurrentCell.Col;
					}
					// Row 3, column 5 gives "[3,5]". Without a window handle the key is "[0,0]".
					hashKey = String.Format("[{0},{1}]", rowIndex, colIndex );
	
					if ( cr1.TargetObject != null )
					{
						//loop through expression until you find a CurrentCell property
						while ( cr1.TargetObject.GetType() == typeof( CodePropertyReferenceExpression ) )
						{
							cr2 = cr1.TargetObject as CodePropertyReferenceExpression;
							if (cr2.PropertyName.Equals("CurrentCell") )
							{
								bStored = ProcessCurrentCellStatement( statement, cr1, cr2 );
							}
							else if ( cr2.PropertyName.Equals("Style") && cr2.TargetObject!= null &&
								cr2.TargetObject.GetType() == typeof( CodeMethodInvokeExpression ) )
							{
								// A Style reached through a method call, as on a GetDesignerCell
								// chain, is stored without any retargeting.
								bStored = ProcessStoreableStatement( statement );
							}
							//Assume that this statement is a feature
							else if ( cr2.PropertyName.StartsWith("Features") )
							{
								bFeature = ProcessFeatureStatement( statement );
							}
							cr1 = cr2;
							if ( cr2.TargetObject == null)
							{
								break;
							}
						}
					}
				}
			}
		}

		private bool ProcessCurrentCellStatement( CodeStatement statement, CodePropertyReferenceExpression cr, CodePropertyReferenceExpression cr2 )
		{
			CodeArgumentReferenceExpression[] args = new CodeArgumentReferenceExpression[2];
			// Argument references are written out verbatim, so the generated call holds the bare
			// numbers, e.g. GetDesignerCell(3, 5).
			args[0] = new CodeArgumentReferenceExpression(String.Format("{0}",grid.CurrentCell.Row));
			args[1] = new CodeArgumentReferenceExpression(String.Format("{0}",grid.CurrentCell.Col));

			//Get the cell with explicit row and col
			CodeMethodInvokeExpression methodInvoke = new CodeMethodInvokeExpression( cr2.TargetObject, "GetDesignerCell", args );
			// Replaces only the link below CurrentCell, so the rest of the statement is kept.
			cr.TargetObject = methodInvoke;
			return ProcessStoreableStatement( statement );
		}

		private bool ProcessStoreableStatement( CodeStatement statement )
		{
			// The first stored statement replaces whatever the grid held under the current key.
			// Later statements append to that same collection, because the flag is never cleared.
			if ( processedStatement == false )
			{
				//Create a new spot for the cell
				collStatements = new CodeStatementCollection();
				//Remove any cell that may be at that location
				grid.CellStatements.Remove(hashKey);
				//insert new cell key
				grid.CellStatements.Add(hashKey, collStatements);
				//We are ready to store
				processedStatement = true;
			}
			//This part discards statements if the control handle is not created
			if ( grid.IsHandleCreated == true )
			{
				// Without a handle the statement is dropped, but true is still returned, so it
				// still counts as stored.
				collStatements.Add(statement);
			}
			return true;
		}

		private bool ProcessFeatureStatement( CodeStatement statement )
		{
			if (  processedFeature == false )
			{
				collFeatures = new CodeStatementCollection();
				processedFeature = true;
			}
			//This part discards statements if the control handle is not created
			if ( grid.IsHandleCreated == true )
			{
				collFeatures.Add(statement);
			}
			return true;
		}

		private void PrependFeatures( CodeStatementCollection code)
		{
			CodeStatementCollection coll = collFeatures;
			if ( coll != null )
			{
				// Each statement goes in at index 5, so the inserted order is reversed: features
				// A, B, C end up as C, B, A from index 5 on. The collection needs at least five
				// statements, or Insert throws.
				for ( int ii = 0; ii<collFeatures.Count; ii++ )
				{
					code.Insert( 5, collFeatures[ii] );
				}
			}
		}

	}
}
