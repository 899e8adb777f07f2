/*
 * Calls SpreadExportRenderer, SpreadStreamExportRenderer, PdfExportRenderer and PdfEditor
 * directly, in the order an exporter would: create the workbook, stream or page matrix, add a
 * sheet, then create rows, cells, selections or pages. Workbook-renderer results are read through
 * its getters or its Worksheet model. Stream-renderer results are read only after FinishExport, by
 * reopening the written bytes with ClosedXML or decoding the CSV text. Pdf results are read
 * through the PageExported and PdfExporting events and through PdfPig.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Telerik.Documents.SpreadsheetStreaming;
using Telerik.WinControls;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI.Export;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Xunit;

namespace Export.Tests
{
    /// <summary>The renderers' own rules: sheet names, sizes, merges, value typing, positions, page order, gradients.</summary>
    public class RendererRuleTests
    {
        /// <summary>
        /// A bare cell info holding a value and its format, so data rows can be built without a
        /// grid.
        /// </summary>
        private class Cell : IGridViewSpreadExportCellInfo
        {
            public object Value { get; set; }
            public string ExportFormat { get; set; }
            public DisplayFormatType ExportFormatType { get; set; }
        }

        /// <summary>
        /// The workbook renderer needs a workbook and a current sheet before selections, merges or
        /// sizes can be used; this helper names that sheet Sheet.
        /// </summary>
        private static SpreadExportRenderer NewWorkbook()
        {
            SpreadExportRenderer renderer = new SpreadExportRenderer();
            renderer.CreateWorkbook();
            renderer.AddWorksheet("Sheet");
            return renderer;
        }

        [Fact]
        public void WorkbookSheetNamesGetTheNextFreeNumericSuffix()
        {
            SpreadExportRenderer renderer = new SpreadExportRenderer();
            renderer.CreateWorkbook();
            // Worked through: the second Data becomes Data_2, and Data_5 and Data_x stay as given.
            // The third Data becomes Data_6, one past the highest numeric suffix rather than the
            // free 3. The blank name becomes Sheet6, the sixth sheet.
            foreach (string name in new[] { "Data", "Data", "Data_5", "Data_x", "Data", " " })
            {
                renderer.AddWorksheet(name);
            }
            Assert.Equal(new[] { "Data", "Data_2", "Data_5", "Data_x", "Data_6", "Sheet6" }, ((Worksheet)renderer.GetWorksheet()).Workbook.Worksheets.Select(s => s.Name));
        }

        [Fact]
        public void StreamSheetNamesAreUniqueAlsoAgainstAnAppendedWorkbook()
        {
            MemoryStream stream = new MemoryStream();
            SpreadStreamExportRenderer first = new SpreadStreamExportRenderer();
            IWorkbookExporter workbook = null;
            // The exporter is captured from WorkbookCreated so its sheet list can be read before
            // the export finishes.
            first.WorkbookCreated += (s, e) => workbook = e.Workbook;
            first.CreateWorkbook(stream, SpreadStreamExportFormat.Xlsx);
            foreach (string name in new[] { null, " ", "Data", "Data" })
            {
                first.AddWorksheet(name);
            }
            // The stream renderer names a null or blank sheet Sheet and adds _2 on the repeat,
            // where the workbook renderer appends a bare number.
            Assert.Equal(new[] { "Sheet", "Sheet_2", "Data", "Data_2" }, workbook.GetSheetInfos().Select(s => s.Name));
            // The first workbook is finished before a second renderer opens the same stream.
            first.FinishExport();

            SpreadStreamExportRenderer appending = new SpreadStreamExportRenderer();
            // Performance mode on the already written stream appends to it: the old sheets stay,
            // and Data is numbered past both earlier Data sheets, to Data_3.
            appending.CreateWorkbook(stream, SpreadStreamExportFormat.Xlsx, FileExportMode.Performance);
            appending.AddWorksheet("Data");
            appending.FinishExport();
            using (XLWorkbook xlsx = new XLWorkbook(new MemoryStream(stream.ToArray())))
            {
                Assert.Equal(new[] { "Sheet", "Sheet_2", "Data", "Data_2", "Data_3" }, xlsx.Worksheets.Select(w => w.Name));
            }
        }

        [Fact]
        public void WorkbookFreezePanesGoToTheSheetBeingFilled()
        {
            SpreadExportRenderer renderer = NewWorkbook();
            renderer.AddWorksheet("Second");
            // Freeze panes go to the sheet added last, and the first sheet keeps no frozen rows.
            renderer.CreateFreezePanes(1, 0);
            Worksheet second = (Worksheet)renderer.GetWorksheet();
            Assert.Equal(1, second.ViewState.FrozenRowsCount);
            Assert.Equal(0, second.Workbook.Worksheets[0].ViewState.FrozenRowsCount);
        }

        [Fact]
        public void ColumnWidthsAreCappedAt2000AndReadBackWhole()
        {
            SpreadExportRenderer renderer = NewWorkbook();
            // The requested 5000 is capped to 2000.
            renderer.SetWorksheetColumnWidth(0, 5000, true);
            renderer.SetWorksheetColumnWidth(1, 64.8, false);
            Assert.Equal(2000, renderer.GetWorksheetColumnWidth(0));
            // 64.8 reads back as 64: the fraction is dropped, not rounded.
            Assert.Equal(64, renderer.GetWorksheetColumnWidth(1));
        }

        [Fact]
        public void WorkbookMergesCoverTheGroupSpanAndKeepOneValue()
        {
            SpreadExportRenderer renderer = NewWorkbook();
            ISpreadExportRenderer spread = renderer;
            // The group row is written at row 0; the checks below show its merge covers columns 1
            // to 3, while columns 0 and 4 stay unmerged.
            spread.CreateGridViewExportGroupRowInfo(1, "Group", 3, true).AddToWorksheet(renderer.GetWorksheet(), 0);
            Assert.False(renderer.GetIsMerged(0, 0));
            Assert.True(renderer.GetIsMerged(0, 1));
            Assert.True(renderer.GetIsMerged(0, 3));
            Assert.False(renderer.GetIsMerged(0, 4));
            Assert.Equal(0, renderer.GetWorksheetRowHeight(0));

            // Selects rows 2 to 3 and columns 0 to 1, four cells in all.
            renderer.CreateCellSelection(2, 0, 3, 1);
            renderer.MergeCellSelection();
            renderer.SetCellSelectionValue("merged");
            Assert.True(renderer.GetIsMerged(3, 1));
            Assert.Equal("merged", renderer.GetCellSelectionValue());
            renderer.CreateCellSelection(3, 1);
            // The whole selection reads the value, but the single cell at row 3, column 1 reads
            // empty.
            Assert.Equal(string.Empty, renderer.GetCellSelectionValue());
        }

        [Fact]
        public void StreamMergesAreInclusiveAndBelongToTheirSheet()
        {
            MemoryStream stream = new MemoryStream();
            SpreadStreamExportRenderer renderer = new SpreadStreamExportRenderer();
            renderer.CreateWorkbook(stream, SpreadStreamExportFormat.Xlsx);
            renderer.AddWorksheet("A");
            renderer.CreateRow();
            // Bounds are inclusive, rows 0 to 1 and columns 0 to 2, which ClosedXML reports as
            // A1:C2.
            renderer.CreateMergedCells(0, 0, 1, 2);
            renderer.SetCellValue("merged");
            Assert.True(renderer.GetIsMerged(1, 2));
            Assert.False(renderer.GetIsMerged(0, 3));
            Assert.False(renderer.GetIsMerged(2, 0));
            renderer.AddWorksheet("B");
            // Merges are tracked per sheet, so sheet B starts with none.
            Assert.False(renderer.GetIsMerged(0, 0));
            renderer.FinishExport();
            using (XLWorkbook xlsx = new XLWorkbook(new MemoryStream(stream.ToArray())))
            {
                Assert.Equal("A1:C2", xlsx.Worksheet("A").MergedRanges.Single().RangeAddress.ToString());
                Assert.Empty(xlsx.Worksheet("B").MergedRanges);
            }
        }

        [Fact]
        public void WorkbookValuesAreTypedByDataTypeAndDisplayFormat()
        {
            SpreadExportRenderer renderer = NewWorkbook();
            renderer.CreateCellSelection(0, 0);
            // "maybe" does not parse as a boolean, so the cell stays empty.
            renderer.SetCellSelectionValue(DataType.Bool, "maybe");
            Assert.Equal(string.Empty, renderer.GetCellSelectionValue());
            renderer.CreateCellSelection(0, 1);
            renderer.SetCellSelectionValue(DataType.Date, new DateTime(1850, 1, 2));
            // The 1850 DateTime is stored as its text, while the date string below is stored as
            // its OLE Automation serial number.
            Assert.Equal("01/02/1850 00:00:00", renderer.GetCellSelectionValue());
            renderer.CreateCellSelection(0, 2);
            renderer.SetCellSelectionValue(DataType.Date, "2026-03-04");
            Assert.Equal(new DateTime(2026, 3, 4).ToOADate().ToString(), renderer.GetCellSelectionValue());

            // The row is added at row 1 with its cells starting at column 1, leaving column 0
            // empty. The numeric, currency, date and custom cells are stored as numbers, and only
            // the text cell is stored as text.
            List<IGridViewSpreadExportCellInfo> cells = new List<IGridViewSpreadExportCellInfo>
            {
                new Cell { Value = "5", ExportFormatType = DisplayFormatType.Numeric },
                new Cell { Value = "5", ExportFormatType = DisplayFormatType.Currency },
                new Cell { Value = "2026-01-02", ExportFormatType = DisplayFormatType.Date },
                new Cell { Value = "7", ExportFormatType = DisplayFormatType.Custom, ExportFormat = "0.0" },
                new Cell { Value = "7", ExportFormatType = DisplayFormatType.Text },
            };
            ((ISpreadExportRenderer)renderer).CreateGridViewExportDataRowInfo(1, cells, false).AddToWorksheet(renderer.GetWorksheet(), 1);
            Worksheet sheet = (Worksheet)renderer.GetWorksheet();
            Assert.Equal("Empty Number Number Number Number Text", string.Join(" ", Enumerable.Range(0, 6).Select(c => sheet.Cells[1, c].GetValue().Value.ValueType)));
            // The custom format string stays on its cell.
            Assert.Equal("0.0", sheet.Cells[1, 4].GetFormat().Value.FormatString);
        }

        [Fact]
        public void StreamObjectValuesTryNumberThenDateThenBooleanThenText()
        {
            MemoryStream stream = new MemoryStream();
            SpreadStreamExportRenderer renderer = new SpreadStreamExportRenderer();
            renderer.CreateWorkbook(stream, SpreadStreamExportFormat.Xlsx);
            renderer.AddWorksheet("Values");
            renderer.CreateRow();
            // Read back in order: the date string becomes a date, "42" a number, "true" a boolean
            // and "abc" text, while the 1850 DateTime becomes text and 3.5 a number.
            foreach (object value in new object[] { "2026-01-02", "42", "true", "abc", new DateTime(1850, 1, 2), 3.5 })
            {
                renderer.CreateCell();
                renderer.SetCellValue(DataType.Object, value);
            }
            renderer.FinishExport();
            using (XLWorkbook xlsx = new XLWorkbook(new MemoryStream(stream.ToArray())))
            {
                IXLRow row = xlsx.Worksheet("Values").Row(1);
                Assert.Equal("DateTime Number Boolean Text Text Number", string.Join(" ", Enumerable.Range(1, 6).Select(c => row.Cell(c).DataType)));
                Assert.Equal(new DateTime(2026, 1, 2), row.Cell(1).GetDateTime());
                Assert.Equal(3.5, row.Cell(6).GetDouble());
            }
        }

        [Fact]
        public void StreamStyleInfoIsTheStyleCreatedLast()
        {
            SpreadStreamExportRenderer renderer = new SpreadStreamExportRenderer();
            renderer.CreateWorkbook(new MemoryStream(), SpreadStreamExportFormat.Xlsx);
            renderer.CreateLightCellStyle(Color.White, Color.Black, null, 11, false, false, false, ContentAlignment.MiddleLeft, false,
                BorderBoxStyle.SingleBorder, Color.Silver, Color.Silver, Color.Silver, Color.Silver, Color.Silver);
            // The style info made by the light style is kept so it can feed CreateBorderCellStyle
            // later.
            ISpreadStreamExportCellStyleInfo light = renderer.GetCellStyleInfo();
            renderer.CreateCellStyleFromTheme();
            // After the theme style is created, the current style info is a
            // SpreadStreamCellStyleInfo.
            Assert.IsType<SpreadStreamCellStyleInfo>(renderer.GetCellStyleInfo());
            renderer.CreateLightCellStyle(Color.White, Color.Black, null, 11, false, false, false, ContentAlignment.MiddleLeft, false,
                BorderBoxStyle.SingleBorder, Color.Silver, Color.Silver, Color.Silver, Color.Silver, Color.Silver);
            renderer.CreateBorderCellStyle(light);
            // CreateBorderCellStyle, built from the earlier light style, also leaves a
            // SpreadStreamCellStyleInfo as the current one.
            Assert.IsType<SpreadStreamCellStyleInfo>(renderer.GetCellStyleInfo());
        }

        [Fact]
        public void StreamPositionsFollowCellsColumnsAndRows()
        {
            MemoryStream stream = new MemoryStream();
            SpreadStreamExportRenderer renderer = new SpreadStreamExportRenderer();
            renderer.CreateWorkbook(stream, SpreadStreamExportFormat.CSV);
            renderer.AddWorksheet("Positions");
            renderer.CreateColumn();
            renderer.CreateColumn();
            renderer.CreateColumn();
            // Three columns leave ColumnIndex at 2, the last one created; skipping three more
            // moves it to 6.
            Assert.Equal(2, renderer.ColumnIndex);
            renderer.SkipColumns(3);
            Assert.Equal(6, renderer.ColumnIndex);

            renderer.AddWorksheet("Cells");
            renderer.CreateRow();
            renderer.CreateCell();
            renderer.SetCellValue("a");
            // After a cell is written, ColumnIndex points past it. "a" sits in column 0, two cells
            // are skipped, and "b" goes into column 3, which leaves 4.
            Assert.Equal(1, renderer.ColumnIndex);
            renderer.SkipCells(2);
            renderer.CreateCell();
            renderer.SetCellValue("b");
            Assert.Equal(4, renderer.ColumnIndex);
            renderer.CreateRow();
            Assert.Equal(1, renderer.RowIndex);
            // A new row resets the column to 0 and moves the row index from 0 to 1.
            Assert.Equal(0, renderer.ColumnIndex);
            // A negative row index is rejected.
            Assert.Throws<ArgumentOutOfRangeException>(() => renderer.RowIndex = -1);
            renderer.FinishExport();
            // The CSV holds only the Cells sheet: "a", two empty fields, "b", then the empty
            // second row.
            Assert.Equal("a,,,b\r\n\r\n", System.Text.Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Theory]
        [InlineData(false, new[] { 0, 1, 2, 3 })]
        [InlineData(true, new[] { 0, 3, 1, 2 })]
        public void PageMatrixPagesAreNumberedAndAddedInTheChosenOrder(bool upDown, int[] order)
        {
            PdfExportRenderer renderer = new PdfExportRenderer();
            IPdfExportRenderer matrix = renderer;
            List<RadFixedPage> exported = new List<RadFixedPage>();
            RadFixedDocument document = null;
            renderer.PageExported += (s, e) => exported.Add(e.Page);
            renderer.PdfExporting += (s, e) => document = e.Document;
            IPdfEditor editor = null;
            // Creates the first page of the matrix, 200 by 100, at row 0, column 0.
            renderer.CreateDocumentPageMatrixEditor(new SizeF(200, 100), ref editor);
            renderer.GetRightPageEditor();
            renderer.GetRightPageEditor();
            // Two moves to the right give a row of three pages; the third is the last on its row
            // and is numbered 3.
            Assert.True(renderer.IsMatrixCurrentPageLastOnRow());
            Assert.Equal(3, renderer.GetCurrentPageNumber());
            // Fires PageExported for the current row's pages, which fills exported in creation
            // order.
            renderer.CallCurrentRowPageExported();
            renderer.GetDownPageEditor();
            // After the move down, the column is set back to 0, so this page on the second row is
            // numbered 4.
            matrix.CurrentMatrixColumn = 0;
            Assert.Equal(4, renderer.GetCurrentPageNumber());
            renderer.CallCurrentRowPageExported();

            // Left-right adds pages row by row, giving 1, 2, 3, 4. Up-down adds them column by
            // column: column 0 holds pages 1 and 4, then come page 2 and page 3, hence indices 0,
            // 3, 1, 2.
            if (upDown)
            {
                renderer.AddMatrixPagesUpDown();
            }
            else
            {
                renderer.AddMatrixPagesLeftRight();
            }
            MemoryStream stream = new MemoryStream();
            renderer.ExportDocument(stream, "author", "title", "description");
            // PdfExporting hands over the document, whose pages must be the exported pages in the
            // chosen order.
            Assert.Equal(order.Select(i => exported[i]), document.Pages);
            Assert.Equal(200, document.Pages[0].Size.Width);
            using (UglyToad.PdfPig.PdfDocument pdf = UglyToad.PdfPig.PdfDocument.Open(stream.ToArray()))
            {
                Assert.Equal(4, pdf.NumberOfPages);
                // The author passed to ExportDocument is written into the pdf's document
                // information.
                Assert.Equal("author", pdf.Information.Author);
            }
        }

        [Fact]
        public void GradientStopsFollowTheColourCountAndMatchingGradientsAreReused()
        {
            PdfEditor editor = new PdfEditor(new RadFixedPage());
            // With a count of three, the stops sit at 0, 0.5 and 1, and the fourth colour, Black,
            // goes unused.
            editor.SetLinearGradient(3, new PointF(0, 10), new PointF(0, 30), Color.Red, Color.Lime, Color.Blue, Color.Black);
            LinearGradient gradient = (LinearGradient)editor.GraphicProperties.FillColor;
            Assert.Equal(new[] { 0, 0.5, 1 }, gradient.GradientStops.Select(s => s.Offset));
            // The middle stop is Lime, opaque and full green.
            Assert.Equal(new RgbColor(255, 0, 255, 0), gradient.GradientStops[1].Color);

            // Same colours and the same 20-unit vertical span, only moved to x = 50: the existing
            // gradient is reused and its start point is moved.
            editor.SetLinearGradient(3, new PointF(50, 10), new PointF(50, 30), Color.Red, Color.Lime, Color.Blue, Color.Black);
            Assert.Same(gradient, editor.GraphicProperties.FillColor);
            Assert.Equal(50, gradient.StartPoint.X);

            // A span of 30 instead of 20 produces a new gradient.
            editor.SetLinearGradient(3, new PointF(0, 10), new PointF(0, 40), Color.Red, Color.Lime, Color.Blue, Color.Black);
            Assert.NotSame(gradient, editor.GraphicProperties.FillColor);
            // Two colours give stops at 0 and 1 only.
            editor.SetLinearGradient(2, new PointF(0, 0), new PointF(0, 9), Color.Red, Color.Lime, Color.Blue, Color.Black);
            Assert.Equal(new[] { 0d, 1 }, ((LinearGradient)editor.GraphicProperties.FillColor).GradientStops.Select(s => s.Offset));
            editor.SetLinearGradient(1, new PointF(0, 0), new PointF(0, 9), Color.Red, Color.Lime, Color.Blue, Color.Black);
            // A count of one yields four stops at 0, 0.33, 0.67 and 1, offsets given to two
            // decimals.
            Assert.Equal(new[] { 0, 0.33, 0.67, 1 }, ((LinearGradient)editor.GraphicProperties.FillColor).GradientStops.Select(s => s.Offset));
        }
    }
}
