/*
 * Holds the design-time description of one grid cell: its row, column, Style and a formula string.
 * The class is shown as an expandable object in property editors. The constructor builds the Style
 * from the same row and column and starts the formula empty.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Cyrodor.Grid;
using System.Drawing.Design;

namespace Cyrodor.Grid.Design
{
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public class DesignerCell
	{
		public DesignerCell(int row, int col)
		{
			m_nRow = row;
			m_nCol = col;
			m_cellStyle = new Style((uint)row, (uint)col);
			m_strFormula = "";
		}

        public int Row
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

        public int Col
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
        /// <summary>
        /// Style is serialized by its content rather than as one assigned object.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public Style Style
        {
            get
            {
                return m_cellStyle;
            }

            set
            {
                m_cellStyle = value;
            }
        }

        /// <summary>
        /// Only empty text or text starting with "=" or "@" is kept. Setting "=A1+B1" stores it,
        /// while setting "abc" leaves the previous formula unchanged. A null value throws at
        /// StartsWith. The getter applies the same test, so it returns "" for any stored text that
        /// fails it.
        /// </summary>
        public string Formula
        {
            get
            {
                if (!m_strFormula.StartsWith("=") && !m_strFormula.StartsWith("@") && !(m_strFormula == ""))
                    return "";
                else
                    return m_strFormula;
            }

            set
            {
                if (value.StartsWith("=") || value.StartsWith("@") || value == "")
                    m_strFormula = value;
            }
        }

        private string m_strFormula;
        private int m_nRow;
        private int m_nCol;
        private Style m_cellStyle;

	}
}
