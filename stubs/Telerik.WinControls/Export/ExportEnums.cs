// Stand-in for the export enums of the UI control library under the Telerik.WinControls namespaces (not served by any registry):
// the values the export renderers (Telerik.WinControls.Export) read.
namespace Telerik.WinControls.Export
{
    /// <summary>Kind of a cell value. The workbook renderer reads String, Number, Date and Bool;
    /// the row infos String, Decimal, DateTime, Boolean and Hyperlink; the stream renderer Text,
    /// Numeric, DateTime, Boolean and Object (try date, number, boolean, then text).</summary>
    public enum DataType
    {
        String,
        Number,
        Decimal,
        Date,
        DateTime,
        Bool,
        Boolean,
        Text,
        Numeric,
        Object,
        Hyperlink
    }

    /// <summary>Formats a workbook can be written to.</summary>
    public enum SpreadExportFormat
    {
        Xlsx,
        Pdf,
        Csv,
        Txt
    }

    /// <summary>Formats a streamed spreadsheet can be written to.</summary>
    public enum SpreadStreamExportFormat
    {
        Xlsx,
        CSV
    }

    /// <summary>How a streamed xlsx is written: Performance appends to the workbook already in the stream.</summary>
    public enum FileExportMode
    {
        BeautificationAndPerformance,
        Performance
    }
}

namespace Telerik.WinControls.UI.Export
{
    /// <summary>How a grid column displays its values; decides how a cell value is typed.</summary>
    public enum DisplayFormatType
    {
        None,
        General,
        Numeric,
        Financial,
        Scientific,
        Fraction,
        Percentage,
        Currency,
        NumericSeparators,
        Date,
        TimeAMPM,
        TimeHHMM,
        TimeHHMMSS,
        TimeHHMMSSAMPM,
        TimeHHMMAMPM,
        DateTimeYearDef,
        DateTimeMonthDef,
        DateTimeMonthYearDef,
        Text,
        Custom
    }
}
