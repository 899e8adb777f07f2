// Stand-in for the Telerik xlsx format provider (not served by any registry): the workbook model
// is handed on to ClosedXML, which writes and reads the xlsx file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Utilities;

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx
{
    /// <summary>
    /// Export writes only number, boolean and text values, thin borders and unrotated pictures,
    /// while Import reads back no borders, outline levels, frozen panes or pictures. The Telerik
    /// provider handles formulas, every border style and picture rotation, and it also imports
    /// borders, grouping, frozen panes and pictures.
    /// </summary>
    public class XlsxFormatProvider : IWorkbookFormatProvider
    {
        public string Name { get { return "XlsxFormatProvider"; } }
        public IEnumerable<string> SupportedExtensions { get { return new[] { ".xlsx" }; } }
        public bool CanImport { get { return true; } }
        public bool CanExport { get { return true; } }

        public void Export(Workbook workbook, Stream output)
        {
            using (XLWorkbook xl = new XLWorkbook())
            {
                foreach (Worksheet sheet in workbook.Worksheets)
                {
                    IXLWorksheet ws = xl.Worksheets.Add(sheet.Name);
                    foreach (KeyValuePair<CellIndex, CellData> pair in sheet.cells)
                    {
                        WriteCell(ws.Cell(pair.Key.RowIndex + 1, pair.Key.ColumnIndex + 1), pair.Value);
                    }
                    foreach (CellRange range in sheet.mergedRanges)
                    {
                        ws.Range(range.FromIndex.RowIndex + 1, range.FromIndex.ColumnIndex + 1, range.ToIndex.RowIndex + 1, range.ToIndex.ColumnIndex + 1).Merge();
                    }
                    foreach (KeyValuePair<int, RowHeight> row in sheet.rowHeights)
                    {
                        if (row.Value.Value <= 0)
                        {
                            ws.Row(row.Key + 1).Hide();
                        }
                        else if (row.Value.IsCustom)
                        {
                            ws.Row(row.Key + 1).Height = UnitHelper.DipToPoint(row.Value.Value);
                        }
                    }
                    foreach (KeyValuePair<int, int> level in sheet.outlineLevels)
                    {
                        ws.Row(level.Key + 1).OutlineLevel = level.Value;
                    }
                    foreach (KeyValuePair<int, ColumnWidth> column in sheet.columnWidths)
                    {
                        ws.Column(column.Key + 1).Width = UnitHelper.DipToCharacters(column.Value.Value);
                    }
                    if (sheet.ViewState.FrozenRowsCount > 0 || sheet.ViewState.FrozenColumnsCount > 0)
                    {
                        ws.SheetView.Freeze(sheet.ViewState.FrozenRowsCount, sheet.ViewState.FrozenColumnsCount);
                    }
                    foreach (Model.Shapes.FloatingImage image in sheet.Shapes)
                    {
                        // ClosedXML places pictures unrotated: the rotation angle stays in the model only.
                        ws.AddPicture(new MemoryStream(image.ImageSource.Data))
                            .MoveTo(ws.Cell(image.CellIndex.RowIndex + 1, image.CellIndex.ColumnIndex + 1), (int)image.OffsetX, (int)image.OffsetY)
                            .WithSize((int)image.Width, (int)image.Height);
                    }
                }
                if (workbook.ActiveWorksheet != null)
                {
                    xl.Worksheet(workbook.ActiveWorksheet.Name).SetTabActive();
                }
                xl.SaveAs(output);
            }
        }

        private static void WriteCell(IXLCell cell, CellData data)
        {
            CellValue value = (CellValue)data.Value;
            // Only number, boolean and text values are written. Any other value type, such as a
            // formula, leaves the cell empty in this stub, while the Telerik provider exports
            // formulas as well.
            switch (value.ValueType)
            {
                case CellValueType.Number: cell.Value = (double)value.Value; break;
                case CellValueType.Boolean: cell.Value = (bool)value.Value; break;
                case CellValueType.Text: cell.Value = (string)value.Value; break;
            }
            IXLStyle style = cell.Style;
            style.NumberFormat.Format = data.Format.FormatString;
            PatternFill fill = data.Fill as PatternFill;
            if (fill != null && fill.PatternType == PatternType.Solid)
            {
                style.Fill.PatternType = XLFillPatternValues.Solid;
                style.Fill.BackgroundColor = ToXLColor(fill.BackgroundColor);
            }
            style.Font.FontColor = ToXLColor(data.ForeColor);
            style.Font.FontName = data.FontFamily.LocalValue.Source;
            style.Font.FontSize = UnitHelper.DipToPoint(data.FontSize);
            style.Font.Bold = data.IsBold;
            style.Font.Italic = data.IsItalic;
            style.Font.Underline = data.Underline == UnderlineType.Single ? XLFontUnderlineValues.Single
                : data.Underline == UnderlineType.Double ? XLFontUnderlineValues.Double : XLFontUnderlineValues.None;
            style.Alignment.Horizontal = (XLAlignmentHorizontalValues)Enum.Parse(typeof(XLAlignmentHorizontalValues), data.HorizontalAlignment.ToString());
            style.Alignment.Vertical = (XLAlignmentVerticalValues)Enum.Parse(typeof(XLAlignmentVerticalValues), data.VerticalAlignment.ToString());
            style.Alignment.WrapText = data.IsWrapped;
            WriteBorder(data.Borders.Top, v => style.Border.TopBorder = v, c => style.Border.TopBorderColor = c);
            WriteBorder(data.Borders.Bottom, v => style.Border.BottomBorder = v, c => style.Border.BottomBorderColor = c);
            WriteBorder(data.Borders.Left, v => style.Border.LeftBorder = v, c => style.Border.LeftBorderColor = c);
            WriteBorder(data.Borders.Right, v => style.Border.RightBorder = v, c => style.Border.RightBorderColor = c);
        }

        private static void WriteBorder(CellBorder border, Action<XLBorderStyleValues> setStyle, Action<XLColor> setColor)
        {
            // Only thin borders are written here. The Telerik provider also exports the medium,
            // thick, dashed and other border styles of its model.
            if (border != null && border.Style == CellBorderStyle.Thin)
            {
                setStyle(XLBorderStyleValues.Thin);
                setColor(ToXLColor(border.Color));
            }
        }

        internal static XLColor ToXLColor(ThemableColor color)
        {
            System.Windows.Media.Color c = color.LocalValue;
            return XLColor.FromArgb(c.A, c.R, c.G, c.B);
        }

        /// <summary>Reads the sheets, values, number formats, fonts, solid fills, alignment, merges and sizes.</summary>
        public Workbook Import(Stream input)
        {
            // Borders, row outline levels, frozen panes and pictures are not read back by this
            // stub. The Telerik provider imports them too.
            Workbook workbook = new Workbook();
            using (XLWorkbook xl = new XLWorkbook(input))
            {
                foreach (IXLWorksheet ws in xl.Worksheets)
                {
                    Worksheet sheet = workbook.Worksheets.Add();
                    sheet.Name = ws.Name;
                    foreach (IXLCell cell in ws.CellsUsed())
                    {
                        ReadCell(cell, sheet.Cells[cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1]);
                    }
                    foreach (IXLRange range in ws.MergedRanges)
                    {
                        sheet.Cells[range.RangeAddress.FirstAddress.RowNumber - 1, range.RangeAddress.FirstAddress.ColumnNumber - 1,
                            range.RangeAddress.LastAddress.RowNumber - 1, range.RangeAddress.LastAddress.ColumnNumber - 1].Merge();
                    }
                    foreach (IXLRow row in ws.RowsUsed().Where(r => r.IsHidden || Math.Abs(r.Height - ws.RowHeight) > 0.01))
                    {
                        sheet.Rows[row.RowNumber() - 1].SetHeight(new RowHeight(row.IsHidden ? 0 : UnitHelper.PointToDip(row.Height), true));
                    }
                    foreach (IXLColumn column in ws.ColumnsUsed().Where(c => Math.Abs(c.Width - ws.ColumnWidth) > 0.01))
                    {
                        sheet.Columns[column.ColumnNumber() - 1].SetWidth(new ColumnWidth(UnitHelper.CharactersToDip(column.Width), true));
                    }
                }
            }
            return workbook;
        }

        private static void ReadCell(IXLCell cell, CellSelection selection)
        {
            IXLStyle style = cell.Style;
            if (!string.IsNullOrEmpty(style.NumberFormat.Format))
            {
                selection.SetFormat(new CellValueFormat(style.NumberFormat.Format));
            }
            switch (cell.DataType)
            {
                case XLDataType.Number: selection.SetValue(cell.GetDouble()); break;
                case XLDataType.Boolean: selection.SetValue(cell.GetBoolean()); break;
                case XLDataType.DateTime: selection.SetValue(cell.GetDateTime()); break;
                case XLDataType.Text: selection.SetValue(CellValueFactory.CreateTextCellValue(cell.GetText())); break;
            }
            selection.SetFontFamily(new ThemableFontFamily(style.Font.FontName));
            selection.SetFontSize(UnitHelper.PointToDip(style.Font.FontSize));
            selection.SetIsBold(style.Font.Bold);
            selection.SetIsItalic(style.Font.Italic);
            if (style.Font.FontColor.ColorType == XLColorType.Color)
            {
                selection.SetForeColor(FromXLColor(style.Font.FontColor));
            }
            if (style.Fill.PatternType == XLFillPatternValues.Solid && style.Fill.BackgroundColor.ColorType == XLColorType.Color)
            {
                ThemableColor back = FromXLColor(style.Fill.BackgroundColor);
                selection.SetFill(new PatternFill(PatternType.Solid, back, back));
            }
            RadHorizontalAlignment horizontal;
            if (Enum.TryParse(style.Alignment.Horizontal.ToString(), out horizontal))
            {
                selection.SetHorizontalAlignment(horizontal);
            }
            RadVerticalAlignment vertical;
            if (Enum.TryParse(style.Alignment.Vertical.ToString(), out vertical))
            {
                selection.SetVerticalAlignment(vertical);
            }
            selection.SetIsWrapped(style.Alignment.WrapText);
        }

        private static ThemableColor FromXLColor(XLColor color)
        {
            System.Drawing.Color c = color.Color;
            return ThemableColor.FromArgb(c.A, c.R, c.G, c.B);
        }
    }
}
