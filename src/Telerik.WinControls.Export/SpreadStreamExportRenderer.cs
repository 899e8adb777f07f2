using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Telerik.Documents.SpreadsheetStreaming;


namespace Telerik.WinControls.Export
{

    /// <summary>
    /// Class for rendering content to big xlsx documents with minimal memory consumption.
    /// </summary>
    /// <remarks>
    /// Writes worksheets, rows, columns and cells into an xlsx or csv document streamed to a Stream.
    /// </remarks>
    public class SpreadStreamExportRenderer : ISpreadStreamExportRenderer
    {
        private Telerik.Documents.SpreadsheetStreaming.IWorkbookExporter workbook;
        private Telerik.Documents.SpreadsheetStreaming.IWorksheetExporter worksheet;
        private Telerik.Documents.SpreadsheetStreaming.IColumnExporter column;
        private Telerik.Documents.SpreadsheetStreaming.IRowExporter row;
        private Telerik.Documents.SpreadsheetStreaming.ICellExporter cell;
        private Telerik.Documents.SpreadsheetStreaming.SpreadCellFormat cellFormat;
        private SpreadStreamCellStyleInfo cellStyleInfo;
        private SpreadStreamLightCellStyleInfo lightCellStyleInfo;
        private int sheetCount = 0;
        private int rowIndex = 0;
        private int columnIndex = 0;
        IList<MergedCellsRange> mergedCellsRanges = new List<MergedCellsRange>();

        private class MergedCellsRange
        {
            public MergedCellsRange(int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex)
            {
                this.StartRowIndex = fromRowIndex;
                this.StartColumnIndex = fromColumnIndex;
                this.EndRowIndex = toRowIndex;
                this.EndColumnIndex = toColumnIndex;
            }
            public int StartRowIndex { get; set; }
            public int StartColumnIndex { get; set; }
            public int EndRowIndex { get; set; }
            public int EndColumnIndex { get; set; }

        }

        /// <summary>
        /// Gets or sets the index of the current row.
        /// </summary>
        public int RowIndex
        {
            get
            {
                return rowIndex;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("RowIndex cannot be negative.");
                }

                this.rowIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the index of the current column.
        /// </summary>
        public int ColumnIndex
        {
            get
            {
                return columnIndex;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("ColumnIndex cannot be negative.");
                }

                this.columnIndex = value;
            }
        }

        /// <summary>
        /// Finishes the current worksheet and disposes the workbook.
        /// </summary>
        public virtual void FinishExport()
        {
            this.FinishWorksheet();
            this.workbook.Dispose();
        }

        /// <summary>
        /// Gets the file extension for the exported document.
        /// </summary>
        public virtual string GetFileExtension(SpreadStreamExportFormat exportFormat)
        {
            if (exportFormat == SpreadStreamExportFormat.CSV)
                return ".csv";
            else
                return ".xlsx";
        }

        public virtual void CreateColumn()
        {
            // The streaming exporters write sequentially, so the previous column must be disposed
            // before a new column exporter is created.
            this.FinishColumn();
            this.column = this.worksheet.CreateColumnExporter();
        }

        /// <summary>
        /// Gets the current column of the document.
        /// </summary>
        public virtual object GetColumn()
        {
            return this.column;
        }
        /// <summary>
        /// Skips the given number of columns.
        /// </summary>
        /// <param name="count">Number of columns to skip</param>
        public virtual void SkipColumns(int count)
        {
            // The open column is finished first, so its own increment is counted before the
            // skipped count is added. With ColumnIndex at 2, an open column and count 3, the
            // result is 6.
            this.FinishColumn();
            this.ColumnIndex += count;
            this.worksheet.SkipColumns(count);
        }

        /// <summary>
        /// Finishes the current column, if there is one.
        /// </summary>
        protected virtual void FinishColumn()
        {
            if (column != null)
            {
                // The column index advances when a column is finished, not when it is created.
                // After creating and finishing three columns, ColumnIndex is 3.
                this.ColumnIndex++;
                this.column.Dispose();
                this.column = null;
            }
        }

        /// <summary>
        /// Creates a workbook in the given stream with default <see cref="FileExportMode"/>, that is <see cref="FileExportMode.BeautificationAndPerformance"/>.
        /// </summary>
        /// <param name="stream">Target stream</param>
        /// <param name="exportFormat">The export format</param>
        public virtual void CreateWorkbook(Stream stream, SpreadStreamExportFormat exportFormat)
        {
            this.CreateWorkbook(stream, exportFormat, FileExportMode.BeautificationAndPerformance);
        }

        /// <summary>
        /// Creates a workbook in the given stream with the specified <see cref="FileExportMode"/>.
        /// </summary>
        /// <param name="stream">Target stream</param>
        /// <param name="exportFormat">The export format</param>
        /// <param name="fileExportMode">The file export mode</param>
        public virtual void CreateWorkbook(Stream stream, SpreadStreamExportFormat exportFormat, FileExportMode fileExportMode)
        {
            Telerik.Documents.SpreadsheetStreaming.SpreadDocumentFormat documentFormat = Telerik.Documents.SpreadsheetStreaming.SpreadDocumentFormat.Xlsx;
            if (exportFormat == SpreadStreamExportFormat.CSV)
                documentFormat = Telerik.Documents.SpreadsheetStreaming.SpreadDocumentFormat.Csv;

            // The append export mode is used only for xlsx in Performance mode. CSV always uses
            // the default mode, whatever fileExportMode is.
            if (fileExportMode == FileExportMode.Performance && documentFormat == Telerik.Documents.SpreadsheetStreaming.SpreadDocumentFormat.Xlsx)
                workbook = Telerik.Documents.SpreadsheetStreaming.SpreadExporter.CreateWorkbookExporter(documentFormat, stream, Telerik.Documents.SpreadsheetStreaming.SpreadExportMode.Append);
            else
                workbook = Telerik.Documents.SpreadsheetStreaming.SpreadExporter.CreateWorkbookExporter(documentFormat, stream);

            // WorkbookCreated is raised after the workbook exporter exists, so handlers can use it
            // before any worksheet is added.
            SpreadStreamWorkbookEventArgs args = new SpreadStreamWorkbookEventArgs(this.workbook);
            this.OnWorkbookCreated(args);
        }

        /// <summary>
        /// Gets the current worksheet of the document.
        /// </summary>
        public virtual object GetWorksheet()
        {
            return this.worksheet;
        }

        /// <summary>
        /// Creates a new worksheet with a unique name based on the given one and makes it the current worksheet.
        /// </summary>
        public virtual void AddWorksheet(string sheetName)
        {
            // The sheet counter is incremented before the previous worksheet is finished, so it
            // counts every AddWorksheet call, including the first.
            this.sheetCount++;
            this.FinishWorksheet();

            // Row and column positions restart at zero for each new sheet. The previous sheet's
            // FinishRow has already advanced rowIndex, and that value must not leak into the new
            // sheet.
            this.rowIndex = 0;
            this.ColumnIndex = 0;

            string sheetNameExp = "Sheet";
            // A null, empty or whitespace-only name falls back to "Sheet". That name then goes
            // through the same uniqueness check as a supplied one, so repeated blank names become
            // "Sheet", "Sheet_2", "Sheet_3" and so on.
            if (!string.IsNullOrWhiteSpace(sheetName))
            {
                sheetNameExp = sheetName;
            }
            else
            {
                sheetName = "Sheet";
            }

            // This query is deferred, so it reads the workbook's sheet list again each time it is
            // enumerated. Both the Contains check and the suffix search below see the same sheets,
            // because nothing is added until CreateWorksheetExporter runs.
            IEnumerable<string> sheetNames = workbook.GetSheetInfos().Select(sh => sh.Name);
            if (!sheetNames.Contains(sheetName))
            {
                sheetNameExp = sheetName;
            }
            else
            {
                string startWith = sheetName + "_";
                // Only names that start with the requested name plus an underscore are searched
                // for a numeric suffix. The new sheet gets one more than the highest suffix found,
                // and never less than 2. For example, if "Data", "Data_2" and "Data_5" exist, the
                // new sheet is "Data_6". If only "Data" exists, it is "Data_2". Suffixes that are
                // not integers, such as "Data_x", are ignored.
                List<String> names = sheetNames.Where(sh => sh.StartsWith(startWith)).Select(sh => sh).ToList();
                int number = 2;

                foreach (var item in names)
                {
                    int suffix;
                    string value = item.Substring(startWith.Length);
                    if (Int32.TryParse(value, out suffix))
                    {
                        number = Math.Max(number, suffix + 1);
                    }
                }

                sheetNameExp = startWith + number;
            }

            this.worksheet = this.workbook.CreateWorksheetExporter(sheetNameExp);
        }

        public virtual bool CallOnWorksheetCreated()
        {
            SpreadStreamWorksheetEventArgs eventArgs = new SpreadStreamWorksheetEventArgs(this.worksheet);
            return this.OnWorksheetCreated(eventArgs);
        }

        public virtual void FinishCell()
        {
            if (this.cell != null)
            {
                // A format that was prepared but not yet applied to the cell, for example by
                // SetCellFormat with apply false, is written here just before the cell is
                // disposed. Afterwards it is cleared so the next cell starts without it.
                if (this.cellFormat != null)
                {
                    cell.SetFormat(this.cellFormat);
                    this.cellFormat = null;
                }

                this.cell.Dispose();
                this.cell = null;
            }
        }

        /// <summary>
        /// Finishes the current row.
        /// </summary>
        protected virtual void FinishRow()
        {
            // Any open column is closed even when no row is open, because column exporters must be
            // finished before row output continues.
            this.FinishColumn();

            if (row != null)
            {
                this.FinishCell();
                // Finishing a row advances the row index by one and resets the column position for
                // the next row. CreateRow on an empty sheet therefore leaves RowIndex at 0 for the
                // first row.
                this.rowIndex++;
                this.ColumnIndex = 0;
                this.row.Dispose();
                this.row = null;
            }
        }

        /// <summary>
        /// Finishes the current worksheet.
        /// </summary>
        protected virtual void FinishWorksheet()
        {
            if (worksheet != null)
            {
                // The row still open is closed before WorksheetExporting is raised, so handlers
                // see a worksheet with no half-written row. The second FinishRow closes any row a
                // handler opened while writing into the sheet.
                this.FinishRow();

                SpreadStreamWorksheetEventArgs args = new SpreadStreamWorksheetEventArgs(this.worksheet);
                this.OnWorksheetExporting(args);

                this.FinishRow();
                // Merged ranges are collected while cells stream and are written only here, after
                // every row of the sheet is closed. The list is then cleared so ranges never carry
                // over to the next worksheet.
                foreach (MergedCellsRange item in mergedCellsRanges)
                {
                    worksheet.MergeCells(item.StartRowIndex, item.StartColumnIndex, item.EndRowIndex, item.EndColumnIndex);
                }

                mergedCellsRanges.Clear();
                this.worksheet.Dispose();
                this.worksheet = null;
            }
        }

        /// <summary>
        /// Finishes the current workbook.
        /// </summary>
        protected virtual void FinishWorkbook()
        {
            this.FinishWorksheet();
            this.workbook.Dispose();
            // The field is cleared after disposal, so later calls that use the workbook fail
            // instead of writing to a disposed exporter.
            this.workbook = null;
        }

        /// <summary>
        /// Sets the current row as hidden.
        /// </summary>
        public virtual void SetHiddenRow()
        {
            this.row.SetHidden(true);
        }

        /// <summary>
        /// Sets the height of the current row in pixels or in points.
        /// </summary>
        /// <param name="height">The height</param>
        /// <param name="inPixels">Whether the height is in pixels rather than in points</param>
        public virtual void SetRowHeight(double height, bool inPixels)
        {
            if (inPixels)
            {
                row.SetHeightInPixels(height);
            }
            else
            {
                row.SetHeightInPoints(height);
            }
        }

        /// <summary>
        /// Sets the current column as hidden.
        /// </summary>
        public virtual void SetHiddenColumn()
        {
            this.column.SetHidden(true);
        }

        public virtual void SetColumnWidth(double width, bool inPixels)
        {
            if (inPixels)
            {
                column.SetWidthInPixels(width);
            }
            else
            {
                column.SetWidthInCharacters(width);
            }
        }

        public virtual void CreateRow()
        {
            // The previous row, together with its open cell and pending format, is closed before
            // the next row exporter is created.
            this.FinishRow();
            this.row = this.worksheet.CreateRowExporter();
        }

        /// <summary>
        /// Gets the current row of the document.
        /// </summary>
        public virtual object GetRow(bool finishCell)
        {
            if (finishCell)
            {
                this.FinishCell();
            }

            return this.row;
        }

        /// <summary>
        /// Gets the current cell of the document.
        /// </summary>
        public virtual object GetCell()
        {
            return this.cell;
        }

        public virtual void CreateCell()
        {
            this.FinishCell();
            // The index is incremented before the cell exists. In a fresh row the first CreateCell
            // leaves ColumnIndex at 1, so during a cell's lifetime ColumnIndex is one past that
            // cell's zero-based position.
            this.ColumnIndex++;
            this.cell = this.row.CreateCellExporter();
        }

        public virtual void CreateMergedCells(int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex)
        {
            // The merged range is recorded relative to sheet coordinates passed in by the caller,
            // not to ColumnIndex. It is only applied when the worksheet is finished.
            this.CreateCell();
            this.mergedCellsRanges.Add(new MergedCellsRange(fromRowIndex, fromColumnIndex, toRowIndex, toColumnIndex));
        }

        public virtual void SetCellValue(string text)
        {
            this.cell.SetValue(text);
        }

        /// <summary>
        /// Sets the value of the current cell.
        /// </summary>
        /// <param name="dataType">The type of the value</param>
        /// <param name="value">Cell value</param>
        public virtual void SetCellValue(DataType dataType, object value)
        {
            switch (dataType)
            {
                case DataType.Numeric:
                    SetNumberValue(value);
                    break;
                case DataType.DateTime:
                    SetDateTimeValue(value);
                    break;
                case DataType.Boolean:
                    SetBooleanValue(value);
                    break;
                case DataType.Object:
                    // For untyped values the order of attempts decides the cell type. A value that
                    // parses as a number is stored as a number even if it would also parse as a
                    // date, as 3.5 does. Otherwise dates come next, then "true" or "false" as
                    // booleans, and anything else is written as text.
                    if (SetNumberValue(value))
                        break;
                    if (SetDateTimeValue(value))
                        break;
                    if (SetBooleanValue(value))
                        break;
                    SetStringValue(value);
                    break;
                case DataType.Text:
                default:
                    SetStringValue(value);
                    break;
            }
        }
        protected virtual bool SetDateTimeValue(object value)
        {
            DateTime date = DateTime.MinValue;
            bool valueIsDate = value is DateTime;
            if (valueIsDate)
            {
                date = (DateTime)value;
            }

            // A DateTime value skips parsing altogether. Any other value is converted to a string
            // with the invariant culture and parsed. A null value converts to an empty string,
            // which does not parse, so the method returns false.
            if (valueIsDate || DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out date))
            {
                // Dates with a year before 1900 are written as their text form instead of as a
                // date value. For a parsed string, that text is the original value rather than the
                // parsed date. The method still returns true, so no boolean attempt follows.
                if (date.Year < 1900)
                {
                    cell.SetValue(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                else
                {
                    cell.SetValue(date);
                }
                return true;
            }
            else
                return false;
        }

        protected virtual bool SetNumberValue(object value)
        {
            double number;
            // The number is converted and parsed with the current culture, unlike the invariant
            // culture used for dates. For example, "1,5" can become 1.5 or 15 depending on the
            // machine's culture settings.
            if (Double.TryParse(Convert.ToString(value), out number))
            {
                cell.SetValue(number);
                return true;
            }
            else
                return false;
        }

        protected virtual bool SetBooleanValue(object value)
        {
            Boolean boolValue;
            if (Boolean.TryParse(Convert.ToString(value), out boolValue))
            {
                cell.SetValue(boolValue);
                return true;
            }
            else
                return false;
        }

        protected virtual bool SetStringValue(object value)
        {
            // Null values, or a call with no open cell, leave the cell without a value and return
            // false.
            if (this.cell != null && value != null)
            {
                cell.SetValue(value.ToString());
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Changes the number format of the current cell.
        /// </summary>
        /// <param name="formatString">The value to be set</param>
        /// <param name="apply">Should the format be applied to the cell</param>
        public virtual void SetCellFormat(string formatString, bool apply)
        {
            // This reuses any pending format rather than replacing it, so other settings made on
            // it earlier are kept.
            this.GetCellFormat(false);
            cellFormat.NumberFormat = formatString;

            // When apply is false, the number format stays pending and is written by FinishCell
            // when the cell is closed.
            if (apply)
            {
                cell.SetFormat(this.cellFormat);
                this.cellFormat = null;
            }
        }

        /// <summary>
        /// Clears the value of the current cell.
        /// </summary>
        public virtual void ClearCellValue()
        {
            this.cell.SetValue(string.Empty);
        }

        /// <summary>
        /// Gets whether the cell is merged.
        /// </summary>
        public virtual bool GetIsMerged(int rowIndex, int columnIndex)
        {
            foreach (MergedCellsRange item in mergedCellsRanges)
            {
                // Both ends of each range are inclusive. A range from (0,0) to (1,2) covers six
                // cells. Only ranges of the current worksheet are checked, because the list is
                // cleared when a sheet is finished.
                if ((item.StartRowIndex <= rowIndex && rowIndex <= item.EndRowIndex)
                    && (item.StartColumnIndex <= columnIndex && columnIndex <= item.EndColumnIndex))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies CellStyleInfo to the current cell, then clears CellStyleInfo.
        /// </summary>
        /// <param name="cellStyle">The style to be applied.</param>
        /// <param name="formatString">The number format to be applied, if any.</param>
        public virtual void ApplyCellStyle(ISpreadStreamExportCellStyleInfo cellStyle, string formatString)
        {
            this.cellStyleInfo = cellStyle as SpreadStreamCellStyleInfo;
            if (this.cellStyleInfo == null)
            {
                SpreadStreamLightCellStyleInfo lightStyle = cellStyle as SpreadStreamLightCellStyleInfo;
                if (lightStyle == null)
                    return;

                // A light style is turned into a full style through CreateCellStyle, which fills
                // cellStyleInfo from the light style's colors, font and borders.
                cellFormat = lightStyle.CellFormat;
                this.CreateCellStyle(lightStyle.BackColor, lightStyle.ForeColor, lightStyle.FontFamily, lightStyle.FontSize, lightStyle.IsBold, lightStyle.IsItalic,
                    lightStyle.Underline, lightStyle.TextAlignment, lightStyle.TextWrap, lightStyle.BorderBoxStyle,
                    lightStyle.BorderColor, lightStyle.BorderTopColor, lightStyle.BorderBottomColor, lightStyle.BorderRightColor, lightStyle.BorderLeftColor);
            }

            cellFormat = cellStyleInfo.CellFormat;
            if (cellFormat != null)
            {
                if (!string.IsNullOrEmpty(formatString))
                {
                    cellFormat.NumberFormat = formatString;
                }

                // Once written, the style and format are cleared so they are not applied again
                // when the cell is finished.
                cell.SetFormat(cellFormat);

                cellStyleInfo = null;
                cellFormat = null;
            }
        }

        public virtual ISpreadStreamExportCellStyleInfo CreateCellStyleFromLightStyle(ISpreadStreamExportCellStyleInfo cellStyle)
        {
            SpreadStreamLightCellStyleInfo lightStyle = cellStyle as SpreadStreamLightCellStyleInfo;
            if (lightStyle == null)
                return null;

            // The returned style is the cellStyleInfo that CreateCellStyle has just built around
            // the light style's cell format. A null is returned when the argument is not a light
            // style.
            cellFormat = lightStyle.CellFormat;
            this.CreateCellStyle(lightStyle.BackColor, lightStyle.ForeColor, lightStyle.FontFamily, lightStyle.FontSize, lightStyle.IsBold, lightStyle.IsItalic,
                    lightStyle.Underline, lightStyle.TextAlignment, lightStyle.TextWrap, lightStyle.BorderBoxStyle,
                    lightStyle.BorderColor, lightStyle.BorderTopColor, lightStyle.BorderBottomColor, lightStyle.BorderRightColor, lightStyle.BorderLeftColor);
            return cellStyleInfo;
        }

        /// <summary>
        /// Skips the given number of cells.
        /// </summary>
        /// <param name="count">Number of cells to skip</param>
        public virtual void SkipCells(int count)
        {
            // The pending cell is finished first so its format is applied before the exporter
            // moves past the skipped cells.
            this.FinishCell();
            this.ColumnIndex += count;
            this.row.SkipCells(count);
        }

        /// <summary>
        /// Gets the current cell format.
        /// </summary>
        /// <param name="createNew">Should a new cell format be created</param>
        public virtual object GetCellFormat(bool createNew)
        {
            // With createNew false, an existing pending format is returned and shared. With
            // createNew true, any pending format that has not been applied is discarded.
            if (this.cellFormat == null || createNew)
                this.cellFormat = new SpreadCellFormat();
            return this.cellFormat;
        }

        public virtual void ApplyCellFormat(object format)
        {
            // Anything that is not a SpreadCellFormat, including null, sets the pending format to
            // null and writes nothing.
            cellFormat = format as Telerik.Documents.SpreadsheetStreaming.SpreadCellFormat;
            if (cellFormat != null)
            {
                cell.SetFormat(cellFormat);
                cellFormat = null;
            }
        }

        /// <summary>
        /// Gets the CellStyleInfo of the current cell.
        /// </summary>
        public virtual ISpreadStreamExportCellStyleInfo GetCellStyleInfo()
        {
            // A light style takes precedence when both exist. Each of the Create*Style methods
            // clears the other kind, so normally only one is set.
            if (this.lightCellStyleInfo != null)
            {
                return this.lightCellStyleInfo;
            }

            return this.cellStyleInfo;
        }

        /// <summary>
        /// Creates CellStyleInfo from the workbook.
        /// </summary>
        public virtual void CreateCellStyleFromTheme()
        {
            this.lightCellStyleInfo = null;
            this.GetCellFormat(false);
            this.cellStyleInfo = new SpreadStreamCellStyleInfo(this.cellFormat, this.workbook);
        }

        /// <summary>
        /// Creates CellStyleInfo based the given settings.
        /// </summary>
        /// <param name="backColor">The cell back color</param>
        /// <param name="foreColor">The cell fore color</param>
        /// <param name="fontFamily">The cell font family</param>
        /// <param name="fontSize">The cell font size in points</param>
        /// <param name="isBold">Should the text in the cell be bold</param>
        /// <param name="isItalic">Should the text in the cell be italic</param>
        /// <param name="underline">Should the text in the cell be underlined</param>
        /// <param name="textAlignment">How is the text in the cell aligned</param>
        /// <param name="textWrap">Should the text be wrapped in the cell</param>
        /// <param name="borderBoxStyle">What is the border style of the cell</param>
        /// <param name="borderColor">The cell border color</param>
        /// <param name="borderTopColor">The cell border top color</param>
        /// <param name="borderBottomColor">The cell border bottom color</param>
        /// <param name="borderRightColor">The cell border right color</param>
        /// <param name="borderLeftColor">The cell border left color</param>
        public virtual void CreateCellStyle(Color backColor, Color foreColor, FontFamily fontFamily, double fontSize, bool isBold,
            bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap, BorderBoxStyle borderBoxStyle,
            Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor)
        {
            // The light style is cleared so that GetCellStyleInfo returns the full style just
            // created.
            this.lightCellStyleInfo = null;
            this.GetCellFormat(false);
            this.cellStyleInfo = new SpreadStreamCellStyleInfo(this.cellFormat, backColor, foreColor, fontFamily, fontSize, isBold, isItalic, underline,
                textAlignment, textWrap, borderBoxStyle, borderColor, borderTopColor, borderBottomColor, borderRightColor, borderLeftColor);
        }

        /// <summary>
        /// Creates a light CellStyleInfo based the given settings.
        /// </summary>
        /// <param name="backColor">The cell back color</param>
        /// <param name="foreColor">The cell fore color</param>
        /// <param name="fontFamily">The cell font family</param>
        /// <param name="fontSize">The cell font size in points</param>
        /// <param name="isBold">Should the text in the cell be bold</param>
        /// <param name="isItalic">Should the text in the cell be italic</param>
        /// <param name="underline">Should the text in the cell be underlined</param>
        /// <param name="textAlignment">How is the text in the cell aligned</param>
        /// <param name="textWrap">Should the text be wrapped in the cell</param>
        /// <param name="borderBoxStyle">What is the border style of the cell</param>
        /// <param name="borderColor">The cell border color</param>
        /// <param name="borderTopColor">The cell border top color</param>
        /// <param name="borderBottomColor">The cell border bottom color</param>
        /// <param name="borderRightColor">The cell border right color</param>
        /// <param name="borderLeftColor">The cell border left color</param>
        public virtual void CreateLightCellStyle(Color backColor, Color foreColor, FontFamily fontFamily, double fontSize, bool isBold,
            bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap, BorderBoxStyle borderBoxStyle,
            Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor)
        {
            // The full style is cleared so that GetCellStyleInfo returns this light style.
            this.cellStyleInfo = null;
            this.GetCellFormat(false);
            this.lightCellStyleInfo = new SpreadStreamLightCellStyleInfo(this.cellFormat, backColor, foreColor, fontFamily, fontSize, isBold, isItalic, underline,
                textAlignment, textWrap, borderBoxStyle, borderColor, borderTopColor, borderBottomColor, borderRightColor, borderLeftColor);
        }

        /// <summary>
        /// Creates a CellStyleInfo based on an existing one, only using its borders.
        /// </summary>
        /// <param name="cellStyle">Existing CellStyleInfo</param>
        public virtual void CreateBorderCellStyle(ISpreadStreamExportCellStyleInfo cellStyle)
        {
            // A fresh format is used so that the border-only style does not inherit number formats
            // or fills pending from earlier calls.
            this.lightCellStyleInfo = null;
            this.GetCellFormat(true);
            this.cellStyleInfo = new SpreadStreamCellStyleInfo(this.cellFormat, cellStyle);
        }

        /// <summary>
        /// Gets another CellStyleInfo instance with the borders of an existing one.
        /// </summary>
        /// <param name="cellStyle">Existing CellStyleInfo</param>
        public virtual ISpreadStreamExportCellStyleInfo GetBordersFromExistingStyle(ISpreadStreamExportCellStyleInfo cellStyle)
        {
            // The new style gets its own format and never touches the renderer's pending format or
            // current style.
            return new SpreadStreamCellStyleInfo(new SpreadCellFormat(), cellStyle);
        }

        /// <summary>
        /// Groups the current row with the specified outline level.
        /// </summary>
        /// <param name="level">The row outline level</param>
        public virtual void GroupCurrentRow(int level)
        {
            this.row.SetOutlineLevel(level);
        }

        /// <summary>
        /// Freezes the panes based on row and column count.
        /// </summary>
        /// <param name="rowsCount">Number of rows to freeze</param>
        /// <param name="columnsCount">Number of columns to freeze</param>
        public virtual void CreateFreezePanes(int rowsCount, int columnsCount)
        {
            // Nothing is frozen unless at least one count is positive. The view exporter is
            // disposed right away so its output is written before more rows follow.
            if (rowsCount <= 0 && columnsCount <= 0)
                return;

            using (IWorksheetViewExporter viewExporter = this.worksheet.CreateWorksheetViewExporter())
            {
                viewExporter.SetFreezePanes(rowsCount, columnsCount);
            }
        }

        #region Events

        public event SpreadStreamWorksheetEventHandler WorksheetCreated;
        /// <summary>
        /// Raises the <see cref="WorksheetCreated"/> event.
        /// </summary>
        /// <param name="e">Provides data for the event</param>
        protected virtual bool OnWorksheetCreated(SpreadStreamWorksheetEventArgs e)
        {
            // The return value reports only whether any handler was attached, not what the
            // handlers did.
            bool handled = false;
            if (this.WorksheetCreated != null)
            {
                this.WorksheetCreated(this, e);
                handled = true;
            }

            return handled;
        }

        public event SpreadStreamWorksheetEventHandler WorksheetExporting;
        /// <summary>
        /// Raises the <see cref="WorksheetExporting"/> event.
        /// </summary>
        /// <param name="e">Provides data for the event</param>
        protected virtual void OnWorksheetExporting(SpreadStreamWorksheetEventArgs e)
        {
            if (this.WorksheetExporting != null)
            {
                this.WorksheetExporting(this, e);
            }
        }

        public event SpreadStreamWorkbookEventHandler WorkbookCreated;
        /// <summary>
        /// Raises the <see cref="WorkbookCreated"/> event.
        /// </summary>
        /// <param name="e">Provides data for the event</param>
        protected virtual void OnWorkbookCreated(SpreadStreamWorkbookEventArgs e)
        {
            if (this.WorkbookCreated != null)
            {
                this.WorkbookCreated(this, e);
            }
        }
        #endregion
    }

    /// <summary>
    /// Stores colors as indices into a list shared by all instances, so many light styles hold
    /// small integers instead of Color values.
    /// </summary>
    internal class SpreadStreamLightCellStyleInfo : ISpreadStreamExportCellStyleInfo
    {
        /// <summary>
        /// This list is static. It grows for the lifetime of the process, is shared by every
        /// renderer, and is locked while a color is looked up or added.
        /// </summary>
        private static IList<Color> colors = new List<Color>();

        private Telerik.Documents.SpreadsheetStreaming.SpreadCellFormat cellFormat = null;
        private int backColorId = -1;
        private int foreColorId = -1;
        private int borderColorId = -1;
        private int borderTopColorId = -1;
        private int borderBottomColorId = -1;
        private int borderRightColorId = -1;
        private int borderLeftColorId = -1;

        public SpreadStreamLightCellStyleInfo(Telerik.Documents.SpreadsheetStreaming.SpreadCellFormat cellFormat, Color backColor, Color foreColor,
            FontFamily fontFamily, double fontSize, bool isBold, bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap,
            BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor)
        {
            this.CellFormat = cellFormat;
            this.BackColor = backColor;
            this.ForeColor = foreColor;
            this.FontFamily = fontFamily;
            this.FontSize = fontSize;
            this.IsBold = isBold;
            this.IsItalic = isItalic;
            this.Underline = underline;
            this.TextAlignment = textAlignment;
            this.TextWrap = textWrap;
            this.BorderBoxStyle = borderBoxStyle;
            this.BorderColor = borderColor;
            this.BorderTopColor = borderTopColor;
            this.BorderBottomColor = borderBottomColor;
            this.BorderRightColor = borderRightColor;
            this.BorderLeftColor = borderLeftColor;
        }

        public BorderBoxStyle BorderBoxStyle
        {
            get;
            set;
        }

        public Telerik.Documents.SpreadsheetStreaming.SpreadCellFormat CellFormat
        {
            get
            {
                return this.cellFormat;
            }
            set
            {
                this.cellFormat = value;
            }
        }

        public Color BackColor
        {
            get
            {
                // The constructor sets every color, so an index of -1 is never reached through
                // instances built by it.
                return colors[backColorId];
            }

            set
            {
                backColorId = GetColorIndex(value);
            }
        }

        public Color ForeColor
        {
            get
            {
                return colors[foreColorId];
            }

            set
            {
                foreColorId = GetColorIndex(value);
            }
        }

        public FontFamily FontFamily
        {
            get;
            set;
        }

        public double FontSize
        {
            get;
            set;
        }

        public bool IsBold
        {
            get;
            set;
        }

        public bool IsItalic
        {
            get;
            set;
        }

        public bool Underline
        {
            get;
            set;
        }

        public ContentAlignment TextAlignment
        {
            get;
            set;
        }

        public bool TextWrap
        {
            get;
            set;
        }

        public string NumberFormat
        {
            get;
            set;
        }

        public Color BorderColor
        {
            get
            {
                return colors[borderColorId];
            }

            set
            {
                borderColorId = GetColorIndex(value);
            }
        }

        public Color BorderTopColor
        {
            get
            {
                return colors[borderTopColorId];
            }

            set
            {
                borderTopColorId = GetColorIndex(value);
            }
        }

        public Color BorderBottomColor
        {
            get
            {
                return colors[borderBottomColorId];
            }

            set
            {
                borderBottomColorId = GetColorIndex(value);
            }
        }

        public Color BorderRightColor
        {
            get
            {
                return colors[borderRightColorId];
            }

            set
            {
                borderRightColorId = GetColorIndex(value);
            }
        }

        public Color BorderLeftColor
        {
            get
            {
                return colors[borderLeftColorId];
            }

            set
            {
                borderLeftColorId = GetColorIndex(value);
            }
        }

        /// <summary>
        /// Border objects are not kept by light styles. They always read as null, and assignments
        /// are ignored.
        /// </summary>
        public object TopBorder
        {
            get
            {
                return null;
            }

            set
            {

            }
        }

        public object BottomBorder
        {
            get
            {
                return null;
            }


            set
            {

            }
        }

        public object RightBorder
        {
            get
            {
                return null;
            }


            set
            {

            }
        }

        public object LeftBorder
        {
            get
            {
                return null;
            }


            set
            {

            }
        }

        public object DiagonalUpBorder
        {
            get
            {
                return null;
            }


            set
            {

            }
        }

        public object DiagonalDownBorder
        {
            get
            {
                return null;
            }


            set
            {

            }
        }

        private int GetColorIndex(Color value)
        {
            // A color already in the list keeps its index. A new color is appended and gets the
            // last index. For example, with two colors stored, a third distinct color gets index
            // 2, and setting it again returns 2 without adding anything.
            lock (colors)
            {
                int result = colors.IndexOf(value);
                if (!colors.Contains(value))
                {
                    colors.Add(value);
                    result = colors.Count - 1;
                }

                return result;
            }
        }
    }
}
