// Stand-in for the Telerik spreadsheet PDF format provider (not served by any registry): each
// worksheet's used cells are laid out on A4 pages of the fixed document stand-in (fills, borders,
// fonts, alignment, merged cells), which PDFsharp writes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.Pdf
{
    public class PdfFormatProvider : IWorkbookFormatProvider
    {
        /// <summary>
        /// Pages are always A4 at 96 units per inch with 48-unit margins, whatever the worksheet's
        /// page setup holds. Telerik's spreadsheet PDF export takes paper size, orientation and
        /// margins from each worksheet's page setup.
        /// </summary>
        private const double PageWidth = 793.7, PageHeight = 1122.5, Margin = 48;

        public string Name { get { return "PdfFormatProvider"; } }
        public IEnumerable<string> SupportedExtensions { get { return new[] { ".pdf" }; } }
        public bool CanImport { get { return false; } }
        public bool CanExport { get { return true; } }

        public Workbook Import(Stream input)
        {
            throw new NotSupportedException("PDF files cannot be imported into a workbook.");
        }

        public void Export(Workbook workbook, Stream output)
        {
            RadFixedDocument document = new RadFixedDocument();
            foreach (Worksheet sheet in workbook.Worksheets.Where(s => s.UsedCellRange != null))
            {
                WriteSheet(document, sheet);
            }
            if (document.Pages.Count == 0)
            {
                document.Pages.Add(new RadFixedPage { Size = new Size(PageWidth, PageHeight) });
            }
            new Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.PdfFormatProvider().Export(document, output);
        }

        /// <summary>Rows go down the page and onto the next page when it is full; columns past the
        /// page's right margin are cut off.</summary>
        private static void WriteSheet(RadFixedDocument document, Worksheet sheet)
        {
            CellRange used = sheet.UsedCellRange;
            double[] left = new double[used.ToIndex.ColumnIndex + 2];
            for (int c = 0; c <= used.ToIndex.ColumnIndex; c++)
            {
                left[c + 1] = left[c] + sheet.GetColumnWidth(c);
            }
            FixedContentEditor editor = null;
            double y = 0;
            for (int r = 0; r <= used.ToIndex.RowIndex; r++)
            {
                double height = sheet.GetRowHeight(r);
                if (height <= 0)
                {
                    continue;
                }
                if (editor == null || y + height > PageHeight - 2 * Margin)
                {
                    RadFixedPage page = new RadFixedPage { Size = new Size(PageWidth, PageHeight) };
                    document.Pages.Add(page);
                    editor = new FixedContentEditor(page);
                    editor.Position.Translate(Margin, Margin);
                    editor.PushClipping(new Rect(0, 0, PageWidth - 2 * Margin, PageHeight - 2 * Margin));
                    y = 0;
                }
                for (int c = 0; c <= used.ToIndex.ColumnIndex; c++)
                {
                    CellRange merged = sheet.GetMergedRange(r, c);
                    if (merged != null && !merged.FromIndex.Equals(new CellIndex(r, c)))
                    {
                        continue;
                    }
                    double width = left[c + 1] - left[c], cellHeight = height;
                    if (merged != null)
                    {
                        width = Enumerable.Range(c, merged.ToIndex.ColumnIndex - c + 1).Sum(i => sheet.GetColumnWidth(i));
                        cellHeight = Enumerable.Range(r, merged.ToIndex.RowIndex - r + 1).Sum(i => sheet.GetRowHeight(i));
                    }
                    WriteCell(editor, sheet.GetCell(new CellIndex(r, c), false), new Rect(left[c], y, width, cellHeight));
                }
                y += height;
            }
        }

        private static void WriteCell(FixedContentEditor editor, CellData cell, Rect rect)
        {
            PatternFill fill = cell.Fill as PatternFill;
            if (fill != null && fill.PatternType == PatternType.Solid)
            {
                editor.GraphicProperties.IsStroked = false;
                editor.GraphicProperties.FillColor = ToRgb(fill.BackgroundColor);
                editor.DrawRectangle(rect);
                editor.GraphicProperties.IsStroked = true;
            }
            WriteBorder(editor, cell.Borders.Top, rect.TopLeft, rect.TopRight);
            WriteBorder(editor, cell.Borders.Bottom, rect.BottomLeft, rect.BottomRight);
            WriteBorder(editor, cell.Borders.Left, rect.TopLeft, rect.BottomLeft);
            WriteBorder(editor, cell.Borders.Right, rect.TopRight, rect.BottomRight);

            string text = CellText.Format(cell.Value, cell.Format);
            if (text.Length == 0)
            {
                return;
            }
            Block block = new Block();
            block.GraphicProperties.FillColor = ToRgb(cell.ForeColor);
            if (!block.TextProperties.TrySetFont(cell.FontFamily.LocalValue, cell.IsItalic ? FontStyles.Italic : FontStyles.Normal, cell.IsBold ? FontWeights.Bold : FontWeights.Normal))
            {
                block.TextProperties.TrySetFont(new System.Windows.Media.FontFamily("DejaVu Sans"), cell.IsItalic ? FontStyles.Italic : FontStyles.Normal, cell.IsBold ? FontWeights.Bold : FontWeights.Normal);
            }
            block.TextProperties.FontSize = cell.FontSize;
            block.TextProperties.UnderlinePattern = cell.Underline == UnderlineType.None ? Telerik.Windows.Documents.Fixed.Model.Fonts.UnderlinePattern.None : Telerik.Windows.Documents.Fixed.Model.Fonts.UnderlinePattern.Single;
            block.InsertText(text);
            Size available = new Size(cell.IsWrapped ? rect.Width - 4 : double.PositiveInfinity, double.PositiveInfinity);
            Size size = block.Measure(available);

            RadHorizontalAlignment horizontal = cell.HorizontalAlignment;
            if (horizontal == RadHorizontalAlignment.General)
            {
                horizontal = ((CellValue)cell.Value).ValueType == CellValueType.Text ? RadHorizontalAlignment.Left : RadHorizontalAlignment.Right;
            }
            double x = horizontal == RadHorizontalAlignment.Center ? (rect.Width - size.Width) / 2
                : horizontal == RadHorizontalAlignment.Right ? rect.Width - size.Width - 2 : 2;
            double y = cell.VerticalAlignment == RadVerticalAlignment.Top ? 1
                : cell.VerticalAlignment == RadVerticalAlignment.Center ? (rect.Height - size.Height) / 2 : rect.Height - size.Height - 1;

            editor.PushClipping(rect);
            editor.SavePosition();
            editor.Position.Translate(rect.X + x, rect.Y + y);
            editor.DrawBlock(block, available);
            editor.RestorePosition();
            editor.PopClipping();
        }

        private static void WriteBorder(FixedContentEditor editor, CellBorder border, Point from, Point to)
        {
            if (border != null && border.Style != CellBorderStyle.None)
            {
                editor.GraphicProperties.StrokeColor = ToRgb(border.Color);
                editor.DrawLine(from, to);
            }
        }

        private static RgbColor ToRgb(ThemableColor color)
        {
            System.Windows.Media.Color c = color.LocalValue;
            return new RgbColor(c.A, c.R, c.G, c.B);
        }
    }
}
