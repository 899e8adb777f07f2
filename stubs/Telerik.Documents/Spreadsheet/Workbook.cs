// Stand-in for the Telerik spreadsheet document model (not served by any registry): a workbook
// that keeps its sheets, cells, values, formats, styles, merges, row and column sizes and images.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Model.Shapes;
using Telerik.Windows.Documents.Spreadsheet.PropertySystem;
using Telerik.Windows.Documents.Spreadsheet.Theming;
using Telerik.Windows.Documents.Spreadsheet.Utilities;

namespace Telerik.Windows.Documents.Spreadsheet.PropertySystem
{
    /// <summary>The value of a property over a selection: indeterminate when its cells differ.</summary>
    public class RangePropertyValue<T>
    {
        public RangePropertyValue(bool isIndeterminate, T value)
        {
            this.IsIndeterminate = isIndeterminate;
            this.Value = value;
        }

        public bool IsIndeterminate { get; private set; }
        public T Value { get; private set; }
    }

    /// <summary>A named cell style; font size in device-independent pixels.</summary>
    public class CellStyle
    {
        public CellStyle(string name)
        {
            this.Name = name;
            ThemableColor white = ThemableColor.FromArgb(255, 255, 255, 255);
            ThemableColor black = ThemableColor.FromArgb(255, 0, 0, 0);
            this.Fill = new PatternFill(PatternType.None, white, white);
            this.ForeColor = black;
            this.FontFamily = new ThemableFontFamily("Calibri");
            this.FontSize = UnitHelper.PointToDip(11);
            this.Underline = UnderlineType.None;
            this.TopBorder = this.BottomBorder = this.LeftBorder = this.RightBorder = new CellBorder(CellBorderStyle.None, black);
        }

        public string Name { get; private set; }
        public IFill Fill { get; set; }
        public ThemableColor ForeColor { get; set; }
        public ThemableFontFamily FontFamily { get; set; }
        public double FontSize { get; set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public UnderlineType Underline { get; set; }
        public bool IsWrapped { get; set; }
        public CellBorder TopBorder { get; set; }
        public CellBorder BottomBorder { get; set; }
        public CellBorder LeftBorder { get; set; }
        public CellBorder RightBorder { get; set; }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    public class CellStyleCollection : IEnumerable<CellStyle>
    {
        /// <summary>
        /// This stub's collection holds only the Normal style and offers no way to add one; the
        /// library's collection starts with many built-in styles and can be extended.
        /// </summary>
        private readonly List<CellStyle> styles = new List<CellStyle> { new CellStyle("Normal") };

        public CellStyle this[string styleName]
        {
            get { return this.styles.FirstOrDefault(s => s.Name == styleName); }
        }

        public IEnumerator<CellStyle> GetEnumerator()
        {
            return this.styles.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            this.Worksheets = new WorksheetCollection(this);
            this.History = new WorkbookHistory();
            this.Styles = new CellStyleCollection();
            this.Theme = new DocumentTheme("Office");
        }

        public WorksheetCollection Worksheets { get; private set; }
        public WorkbookHistory History { get; private set; }
        public CellStyleCollection Styles { get; private set; }
        public DocumentTheme Theme { get; private set; }

        /// <summary>The sheet shown first: the first one added, unless set.</summary>
        public Worksheet ActiveWorksheet { get; set; }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal WorksheetCollection(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return this.sheets.Count; }
        }

        public Worksheet this[int index]
        {
            get { return this.sheets[index]; }
        }

        public Worksheet this[string name]
        {
            get { return this.sheets.FirstOrDefault(s => s.Name == name); }
        }

        /// <summary>Adds a sheet named "SheetN" with the first N that is not taken.</summary>
        public Worksheet Add()
        {
            int n = this.sheets.Count + 1;
            while (this[string.Format(CultureInfo.InvariantCulture, "Sheet{0}", n)] != null)
            {
                n++;
            }
            Worksheet sheet = new Worksheet(this.workbook, string.Format(CultureInfo.InvariantCulture, "Sheet{0}", n));
            this.sheets.Add(sheet);
            if (this.workbook.ActiveWorksheet == null)
            {
                this.workbook.ActiveWorksheet = sheet;
            }
            return sheet;
        }

        public IEnumerator<Worksheet> GetEnumerator()
        {
            return this.sheets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public abstract class Sheet
    {
        protected Sheet(Workbook workbook, string name)
        {
            this.Workbook = workbook;
            this.Name = name;
        }

        public Workbook Workbook { get; private set; }

        public string Name { get; set; }
    }

    /// <summary>Which rows and columns stay in view when scrolling.</summary>
    public class WorksheetViewState
    {
        public int FrozenRowsCount { get; private set; }
        public int FrozenColumnsCount { get; private set; }

        public void FreezePanes(int rowsCount, int columnsCount)
        {
            this.FrozenRowsCount = Math.Max(0, rowsCount);
            this.FrozenColumnsCount = Math.Max(0, columnsCount);
        }
    }

    public class Worksheet : Sheet
    {
        public const double DefaultRowHeight = 20;
        public const double DefaultColumnWidth = 64;

        internal readonly Dictionary<CellIndex, CellData> cells = new Dictionary<CellIndex, CellData>();
        internal readonly List<CellRange> mergedRanges = new List<CellRange>();
        internal readonly Dictionary<int, RowHeight> rowHeights = new Dictionary<int, RowHeight>();
        internal readonly Dictionary<int, int> outlineLevels = new Dictionary<int, int>();
        internal readonly Dictionary<int, ColumnWidth> columnWidths = new Dictionary<int, ColumnWidth>();

        internal Worksheet(Workbook workbook, string name)
            : base(workbook, name)
        {
            this.Cells = new CellCollection(this);
            this.Rows = new RowCollection(this);
            this.Columns = new ColumnCollection(this);
            this.Shapes = new ShapeCollection();
            this.ViewState = new WorksheetViewState();
        }

        public CellCollection Cells { get; private set; }
        public RowCollection Rows { get; private set; }
        public ColumnCollection Columns { get; private set; }
        public ShapeCollection Shapes { get; private set; }
        public WorksheetViewState ViewState { get; private set; }

        public IEnumerable<CellRange> MergedCellRanges
        {
            get { return this.mergedRanges; }
        }

        /// <summary>From A1 to the last cell that has a value, a style or a merge; null for an empty sheet.</summary>
        public CellRange UsedCellRange
        {
            get
            {
                IEnumerable<CellIndex> ends = this.cells.Keys.Concat(this.mergedRanges.Select(r => r.ToIndex));
                if (!ends.Any())
                {
                    return null;
                }
                return new CellRange(0, 0, ends.Max(i => i.RowIndex), ends.Max(i => i.ColumnIndex));
            }
        }

        internal CellData GetCell(CellIndex index, bool create)
        {
            CellData data;
            if (!this.cells.TryGetValue(index, out data))
            {
                data = new CellData(this.Workbook.Styles["Normal"]);
                if (create)
                {
                    this.cells[index] = data;
                }
            }
            return data;
        }

        internal CellRange GetMergedRange(int rowIndex, int columnIndex)
        {
            return this.mergedRanges.FirstOrDefault(r => r.Contains(rowIndex, columnIndex));
        }

        internal void Merge(CellRange range)
        {
            this.mergedRanges.RemoveAll(r => r.IntersectsWith(range));
            if (!range.FromIndex.Equals(range.ToIndex))
            {
                this.mergedRanges.Add(range);
                // Only the top-left cell of a merged range keeps its value.
                foreach (CellIndex index in this.cells.Keys.Where(i => range.Contains(i.RowIndex, i.ColumnIndex) && !i.Equals(range.FromIndex)))
                {
                    this.cells[index].Value = CellValue.Empty;
                }
            }
        }

        internal double GetRowHeight(int rowIndex)
        {
            RowHeight height;
            return this.rowHeights.TryGetValue(rowIndex, out height) ? height.Value : DefaultRowHeight;
        }

        internal double GetColumnWidth(int columnIndex)
        {
            ColumnWidth width;
            return this.columnWidths.TryGetValue(columnIndex, out width) ? width.Value : DefaultColumnWidth;
        }
    }

    /// <summary>Everything one cell holds.</summary>
    internal class CellData
    {
        internal CellData(CellStyle style)
        {
            this.Value = CellValue.Empty;
            this.Format = CellValueFormat.GeneralFormat;
            this.Fill = style.Fill;
            this.ForeColor = style.ForeColor;
            this.FontFamily = style.FontFamily;
            this.FontSize = style.FontSize;
            this.IsBold = style.IsBold;
            this.IsItalic = style.IsItalic;
            this.Underline = style.Underline;
            this.IsWrapped = style.IsWrapped;
            this.HorizontalAlignment = RadHorizontalAlignment.General;
            this.VerticalAlignment = RadVerticalAlignment.Bottom;
            this.Borders = new CellBorders { Top = style.TopBorder, Bottom = style.BottomBorder, Left = style.LeftBorder, Right = style.RightBorder };
        }

        internal ICellValue Value;
        internal CellValueFormat Format;
        internal IFill Fill;
        internal ThemableColor ForeColor;
        internal ThemableFontFamily FontFamily;
        internal double FontSize;
        internal bool IsBold;
        internal bool IsItalic;
        internal UnderlineType Underline;
        internal bool IsWrapped;
        internal RadHorizontalAlignment HorizontalAlignment;
        internal RadVerticalAlignment VerticalAlignment;
        internal CellBorders Borders;
    }

    public class CellCollection
    {
        private readonly Worksheet worksheet;

        internal CellCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public CellSelection this[int rowIndex, int columnIndex]
        {
            get { return new CellSelection(this.worksheet, new CellRange(rowIndex, columnIndex, rowIndex, columnIndex)); }
        }

        public CellSelection this[int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex]
        {
            get { return new CellSelection(this.worksheet, new CellRange(fromRowIndex, fromColumnIndex, toRowIndex, toColumnIndex)); }
        }

        public bool GetIsMerged(CellIndex index)
        {
            return this.worksheet.GetMergedRange(index.RowIndex, index.ColumnIndex) != null;
        }
    }

    /// <summary>A range of cells whose values and styles are read and written together.</summary>
    public class CellSelection
    {
        private readonly Worksheet worksheet;
        private readonly CellRange range;

        internal CellSelection(Worksheet worksheet, CellRange range)
        {
            this.worksheet = worksheet;
            this.range = range;
        }

        public Worksheet Worksheet
        {
            get { return this.worksheet; }
        }

        public IEnumerable<CellRange> CellRanges
        {
            get { yield return this.range; }
        }

        private IEnumerable<CellIndex> Indexes
        {
            get
            {
                for (int r = this.range.FromIndex.RowIndex; r <= this.range.ToIndex.RowIndex; r++)
                {
                    for (int c = this.range.FromIndex.ColumnIndex; c <= this.range.ToIndex.ColumnIndex; c++)
                    {
                        yield return new CellIndex(r, c);
                    }
                }
            }
        }

        private RangePropertyValue<T> Get<T>(Func<CellData, T> read)
        {
            T first = read(this.worksheet.GetCell(this.range.FromIndex, false));
            foreach (CellIndex index in this.Indexes)
            {
                if (!EqualityComparer<T>.Default.Equals(first, read(this.worksheet.GetCell(index, false))))
                {
                    return new RangePropertyValue<T>(true, default(T));
                }
            }
            return new RangePropertyValue<T>(false, first);
        }

        private void Set(Action<CellData> write)
        {
            foreach (CellIndex index in this.Indexes)
            {
                write(this.worksheet.GetCell(index, true));
            }
        }

        /// <summary>Values go to the cells a merged range shows: its top-left cell, not the cells it covers.</summary>
        private void SetValues(Action<CellData> write)
        {
            foreach (CellIndex index in this.Indexes)
            {
                CellRange merged = this.worksheet.GetMergedRange(index.RowIndex, index.ColumnIndex);
                if (merged == null || merged.FromIndex.Equals(index))
                {
                    write(this.worksheet.GetCell(index, true));
                }
            }
        }

        public void Merge()
        {
            this.worksheet.Merge(this.range);
        }

        /// <summary>The value of the selection's top-left cell (the one a merged range shows).</summary>
        public RangePropertyValue<ICellValue> GetValue()
        {
            return new RangePropertyValue<ICellValue>(false, this.worksheet.GetCell(this.range.FromIndex, false).Value);
        }

        public void SetValue(ICellValue value)
        {
            this.SetValues(d => d.Value = value);
        }

        /// <summary>Reads the text as a spreadsheet does: a number or TRUE/FALSE becomes that value,
        /// unless the cell has the text format "@"; anything else stays text.</summary>
        public void SetValue(string value)
        {
            // Text that starts with "=" stays text here, and no date or percentage text is
            // recognised, whereas the library's parsing also turns such text into formulas, dates
            // and percentages.
            this.SetValues(d =>
            {
                double number;
                bool boolean;
                if (d.Format.FormatString == "@" || string.IsNullOrEmpty(value))
                {
                    d.Value = CellValueFactory.CreateTextCellValue(value);
                }
                else if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
                {
                    d.Value = new CellValue(CellValueType.Number, number);
                }
                else if (bool.TryParse(value, out boolean))
                {
                    d.Value = new CellValue(CellValueType.Boolean, boolean);
                }
                else
                {
                    d.Value = CellValueFactory.CreateTextCellValue(value);
                }
            });
        }

        public void SetValue(double value)
        {
            this.SetValue(new CellValue(CellValueType.Number, value));
        }

        public void SetValue(bool value)
        {
            this.SetValue(new CellValue(CellValueType.Boolean, value));
        }

        /// <summary>A date is stored as its serial number; a cell still in the General format gets a date format.</summary>
        public void SetValue(DateTime value)
        {
            this.SetValues(d =>
            {
                d.Value = new CellValue(CellValueType.Number, value.ToOADate());
                if (d.Format.FormatString == "General")
                {
                    d.Format = new CellValueFormat(value.TimeOfDay == TimeSpan.Zero ? "m/d/yyyy" : "m/d/yyyy h:mm");
                }
            });
        }

        public void ClearValue()
        {
            this.SetValue(CellValue.Empty);
        }

        public RangePropertyValue<CellValueFormat> GetFormat()
        {
            return this.Get(d => d.Format);
        }

        public void SetFormat(CellValueFormat value)
        {
            this.Set(d => d.Format = value);
        }

        public RangePropertyValue<IFill> GetFill()
        {
            return this.Get(d => d.Fill);
        }

        public void SetFill(IFill value)
        {
            this.Set(d => d.Fill = value);
        }

        public RangePropertyValue<ThemableColor> GetForeColor()
        {
            return this.Get(d => d.ForeColor);
        }

        public void SetForeColor(ThemableColor value)
        {
            this.Set(d => d.ForeColor = value);
        }

        public RangePropertyValue<ThemableFontFamily> GetFontFamily()
        {
            return this.Get(d => d.FontFamily);
        }

        public void SetFontFamily(ThemableFontFamily value)
        {
            this.Set(d => d.FontFamily = value);
        }

        /// <summary>Font size in device-independent pixels.</summary>
        public RangePropertyValue<double> GetFontSize()
        {
            return this.Get(d => d.FontSize);
        }

        public void SetFontSize(double value)
        {
            this.Set(d => d.FontSize = value);
        }

        public RangePropertyValue<bool> GetIsBold()
        {
            return this.Get(d => d.IsBold);
        }

        public void SetIsBold(bool value)
        {
            this.Set(d => d.IsBold = value);
        }

        public RangePropertyValue<bool> GetIsItalic()
        {
            return this.Get(d => d.IsItalic);
        }

        public void SetIsItalic(bool value)
        {
            this.Set(d => d.IsItalic = value);
        }

        public RangePropertyValue<UnderlineType> GetUnderline()
        {
            return this.Get(d => d.Underline);
        }

        public void SetUnderline(UnderlineType value)
        {
            this.Set(d => d.Underline = value);
        }

        public RangePropertyValue<RadHorizontalAlignment> GetHorizontalAlignment()
        {
            return this.Get(d => d.HorizontalAlignment);
        }

        public void SetHorizontalAlignment(RadHorizontalAlignment value)
        {
            this.Set(d => d.HorizontalAlignment = value);
        }

        public RangePropertyValue<RadVerticalAlignment> GetVerticalAlignment()
        {
            return this.Get(d => d.VerticalAlignment);
        }

        public void SetVerticalAlignment(RadVerticalAlignment value)
        {
            this.Set(d => d.VerticalAlignment = value);
        }

        public RangePropertyValue<CellBorders> GetBorders()
        {
            return this.Get(d => d.Borders);
        }

        public void SetBorders(CellBorders value)
        {
            this.Set(d => d.Borders = value ?? new CellBorders());
        }

        /// <summary>Null when the cells of the selection differ.</summary>
        public RangePropertyValue<bool?> GetIsWrapped()
        {
            return this.Get(d => (bool?)d.IsWrapped);
        }

        public void SetIsWrapped(bool value)
        {
            this.Set(d => d.IsWrapped = value);
        }
    }

    public class RowCollection
    {
        private readonly Worksheet worksheet;

        internal RowCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public RowSelection this[int index]
        {
            get { return new RowSelection(this.worksheet, index, index); }
        }

        public RowSelection this[int fromIndex, int toIndex]
        {
            get { return new RowSelection(this.worksheet, fromIndex, toIndex); }
        }
    }

    public class RowSelection
    {
        private readonly Worksheet worksheet;
        private readonly int fromIndex;
        private readonly int toIndex;

        internal RowSelection(Worksheet worksheet, int fromIndex, int toIndex)
        {
            this.worksheet = worksheet;
            this.fromIndex = Math.Min(fromIndex, toIndex);
            this.toIndex = Math.Max(fromIndex, toIndex);
        }

        public RangePropertyValue<RowHeight> GetHeight()
        {
            RowHeight height;
            // This stub reads only the first row and never reports an indeterminate height, unlike
            // the library, which reports rows of differing heights as indeterminate.
            if (!this.worksheet.rowHeights.TryGetValue(this.fromIndex, out height))
            {
                height = new RowHeight(Worksheet.DefaultRowHeight, false);
            }
            return new RangePropertyValue<RowHeight>(false, height);
        }

        /// <summary>Height in device-independent pixels; zero hides the rows.</summary>
        public void SetHeight(RowHeight height)
        {
            for (int i = this.fromIndex; i <= this.toIndex; i++)
            {
                this.worksheet.rowHeights[i] = height;
            }
        }

        public void SetOutlineLevel(int level)
        {
            for (int i = this.fromIndex; i <= this.toIndex; i++)
            {
                this.worksheet.outlineLevels[i] = level;
            }
        }
    }

    public class ColumnCollection
    {
        private readonly Worksheet worksheet;

        internal ColumnCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public ColumnSelection this[int index]
        {
            get { return new ColumnSelection(this.worksheet, index); }
        }
    }

    public class ColumnSelection
    {
        private readonly Worksheet worksheet;
        private readonly int index;

        internal ColumnSelection(Worksheet worksheet, int index)
        {
            this.worksheet = worksheet;
            this.index = index;
        }

        public RangePropertyValue<ColumnWidth> GetWidth()
        {
            ColumnWidth width;
            if (!this.worksheet.columnWidths.TryGetValue(this.index, out width))
            {
                width = new ColumnWidth(Worksheet.DefaultColumnWidth, false);
            }
            return new RangePropertyValue<ColumnWidth>(false, width);
        }

        /// <summary>Width in device-independent pixels.</summary>
        public void SetWidth(ColumnWidth width)
        {
            this.worksheet.columnWidths[this.index] = width;
        }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.Model.Shapes
{
    /// <summary>A picture placed over the cells, anchored to a cell's top-left corner.</summary>
    public class FloatingImage
    {
        public FloatingImage(Worksheet worksheet, CellIndex cellIndex, double offsetX, double offsetY)
        {
            this.Worksheet = worksheet;
            this.CellIndex = cellIndex;
            this.OffsetX = offsetX;
            this.OffsetY = offsetY;
        }

        public Worksheet Worksheet { get; private set; }
        public CellIndex CellIndex { get; private set; }
        public double OffsetX { get; private set; }
        public double OffsetY { get; private set; }
        public Telerik.Windows.Documents.Media.ImageSource ImageSource { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double RotationAngle { get; set; }
    }

    public class ShapeCollection : IEnumerable<FloatingImage>
    {
        private readonly List<FloatingImage> shapes = new List<FloatingImage>();

        public int Count
        {
            get { return this.shapes.Count; }
        }

        public void Add(FloatingImage shape)
        {
            this.shapes.Add(shape);
        }

        public IEnumerator<FloatingImage> GetEnumerator()
        {
            return this.shapes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}

namespace Telerik.Windows.Documents.Media
{
    /// <summary>Encoded image bytes with their file extension (png, jpg, ...).</summary>
    public class ImageSource
    {
        public ImageSource(byte[] data, string extension)
        {
            this.Data = data;
            this.Extension = extension;
        }

        public byte[] Data { get; private set; }
        public string Extension { get; private set; }
    }
}
