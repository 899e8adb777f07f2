// Stand-in for the export interfaces of the UI control library under the Telerik.WinControls namespaces (not served by any
// registry): the members the export renderers (Telerik.WinControls.Export) implement, as a grid exporter calls them.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Telerik.WinControls.UI.Export;

namespace Telerik.WinControls.Export
{
    /// <summary>Writes a grid into a spreadsheet workbook, cell selection by cell selection.</summary>
    public partial interface ISpreadExportRenderer
    {
        void RegisterFormatProvider(SpreadExportFormat exportFormat);
        void GetFormatProvider(SpreadExportFormat exportFormat);
        void ImportWorkbook(Stream stream);
        void Export(Stream stream);
        object GetFileExtension(SpreadExportFormat exportFormat);
        void CreateWorkbook();
        object GetWorksheet();
        void AddWorksheet(string sheetName);
        void SetWorksheetRowHeight(int rowIndex, int rowHeight, bool isCustom);
        double GetWorksheetRowHeight(int rowIndex);
        int GetWorksheetColumnWidth(int columnIndex);
        void SetWorksheetColumnWidth(int columnIndex, double value, bool isCustom);
        object GetCellSelection();
        void CreateCellSelection(int rowIndex, int columnIndex);
        void CreateCellSelection(int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex);
        void MergeCellSelection();
        object GetCellSelectionValue();
        void SetCellSelectionValue(string text);
        void SetCellSelectionValue(DataType dataType, object value);
        void CreateFloatingImage(int rowIndex, int columnIndex, int offsetX, int offsetY, byte[] bytes, string extension, int width, int height, int rotationAngle);
        void SetCellSelectionFormat(string formatString);
        void ClearCellSelectionValue();
        bool GetIsMerged(int rowIndex, int columnIndex);
        ISpreadExportCellStyleInfo GetCellStyleInfo();
        void CreateCellStyleInfo();
        void CreateCellStyleInfo(Color backColor, Color foreColor, FontFamily fontFamily, double fontSize, bool isBold, bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap, BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor);
        IGridViewSpreadExportRowInfo CreateGridViewExportDataRowInfo(int currentIndent, List<IGridViewSpreadExportCellInfo> cells, bool exportAsHidden);
        IGridViewSpreadExportRowInfo CreateGridViewExportDataRowInfo(int currentIndent, List<IGridViewSpreadExportCellInfo> cells, bool exportAsHidden, int hierarchyLevel);
        IGridViewSpreadExportRowInfo CreateGridViewExportGroupRowInfo(int currentIndent, string content, int colSpan, bool exportAsHidden);
        IGridViewSpreadExportRowInfo CreateGridViewExportGroupRowInfo(int currentIndent, string content, int colSpan, bool exportAsHidden, int hierarchyLevel);
        void CreateFreezePanes(int rowsCount, int columnsCount);
        void GroupRows(int startRow, int endRow, int level);
    }

    /// <summary>Writes a grid into a streamed spreadsheet: rows and cells in order, one at a time.</summary>
    public partial interface ISpreadStreamExportRenderer
    {
        void FinishExport();
        string GetFileExtension(SpreadStreamExportFormat exportFormat);
        void CreateColumn();
        object GetColumn();
        void SkipColumns(int count);
        void CreateWorkbook(Stream stream, SpreadStreamExportFormat exportFormat);
        void CreateWorkbook(Stream stream, SpreadStreamExportFormat exportFormat, FileExportMode fileExportMode);
        object GetWorksheet();
        void AddWorksheet(string sheetName);
        bool CallOnWorksheetCreated();
        void FinishCell();
        void SetHiddenRow();
        void SetRowHeight(double height, bool inPixels);
        void SetHiddenColumn();
        void SetColumnWidth(double width, bool inPixels);
        void CreateRow();
        object GetRow(bool finishCell);
        object GetCell();
        void CreateCell();
        void CreateMergedCells(int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex);
        void SetCellValue(string text);
        void SetCellValue(DataType dataType, object value);
        void SetCellFormat(string formatString, bool apply);
        void ClearCellValue();
        bool GetIsMerged(int rowIndex, int columnIndex);
        void ApplyCellStyle(ISpreadStreamExportCellStyleInfo cellStyle, string formatString);
        ISpreadStreamExportCellStyleInfo CreateCellStyleFromLightStyle(ISpreadStreamExportCellStyleInfo cellStyle);
        void SkipCells(int count);
        object GetCellFormat(bool createNew);
        void ApplyCellFormat(object format);
        ISpreadStreamExportCellStyleInfo GetCellStyleInfo();
        void CreateCellStyleFromTheme();
        void CreateCellStyle(Color backColor, Color foreColor, FontFamily fontFamily, double fontSize, bool isBold, bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap, BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor);
        void CreateLightCellStyle(Color backColor, Color foreColor, FontFamily fontFamily, double fontSize, bool isBold, bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap, BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor);
        void CreateBorderCellStyle(ISpreadStreamExportCellStyleInfo cellStyle);
        ISpreadStreamExportCellStyleInfo GetBordersFromExistingStyle(ISpreadStreamExportCellStyleInfo cellStyle);
        void GroupCurrentRow(int level);
        void CreateFreezePanes(int rowsCount, int columnsCount);
    }

    /// <summary>Lays a grid out over a matrix of PDF pages.</summary>
    public partial interface IPdfExportRenderer
    {
        int CurrentMatrixRow { get; set; }
        int CurrentMatrixColumn { get; set; }
        void CreateDocumentPageMatrixEditor(SizeF pageSize, ref IPdfEditor pdfEditor);
        IPdfEditor GetCurrentPageEditor();
        IPdfEditor GetDownPageEditor();
        IPdfEditor GetRightPageEditor();
        void AddMatrixPagesLeftRight();
        void AddMatrixPagesUpDown();
        bool IsMatrixCurrentPageLastOnRow();
        int GetCurrentPageNumber();
        void CreateBlock();
        void ApplyEditorGraphicAndTextPropertiesToBlock();
        void SetBlockLeftIndent(double indent);
        void InsertBlockText(string text);
        void InsertBlockLineBreak();
        void InsertBlockImage(Stream stream, double width, double height);
        SizeF MeasureBlock();
        SizeF MeasureBlock(SizeF size);
        void DrawBlock();
        void DrawBlock(SizeF size);
        void CallCurrentRowPageExported();
        void ExportDocument(Stream stream, string author, string title, string description);
    }

    /// <summary>Draws on one PDF page with System.Drawing points and colours.</summary>
    public partial interface IPdfEditor
    {
        void DrawLine(PointF startPoint, PointF endPoint);
        void SetStrokeColor(Color color);
        void SetFillColor(Color color);
        void DrawRectangle(PointF topLeft, PointF bottomRight);
        void SetLinearGradient(int numberOfColors, PointF startPoint, PointF endPoint, Color color, Color color2, Color color3, Color color4);
        void PushClipping(double x, double y, double width, double height);
        void PopClipping();
        void CreateMatrixPosition();
        void CreateMatrixPosition(double x, double y);
        void TranslatePosition(double x, double y);
        void SaveProperties();
        void SavePosition();
        void RestoreProperties();
        void RestorePosition();
        void SetTextFontSize(double value);
        bool TrySetFont(string fontName, FontStyle fontStyle);
    }

    /// <summary>The style of one workbook cell selection.</summary>
    public partial interface ISpreadExportCellStyleInfo
    {
        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        FontFamily FontFamily { get; set; }
        double FontSize { get; set; }
        bool IsBold { get; set; }
        bool IsItalic { get; set; }
        bool Underline { get; set; }
        ContentAlignment TextAlignment { get; set; }
        object Borders { get; set; }
        bool TextWrap { get; set; }
    }

    /// <summary>The style of one streamed cell.</summary>
    public partial interface ISpreadStreamExportCellStyleInfo
    {
        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        FontFamily FontFamily { get; set; }
        double FontSize { get; set; }
        bool IsBold { get; set; }
        bool IsItalic { get; set; }
        bool Underline { get; set; }
        ContentAlignment TextAlignment { get; set; }
        bool TextWrap { get; set; }
        string NumberFormat { get; set; }
        object TopBorder { get; set; }
        object BottomBorder { get; set; }
        object RightBorder { get; set; }
        object LeftBorder { get; set; }
        object DiagonalUpBorder { get; set; }
        object DiagonalDownBorder { get; set; }
    }

    /// <summary>One grid row to be written into a worksheet.</summary>
    public partial interface IGridViewSpreadExportRowInfo
    {
        int IndentCells { get; set; }
        bool ExportAsHidden { get; set; }
        int HierarchyLevel { get; set; }
        void AddToWorksheet(object sheet, int rowIndex);
    }

    /// <summary>One grid cell as the exporter hands it to a row: its value and display format.</summary>
    public partial interface IGridViewSpreadExportCellInfo
    {
        object Value { get; }
        string ExportFormat { get; }
        DisplayFormatType ExportFormatType { get; }
    }
}
