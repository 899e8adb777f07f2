using System;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;

namespace Telerik.WinControls.Export
{
    /// <summary>
    /// A PageExported event is raised for every page which has been exported.
    /// With this event handler, user can modify the page by drawing one or more primitive elements which are added onto page.
    /// </summary>
    public class PageExportedEventArgs : EventArgs
    {
        /// <summary>
        /// Page just exported together with an editor for drawing extra content on it.
        /// </summary>
        private RadFixedPage page;
        private IPdfEditor editor;

        public PageExportedEventArgs(RadFixedPage page, IPdfEditor editor)
        {
            this.page = page;
            this.editor = editor;
        }

        public RadFixedPage Page
        {
            get
            {
                return this.page;
            }
        }

        public IPdfEditor Editor
        {
            get
            {
                return this.editor;
            }
        }
    }

    /// <summary>
    /// Gives handlers the format provider and document before the PDF is written, so export
    /// settings or content can be changed.
    /// </summary>
    public class PdfExportingEventArgs : EventArgs
    {
        private PdfFormatProvider formatProvider;
        private RadFixedDocument document;

        public PdfExportingEventArgs(PdfFormatProvider formatProvider, RadFixedDocument document)
        {
            this.formatProvider = formatProvider;
            this.document = document;
        }

        public PdfFormatProvider FormatProvider
        {
            get
            {
                return this.formatProvider;
            }
        }

        public RadFixedDocument Document
        {
            get
            {
                return this.document;
            }
        }
    }
}
