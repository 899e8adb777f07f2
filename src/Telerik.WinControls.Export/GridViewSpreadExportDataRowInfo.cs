/*
 * Writes one data row into a worksheet, one cell for each entry in CellInfos, starting at the
 * column after the row's indent cells. Each cell gets its export format first. A value that is an
 * Image or a byte array becomes a floating image shape anchored to that cell. Every other value
 * goes through the inherited SetValueForCellSelection, which picks numeric, date or text handling
 * from the cell's format type.
 */
using System.Collections.Generic;
using System.Drawing;
using Telerik.Windows.Documents.Media;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Model.Shapes;

namespace Telerik.WinControls.Export
{
    internal class GridViewSpreadExportDataRowInfo : GridViewSpreadExportRowInfo
    {
        private List<IGridViewSpreadExportCellInfo> cellInfos;
        /// <summary>
        /// Pixel offset from the anchor cell's corner to an image placed in it, used both
        /// horizontally and vertically.
        /// </summary>
        private int imageOffset = 2;

        public GridViewSpreadExportDataRowInfo(int indent, List<IGridViewSpreadExportCellInfo> cellInfos, bool exportAsHidden, int hierarchyLevel)
            : base(indent, exportAsHidden, hierarchyLevel)
        {
            this.cellInfos = cellInfos;
        }

        public List<IGridViewSpreadExportCellInfo> CellInfos
        {
            get
            {
                return this.cellInfos;
            }
            set
            {
                this.cellInfos = value;
            }
        }

        public override void AddToWorksheet(object sheet, int rowIndex)
        {
            Worksheet ws = sheet as Worksheet;
            for (int i = 0; i < this.CellInfos.Count; i++)
            {
                IGridViewSpreadExportCellInfo cellInfo = this.CellInfos[i];
                // Cell info i goes to column IndentCells + i, so with an indent of 2 the first
                // entry lands in column 2.
                CellSelection cell = ws.Cells[rowIndex, this.IndentCells + i];
                if (cellInfo.ExportFormat != null)
                {
                    cell.SetFormat(new CellValueFormat(cellInfo.ExportFormat));
                }

                var image = cellInfo.Value as Image;
                var imageByte = cellInfo.Value as byte[];
                
                // Raw bytes are decoded into an Image so that both kinds of image value follow the
                // same path below.
                if (image == null && imageByte != null)
                {
                    image = ImageHelper.GetImageFromBytes(imageByte);
                }
                if (image != null)
                {
                    // The bytes for the shape are always taken again from the Image through
                    // ImageConverter, even when the cell value was already a byte array.
                    var converter = new System.Drawing.ImageConverter();
                    imageByte = (byte[])converter.ConvertTo(image, typeof(byte[]));
                    // The shape takes the image's pixel width and height and is not rotated.
                    this.CreateFloatingImage(ws, rowIndex, this.IndentCells + i, this.imageOffset, this.imageOffset, imageByte, "png", image.Width, image.Height, 0);
                    // An image decoded here from bytes belongs to this row and is released.
                    if (image != cellInfo.Value)
                    {
                        image.Dispose();
                    }
                }
                else
                {
                    this.SetValueForCellSelection(cell, cellInfo);
                }

                // The hidden height is set inside the loop, once per cell, with the same result
                // each time; a row with no cell infos is therefore never hidden.
                if (this.ExportAsHidden)
                {
                    ws.Rows[rowIndex].SetHeight(new RowHeight(0, true));
                }
            }
        }

        /// <summary>
        /// Create floating image to ws shapes.
        /// </summary>
        /// <param name="worksheet">Worksheet to inser floating image.</param>
        /// <param name="rowIndex">Row index to insert image.</param>
        /// <param name="columnIndex">Column index to insert image.</param>
        /// <param name="offsetX">Horizontal offset from cell.</param>
        /// <param name="offsetY">Vertical offset from cell.</param>
        /// <param name="bytes">Image bytes data.</param>
        /// <param name="extension">Image extension.</param>
        /// <param name="width">Image width in pixels.</param>
        /// <param name="height">Image height in pixels.</param>
        /// <param name="rotationAngle">Image rotationAngle.</param>
        public virtual void CreateFloatingImage(Worksheet worksheet, int rowIndex, int columnIndex, int offsetX, int offsetY, byte[] bytes, string extension, int width, int height, int rotationAngle)
        {
            // The shape is anchored at this cell, shifted by offsetX and offsetY, and given the
            // image data, size and rotation. It belongs to the worksheet only once it is added to
            // Shapes. Because the method is virtual, derived classes can change how images are
            // placed.
            CellIndex cellIndex = new CellIndex(rowIndex, columnIndex);

            var floatingImage = new FloatingImage(
                worksheet,
                cellIndex,
                offsetX,
                offsetY);

            floatingImage.ImageSource = new ImageSource(bytes, extension);
            floatingImage.Width = width;
            floatingImage.Height = height;
            floatingImage.RotationAngle = rotationAngle;
            worksheet.Shapes.Add(floatingImage);
    }
  }
}
