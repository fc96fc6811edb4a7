using System;

internal unsafe partial class Module1 {
    /// <summary>
    /// Fills the style's native style with its cell as the grid composes it: the cell, then the
    /// row, column and table base styles, then the standard style.
    /// </summary>
    internal static void SetCellInfo(Cyrodor.Grid.MFCGridControl* grid,Cyrodor.Grid.Style style) {
        GXStyle composed = GXGridCore.Of(grid).ComposeStyleRowCol(style.Row,style.Col);
        CGXStyle.Of(style.NativeStyle).ChangeStyle(composed,Cyrodor.Grid.CellModifyType.Copy);
        composed.Dispose();
    }
}
