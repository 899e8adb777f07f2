// Stand-in for the Telerik spreadsheet format providers (not served by any registry): xlsx is
// written and read through ClosedXML, csv and txt are plain delimited text, pdf is laid out on
// the fixed document stand-in and written by PDFsharp.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    /// <summary>The text a cell shows: its value formatted with its number format.</summary>
    internal static class CellText
    {
        internal static string Format(ICellValue value, CellValueFormat format)
        {
            CellValue cellValue = value as CellValue;
            return cellValue == null ? string.Empty : Format(cellValue.Value, format.FormatString);
        }

        internal static string Format(object value, string format)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is bool)
            {
                return (bool)value ? "TRUE" : "FALSE";
            }
            if (value is string)
            {
                return (string)value;
            }
            if (value is DateTime && (string.IsNullOrEmpty(format) || format == "General"))
            {
                format = ((DateTime)value).TimeOfDay == TimeSpan.Zero ? "m/d/yyyy" : "m/d/yyyy h:mm";
            }
            ExcelNumberFormat.NumberFormat numberFormat = new ExcelNumberFormat.NumberFormat(string.IsNullOrEmpty(format) ? "General" : format);
            if (value is DateTime && !numberFormat.IsDateTimeFormat)
            {
                value = ((DateTime)value).ToOADate();
            }
            return numberFormat.IsValid
                ? numberFormat.Format(value, CultureInfo.CurrentCulture)
                : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders
{
    /// <summary>Reads a workbook from a stream and writes one to a stream in one file format.</summary>
    public interface IWorkbookFormatProvider
    {
        string Name { get; }
        IEnumerable<string> SupportedExtensions { get; }
        bool CanImport { get; }
        bool CanExport { get; }
        Workbook Import(Stream input);
        void Export(Workbook workbook, Stream output);
    }

    /// <summary>The format providers registered for the process, found by name.</summary>
    public static class WorkbookFormatProvidersManager
    {
        private static readonly List<IWorkbookFormatProvider> providers = new List<IWorkbookFormatProvider>();

        /// <summary>A provider of a name already registered replaces the earlier one.</summary>
        public static void RegisterFormatProvider(IWorkbookFormatProvider provider)
        {
            lock (providers)
            {
                providers.RemoveAll(p => p.Name == provider.Name);
                providers.Add(provider);
            }
        }

        /// <summary>Null when no provider of that name is registered.</summary>
        public static IWorkbookFormatProvider GetProviderByName(string providerName)
        {
            lock (providers)
            {
                return providers.FirstOrDefault(p => p.Name == providerName);
            }
        }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.TextBased
{
    /// <summary>One worksheet as delimited text; fields holding the delimiter, a quote or a line
    /// break are quoted, with quotes doubled.</summary>
    public abstract class TextBasedFormatProvider : IWorkbookFormatProvider
    {
        public abstract string Name { get; }
        public abstract IEnumerable<string> SupportedExtensions { get; }
        protected abstract char Delimiter { get; }
        protected virtual bool FirstRowIsHeader { get { return false; } }

        public bool CanImport { get { return true; } }
        public bool CanExport { get { return true; } }

        /// <summary>Writes the active worksheet, from A1 to its last used cell, with the values as their cells show them.</summary>
        public void Export(Workbook workbook, Stream output)
        {
            Worksheet sheet = workbook.ActiveWorksheet ?? workbook.Worksheets.FirstOrDefault();
            using (StreamWriter writer = new StreamWriter(output, new UTF8Encoding(false), 4096, true))
            {
                CellRange used = sheet == null ? null : sheet.UsedCellRange;
                for (int r = 0; used != null && r <= used.ToIndex.RowIndex; r++)
                {
                    for (int c = 0; c <= used.ToIndex.ColumnIndex; c++)
                    {
                        if (c > 0)
                        {
                            writer.Write(this.Delimiter);
                        }
                        CellData cell = sheet.GetCell(new CellIndex(r, c), false);
                        writer.Write(this.Quote(CellText.Format(cell.Value, cell.Format)));
                    }
                    writer.Write("\r\n");
                }
            }
        }

        /// <summary>Reads one worksheet; each field is read as a typed-in value (a header row stays text).</summary>
        public Workbook Import(Stream input)
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets.Add();
            using (StreamReader reader = new StreamReader(input, Encoding.UTF8, true, 4096, true))
            {
                List<List<string>> rows = this.Parse(reader.ReadToEnd());
                for (int r = 0; r < rows.Count; r++)
                {
                    for (int c = 0; c < rows[r].Count; c++)
                    {
                        if (r == 0 && this.FirstRowIsHeader)
                        {
                            sheet.Cells[r, c].SetValue(CellValueFactory.CreateTextCellValue(rows[r][c]));
                        }
                        else if (rows[r][c].Length > 0)
                        {
                            sheet.Cells[r, c].SetValue(rows[r][c]);
                        }
                    }
                }
            }
            return workbook;
        }

        private string Quote(string field)
        {
            if (field.IndexOf(this.Delimiter) < 0 && field.IndexOfAny(new[] { '"', '\r', '\n' }) < 0)
            {
                return field;
            }
            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }

        private List<List<string>> Parse(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (ch == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(ch);
                    }
                }
                else if (ch == '"')
                {
                    quoted = true;
                }
                else if (ch == this.Delimiter)
                {
                    row.Add(field.ToString());
                    field.Clear();
                }
                else if (ch == '\n' || ch == '\r')
                {
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    row.Add(field.ToString());
                    field.Clear();
                    rows.Add(row);
                    row = new List<string>();
                }
                else
                {
                    field.Append(ch);
                }
            }
            if (field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }
            return rows;
        }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.TextBased.Csv
{
    /// <summary>
    /// Only the header flag exists here. Telerik's CsvSettings also has Delimiter, Quote and
    /// Encoding settings. This stub fixes them at a comma, a double quote and UTF-8, which is read
    /// with byte-order-mark detection and written without a byte-order mark.
    /// </summary>
    public class CsvSettings
    {
        /// <summary>Whether the first row holds column titles; on import they stay text.</summary>
        public bool HasHeaderRow { get; set; }
    }

    public class CsvFormatProvider : TextBasedFormatProvider
    {
        public CsvFormatProvider()
        {
            this.Settings = new CsvSettings();
        }

        public CsvSettings Settings { get; private set; }

        public override string Name { get { return "CsvFormatProvider"; } }
        public override IEnumerable<string> SupportedExtensions { get { return new[] { ".csv" }; } }
        protected override char Delimiter { get { return ','; } }
        protected override bool FirstRowIsHeader { get { return this.Settings.HasHeaderRow; } }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.TextBased.Txt
{
    /// <summary>Tab-separated text.</summary>
    public class TxtFormatProvider : TextBasedFormatProvider
    {
        public override string Name { get { return "TxtFormatProvider"; } }
        public override IEnumerable<string> SupportedExtensions { get { return new[] { ".txt" }; } }
        protected override char Delimiter { get { return '\t'; } }
    }
}
