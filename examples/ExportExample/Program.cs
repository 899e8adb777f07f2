// Example for the export library (src/Telerik.WinControls.Export): it does the part of a grid exporter, writing a small grid
// of channel readings through each renderer into files:
//   grid-workbook.xlsx, grid-workbook.csv, grid-workbook.pdf   (SpreadExportRenderer)
//   grid-stream.xlsx, grid-stream.csv                          (SpreadStreamExportRenderer)
//   grid-pages.pdf                                             (PdfExportRenderer, 2 x 2 pages)
// Usage: mono ExportExample.exe [output folder]   (default: export-out)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Telerik.WinControls;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI.Export;

namespace ExportExample
{
    /// <summary>One grid cell as a grid exporter hands it to a row.</summary>
    public class GridCell : IGridViewSpreadExportCellInfo
    {
        public GridCell(object value, DisplayFormatType formatType, string format)
        {
            this.Value = value;
            this.ExportFormatType = formatType;
            this.ExportFormat = format;
        }

        public object Value { get; private set; }
        public string ExportFormat { get; private set; }
        public DisplayFormatType ExportFormatType { get; private set; }
    }

    public static class Program
    {
        /// <summary>
        /// Column titles, index-aligned with each array from Rows and with the five cells built by
        /// Cells; the page writer also uses its Length to tell real columns from filler ones.
        /// </summary>
        public static readonly string[] Headers = { "Channel", "Mode", "Output", "Updated", "Enabled" };
        private static readonly Color HeaderBack = Color.FromArgb(0, 84, 147);
        /// <summary>
        /// Built once and shared by every style call; the FontFamily constructor throws if no
        /// family of that name is installed, which makes the type's initialization fail.
        /// </summary>
        private static readonly FontFamily Font = new FontFamily("DejaVu Sans");

        /// <summary>The grid: a header row, then per mode a group row and its channel rows.</summary>
        public static List<object[]> Rows()
        {
            List<object[]> rows = new List<object[]>();
            for (int i = 0; i < 8; i++)
            {
                // Channels 0-3 are current mode with output 2.5*i+4 (4, 6.5, 9, 11.5); channels
                // 4-7 are voltage mode with 2.5*i-12.5 (-2.5, 0, 2.5, 5). The timestamp minute is
                // i, and Enabled is false for CH0, CH3 and CH6, where i % 3 is 0.
                rows.Add(new object[] { "CH" + i, i < 4 ? "Current 0..20 mA" : "Voltage -10..10 V", i < 4 ? 2.5 * i + 4 : 2.5 * i - 12.5, new DateTime(2026, 12, 14, 8, i, 0), i % 3 != 0 });
            }
            return rows;
        }

        public static int Main(string[] args)
        {
            // The first argument, when given, names the output folder; CreateDirectory does
            // nothing if it already exists, so reruns overwrite the same files.
            string folder = args.Length > 0 ? args[0] : "export-out";
            Directory.CreateDirectory(folder);
            foreach (SpreadExportFormat format in new[] { SpreadExportFormat.Xlsx, SpreadExportFormat.Csv, SpreadExportFormat.Pdf })
            {
                WriteWorkbook(new SpreadExportRenderer(), format, folder);
            }
            foreach (SpreadStreamExportFormat format in new[] { SpreadStreamExportFormat.Xlsx, SpreadStreamExportFormat.CSV })
            {
                WriteStream(new SpreadStreamExportRenderer(), format, folder);
            }
            WritePages(new PdfExportRenderer(), Path.Combine(folder, "grid-pages.pdf"));
            foreach (string file in Directory.GetFiles(folder, "grid-*"))
            {
                Console.WriteLine("{0} ({1} bytes)", file, new FileInfo(file).Length);
            }
            return 0;
        }

        /// <summary>
        /// Wraps one row as five export cells in Headers order: text for Channel, Mode and Enabled,
        /// the Output double with pattern 0.000, and the timestamp with a date-time pattern.
        /// </summary>
        private static GridCell[] Cells(object[] row)
        {
            return new[]
            {
                new GridCell(row[0], DisplayFormatType.Text, null),
                new GridCell(row[1], DisplayFormatType.Text, null),
                new GridCell(row[2], DisplayFormatType.NumericSeparators, "0.000"),
                new GridCell(row[3], DisplayFormatType.DateTimeYearDef, "yyyy-mm-dd hh:mm"),
                new GridCell(row[4], DisplayFormatType.Text, null),
            };
        }

        public static void WriteWorkbook(ISpreadExportRenderer renderer, SpreadExportFormat format, string folder)
        {
            renderer.RegisterFormatProvider(format);
            renderer.CreateWorkbook();
            renderer.AddWorksheet("Channels");
            for (int c = 0; c < Headers.Length; c++)
            {
                renderer.SetWorksheetColumnWidth(c, c == 1 || c == 3 ? 150 : 100, true);
                renderer.CreateCellSelection(0, c);
                renderer.SetCellSelectionValue(Headers[c]);
                // The style call comes right after the selection of the same header cell, so each
                // of the five headers is styled in turn.
                renderer.CreateCellStyleInfo(HeaderBack, Color.White, Font, 11, true, false, false, ContentAlignment.MiddleCenter, false,
                    BorderBoxStyle.SingleBorder, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black);
            }
            renderer.SetWorksheetRowHeight(0, 28, true);
            // Worksheet row, kept apart from i because each group row takes a row of its own:
            // header at 0, group row at 1, CH0-CH3 at 2-5, group row at 6, CH4-CH7 at 7-10.
            int rowIndex = 1;
            List<object[]> rows = Rows();
            for (int i = 0; i < rows.Count; i++)
            {
                // A group row goes before rows 0 and 4, which is where the mode changes in Rows.
                if (i % 4 == 0)
                {
                    renderer.CreateGridViewExportGroupRowInfo(0, "Mode: " + rows[i][1], Headers.Length, false).AddToWorksheet(renderer.GetWorksheet(), rowIndex);
                    // Selects the whole group row, columns 0 to 4, so the light blue style and its
                    // borders cover the full width.
                    renderer.CreateCellSelection(rowIndex, 0, rowIndex, Headers.Length - 1);
                    renderer.CreateCellStyleInfo(Color.FromArgb(221, 235, 247), Color.Black, Font, 11, false, true, false, ContentAlignment.MiddleLeft, false,
                        BorderBoxStyle.FourBorders, Color.Gray, Color.Gray, Color.Gray, Color.Gray, Color.Gray);
                    rowIndex++;
                }
                renderer.CreateGridViewExportDataRowInfo(0, new List<IGridViewSpreadExportCellInfo>(Cells(rows[i])), false, 1).AddToWorksheet(renderer.GetWorksheet(), rowIndex);
                // Only channel rows are passed to GroupRows, each on its own with argument 1;
                // group rows and the header stay ungrouped.
                renderer.GroupRows(rowIndex, rowIndex, 1);
                rowIndex++;
            }
            renderer.CreateFreezePanes(1, 0);
            // A second sheet asked for under a name already taken is named Channels_2.
            renderer.AddWorksheet("Channels");
            renderer.CreateCellSelection(0, 0);
            renderer.SetCellSelectionValue("Exported by the export example");
            // The image row is added inside this using, while the bitmap is still undisposed.
            using (Bitmap led = new Bitmap(24, 24))
            {
                using (Graphics g = Graphics.FromImage(led))
                {
                    g.Clear(Color.White);
                    g.FillEllipse(Brushes.LimeGreen, 2, 2, 20, 20);
                }
                // An image value becomes a picture floating over its cell.
                renderer.CreateGridViewExportDataRowInfo(0, new List<IGridViewSpreadExportCellInfo> { new GridCell("Status", DisplayFormatType.Text, null), new GridCell(led, DisplayFormatType.None, null) }, false)
                    .AddToWorksheet(renderer.GetWorksheet(), 2);
            }
            ((SpreadExportRenderer)renderer).CallWorkbookCreated();
            // Unlike the stream writer, the whole workbook is built first and only then is the
            // file created and written by Export; the extension comes from the renderer for the
            // chosen format.
            string file = Path.Combine(folder, "grid-workbook" + renderer.GetFileExtension(format));
            using (FileStream stream = File.Create(file))
            {
                renderer.Export(stream);
            }
        }

        public static void WriteStream(ISpreadStreamExportRenderer renderer, SpreadStreamExportFormat format, string folder)
        {
            // Here the file is opened first, because CreateWorkbook is handed the stream itself;
            // FinishExport runs inside the using, before the stream is closed.
            string file = Path.Combine(folder, "grid-stream" + renderer.GetFileExtension(format));
            using (FileStream stream = File.Create(file))
            {
                renderer.CreateWorkbook(stream, format);
                renderer.AddWorksheet("Channels");
                renderer.CallOnWorksheetCreated();
                // Columns, their widths and the freeze panes are all set before the first
                // CreateRow, and each cell only after its row.
                for (int c = 0; c < Headers.Length; c++)
                {
                    renderer.CreateColumn();
                    renderer.SetColumnWidth(c == 1 || c == 3 ? 150 : 100, true);
                }
                renderer.CreateFreezePanes(1, 0);
                renderer.CreateRow();
                renderer.SetRowHeight(28, true);
                foreach (string header in Headers)
                {
                    renderer.CreateCell();
                    renderer.SetCellValue(header);
                    renderer.CreateCellStyle(HeaderBack, Color.White, Font, 11, true, false, false, ContentAlignment.MiddleCenter, false,
                        BorderBoxStyle.SingleBorder, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black);
                    renderer.ApplyCellStyle(renderer.GetCellStyleInfo(), null);
                }
                List<object[]> rows = Rows();
                for (int i = 0; i < rows.Count; i++)
                {
                    // The concrete type is used to read RowIndex, which gives the merge the index
                    // of the row just created.
                    SpreadStreamExportRenderer concrete = (SpreadStreamExportRenderer)renderer;
                    if (i % 4 == 0)
                    {
                        renderer.CreateRow();
                        renderer.CreateMergedCells(concrete.RowIndex, 0, concrete.RowIndex, Headers.Length - 1);
                        renderer.SetCellValue("Mode: " + rows[i][1]);
                        renderer.CreateCellStyle(Color.FromArgb(221, 235, 247), Color.Black, Font, 11, false, true, false, ContentAlignment.MiddleLeft, false,
                            BorderBoxStyle.FourBorders, Color.Gray, Color.Gray, Color.Gray, Color.Gray, Color.Gray);
                        renderer.ApplyCellStyle(renderer.GetCellStyleInfo(), null);
                    }
                    renderer.CreateRow();
                    renderer.GroupCurrentRow(1);
                    GridCell[] cells = Cells(rows[i]);
                    // Data types per column, index-aligned with Cells: Output is numeric, Updated
                    // a date-time and Enabled a boolean.
                    DataType[] types = { DataType.Text, DataType.Text, DataType.Numeric, DataType.DateTime, DataType.Boolean };
                    for (int c = 0; c < cells.Length; c++)
                    {
                        renderer.CreateCell();
                        renderer.SetCellValue(types[c], cells[c].Value);
                        // Output turns red when negative, which among these rows is only CH4
                        // (-2.5); the first two columns align left, the rest right. The double
                        // cast holds because column 2 is always a double from Rows.
                        renderer.CreateLightCellStyle(Color.White, c == 2 && (double)cells[c].Value < 0 ? Color.Red : Color.Black, Font, 11, false, false, false,
                            c < 2 ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight, false,
                            BorderBoxStyle.SingleBorder, Color.Silver, Color.Silver, Color.Silver, Color.Silver, Color.Silver);
                        // The cell's pattern goes with the style: 0.000 for Output, the date-time
                        // pattern for Updated, null for the rest.
                        renderer.ApplyCellStyle(renderer.GetCellStyleInfo(), cells[c].ExportFormat);
                    }
                }
                renderer.FinishExport();
            }
        }

        /// <summary>A grid wider and taller than a page, drawn over a 2 x 2 page matrix.</summary>
        public static void WritePages(IPdfExportRenderer renderer, string file)
        {
            SizeF pageSize = new SizeF(794, 1123);
            const float margin = 40, rowHeight = 24, columnWidth = 180;
            const int columns = 6, rowsPerPage = 40, pageRows = 2;
            // (794 - 2 * 40) / 180 = 3.97, truncated to 3, so the six columns split into two page
            // columns (0-2 and 3-5); 40 rows of 24 from y = 40 end at 1000, inside the 1123
            // height.
            int columnsPerPage = (int)((pageSize.Width - 2 * margin) / columnWidth);
            // Starts null and is filled in by CreateDocumentPageMatrixEditor through the ref
            // argument, then swapped for each further page.
            IPdfEditor editor = null;
            renderer.CreateDocumentPageMatrixEditor(pageSize, ref editor);
            List<object[]> data = Rows();
            for (int pageRow = 0; pageRow < pageRows; pageRow++)
            {
                // From the second page row on, the editor moves to the page below and the matrix
                // column is set back to 0, so this page row again starts at its left page.
                if (pageRow > 0)
                {
                    editor = renderer.GetDownPageEditor();
                    renderer.CurrentMatrixColumn = 0;
                }
                for (int first = 0; first < columns; first += columnsPerPage)
                {
                    if (first > 0)
                    {
                        editor = renderer.GetRightPageEditor();
                    }
                    DrawText(renderer, editor, margin, margin / 3, "Channel readings - page " + renderer.GetCurrentPageNumber(), Color.Black, FontStyle.Bold);
                    for (int r = 0; r < rowsPerPage; r++)
                    {
                        // Grid rows run 0-39 on the first page row and 40-79 on the second;
                        // gridRow 0 is the only header.
                        int gridRow = pageRow * rowsPerPage + r;
                        for (int c = first; c < Math.Min(columns, first + columnsPerPage); c++)
                        {
                            float x = margin + (c - first) * columnWidth, y = margin + r * rowHeight;
                            bool header = gridRow == 0;
                            editor.SetFillColor(header ? HeaderBack : (gridRow % 2 == 0 ? Color.FromArgb(242, 242, 242) : Color.White));
                            editor.SetStrokeColor(Color.Gray);
                            editor.DrawRectangle(new PointF(x, y), new PointF(x + columnWidth, y + rowHeight));
                            // Data rows cycle through the eight channels: gridRow 1 reads row 0
                            // (CH0), gridRow 8 reads row 7, gridRow 9 reads row 0 again; for
                            // gridRow 0 the row is fetched but not shown.
                            object[] row = data[(gridRow + data.Count - 1) % data.Count];
                            // Column 5 has no header or data, so it shows Column 5 in the header
                            // and R<row>C5 below, for example R12C5.
                            string text = header ? (c < Headers.Length ? Headers[c] : "Column " + c)
                                : c < Headers.Length ? Convert.ToString(row[c]) : "R" + gridRow + "C" + c;
                            DrawText(renderer, editor, x + 4, y + 4, text, header ? Color.White : Color.Black, header ? FontStyle.Bold : FontStyle.Regular);
                        }
                    }
                }
                renderer.CallCurrentRowPageExported();
            }
            renderer.AddMatrixPagesLeftRight();
            using (FileStream stream = File.Create(file))
            {
                renderer.ExportDocument(stream, "ExportExample", "Channel readings", "A grid over a 2 x 2 page matrix");
            }
        }

        /// <summary>
        /// Saves the editor state, draws the text as a block at (x, y) with the given color and
        /// style at size 13, then resets the position and restores the saved state, leaving the
        /// editor as the caller had it.
        /// </summary>
        private static void DrawText(IPdfExportRenderer renderer, IPdfEditor editor, float x, float y, string text, Color color, FontStyle style)
        {
            editor.SaveProperties();
            editor.CreateMatrixPosition(x, y);
            editor.SetFillColor(color);
            editor.TrySetFont("DejaVu Sans", style);
            editor.SetTextFontSize(13);
            renderer.CreateBlock();
            renderer.ApplyEditorGraphicAndTextPropertiesToBlock();
            renderer.InsertBlockText(text);
            renderer.DrawBlock();
            editor.CreateMatrixPosition();
            editor.RestoreProperties();
        }
    }
}
