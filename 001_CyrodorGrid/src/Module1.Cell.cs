using System;

internal unsafe partial class Module1 {
    /// <summary>
    /// Fills the style's native style with its cell as the grid composes it: the cell, then the
    /// row, column and table base styles, then the standard style. While StoreCurrentCell is
    /// raised, the current cell's value is the text about to be stored.
    /// </summary>
    internal static void SetCellInfo(Cyrodor.Grid.MFCGridControl* grid,Cyrodor.Grid.Style style) {
        GXGridCore core = GXGridCore.Of(grid);
        GXStyle composed = core.ComposeStyleRowCol(style.Row,style.Col);
        if (core.StoringText != null && core.IsCurrentCell(style.Row,style.Col))
            composed.Value = core.StoringText;
        CGXStyle.Of(style.NativeStyle).ChangeStyle(composed,Cyrodor.Grid.CellModifyType.Copy);
        composed.Dispose();
    }
}
