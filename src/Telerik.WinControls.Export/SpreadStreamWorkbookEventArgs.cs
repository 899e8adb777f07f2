/*
 * Hands the streaming workbook exporter to event handlers through a read-only property that is set
 * once, in the constructor.
 */
using System;
using Telerik.Documents.SpreadsheetStreaming;

namespace Telerik.WinControls.Export
{
    public class SpreadStreamWorkbookEventArgs : EventArgs
    {
        private IWorkbookExporter workbook;

        public SpreadStreamWorkbookEventArgs(IWorkbookExporter workbook)
        {
            this.workbook = workbook;
        }

        public IWorkbookExporter Workbook
        {
            get
            {
                return this.workbook;
            }
        }
    }
}
