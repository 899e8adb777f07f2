/*
 * Builds a fixed PDF document as a grid of pages held in a PageMatrix and keeps the editor of the
 * page being drawn on. CreateDocumentPageMatrixEditor must run first, because it creates the
 * document, the first page and the matrix. Callers then move between pages down or to the right,
 * and build text and image blocks step by step: CreateBlock, then fill, measure and DrawBlock onto
 * the current editor. CallCurrentRowPageExported raises PageExported once for each page in the
 * current matrix row, and ExportDocument raises PdfExporting before writing the PDF to a stream.
 */
namespace Telerik.WinControls.Export
{
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
    using Telerik.Windows.Documents.Fixed.Model;
    using Telerik.Windows.Documents.Fixed.Model.Data;
    using Telerik.Windows.Documents.Fixed.Model.Editing;
    using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;

    public class PdfExportRenderer : IPdfExportRenderer
    {
        /// <summary>
        /// Created by CreateDocumentPageMatrixEditor; the other members that reach the document or
        /// the matrix need that call to have run.
        /// </summary>
        private RadFixedDocument document;
        /// <summary>
        /// Editor of the most recently selected page; DrawBlock draws on it, and
        /// ApplyEditorGraphicAndTextPropertiesToBlock reads from it.
        /// </summary>
        private FixedContentEditor editor;
        private PageMatrix matrix;
        /// <summary>
        /// Block under construction; CreateBlock sets it and each DrawBlock clears it.
        /// </summary>
        private Block block;

        public FixedContentEditor Editor
        {
            get { return this.editor; }
        }

        int IPdfExportRenderer.CurrentMatrixRow
        {
            get
            {
                // Exposes the matrix cursor directly; setting it changes which page the matrix
                // treats as current but leaves the editor field unchanged.
                return this.matrix.currentRow;
            }
            set
            {
                this.matrix.currentRow = value;
            }
        }

        int IPdfExportRenderer.CurrentMatrixColumn
        {
            get
            {
                return this.matrix.currentColumn;
            }
            set
            {
                this.matrix.currentColumn = value;
            }
        }

        public virtual void CreateDocumentPageMatrixEditor(SizeF pageSize, ref IPdfEditor pdfEditor)
        {
            this.document = new RadFixedDocument();
            // The first page sits at row 0, column 0 of the matrix.
            ExtendedPage page = new ExtendedPage()
            {
                Row = 0,
                Column = 0,
                page = new RadFixedPage()
                {
                    Size = this.ConvertWinFormsSizeToWpfSize(pageSize)
                }
            };

            page.editor = new PdfEditor(page.page);
            // The same editor is handed back through pdfEditor and kept as the current editor.
            pdfEditor = page.editor;
            this.editor = page.editor;

            this.matrix = new PageMatrix(this.document, page, this.ConvertWinFormsSizeToWpfSize(pageSize));
        }

        public virtual IPdfEditor GetCurrentPageEditor()
        {
            ExtendedPage page = this.matrix.GetCurrentPage();
            // The field takes the editor in column 0 of the current page's row, while the caller
            // receives the current page's own editor.
            this.editor = this.matrix[page.Row, 0].editor;
            return page.editor;
        }

        public virtual IPdfEditor GetDownPageEditor()
        {
            ExtendedPage page = this.matrix.GetCurrentPage();
            // Asks for the page in the row below the current page, at column 0.
            page = this.matrix.GetDownPage(page.Row + 1, 0);
            this.editor = page.editor;
            return page.editor;
        }

        public virtual IPdfEditor GetRightPageEditor()
        {
            // Asks for the page one column to the right of the matrix cursor, in the same row.
            ExtendedPage page = this.matrix.GetRightPage(this.matrix.currentRow, this.matrix.currentColumn + 1);
            this.editor = page.editor;
            return page.editor;
        }

        public virtual void AddMatrixPagesLeftRight()
        {
            this.matrix.AddPagesLeftRight();
        }

        public virtual void AddMatrixPagesUpDown()
        {
            this.matrix.AddPagesUpDown();
        }

        public virtual bool IsMatrixCurrentPageLastOnRow()
        {
            return this.matrix.IsCurrentPageLastOnRow();
        }

        public virtual int GetCurrentPageNumber()
        {
            return this.matrix.GetCurrentPageNumber();
        }

        public virtual void CreateBlock()
        {
            this.block = new Block();            
        }

        public virtual void ApplyEditorGraphicAndTextPropertiesToBlock()
        {
            // Copies the editor's current graphic and text properties into the block, so call this
            // after CreateBlock and after those properties are set on the editor.
            this.block.GraphicProperties.CopyFrom(this.editor.GraphicProperties);
            this.block.TextProperties.CopyFrom(this.editor.TextProperties);
        }

        public virtual void SetBlockLeftIndent(double indent)
        {
            this.block.LeftIndent = indent;
        }

        public virtual void InsertBlockText(string text)
        {
            this.block.InsertText(text);
        }

        public virtual void InsertBlockLineBreak()
        {
            this.block.InsertLineBreak();
        }

        public virtual void InsertBlockImage(Stream stream, double width, double height)
        {
            this.block.InsertImage(stream, width, height);
        }

        public virtual SizeF MeasureBlock()
        {
            // Measures without an explicit available size; the overload below measures within a
            // given width and height.
            System.Windows.Size size = this.block.Measure();
            return new SizeF((float)size.Width, (float)size.Height);
        }

        public virtual SizeF MeasureBlock(SizeF size)
        {
            // SizeF floats are widened to the doubles of the WPF Size and narrowed back for the
            // result.
            System.Windows.Size measuredSize = this.block.Measure(new System.Windows.Size(size.Width, size.Height));
            return new SizeF((float)measuredSize.Width, (float)measuredSize.Height);
        }

        public virtual void DrawBlock()
        {
            this.editor.DrawBlock(this.block);
            // Clearing the block stops it from being drawn twice; CreateBlock must run again
            // before the next block is filled.
            this.block = null;
        }

        public virtual void DrawBlock(SizeF size)
        {
            this.editor.DrawBlock(this.block, new System.Windows.Size(size.Width, size.Height));
            this.block = null;
        }

        private System.Windows.Size ConvertWinFormsSizeToWpfSize(SizeF size)
        {
            return new System.Windows.Size(size.Width, size.Height);
        }
        
        /// <summary>
        /// Arange all pages from current row and for all visibile content fire events
        /// for export current page.
        /// </summary>
        public virtual void CallCurrentRowPageExported()
        {
            foreach (ExtendedPage extendedPage in this.matrix.GetCurrentRowPages())
            {
                extendedPage.editor.SavePosition();
                extendedPage.editor.SaveProperties();
                // Each page's position and properties are saved and the position is reset to a new
                // MatrixPosition before the event, so handlers draw from the page origin; both are
                // restored afterwards so drawing resumes where it stopped.
                extendedPage.editor.Position = new MatrixPosition();
                this.OnPageExported(new PageExportedEventArgs(extendedPage.page, extendedPage.editor));
                extendedPage.editor.RestorePosition();
                extendedPage.editor.RestoreProperties();
            }
        }

        /// <summary>
        /// Save document to stream.
        /// </summary>
        /// <param name="stream">Stream for save.</param>
        /// <param name="author">Author of document.</param>
        /// <param name="title">Title of document.</param>
        /// <param name="description">Description of document.</param>
        public virtual void ExportDocument(Stream stream, string author, string title, string description)
        {
            PdfFormatProvider provider = new PdfFormatProvider();

            // The metadata is set before PdfExporting, so handlers can read or change it, along
            // with the provider's settings, before Export writes the file.
            this.document.DocumentInfo.Author = author;
            this.document.DocumentInfo.Title = title;
            this.document.DocumentInfo.Description = description;

            this.OnPdfExporting(new PdfExportingEventArgs(provider, this.document));

            // save the document to some stream, for example a file stream
            provider.Export(this.document, stream);

        }

        /// <summary>
        /// Event occurs when visual content in the current page is ready for export.
        /// </summary>
        public event PageExportedEventHandler PageExported;

        protected virtual void OnPageExported(PageExportedEventArgs e)
        {
            // Raises the event only when at least one handler is attached.
            if (this.PageExported != null)
            {
                this.PageExported(this, e);
            }
        }

        /// <summary>
        /// Event occurs before PDF document export.
        /// </summary>
        public event PdfExportingEventHandler PdfExporting;

        protected virtual void OnPdfExporting(PdfExportingEventArgs e)
        {
            if (this.PdfExporting != null)
            {
                this.PdfExporting(this, e);
            }
        }
    }
}
