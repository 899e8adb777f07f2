/*
 * Base class for the rows written to a spreadsheet export. It holds the row's indent, hidden flag
 * and hierarchy level, and each derived class writes itself through AddToWorksheet. The helpers
 * here map a cell's display format type to a data type, then parse the value into a number, a
 * date, a boolean or text before storing it. A value that fails to parse leaves the cell unset.
 */
using System;
using System.Dynamic;
using Telerik.WinControls.UI.Export;
using Telerik.Windows.Documents.Spreadsheet;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.WinControls.Export
{
    internal abstract class GridViewSpreadExportRowInfo : IGridViewSpreadExportRowInfo
    {
        /// <summary>
        /// Number of leading columns left empty before the row's first cell; both derived row
        /// classes add it to every column index they write.
        /// </summary>
        private int indentCells;
        private bool exportAsHidden;
        private int hierarchyLevel;

        public GridViewSpreadExportRowInfo(int indent, bool exportAsHidden, int hierarchyLevel)
        {
            this.indentCells = indent;
            this.exportAsHidden = exportAsHidden;
            this.hierarchyLevel = hierarchyLevel;
        }

        public int IndentCells
        {
            get
            {
                return this.indentCells;
            }
            set
            {
                this.indentCells = value;
            }
        }

        public bool ExportAsHidden
        {
            get
            {
                return this.exportAsHidden;
            }
            set
            {
                this.exportAsHidden = value;
            }
        }

        public int HierarchyLevel
        {
            get
            {
                return this.hierarchyLevel;
            }
            set
            {
                this.hierarchyLevel = value;
            }
        }
  
        public void SetCellSelectionValue(CellSelection cellSelection, DataType dataType, object value, bool isCellFormatted = false)
        {
            switch (dataType)
            {
                case DataType.Decimal:
                    double resultValue;                    
                    // The value is turned into current-culture text and parsed back, so the string
                    // "12.5" or a boxed int 7 both become doubles; text that does not parse writes
                    // nothing.
                    if (double.TryParse(Convert.ToString(value), out resultValue))
                    {
                        cellSelection.SetValue(resultValue);
                    }
                    break;
                case DataType.DateTime:
                    DateTime resultDate = DateTime.MinValue;
                    // A boxed DateTime is used directly; any other value is converted to
                    // invariant-culture text and parsed.
                    bool isDateTimeValue = value is DateTime;
                    if (isDateTimeValue)
                    {
                        resultDate = (DateTime)value;
                    }
                    // When value is a DateTime, the || skips TryParse, so resultDate keeps the
                    // value assigned above; otherwise TryParse fills resultDate.
                    if (isDateTimeValue || DateTime.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), out resultDate))
                    {
                        // The cutoff is strict: a year of 1899 is written as text, and a year of
                        // 1900 is written as a date.
                        if (resultDate.Year < 1900)
                        {
                            //EXCEL Dates do not support years below 1900 -> convert to string
                            cellSelection.SetValue(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                        }
                        else
                        {   
                            cellSelection.SetValue(resultDate);
                        }
                    }
                    break;
                case DataType.Boolean:
                    bool boolValue;
                    // bool.TryParse accepts only the words true and false, in any case and with
                    // surrounding spaces, so numeric 1 or 0 leaves the cell empty.
                    if (bool.TryParse(Convert.ToString(value), out boolValue))
                    {
                        cellSelection.SetValue(boolValue);
                    }
                    break;
                case DataType.String:
                case DataType.Hyperlink:
                default:
                    // A null value writes nothing here; in the other branches null becomes empty
                    // text, fails to parse and also writes nothing.
                    if (cellSelection != null && value != null)
                    {
                        // A formatted cell gets the raw string and the worksheet decides how to
                        // read it; an unformatted cell gets an explicit text cell value, so the
                        // string is stored as text.
                        if (isCellFormatted)
                        {
                            cellSelection.SetValue(value.ToString());
                        }
                        else
                        {
                            cellSelection.SetValue(CellValueFactory.CreateTextCellValue(value.ToString()));
                        }
                    }
                    break;
            }
        }
        
        internal void SetValueForCellSelection(CellSelection cellSelection, IGridViewSpreadExportCellInfo cellInfo)
        {
            // The eight numeric format kinds are parsed as doubles, the nine date and time kinds
            // as dates, and every other kind is written as text.
            switch (cellInfo.ExportFormatType)
            {
                case DisplayFormatType.Numeric:
                case DisplayFormatType.General:
                case DisplayFormatType.Financial:
                case DisplayFormatType.Scientific:
                case DisplayFormatType.Fraction:
                case DisplayFormatType.Percentage:
                case DisplayFormatType.Currency:
                case DisplayFormatType.NumericSeparators:
                    this.SetCellSelectionValue(cellSelection, DataType.Decimal, cellInfo.Value);
                    break;
                case DisplayFormatType.Date:
                case DisplayFormatType.TimeAMPM:
                case DisplayFormatType.TimeHHMM:
                case DisplayFormatType.TimeHHMMSS:
                case DisplayFormatType.TimeHHMMSSAMPM:
                case DisplayFormatType.TimeHHMMAMPM:
                case DisplayFormatType.DateTimeYearDef:
                case DisplayFormatType.DateTimeMonthDef:
                case DisplayFormatType.DateTimeMonthYearDef:
                    this.SetCellSelectionValue(cellSelection, DataType.DateTime, cellInfo.Value);
                    break;
                default:
                    // Hyperlink takes the same text path as String; the cell counts as formatted
                    // whenever ExportFormat is non-empty, and the data row class applies that
                    // format to the cell before this call.
                    this.SetCellSelectionValue(cellSelection, DataType.Hyperlink, cellInfo.Value, !string.IsNullOrEmpty(cellInfo.ExportFormat));
                    break;
            }
        }

        /// <summary>
        /// Writes this row at rowIndex; both derived classes cast sheet to a Worksheet.
        /// </summary>
        public abstract void AddToWorksheet(object sheet, int rowIndex);
    }
}
