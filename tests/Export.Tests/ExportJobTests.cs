/*
 * Runs the export example's Program.WriteWorkbook, WriteStream and WritePages into a fresh
 * temporary folder and reads the files back: xlsx with ClosedXML, csv and txt as lines, and pdf
 * with PdfPig. The constructor pins the thread culture to en-US, so numbers and dates written as
 * text match the literal strings, and it creates the folder; Dispose deletes the folder with
 * everything in it. The assembly attribute runs this assembly's tests one at a time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ClosedXML.Excel;
using ExportExample;
using Telerik.WinControls.Export;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Export.Tests
{
    /// <summary>Each job as the example (the grid exporter's part) runs it, checked in the written files.</summary>
    public class ExportJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "export-tests-" + Guid.NewGuid().ToString("N"));

        public ExportJobTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void WorkbookRendererWritesTheGridAsXlsxCsvTxtAndPdf()
        {
            // Every SpreadExportFormat value is written, each to its own grid-workbook file with
            // that format's extension, into the same folder.
            foreach (SpreadExportFormat format in Enum.GetValues(typeof(SpreadExportFormat)))
            {
                Program.WriteWorkbook(new SpreadExportRenderer(), format, this.folder);
            }

            using (XLWorkbook xlsx = new XLWorkbook(Path.Combine(this.folder, "grid-workbook.xlsx")))
            {
                // The second sheet carries the _2 suffix that the workbook renderer gives a
                // repeated sheet name.
                Assert.Equal(new[] { "Channels", "Channels_2" }, xlsx.Worksheets.Select(w => w.Name));
                IXLWorksheet sheet = xlsx.Worksheet("Channels");
                Assert.Equal("Channel", sheet.Cell("A1").GetText());
                Assert.True(sheet.Cell("A1").Style.Font.Bold);
                Assert.Equal(System.Drawing.Color.FromArgb(0, 84, 147).ToArgb(), sheet.Cell("A1").Style.Fill.BackgroundColor.Color.ToArgb());
                Assert.Equal(XLBorderStyleValues.Thin, sheet.Cell("A1").Style.Border.BottomBorder);
                // The first group header row is one merge across all five columns.
                Assert.Equal("A2:E2", sheet.MergedRanges.First().RangeAddress.ToString());
                Assert.Equal("Mode: Current 0..20 mA", sheet.Cell("A2").GetText());
                Assert.Equal(4.0, sheet.Cell("C3").GetDouble());
                Assert.Equal("0.000", sheet.Cell("C3").Style.NumberFormat.Format);
                // D3 must come back as a real date value, not as text.
                Assert.Equal(new DateTime(2026, 12, 14, 8, 0, 0), sheet.Cell("D3").GetDateTime());
                // SplitRow 1 means the header row is frozen.
                Assert.Equal(1, sheet.SheetView.SplitRow);
                // The first data row sits one outline level below its group row.
                Assert.Equal(1, sheet.Row(3).OutlineLevel);
                Assert.Single(xlsx.Worksheet("Channels_2").Pictures);
            }

            string[] csv = File.ReadAllLines(Path.Combine(this.folder, "grid-workbook.csv"));
            Assert.Equal(11, csv.Length);
            // The merged group text fills the first field, and the other four columns stay empty.
            Assert.Equal("Mode: Current 0..20 mA,,,,", csv[1]);
            // The workbook csv writes booleans as False, where the stream csv below writes TRUE.
            Assert.Equal("CH0,Current 0..20 mA,4.000,2026-12-14 08:00,False", csv[2]);
            // The txt file separates fields with tabs; its line at index 10 holds the last
            // channel, CH7.
            Assert.Equal("CH7\tVoltage -10..10 V\t5.000\t2026-12-14 08:07\tTrue", File.ReadAllLines(Path.Combine(this.folder, "grid-workbook.txt"))[10]);

            using (UglyToad.PdfPig.PdfDocument pdf = UglyToad.PdfPig.PdfDocument.Open(Path.Combine(this.folder, "grid-workbook.pdf")))
            {
                Assert.Equal(2, pdf.NumberOfPages);
                string text = string.Join(" ", pdf.GetPage(1).GetWords().Select(w => w.Text));
                Assert.Contains("Mode: Voltage -10..10 V", text);
                Assert.Contains("CH7 Voltage -10..10 V 5.000 2026-12-14 08:07 True", text);
                Assert.Contains("Exported by the export example", string.Join(" ", pdf.GetPage(2).GetWords().Select(w => w.Text)));
            }
        }

        [Fact]
        public void StreamRendererWritesTheGridAsXlsxAndCsv()
        {
            // Each call uses its own renderer and writes one grid-stream file.
            Program.WriteStream(new SpreadStreamExportRenderer(), SpreadStreamExportFormat.Xlsx, this.folder);
            Program.WriteStream(new SpreadStreamExportRenderer(), SpreadStreamExportFormat.CSV, this.folder);

            using (XLWorkbook xlsx = new XLWorkbook(Path.Combine(this.folder, "grid-stream.xlsx")))
            {
                IXLWorksheet sheet = xlsx.Worksheet("Channels");
                Assert.Equal("Enabled", sheet.Cell("E1").GetText());
                Assert.True(sheet.Cell("E1").Style.Font.Bold);
                // The header row height is compared to 21 with one decimal digit of precision.
                Assert.Equal(21, sheet.Row(1).Height, 1);
                // Both group rows are merged across the five columns; sorting the addresses keeps
                // the check independent of the order ClosedXML lists them in.
                Assert.Equal(new[] { "A2:E2", "A7:E7" }, sheet.MergedRanges.Select(r => r.RangeAddress.ToString()).OrderBy(a => a));
                Assert.Equal(4.0, sheet.Cell("C3").GetDouble());
                Assert.Equal("0.000", sheet.Cell("C3").Style.NumberFormat.Format);
                // The stream xlsx stores Enabled as a real boolean, not as text.
                Assert.Equal(XLDataType.Boolean, sheet.Cell("E3").DataType);
                // Row 8 is csv line index 7, CH4, whose negative output of -2.500 is shown in red.
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), sheet.Cell("C8").Style.Font.FontColor.Color.ToArgb());
                Assert.Equal(1, sheet.SheetView.SplitRow);
            }

            string[] csv = File.ReadAllLines(Path.Combine(this.folder, "grid-stream.csv"));
            Assert.Equal("Channel,Mode,Output,Updated,Enabled", csv[0]);
            // Unlike the workbook csv, the stream csv writes the group row without trailing
            // commas.
            Assert.Equal("Mode: Current 0..20 mA", csv[1]);
            Assert.Equal("CH4,Voltage -10..10 V,-2.500,2026-12-14 08:04,TRUE", csv[7]);
        }

        [Fact]
        public void PdfRendererDrawsTheGridOverAPageMatrix()
        {
            string file = Path.Combine(this.folder, "grid-pages.pdf");
            Program.WritePages(new PdfExportRenderer(), file);

            using (UglyToad.PdfPig.PdfDocument pdf = UglyToad.PdfPig.PdfDocument.Open(file))
            {
                // The columns are split across pages: the first page holds Channel to Output, the
                // second starts with Updated, Enabled and Column 5, and the last page holds cell
                // R40C5.
                Assert.Equal(4, pdf.NumberOfPages);
                Assert.Equal("Channel readings", pdf.Information.Title);
                string[] pages = pdf.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))).ToArray();
                for (int i = 0; i < 4; i++)
                {
                    // Every page starts with the document title and its own one-based number.
                    Assert.StartsWith("Channel readings - page " + (i + 1), pages[i]);
                }
                Assert.Contains("Channel Mode Output CH0 Current 0..20 mA 4", pages[0]);
                Assert.Contains("Updated Enabled Column 5", pages[1]);
                Assert.Contains("R40C5", pages[3]);
            }
        }
    }
}
