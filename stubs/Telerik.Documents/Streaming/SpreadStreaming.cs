// Stand-in for the Telerik spreadsheet streaming library (not served by any registry): workbook,
// worksheet, row, column and cell exporters that write in order. csv rows are written to the
// stream as each row closes; xlsx is collected in ClosedXML and written when the workbook closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;

namespace Telerik.Documents.SpreadsheetStreaming
{
    public enum SpreadDocumentFormat
    {
        Xlsx,
        Csv
    }

    /// <summary>Create writes a new document; Append adds sheets to the xlsx already in the stream.</summary>
    public enum SpreadExportMode
    {
        Create,
        Append
    }

    public enum SpreadUnderlineType
    {
        None,
        Single,
        Double
    }

    /// <summary>
    /// This stub has only four horizontal alignments. The library's enum also has others, such as
    /// Fill, Justify, CenterContinuous and Distributed.
    /// </summary>
    public enum SpreadHorizontalAlignment
    {
        General,
        Left,
        Center,
        Right
    }

    /// <summary>
    /// This stub has only three vertical alignments. The library's enum also has Justify and
    /// Distributed.
    /// </summary>
    public enum SpreadVerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// This stub knows only None and Thin. The library's border style enum also has Medium, Thick,
    /// Dashed, Dotted, Double and other styles. The xlsx sink writes only Thin borders, so a border
    /// of any other style is dropped.
    /// </summary>
    public enum SpreadBorderStyle
    {
        None,
        Thin
    }

    /// <summary>
    /// This stub has only None and Solid. The library's pattern type enum also has the gray shades
    /// and hatch patterns of xlsx fills. The xlsx sink applies only Solid fills.
    /// </summary>
    public enum SpreadPatternType
    {
        None,
        Solid
    }

    public class SpreadThemableColor
    {
        public SpreadThemableColor(System.Windows.Media.Color color)
        {
            this.LocalValue = color;
        }

        public System.Windows.Media.Color LocalValue { get; private set; }

        public static SpreadThemableColor FromRgb(byte red, byte green, byte blue)
        {
            return new SpreadThemableColor(System.Windows.Media.Color.FromRgb(red, green, blue));
        }
    }

    public class SpreadThemableFontFamily
    {
        public SpreadThemableFontFamily(string fontFamily)
        {
            this.LocalValue = fontFamily;
        }

        public string LocalValue { get; private set; }
    }

    public interface ISpreadFill
    {
    }

    public class SpreadPatternFill : ISpreadFill
    {
        public SpreadPatternFill(SpreadPatternType patternType, SpreadThemableColor backgroundColor)
        {
            this.PatternType = patternType;
            this.BackgroundColor = backgroundColor;
        }

        public SpreadPatternType PatternType { get; private set; }
        public SpreadThemableColor BackgroundColor { get; private set; }

        public static SpreadPatternFill CreateSolidFill(SpreadThemableColor color)
        {
            return new SpreadPatternFill(SpreadPatternType.Solid, color);
        }
    }

    public class SpreadBorder
    {
        public SpreadBorder(SpreadBorderStyle style, SpreadThemableColor color)
        {
            this.Style = style;
            this.Color = color;
        }

        public SpreadBorderStyle Style { get; private set; }
        public SpreadThemableColor Color { get; private set; }
    }

    /// <summary>What a cell looks like; unset (null) parts keep the document default. Font size in points.</summary>
    public class SpreadCellFormat
    {
        public string NumberFormat { get; set; }
        public ISpreadFill Fill { get; set; }
        public SpreadThemableColor ForeColor { get; set; }
        public SpreadThemableFontFamily FontFamily { get; set; }
        public double? FontSize { get; set; }
        public bool? IsBold { get; set; }
        public bool? IsItalic { get; set; }
        public SpreadUnderlineType Underline { get; set; }
        public SpreadHorizontalAlignment? HorizontalAlignment { get; set; }
        public SpreadVerticalAlignment? VerticalAlignment { get; set; }
        public bool? WrapText { get; set; }
        public int? Indent { get; set; }
        public SpreadBorder LeftBorder { get; set; }
        public SpreadBorder RightBorder { get; set; }
        public SpreadBorder TopBorder { get; set; }
        public SpreadBorder BottomBorder { get; set; }
        public SpreadBorder DiagonalUpBorder { get; set; }
        public SpreadBorder DiagonalDownBorder { get; set; }
    }

    /// <summary>A named cell style of the workbook.</summary>
    public class SpreadCellStyle : SpreadCellFormat
    {
        internal SpreadCellStyle(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }

    public class SpreadCellStyleCollection
    {
        private readonly List<SpreadCellStyle> styles = new List<SpreadCellStyle>();

        /// <summary>
        /// This stub seeds only the Normal style, so GetByName returns null for every other name.
        /// The library's collection also offers the other built-in Excel cell styles.
        /// </summary>
        internal SpreadCellStyleCollection()
        {
            SpreadThemableColor black = SpreadThemableColor.FromRgb(0, 0, 0);
            this.styles.Add(new SpreadCellStyle("Normal")
            {
                NumberFormat = "General",
                Fill = new SpreadPatternFill(SpreadPatternType.None, SpreadThemableColor.FromRgb(255, 255, 255)),
                ForeColor = black,
                FontFamily = new SpreadThemableFontFamily("Calibri"),
                FontSize = 11,
                IsBold = false,
                IsItalic = false,
                HorizontalAlignment = SpreadHorizontalAlignment.General,
                VerticalAlignment = SpreadVerticalAlignment.Bottom,
                WrapText = false,
                Indent = 0
            });
        }

        /// <summary>Null when there is no style of that name.</summary>
        public SpreadCellStyle GetByName(string styleName)
        {
            return this.styles.FirstOrDefault(s => s.Name == styleName);
        }
    }

    public class SpreadSheetInfo
    {
        internal SpreadSheetInfo(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }

    public interface IWorkbookExporter : IDisposable
    {
        SpreadCellStyleCollection CellStyles { get; }
        IWorksheetExporter CreateWorksheetExporter(string name);
        IEnumerable<SpreadSheetInfo> GetSheetInfos();
    }

    public interface IWorksheetExporter : IDisposable
    {
        IRowExporter CreateRowExporter();
        IColumnExporter CreateColumnExporter();
        void SkipColumns(int count);
        void MergeCells(int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex);
        IWorksheetViewExporter CreateWorksheetViewExporter();
    }

    public interface IColumnExporter : IDisposable
    {
        void SetWidthInPixels(double value);
        void SetWidthInCharacters(double count);
        void SetHidden(bool value);
    }

    public interface IRowExporter : IDisposable
    {
        ICellExporter CreateCellExporter();
        void SkipCells(int count);
        void SetHidden(bool value);
        void SetHeightInPixels(double value);
        void SetHeightInPoints(double value);
        void SetOutlineLevel(int value);
    }

    public interface ICellExporter : IDisposable
    {
        void SetValue(string value);
        void SetValue(double value);
        void SetValue(bool value);
        void SetValue(DateTime value);
        void SetFormat(SpreadCellFormat cellFormat);
    }

    public interface IWorksheetViewExporter : IDisposable
    {
        void SetFreezePanes(int rowsCount, int columnsCount);
    }

    public static class SpreadExporter
    {
        public static IWorkbookExporter CreateWorkbookExporter(SpreadDocumentFormat documentFormat, Stream stream)
        {
            return CreateWorkbookExporter(documentFormat, stream, SpreadExportMode.Create);
        }

        public static IWorkbookExporter CreateWorkbookExporter(SpreadDocumentFormat documentFormat, Stream stream, SpreadExportMode exportMode)
        {
            if (documentFormat == SpreadDocumentFormat.Csv)
            {
                return new CsvWorkbookExporter(stream);
            }
            return new XlsxWorkbookExporter(stream, exportMode);
        }
    }

    /// <summary>Where one worksheet's rows, columns and cells go, in writing order (indexes from 0).</summary>
    internal abstract class SheetSink
    {
        internal abstract void SetValue(int row, int column, object value);
        internal virtual void SetFormat(int row, int column, SpreadCellFormat format) { }
        internal virtual void SetColumnWidth(int column, double characters) { }
        internal virtual void HideColumn(int column) { }
        internal virtual void SetRowHeight(int row, double points) { }
        internal virtual void HideRow(int row) { }
        internal virtual void SetOutlineLevel(int row, int level) { }
        internal virtual void EndRow(int row) { }
        internal virtual void Merge(int fromRow, int fromColumn, int toRow, int toColumn) { }
        internal virtual void Freeze(int rows, int columns) { }
    }

    internal abstract class WorkbookExporterBase : IWorkbookExporter
    {
        protected readonly List<string> sheetNames = new List<string>();

        protected WorkbookExporterBase()
        {
            this.CellStyles = new SpreadCellStyleCollection();
        }

        public SpreadCellStyleCollection CellStyles { get; private set; }

        public IEnumerable<SpreadSheetInfo> GetSheetInfos()
        {
            return this.sheetNames.Select(n => new SpreadSheetInfo(n)).ToList();
        }

        public IWorksheetExporter CreateWorksheetExporter(string name)
        {
            this.sheetNames.Add(name);
            return new WorksheetExporter(this.CreateSink(name));
        }

        protected abstract SheetSink CreateSink(string name);

        public abstract void Dispose();
    }

    internal class WorksheetExporter : IWorksheetExporter
    {
        private readonly SheetSink sink;
        private int rowIndex;
        private int columnIndex;

        internal WorksheetExporter(SheetSink sink)
        {
            this.sink = sink;
        }

        public IRowExporter CreateRowExporter()
        {
            return new RowExporter(this.sink, this.rowIndex++);
        }

        public IColumnExporter CreateColumnExporter()
        {
            return new ColumnExporter(this.sink, this.columnIndex++);
        }

        public void SkipColumns(int count)
        {
            this.columnIndex += count;
        }

        public void MergeCells(int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex)
        {
            this.sink.Merge(fromRowIndex, fromColumnIndex, toRowIndex, toColumnIndex);
        }

        public IWorksheetViewExporter CreateWorksheetViewExporter()
        {
            return new WorksheetViewExporter(this.sink);
        }

        public void Dispose()
        {
        }
    }

    internal class WorksheetViewExporter : IWorksheetViewExporter
    {
        private readonly SheetSink sink;

        internal WorksheetViewExporter(SheetSink sink)
        {
            this.sink = sink;
        }

        public void SetFreezePanes(int rowsCount, int columnsCount)
        {
            this.sink.Freeze(rowsCount, columnsCount);
        }

        public void Dispose()
        {
        }
    }

    internal class ColumnExporter : IColumnExporter
    {
        private readonly SheetSink sink;
        private readonly int index;

        internal ColumnExporter(SheetSink sink, int index)
        {
            this.sink = sink;
            this.index = index;
        }

        public void SetWidthInPixels(double value)
        {
            this.sink.SetColumnWidth(this.index, Math.Max(0, (value - 5) / 7d));
        }

        public void SetWidthInCharacters(double count)
        {
            this.sink.SetColumnWidth(this.index, count);
        }

        public void SetHidden(bool value)
        {
            if (value)
            {
                this.sink.HideColumn(this.index);
            }
        }

        public void Dispose()
        {
        }
    }

    internal class RowExporter : IRowExporter
    {
        private readonly SheetSink sink;
        private readonly int index;
        private int cellIndex;

        internal RowExporter(SheetSink sink, int index)
        {
            this.sink = sink;
            this.index = index;
        }

        public ICellExporter CreateCellExporter()
        {
            return new CellExporter(this.sink, this.index, this.cellIndex++);
        }

        public void SkipCells(int count)
        {
            this.cellIndex += count;
        }

        public void SetHidden(bool value)
        {
            if (value)
            {
                this.sink.HideRow(this.index);
            }
        }

        public void SetHeightInPixels(double value)
        {
            this.sink.SetRowHeight(this.index, value * 0.75);
        }

        public void SetHeightInPoints(double value)
        {
            this.sink.SetRowHeight(this.index, value);
        }

        public void SetOutlineLevel(int value)
        {
            this.sink.SetOutlineLevel(this.index, value);
        }

        public void Dispose()
        {
            this.sink.EndRow(this.index);
        }
    }

    internal class CellExporter : ICellExporter
    {
        private readonly SheetSink sink;
        private readonly int row;
        private readonly int column;

        internal CellExporter(SheetSink sink, int row, int column)
        {
            this.sink = sink;
            this.row = row;
            this.column = column;
        }

        public void SetValue(string value)
        {
            this.sink.SetValue(this.row, this.column, value);
        }

        public void SetValue(double value)
        {
            this.sink.SetValue(this.row, this.column, value);
        }

        public void SetValue(bool value)
        {
            this.sink.SetValue(this.row, this.column, value);
        }

        public void SetValue(DateTime value)
        {
            this.sink.SetValue(this.row, this.column, value);
        }

        public void SetFormat(SpreadCellFormat cellFormat)
        {
            this.sink.SetFormat(this.row, this.column, cellFormat);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Comma-separated text: each row is written when it closes, its values as their number formats show them.</summary>
    internal class CsvWorkbookExporter : WorkbookExporterBase
    {
        private readonly StreamWriter writer;

        internal CsvWorkbookExporter(Stream stream)
        {
            this.writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, true);
        }

        protected override SheetSink CreateSink(string name)
        {
            return new CsvSink(this.writer);
        }

        public override void Dispose()
        {
            this.writer.Dispose();
        }

        private class CsvSink : SheetSink
        {
            private readonly StreamWriter writer;
            private readonly SortedDictionary<int, object> values = new SortedDictionary<int, object>();
            private readonly Dictionary<int, string> formats = new Dictionary<int, string>();

            internal CsvSink(StreamWriter writer)
            {
                this.writer = writer;
            }

            internal override void SetValue(int row, int column, object value)
            {
                this.values[column] = value;
            }

            internal override void SetFormat(int row, int column, SpreadCellFormat format)
            {
                this.formats[column] = format.NumberFormat;
            }

            internal override void EndRow(int row)
            {
                int count = this.values.Count == 0 ? 0 : this.values.Keys.Max() + 1;
                for (int c = 0; c < count; c++)
                {
                    object value;
                    string format;
                    this.values.TryGetValue(c, out value);
                    this.formats.TryGetValue(c, out format);
                    string field = Telerik.Windows.Documents.Spreadsheet.Model.CellText.Format(value, format);
                    if (field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                    {
                        field = "\"" + field.Replace("\"", "\"\"") + "\"";
                    }
                    this.writer.Write(c == 0 ? field : "," + field);
                }
                this.writer.Write("\r\n");
                this.values.Clear();
                this.formats.Clear();
            }
        }
    }

    /// <summary>xlsx through ClosedXML; in Append mode the workbook already in the stream is kept and extended.</summary>
    internal class XlsxWorkbookExporter : WorkbookExporterBase
    {
        private readonly Stream stream;
        private readonly XLWorkbook workbook;
        private readonly bool append;

        internal XlsxWorkbookExporter(Stream stream, SpreadExportMode exportMode)
        {
            this.stream = stream;
            this.append = exportMode == SpreadExportMode.Append && stream.CanSeek && stream.Length > 0;
            if (this.append)
            {
                MemoryStream existing = new MemoryStream();
                stream.Position = 0;
                stream.CopyTo(existing);
                existing.Position = 0;
                this.workbook = new XLWorkbook(existing);
                this.sheetNames.AddRange(this.workbook.Worksheets.Select(w => w.Name));
            }
            else
            {
                this.workbook = new XLWorkbook();
            }
        }

        protected override SheetSink CreateSink(string name)
        {
            return new XlsxSink(this.workbook.Worksheets.Add(name));
        }

        public override void Dispose()
        {
            if (this.append)
            {
                this.stream.SetLength(0);
            }
            this.workbook.SaveAs(this.stream);
            this.workbook.Dispose();
        }

        private class XlsxSink : SheetSink
        {
            private readonly IXLWorksheet sheet;

            internal XlsxSink(IXLWorksheet sheet)
            {
                this.sheet = sheet;
            }

            internal override void SetValue(int row, int column, object value)
            {
                IXLCell cell = this.sheet.Cell(row + 1, column + 1);
                if (value is double) cell.Value = (double)value;
                else if (value is bool) cell.Value = (bool)value;
                else if (value is DateTime) cell.Value = (DateTime)value;
                else cell.Value = (string)value;
            }

            internal override void SetFormat(int row, int column, SpreadCellFormat format)
            {
                IXLStyle style = this.sheet.Cell(row + 1, column + 1).Style;
                if (format.NumberFormat != null) style.NumberFormat.Format = format.NumberFormat;
                SpreadPatternFill fill = format.Fill as SpreadPatternFill;
                if (fill != null && fill.PatternType == SpreadPatternType.Solid)
                {
                    style.Fill.PatternType = XLFillPatternValues.Solid;
                    style.Fill.BackgroundColor = ToXLColor(fill.BackgroundColor);
                }
                if (format.ForeColor != null) style.Font.FontColor = ToXLColor(format.ForeColor);
                if (format.FontFamily != null) style.Font.FontName = format.FontFamily.LocalValue;
                if (format.FontSize.HasValue) style.Font.FontSize = format.FontSize.Value;
                if (format.IsBold.HasValue) style.Font.Bold = format.IsBold.Value;
                if (format.IsItalic.HasValue) style.Font.Italic = format.IsItalic.Value;
                style.Font.Underline = format.Underline == SpreadUnderlineType.Single ? XLFontUnderlineValues.Single
                    : format.Underline == SpreadUnderlineType.Double ? XLFontUnderlineValues.Double : XLFontUnderlineValues.None;
                if (format.HorizontalAlignment.HasValue)
                {
                    style.Alignment.Horizontal = (XLAlignmentHorizontalValues)Enum.Parse(typeof(XLAlignmentHorizontalValues), format.HorizontalAlignment.Value.ToString());
                }
                if (format.VerticalAlignment.HasValue)
                {
                    style.Alignment.Vertical = (XLAlignmentVerticalValues)Enum.Parse(typeof(XLAlignmentVerticalValues), format.VerticalAlignment.Value.ToString());
                }
                if (format.WrapText.HasValue) style.Alignment.WrapText = format.WrapText.Value;
                if (format.Indent.HasValue) style.Alignment.Indent = format.Indent.Value;
                WriteBorder(format.TopBorder, v => style.Border.TopBorder = v, c => style.Border.TopBorderColor = c);
                WriteBorder(format.BottomBorder, v => style.Border.BottomBorder = v, c => style.Border.BottomBorderColor = c);
                WriteBorder(format.LeftBorder, v => style.Border.LeftBorder = v, c => style.Border.LeftBorderColor = c);
                WriteBorder(format.RightBorder, v => style.Border.RightBorder = v, c => style.Border.RightBorderColor = c);
                WriteBorder(format.DiagonalUpBorder, v => { style.Border.DiagonalBorder = v; style.Border.DiagonalUp = true; }, c => style.Border.DiagonalBorderColor = c);
                WriteBorder(format.DiagonalDownBorder, v => { style.Border.DiagonalBorder = v; style.Border.DiagonalDown = true; }, c => style.Border.DiagonalBorderColor = c);
            }

            private static void WriteBorder(SpreadBorder border, Action<XLBorderStyleValues> setStyle, Action<XLColor> setColor)
            {
                if (border != null && border.Style == SpreadBorderStyle.Thin)
                {
                    setStyle(XLBorderStyleValues.Thin);
                    setColor(ToXLColor(border.Color));
                }
            }

            private static XLColor ToXLColor(SpreadThemableColor color)
            {
                return XLColor.FromArgb(color.LocalValue.A, color.LocalValue.R, color.LocalValue.G, color.LocalValue.B);
            }

            internal override void SetColumnWidth(int column, double characters)
            {
                this.sheet.Column(column + 1).Width = characters;
            }

            internal override void HideColumn(int column)
            {
                this.sheet.Column(column + 1).Hide();
            }

            internal override void SetRowHeight(int row, double points)
            {
                this.sheet.Row(row + 1).Height = points;
            }

            internal override void HideRow(int row)
            {
                this.sheet.Row(row + 1).Hide();
            }

            internal override void SetOutlineLevel(int row, int level)
            {
                this.sheet.Row(row + 1).OutlineLevel = level;
            }

            internal override void Merge(int fromRow, int fromColumn, int toRow, int toColumn)
            {
                this.sheet.Range(fromRow + 1, fromColumn + 1, toRow + 1, toColumn + 1).Merge();
            }

            internal override void Freeze(int rows, int columns)
            {
                this.sheet.SheetView.Freeze(rows, columns);
            }
        }
    }
}
