using System;
using System.CodeDom;
using System.Globalization;

internal unsafe partial class Module1
{
	/// <summary>
	/// The value of a RowCount, ColCount, FrozenRows, ... assignment as a uint literal, or null when
	/// expression is not an integer literal within uint's range. A RowCount value is also kept in
	/// rowCount and a ColCount value in colCount; the other properties leave both unchanged.
	/// </summary>
	internal static CodePrimitiveExpression GetUIntPrimitive(CodeExpression expression, string propertyName, ref int rowCount, ref int colCount)
	{
		CodePrimitiveExpression primitive = expression as CodePrimitiveExpression;
		if (primitive == null || primitive.Value == null)
		{
			return null;
		}
		uint value;
		switch (Type.GetTypeCode(primitive.Value.GetType()))
		{
		case TypeCode.SByte:
		case TypeCode.Byte:
		case TypeCode.Int16:
		case TypeCode.UInt16:
		case TypeCode.Int32:
		case TypeCode.UInt32:
		case TypeCode.Int64:
		case TypeCode.UInt64:
			try
			{
				value = Convert.ToUInt32(primitive.Value, CultureInfo.InvariantCulture);
			}
			catch (OverflowException)
			{
				return null;
			}
			break;
		default:
			return null;
		}
		if (propertyName == "RowCount")
		{
			rowCount = unchecked((int)value);
		}
		else if (propertyName == "ColCount")
		{
			colCount = unchecked((int)value);
		}
		return new CodePrimitiveExpression(value);
	}
}
