using System;
using System.Collections.Generic;
using System.Drawing;
using Telerik.Windows.Documents.Spreadsheet;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.PropertySystem;
using System.Linq;
using System.IO;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders;
using Telerik.Windows.Documents.Media;
using Telerik.Windows.Documents.Spreadsheet.Model.Shapes;
using System.Globalization;

namespace Telerik.WinControls.Export
{
    /// <summary>
    /// Implementation of the ISpreadExportRenderer interface.
    /// </summary>
	public class SpreadExportRenderer : ISpreadExportRenderer
	{
		private Workbook workbook;
        private Worksheet worksheet;
        private CellSelection cellSelection;
        private ISpreadExportCellStyleInfo cellStyleInfo;
        private IWorkbookFormatProvider formatProvider = null;

        #region ISpreadExportRenderer Members

        /// <summary>
        /// Adds the format provider.
        /// </summary>
        /// <param name="exportFormat">The export format.</param>
        public virtual void RegisterFormatProvider(SpreadExportFormat exportFormat)
        {
            // A format needs a registered provider before GetFormatProvider can find it by name.
            // Formats not listed here register nothing.
            switch (exportFormat)
            {
                case SpreadExportFormat.Xlsx:
                    WorkbookFormatProvidersManager.RegisterFormatProvider(new Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx.XlsxFormatProvider());
                    break;
                case SpreadExportFormat.Pdf:
                    WorkbookFormatProvidersManager.RegisterFormatProvider(new Telerik.Windows.Documents.Spreadsheet.FormatProviders.Pdf.PdfFormatProvider());
                    break;
                case SpreadExportFormat.Csv:
                    WorkbookFormatProvidersManager.RegisterFormatProvider(new Telerik.Windows.Documents.Spreadsheet.FormatProviders.TextBased.Csv.CsvFormatProvider());
                    break;
                case SpreadExportFormat.Txt:
                    WorkbookFormatProvidersManager.RegisterFormatProvider(new Telerik.Windows.Documents.Spreadsheet.FormatProviders.TextBased.Txt.TxtFormatProvider());
                    break;
            }
        }
       
        /// <summary>
        /// Gets the format provider.
        /// </summary>
        /// <param name="exportFormat">The export format.</param>
        public virtual void GetFormatProvider(SpreadExportFormat exportFormat)
        {
            // The names must match the provider names registered in RegisterFormatProvider. If the
            // provider was not registered first, the lookup finds nothing and the field is left
            // without a usable provider. Other formats leave the field unchanged.
            switch (exportFormat)
            {
                case SpreadExportFormat.Xlsx:
                    this.formatProvider = WorkbookFormatProvidersManager.GetProviderByName("XlsxFormatProvider");
                    break;
                case SpreadExportFormat.Pdf:
                    this.formatProvider = WorkbookFormatProvidersManager.GetProviderByName("PdfFormatProvider");
                    break;
                case SpreadExportFormat.Csv:
                    // CSV treats the first row as a header row, which matches the grid writing its
                    // header line first.
                    this.formatProvider = WorkbookFormatProvidersManager.GetProviderByName("CsvFormatProvider");
                    ((this.formatProvider as Telerik.Windows.Documents.Spreadsheet.FormatProviders.TextBased.Csv.CsvFormatProvider)).Settings.HasHeaderRow = true;
                    break;
                case SpreadExportFormat.Txt:
                    this.formatProvider = WorkbookFormatProvidersManager.GetProviderByName("TxtFormatProvider");
                    break;
            }
        }

        /// <summary>
        /// Imports the specified workbook.
        /// </summary>
        /// <param name="stream">The steam.</param>
        public virtual void ImportWorkbook(Stream stream)
        {
            // Requires GetFormatProvider to have run for the format of the incoming stream.
            this.workbook = this.formatProvider.Import(stream);
            // Undo history is turned off so the many cell writes during export are not recorded.
            this.workbook.History.IsEnabled = false;
        }

         /// <summary>
        /// Exports the specified workbook.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public virtual void Export(Stream stream)
        {
            // Uses the provider chosen by the last GetFormatProvider call, which may also have
            // come from GetFileExtension.
            this.formatProvider.Export(this.workbook, stream);
        }

        /// <summary>
        /// Gets the file extension.
        /// </summary>
        /// <param name="exportFormat">The export format.</param>
        /// <returns></returns>
        public virtual object GetFileExtension(SpreadExportFormat exportFormat)
        {
            // This call also replaces the current provider, so asking for an extension changes
            // which format Export will write.
            this.GetFormatProvider(exportFormat);
            IEnumerator<string> en = this.formatProvider.SupportedExtensions.GetEnumerator();
            // Only the first supported extension of the provider is returned.
            en.MoveNext();
            return en.Current.ToString();
        }

        /// <summary>
        /// Creates the workbook.
        /// </summary>
        public virtual void CreateWorkbook()
        {
            this.workbook = new Workbook();
            // History is off for the same reason as after import: bulk writes would otherwise be
            // kept for undo.
            this.workbook.History.IsEnabled = false;

        }

        /// <summary>
        /// Gets the worksheet.
        /// </summary>
        /// <returns></returns>
        public virtual object GetWorksheet()
        {
            return this.worksheet;
        }

        /// <summary>
        /// Adds the worksheet.
        /// </summary>
        /// <param name="sheetName">Name of the sheet.</param>
        public virtual void AddWorksheet(string sheetName)
        {
            // The new sheet becomes the target for all later row, column, cell and image calls.
            this.worksheet = this.workbook.Worksheets.Add();
            // A blank or whitespace-only name keeps the default name the workbook gave the new
            // sheet.
            if (!string.IsNullOrWhiteSpace(sheetName))
            {
                string newSheetName;
                // The sheet just added is already in the collection, so this lookup also sees its
                // default name.
                Worksheet sheetAlreadyExist = this.workbook.Worksheets.FirstOrDefault(sh => sh.Name == sheetName);

                if (sheetAlreadyExist == null)
                {
                    newSheetName = sheetName;
                }
                else
                {
                    // When the name is taken, a numeric suffix is added. With "Data", "Data_2" and
                    // "Data_5" present, the result is "Data_6". With only "Data" present, it is
                    // "Data_2".
                    string startWith = sheetName + "_";
                    List<string> sheetNames = this.workbook.Worksheets.Where(sh => sh.Name.StartsWith(startWith)).Select(sh => sh.Name).ToList();
                    // Numbering starts at 2, so the first duplicate is named "_2" and never "_1".
                    int startValue = 2;

                    foreach (string shName in sheetNames)
                    {
                        int tempValue;
                        string resultIndex = shName.Substring(startWith.Length);
                        // Suffixes that are not integers, such as "Data_x", are skipped and do not
                        // affect the number.
                        if (int.TryParse(resultIndex, out tempValue))
                        {
                            // The highest numeric suffix plus one is taken, not the first free
                            // number, so gaps like "_3" between "_2" and "_5" are not reused.
                            startValue = Math.Max(startValue, tempValue + 1);
                        }
                    }

                    newSheetName = startWith + startValue;
                }

                this.worksheet.Name = newSheetName;
            }
        }

        /// <summary>
        /// Sets the height of the worksheet row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="rowHeight">Height of the row.</param>
        public virtual void SetWorksheetRowHeight(int rowIndex, int rowHeight, bool isCustom)
        {
            this.worksheet.Rows[rowIndex].SetHeight(new RowHeight(rowHeight, isCustom));
        }
        
        /// <summary>
        /// GetWorksheetRowHeight.
        /// </summary>
        /// <param name="rowIndex">The index of the row.</param>
        /// <returns></returns>
        public virtual double GetWorksheetRowHeight(int rowIndex){
            // The height is returned in the worksheet's own units, as set through
            // SetWorksheetRowHeight.
            return this.worksheet.Rows[rowIndex].GetHeight().Value.Value;
        }


        /// <summary>
        /// GetWorksheetColumnWidth.
        /// </summary>
        /// <param name="columnIndex">The index of the column.</param>
        /// <returns></returns>
        public virtual int GetWorksheetColumnWidth(int columnIndex){
            // The fractional part of the width is dropped, so 64.8 is returned as 64.
            return (int)this.worksheet.Columns[columnIndex].GetWidth().Value.Value;
        }

        /// <summary>
        /// Sets the width of the worksheet column.
        /// </summary>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="value">The value.</param>
        public virtual void SetWorksheetColumnWidth(int columnIndex, double value, bool isCustom)
        {
            // Widths above 2000 are capped at 2000, so a request of 5000 is stored as 2000. The
            // custom flag is passed through unchanged.
            if (value > 2000d)
            {
                value = 2000d;
            }
            
            this.worksheet.Columns[columnIndex].SetWidth(new ColumnWidth(value, isCustom));
        }

        /// <summary>
        /// Gets the cell selection.
        /// </summary>
        /// <returns></returns>
        public virtual object GetCellSelection()
        {
            return this.cellSelection;
        }

        /// <summary>
        /// Creates the cell selection.
        /// </summary>
        /// <param name="rowIndex">Index of the beginning row.</param>
        /// <param name="columnIndex">Index of the beginning column.</param>
        public virtual void CreateCellSelection(int rowIndex, int columnIndex)
        {
            // Replaces the previous selection. Style info created earlier keeps the selection it
            // was built with.
            this.cellSelection = this.worksheet.Cells[rowIndex, columnIndex];
        }

        /// <summary>
        /// Creates the cell selection.
        /// </summary>
        /// <param name="fromRowIndex">Index of the beginning row.</param>
        /// <param name="fromColumnIndex">Index of the beginning column.</param>
        /// <param name="toRowIndex">Index of the end row.</param>
        /// <param name="toColumnIndex">Index of the end column.</param>
        public virtual void CreateCellSelection(int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex)
        {
            this.cellSelection = worksheet.Cells[fromRowIndex, fromColumnIndex, toRowIndex, toColumnIndex];
        }

        /// <summary>
        /// Merges the cell selection.
        /// </summary>
        public virtual void MergeCellSelection()
        {
            // Merging applies to the current selection, so a range selection must be created
            // first.
            this.cellSelection.Merge();
        }

        /// <summary>
        /// Gets value of the cell selection.
        /// </summary>
        /// <returns>Value of the cell selection</returns>
        public virtual object GetCellSelectionValue()
        {
            // Reads the raw value of the current selection.
            return this.cellSelection.GetValue().Value.RawValue;
        }

        /// <summary>
        /// Sets the cell selection string value.
        /// </summary>
        /// <param name="text">The string value to be set.</param>
        public virtual void SetCellSelectionValue(string text)
        {
            // As with the typed overload, only the first cell of the first range is written.
            CellRange range = this.cellSelection.CellRanges.ElementAtOrDefault(0);
            worksheet.Cells[range.FromIndex.RowIndex, range.FromIndex.ColumnIndex].SetValue(text);
        }

        /// <summary>
        /// Sets the cell selection value.
        /// </summary>
        /// <param name="dataType">The type of the value.</param>
        /// <param name="value">The value to be set.</param>
        public virtual void SetCellSelectionValue(DataType dataType, object value)
        {
            // Only the top-left cell of the first range receives the value, even when the
            // selection covers a merged or larger area.
            CellRange range = this.cellSelection.CellRanges.ElementAtOrDefault(0);

            switch (dataType)
            {
                case DataType.Bool:
                    bool boolResult;
                    // The value is written only if its text parses as "True" or "False"; otherwise
                    // the cell is left as it was.
                    if (Boolean.TryParse(Convert.ToString(value), out boolResult))
                    {
                        worksheet.Cells[range.FromIndex.RowIndex, range.FromIndex.ColumnIndex].SetValue(boolResult);
                    }
                    break;

                case DataType.Number:
                    double resValue;
                    // Parsing uses the current culture, so a decimal separator that differs from
                    // the culture's fails and leaves the cell unchanged.
                    if (Double.TryParse(Convert.ToString(value) , out resValue))
                    {
                        worksheet.Cells[range.FromIndex.RowIndex, range.FromIndex.ColumnIndex].SetValue(resValue);
                    }
                    break;

                // Dates arrive either as DateTime or as text parsed with the invariant culture. If
                // parsing fails, the cell is left unchanged.
                case DataType.Date:
                    DateTime resDataTime = DateTime.MinValue;
                    bool isDataTime = value is DateTime;
                    if (isDataTime)
                    {
                        resDataTime = (DateTime)value;
                    }

                    if (isDataTime || DateTime.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), out resDataTime))
                    {
                        // Dates before 1900 are written as invariant-culture text rather than as a
                        // date value, because spreadsheet date serials start in 1900.
                        if (resDataTime.Year < 1900)
                        {
                            worksheet.Cells[range.FromIndex.RowIndex, range.FromIndex.ColumnIndex].SetValue(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            worksheet.Cells[range.FromIndex.RowIndex, range.FromIndex.ColumnIndex].SetValue(resDataTime);
                        }
                    }
                    break;

                case DataType.String:
                default:
                    // A null value writes nothing. Any other object is stored as its ToString()
                    // text.
                    if (this.cellSelection != null && value != null)
                    {
                        worksheet.Cells[range.FromIndex.RowIndex, range.FromIndex.ColumnIndex].SetValue(value.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates a floating image.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        /// <param name="columnIndex">The column index.</param>
        /// <param name="offsetX">The offset X.</param>
        /// <param name="offsetY">The offset Y.</param>
        /// <param name="bytes">The image bytes.</param>
        /// <param name="extension">The image extension.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        public virtual void CreateFloatingImage(int rowIndex, int columnIndex, int offsetX, int offsetY, byte[] bytes, string @extension, int width, int height, int rotationAngle)
        {
            // The image is anchored to the given cell and shifted by the offsets from that cell's
            // top-left corner.
            var image = new FloatingImage(worksheet, new CellIndex(rowIndex, columnIndex), offsetX, offsetY);
            image.ImageSource = new ImageSource(bytes, @extension);
            image.Width = width;
            image.Height = height;
            image.RotationAngle = rotationAngle;

            worksheet.Shapes.Add(image);
        }

        /// <summary>
        /// Sets the cell selection format.
        /// </summary>
        /// <param name="formatString">The format string.</param>
        public virtual void SetCellSelectionFormat(string formatString)
        {
            var cellValueFormat = new CellValueFormat(formatString);
            // This check does not stop the call. It is always true for a newly constructed object.
            if (cellValueFormat != null)
            {
                this.cellSelection.SetFormat(cellValueFormat);
            }
        }

        /// <summary>
        /// Clears the cell selection value.
        /// </summary>
        public virtual void ClearCellSelectionValue()
        {
            this.cellSelection.ClearValue();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is merged.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <returns>
        /// <c>true</c> if this instance is merged; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool GetIsMerged(int rowIndex, int columnIndex)
        {
            CellIndex index = new CellIndex(rowIndex, columnIndex);
            return this.worksheet.Cells.GetIsMerged(index);
        }

        /// <summary>
        /// Gets the cell style info.
        /// </summary>
        /// <returns></returns>
        public virtual ISpreadExportCellStyleInfo GetCellStyleInfo()
        {
            return this.cellStyleInfo;
        }

        /// <summary>
        /// Creates the cell style info.
        /// </summary>
        public virtual void CreateCellStyleInfo()
        {
            // This captures the current selection and sheet, so it must follow CreateCellSelection
            // for the cells being styled.
            this.cellStyleInfo = new CellStyleInfo(this.cellSelection, this.worksheet);
        }

        /// <summary>
        /// Builds style info for the current selection from explicit colors, font, alignment and
        /// borders, without reading the sheet.
        /// </summary>
        public virtual void CreateCellStyleInfo(Color backColor, Color foreColor, FontFamily fontFamily, double fontSize, bool isBold, bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap, BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor)
        {
            this.cellStyleInfo = new CellStyleInfo(this.cellSelection, backColor, foreColor, fontFamily, fontSize, isBold, isItalic, underline, textAlignment, textWrap, borderBoxStyle, borderColor, borderTopColor, borderBottomColor, borderRightColor, borderLeftColor);
        }

        /// <summary>
        /// Creates the data row specific export info.
        /// </summary>
        /// <param name="currentIndent">Current indent.</param>
        /// <param name="cells">List of cells.</param>
        /// <param name="exportAsHidden">If the row should be exported as hidden.</param>
        /// <returns>Implementation of the IGridViewSpreadExportRowInfo interface.</returns>
        IGridViewSpreadExportRowInfo ISpreadExportRenderer.CreateGridViewExportDataRowInfo(int currentIndent, List<IGridViewSpreadExportCellInfo> cells, bool exportAsHidden)
        {
            // Rows created without a hierarchy level are treated as level 0.
            return ((ISpreadExportRenderer)this).CreateGridViewExportDataRowInfo(currentIndent, cells, exportAsHidden, 0);
        }

        /// <summary>
        /// Creates the data row specific export info.
        /// </summary>
        /// <param name="currentIndent">Current indent.</param>
        /// <param name="cells">List of cells.</param>
        /// <param name="exportAsHidden">If the row should be exported as hidden.</param>
        /// <returns>Implementation of the IGridViewSpreadExportRowInfo interface.</returns>
        IGridViewSpreadExportRowInfo ISpreadExportRenderer.CreateGridViewExportDataRowInfo(int currentIndent, List<IGridViewSpreadExportCellInfo> cells, bool exportAsHidden, int hierarchyLevel)
        {
            return new GridViewSpreadExportDataRowInfo(currentIndent, cells, exportAsHidden, hierarchyLevel);
        }

        /// <summary>
        /// Creates the group row specific export info.
        /// </summary>
        /// <param name="currentIndent">Current indent.</param>
        /// <param name="content">The content.</param>
        /// <param name="colSpan">The col span.</param>
        /// <param name="exportAsHidden">If the row should be exported as hidden.</param>
        /// <returns>Implementation of the IGridViewSpreadExportRowInfo interface.</returns>
        IGridViewSpreadExportRowInfo ISpreadExportRenderer.CreateGridViewExportGroupRowInfo(int currentIndent, string content, int colSpan, bool exportAsHidden)
        {
            // Group rows created without a hierarchy level are treated as level 0.
            return ((ISpreadExportRenderer)this).CreateGridViewExportGroupRowInfo(currentIndent, content, colSpan, exportAsHidden, 0);
        }

        /// <summary>
        /// Creates the group row specific export info.
        /// </summary>
        /// <param name="currentIndent">Current indent.</param>
        /// <param name="content">The content.</param>
        /// <param name="colSpan">The col span.</param>
        /// <param name="exportAsHidden">If the row should be exported as hidden.</param>
        /// <returns>Implementation of the IGridViewSpreadExportRowInfo interface.</returns>
        IGridViewSpreadExportRowInfo ISpreadExportRenderer.CreateGridViewExportGroupRowInfo(int currentIndent, string content, int colSpan, bool exportAsHidden, int hierarchyLevel)
        {
            return new GridViewExportGroupRowInfo(currentIndent, content, colSpan, exportAsHidden, hierarchyLevel);
        }

        
        /// <summary>
        /// Freezes the given number of top rows and left columns.
        /// </summary>
        public virtual void CreateFreezePanes(int rowsCount, int columnsCount)
        {     
            // This acts on the sheet last added by AddWorksheet, the one being filled.
            this.worksheet.ViewState.FreezePanes(rowsCount, columnsCount);
        }

        /// <summary>
        /// Groups the rows according to the specified hierarchy level
        /// </summary>
        /// <param name="startRow">The start index of the collapsible row group.</param>
        /// <param name="endRow">The end index of the collapsible row group.</param>
        /// <param name="level">The nest level of a row in an hierarchy.</param>
        public virtual void GroupRows(int startRow, int endRow, int level)
        {
            // Both row indices are inclusive. Rows that already have an outline level are
            // overwritten with the new level.
            this.worksheet.Rows[startRow, endRow].SetOutlineLevel(level);
        }
       #endregion

        /// <summary>
        /// Raise this after the sheets are filled, so handlers see the finished workbook before
        /// Export.
        /// </summary>
        public virtual void CallWorkbookCreated()
        {
            OnWorkbookCreated(new WorkbookCreatedEventArgs(this.workbook));
        }

        /// <summary>
        /// Occurs when the workbook is created.
        /// </summary>
        public event WorkbookCreatedEventHandler WorkbookCreated;

        protected virtual void OnWorkbookCreated(WorkbookCreatedEventArgs e)
        {
            // Without subscribers nothing is raised. The check keeps a null delegate from being
            // invoked.
            if (WorkbookCreated != null)
            {
                WorkbookCreated(this, e);
            }
        }
	}
 }
