/*
 * Hands the streaming worksheet exporter to event handlers through a read-only property that is
 * set once when the object is constructed.
 */
using System;
using Telerik.Documents.SpreadsheetStreaming;

namespace Telerik.WinControls.Export
{
    public class SpreadStreamWorksheetEventArgs : EventArgs
    {
        private IWorksheetExporter worksheet;

        public SpreadStreamWorksheetEventArgs(IWorksheetExporter worksheet)
        {
            this.worksheet = worksheet;
        }

        public IWorksheetExporter Worksheet
        {
            get 
            { 
                return this.worksheet; 
            }
        }
    }
}
