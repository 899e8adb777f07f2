/*
 * Lays out exported PDF pages on a grid of rows and columns, creating each page on demand when the
 * export moves one step right or down past the grid's edge. The grid is a list of rows, each a
 * list of ExtendedPage objects that pair a RadFixedPage of the default size with its own
 * PdfEditor, so rows can differ in length. A cursor made of currentRow and currentColumn is moved
 * by GetRightPage and GetDownPage and read by the current-page methods. Pages reach the
 * RadFixedDocument only at the end, through AddPagesUpDown or AddPagesLeftRight, which set the
 * document's page order; calling both, or one of them twice, adds the pages again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Documents.Fixed.Model;

namespace Telerik.WinControls.Export
{
    /// <summary>
    /// Row and Column record the grid position given when the page was created; editor draws on
    /// page.
    /// </summary>
    internal class ExtendedPage
    {
        internal int Row;
        internal int Column;
        internal RadFixedPage page;
        internal PdfEditor editor;
    }

    internal class PageMatrix
    {
        /// <summary>
        /// Outer list holds rows and each inner list holds that row's pages left to right.
        /// </summary>
        private List<List<ExtendedPage>> pages;
        private RadFixedDocument document;
        private Size defaultPageSize;

        internal ExtendedPage this[int rowIndex, int colIndex]
        {
            get
            {
                return this.pages[rowIndex][colIndex];
            }
        }

        /// <summary>
        /// Cursor into pages; both values start at the first page passed to the constructor.
        /// </summary>
        internal int currentRow = 0;
        internal int currentColumn = 0;

        /// <summary>
        /// The grid starts with a single row holding firstPage, whose Row and Column are used as
        /// given.
        /// </summary>
        internal PageMatrix(RadFixedDocument document, ExtendedPage firstPage, Size defaultPageSize)
        {
            this.pages = new List<List<ExtendedPage>>();
            this.pages.Add(new List<ExtendedPage> { firstPage });
            this.document = document;
            this.defaultPageSize = defaultPageSize;
        }
       
        /// <summary>
        /// Returns the page at column pageNumber of an existing row, or appends a new one when
        /// pageNumber equals the row's length. A missing row, or a column beyond that length, gives
        /// null, so a row grows one column at a time; for example a row with columns 0 and 1 gets a
        /// new page for pageNumber 2, while pageNumber 3 returns null.
        /// </summary>
        internal ExtendedPage GetRightPage(int rowNumber, int pageNumber)
        {
            ExtendedPage result = null;

            if(!(this.pages.Count > rowNumber))
            {
                return result;
            }
            if(this.pages[rowNumber].Count < pageNumber)
            {
                return result;
            }
            if(this.pages[rowNumber].Count == pageNumber)
            {
                ExtendedPage p = new ExtendedPage { Row = rowNumber, Column = pageNumber, page = new RadFixedPage { Size = this.defaultPageSize } };
                p.editor = new PdfEditor(p.page);
                this.pages[rowNumber].Add(p);
                // The cursor column moves one step right here instead of being set to pageNumber.
                this.currentColumn++;
                return p;
            }
            this.currentColumn = pageNumber;
            return this.pages[rowNumber][pageNumber];
        }

        /// <summary>
        /// Appends a new row when rowNumber is past the last row; otherwise moves the cursor to
        /// rowNumber and returns the existing page, and an index past that row's length throws.
        /// </summary>
        internal ExtendedPage GetDownPage(int rowNumber, int pageNumber)
        {
            if(this.pages.Count-1 < rowNumber)
            {
                //New row is required
                ExtendedPage p = new ExtendedPage { Row = rowNumber, Column = pageNumber, page = new RadFixedPage { Size = this.defaultPageSize } };
                p.editor = new PdfEditor(p.page);
                // The new row holds only this page, at index 0, so its Column field differs from
                // its list index whenever pageNumber is not 0; the cursor row is incremented
                // rather than set to rowNumber.
                this.pages.Add(new List<ExtendedPage> { p });
                this.currentRow++;
                return p;
            }
            this.currentRow = rowNumber;
            return this.pages[rowNumber][pageNumber];
        }

        /// <summary>
        /// Adds pages column by column: for each column index up to the longest row, every row that
        /// has that column contributes its page, so rows of 3 and 2 pages give r0c0, r1c0, r0c1,
        /// r1c1, r0c2.
        /// </summary>
        internal void AddPagesUpDown()
        {
            int count = 0;
            //Get maximum count of pages per row
            for(int i=0; i<this.pages.Count; i++)
            {
                if(this.pages[i].Count > count)
                {
                    count = this.pages[i].Count;
                }
            }
            //For each page index 0..count
            for(int i=0; i<count; i++)
            {
                for(int k =0; k<this.pages.Count; k++)
                {
                    //If row has page of that index add it to document
                    if(this.pages[k].Count > i)
                    {
                        if (this.pages[k][i] != null)
                        {
                            this.document.Pages.Add(this.pages[k][i].page);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds pages row by row, each row left to right, so rows of 3 and 2 pages give r0c0, r0c1,
        /// r0c2, r1c0, r1c1.
        /// </summary>
        internal void AddPagesLeftRight()
        {
            for(int i =0; i< this.pages.Count; i++)
            {
                for(int k =0; k<this.pages[i].Count; k++)
                {
                    this.document.Pages.Add(this.pages[i][k].page);
                }
            }
        }

        internal ExtendedPage GetCurrentPage()
        {
            // Throws ArgumentOutOfRangeException if the cursor lies outside the grid.
            return this.pages[currentRow][currentColumn];
        }

        internal bool IsCurrentPageLastOnRow()
        {
            // True when the cursor column is the row's last index, for example column 2 in a row
            // of 3 pages.
            return this.pages[currentRow].Count == currentColumn+1;
        }

        internal IEnumerable<ExtendedPage> GetCurrentRowPages()
        {
            return this.pages[currentRow];
        }

        /// <summary>
        /// One-based page number; for example row 1, column 2 with a previous row of 3 pages gives
        /// 3+2+1 = 6. Out of range gives -1.
        /// </summary>
        internal int GetCurrentPageNumber()
        {
            int row = this.currentRow;
            int column = this.currentColumn;
            // The row test comes first, so short-circuit evaluation keeps pages[row] from being
            // read for a row that does not exist.
            if(row+1 > this.pages.Count || column + 1 > this.pages[row].Count)
            {
                return -1;
            }
            if(row == 0)
            {
                return column + 1;
            }
            // The pages of every earlier row are counted, so rows may differ in length.
            int pageCountBackRows = this.pages.Take(row).Sum(r => r.Count);
            return pageCountBackRows + column + 1;
        }
    }
}
