// Stand-in for the Telerik spreadsheet document model (not served by any registry): values,
// formats, colours, fonts, fills, borders and units of a workbook cell.
using System;
using System.Globalization;
using Telerik.Windows.Documents.Spreadsheet.Theming;

namespace Telerik.Windows.Documents.Spreadsheet
{
    /// <summary>Undo history of a workbook; the stand-in keeps no undo steps, only the switch.</summary>
    public class WorkbookHistory
    {
        public WorkbookHistory()
        {
            this.IsEnabled = true;
        }

        public bool IsEnabled { get; set; }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.Utilities
{
    /// <summary>Unit conversions: device-independent pixels (1/96 inch), points (1/72 inch), characters.</summary>
    public static class UnitHelper
    {
        public static double DipToPoint(double dip)
        {
            return dip * 72d / 96d;
        }

        public static double PointToDip(double point)
        {
            return point * 96d / 72d;
        }

        /// <summary>Column width in characters of the default 11 pt font, as spreadsheet files store it.</summary>
        internal static double DipToCharacters(double dip)
        {
            return Math.Max(0, (dip - 5) / 7d);
        }

        internal static double CharactersToDip(double characters)
        {
            return characters * 7d + 5;
        }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.Theming
{
    /// <summary>The colours and fonts a workbook's themable values resolve against.</summary>
    public class DocumentTheme
    {
        /// <summary>
        /// Only a name is kept here; the library's theme also carries a colour scheme and a font
        /// scheme, which its constructor takes.
        /// </summary>
        public DocumentTheme(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    /// <summary>
    /// Four kinds only; the library also has formula, error and rich-text values.
    /// </summary>
    public enum CellValueType
    {
        Empty,
        Number,
        Boolean,
        Text
    }

    /// <summary>A cell value with its raw (invariant, unformatted) text.</summary>
    public interface ICellValue
    {
        CellValueType ValueType { get; }
        string RawValue { get; }
    }

    internal sealed class CellValue : ICellValue
    {
        internal static readonly CellValue Empty = new CellValue(CellValueType.Empty, null);

        internal CellValue(CellValueType type, object value)
        {
            this.ValueType = type;
            this.Value = value;
        }

        public CellValueType ValueType { get; private set; }

        internal object Value { get; private set; }

        public string RawValue
        {
            get { return Convert.ToString(this.Value, CultureInfo.InvariantCulture) ?? string.Empty; }
        }
    }

    public static class CellValueFactory
    {
        /// <summary>A text value that is kept as text, never read as a number or date.</summary>
        public static ICellValue CreateTextCellValue(string value)
        {
            return new CellValue(CellValueType.Text, value ?? string.Empty);
        }
    }

    /// <summary>A number format code such as "General", "0.00", "@" or "yyyy-mm-dd".</summary>
    public class CellValueFormat
    {
        public static readonly CellValueFormat GeneralFormat = new CellValueFormat("General");

        public CellValueFormat(string formatString)
        {
            this.FormatString = string.IsNullOrEmpty(formatString) ? "General" : formatString;
        }

        public string FormatString { get; private set; }
    }

    /// <summary>A colour, resolved against the workbook theme (the stand-in keeps local colours only).</summary>
    public class ThemableColor
    {
        public ThemableColor(System.Windows.Media.Color color)
        {
            this.LocalValue = color;
        }

        public System.Windows.Media.Color LocalValue { get; private set; }

        public static ThemableColor FromArgb(byte alpha, byte red, byte green, byte blue)
        {
            return new ThemableColor(System.Windows.Media.Color.FromArgb(alpha, red, green, blue));
        }

        public System.Windows.Media.Color GetActualValue(DocumentTheme theme)
        {
            return this.LocalValue;
        }
    }

    /// <summary>A font family, resolved against the workbook theme (the stand-in keeps local families only).</summary>
    public class ThemableFontFamily
    {
        public ThemableFontFamily(string familyName)
        {
            this.LocalValue = new System.Windows.Media.FontFamily(familyName);
        }

        public System.Windows.Media.FontFamily LocalValue { get; private set; }

        public System.Windows.Media.FontFamily GetActualValue(DocumentTheme theme)
        {
            return this.LocalValue;
        }
    }

    /// <summary>
    /// Pattern fills are the only kind here; the library also has gradient fills.
    /// </summary>
    public interface IFill
    {
    }

    /// <summary>
    /// Only no pattern and solid exist here; the library defines many more pattern kinds.
    /// </summary>
    public enum PatternType
    {
        None,
        Solid
    }

    public class PatternFill : IFill
    {
        public PatternFill(PatternType patternType, ThemableColor patternColor, ThemableColor backgroundColor)
        {
            this.PatternType = patternType;
            this.PatternColor = patternColor;
            this.BackgroundColor = backgroundColor;
        }

        public PatternType PatternType { get; private set; }
        public ThemableColor PatternColor { get; private set; }
        public ThemableColor BackgroundColor { get; private set; }
    }

    /// <summary>
    /// The library also has accounting underlines; only none, single and double exist here.
    /// </summary>
    public enum UnderlineType
    {
        None,
        Single,
        Double
    }

    /// <summary>
    /// The library also has fill, centre-across-selection and distributed alignments, which this
    /// stub lacks.
    /// </summary>
    public enum RadHorizontalAlignment
    {
        General,
        Left,
        Center,
        Right,
        Justify
    }

    /// <summary>
    /// The library also has justify and distributed vertical alignments, which this stub lacks.
    /// </summary>
    public enum RadVerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// Only none and thin exist here; the library also has medium, thick, dashed, dotted, double
    /// and other border styles.
    /// </summary>
    public enum CellBorderStyle
    {
        None,
        Thin
    }

    public class CellBorder
    {
        public CellBorder(CellBorderStyle style, ThemableColor color)
        {
            this.Style = style;
            this.Color = color;
        }

        public CellBorderStyle Style { get; private set; }
        public ThemableColor Color { get; private set; }
    }

    public class CellBorders
    {
        public CellBorder Top { get; set; }
        public CellBorder Bottom { get; set; }
        public CellBorder Left { get; set; }
        public CellBorder Right { get; set; }
    }

    public class RowHeight
    {
        public RowHeight(double value, bool isCustom)
        {
            this.Value = value;
            this.IsCustom = isCustom;
        }

        /// <summary>Height in device-independent pixels.</summary>
        public double Value { get; private set; }
        public bool IsCustom { get; private set; }
    }

    public class ColumnWidth
    {
        public ColumnWidth(double value, bool isCustom)
        {
            this.Value = value;
            this.IsCustom = isCustom;
        }

        /// <summary>Width in device-independent pixels.</summary>
        public double Value { get; private set; }
        public bool IsCustom { get; private set; }
    }

    public struct CellIndex : IEquatable<CellIndex>
    {
        public CellIndex(int rowIndex, int columnIndex)
            : this()
        {
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }

        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }

        public bool Equals(CellIndex other)
        {
            return this.RowIndex == other.RowIndex && this.ColumnIndex == other.ColumnIndex;
        }

        public override bool Equals(object obj)
        {
            return obj is CellIndex && this.Equals((CellIndex)obj);
        }

        public override int GetHashCode()
        {
            return (this.RowIndex * 16411) ^ this.ColumnIndex;
        }
    }

    /// <summary>A rectangle of cells, both corners inclusive.</summary>
    public class CellRange
    {
        public CellRange(int fromRowIndex, int fromColumnIndex, int toRowIndex, int toColumnIndex)
        {
            this.FromIndex = new CellIndex(Math.Min(fromRowIndex, toRowIndex), Math.Min(fromColumnIndex, toColumnIndex));
            this.ToIndex = new CellIndex(Math.Max(fromRowIndex, toRowIndex), Math.Max(fromColumnIndex, toColumnIndex));
        }

        public CellIndex FromIndex { get; private set; }
        public CellIndex ToIndex { get; private set; }

        public bool Contains(int rowIndex, int columnIndex)
        {
            return this.FromIndex.RowIndex <= rowIndex && rowIndex <= this.ToIndex.RowIndex
                && this.FromIndex.ColumnIndex <= columnIndex && columnIndex <= this.ToIndex.ColumnIndex;
        }

        public bool IntersectsWith(CellRange other)
        {
            return this.FromIndex.RowIndex <= other.ToIndex.RowIndex && other.FromIndex.RowIndex <= this.ToIndex.RowIndex
                && this.FromIndex.ColumnIndex <= other.ToIndex.ColumnIndex && other.FromIndex.ColumnIndex <= this.ToIndex.ColumnIndex;
        }
    }
}
