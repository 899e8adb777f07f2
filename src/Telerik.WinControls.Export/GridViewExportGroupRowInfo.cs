/*
 * Writes one group header row into a worksheet. The header text goes into a single merged text
 * cell that starts after the row's indent cells and is ColumnSpan columns wide. The inherited
 * ExportAsHidden flag collapses the row to zero height rather than leaving it out.
 */
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.WinControls.Export
{
    internal class GridViewExportGroupRowInfo : GridViewSpreadExportRowInfo
    {
        private string value;
        private int columnSpan;

        public GridViewExportGroupRowInfo(int indent, string value, int columnSpan, bool exportAsHidden, int hierarchyLevel)
            : base(indent, exportAsHidden, hierarchyLevel)
        {
            this.value = value;
            this.columnSpan = columnSpan;
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public int ColumnSpan
        {
            get
            {
                return this.columnSpan;
            }
            set
            {
                this.columnSpan = value;
            }
        }
        
        public override void AddToWorksheet(object sheet, int rowIndex)
        {
            // Callers must pass a Worksheet, because the cast uses as and any other object leaves
            // ws null.
            Worksheet ws = sheet as Worksheet;
            // The range runs from IndentCells to IndentCells + ColumnSpan - 1 inclusive, so it covers
            // ColumnSpan columns; for example indent 1 and span 3 merge columns 1 through 3.
            CellSelection cellSelection = ws.Cells[rowIndex, this.IndentCells, rowIndex, this.IndentCells + this.ColumnSpan - 1];
            cellSelection.Merge();
            // The "@" number format marks the merged cell as text, so the header string is kept as
            // written instead of being read as a number or date.
            cellSelection.SetFormat(new CellValueFormat("@"));
            cellSelection.SetValue(this.value);
            if (this.ExportAsHidden)
            {
                // A zero height with the custom flag set hides the row while keeping its index, so
                // the rows after it do not shift.
                ws.Rows[rowIndex].SetHeight(new RowHeight(0, true));
            }
        }
    }
}
