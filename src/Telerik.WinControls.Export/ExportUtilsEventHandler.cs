/*
 * Declares the delegate types for export events covering workbook creation, streamed workbook and
 * worksheet steps, exported pages and PDF export, each taking a sender and a matching event-args
 * object.
 */
using Telerik.Documents.SpreadsheetStreaming;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.WinControls.Export
{
    public delegate void WorkbookCreatedEventHandler(object sender, WorkbookCreatedEventArgs e);

    public delegate void SpreadStreamWorkbookEventHandler(object sender, SpreadStreamWorkbookEventArgs e);
    public delegate void SpreadStreamWorksheetEventHandler(object sender, SpreadStreamWorksheetEventArgs e);

    public delegate void PageExportedEventHandler(object sender, PageExportedEventArgs e);

    public delegate void PdfExportingEventHandler(object sender, PdfExportingEventArgs e);
}
