/*
 * Passes a workbook to event handlers, exposing it through a read-only property that is set once
 * in the constructor.
 */
using System;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.WinControls.Export
{
    public class WorkbookCreatedEventArgs : EventArgs
    {
        Workbook workbook;

        public WorkbookCreatedEventArgs(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public Workbook Workbook
        {
            get
            {
                return this.workbook;
            }
        }
    }
}
