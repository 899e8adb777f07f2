/*
 * Wraps a SpreadCellFormat from the spreadsheet streaming library and exposes its settings through
 * System.Drawing types, converting colors, alignment, underline and borders on each get and set.
 * The wrapped format holds all the state, because every property reads from it or writes into it,
 * so changes made through this object show up in the format that was passed in. Three constructors
 * fill the format in different ways: from separate visual values, from the workbook's "Normal"
 * cell style, or by copying only the six borders of another style info. A null format given to any
 * constructor is replaced with a new empty one before any styling.
 */
using System;
using System.Collections.Generic;
using Telerik.Documents.SpreadsheetStreaming;
using System.Drawing;

namespace Telerik.WinControls.Export
{
    public class SpreadStreamCellStyleInfo : ISpreadStreamExportCellStyleInfo
    {
        /// <summary>
        /// Backing store for every property below; no value is cached on this object itself.
        /// </summary>
        private SpreadCellFormat cellFormat;

        public SpreadStreamCellStyleInfo(SpreadCellFormat cellFormat, Color backColor, Color foreColor, FontFamily fontFamily,
            double fontSize, bool isBold, bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap,
            BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor)
        {
            // The null format is replaced before assignment so that the styling call below always
            // has a format to write into.
            if (cellFormat == null)
            {
                cellFormat = new SpreadCellFormat();
            }
            this.cellFormat = cellFormat;
            // Values are applied through the public property setters, so the same color, alignment
            // and underline conversions run as for later assignments.
            this.StyleCellFromCellElement(backColor, foreColor, fontFamily, fontSize, isBold, isItalic,  underline, textAlignment, textWrap,  borderBoxStyle, borderColor, borderTopColor, borderBottomColor, borderRightColor, borderLeftColor);
        }

        public SpreadStreamCellStyleInfo(SpreadCellFormat cellFormat, IWorkbookExporter workbook)
        {
            if (cellFormat == null)
            {
                cellFormat = new SpreadCellFormat();
            }
            this.cellFormat = cellFormat;
            // All visual settings are overwritten by the workbook's "Normal" style, whatever the
            // passed-in format already held.
            this.StyleCellFromExcelCellStyle(workbook);
        }

        public SpreadStreamCellStyleInfo(SpreadCellFormat cellFormat, ISpreadStreamExportCellStyleInfo cellStyle)
        {
            if (cellFormat == null)
            {
                cellFormat = new SpreadCellFormat();
            }
            this.cellFormat = cellFormat;

            // Only the borders are copied from cellStyle; fill, font, alignment and number format
            // keep whatever the passed-in format already has. Each border goes through
            // GetBorderFromObject, so a SpreadBorder is reused as is, a Color becomes a thin
            // border, and anything else becomes null.
            this.LeftBorder = this.GetBorderFromObject(cellStyle.LeftBorder);
            this.TopBorder = this.GetBorderFromObject(cellStyle.TopBorder);
            this.RightBorder = this.GetBorderFromObject(cellStyle.RightBorder);
            this.BottomBorder = this.GetBorderFromObject(cellStyle.BottomBorder);
            this.DiagonalDownBorder = this.GetBorderFromObject(cellStyle.DiagonalDownBorder);
            this.DiagonalUpBorder = this.GetBorderFromObject(cellStyle.DiagonalUpBorder);
        }

        #region Properties

        public SpreadCellFormat CellFormat
        {
            get
            {
                return this.cellFormat;
            }
            set
            {
                this.cellFormat = value;
            }
        }

        public Color BackColor
        {
            get
            {
                // The cast assumes the fill is a SpreadPatternFill: any other fill type throws
                // InvalidCastException, and a null fill makes the next line throw
                // NullReferenceException.
                SpreadPatternFill fill = (SpreadPatternFill)this.cellFormat.Fill;
                return ExportUtils.SpreadThemableColorToColor(fill.BackgroundColor);
            }
            set
            {
                // Setting a color always replaces the whole fill with a solid one, so any earlier
                // pattern is discarded.
                SpreadPatternFill fill = SpreadPatternFill.CreateSolidFill(ExportUtils.ColorToSpreadThemableColor(value));
                this.cellFormat.Fill = fill;
            }
        }

        public Color ForeColor
        {
            get
            {
                return ExportUtils.SpreadThemableColorToColor(this.cellFormat.ForeColor);
            }
            set
            {
                this.cellFormat.ForeColor = ExportUtils.ColorToSpreadThemableColor(value);
            }
        }

        public FontFamily FontFamily
        {
            get
            {
                // Each read builds a new FontFamily from the stored family's LocalValue.
                return new FontFamily(this.cellFormat.FontFamily.LocalValue);
            }
            set
            {
                // Only the family name is stored; a null value throws NullReferenceException here.
                this.cellFormat.FontFamily = new SpreadThemableFontFamily(value.Name);
            }
        }

        public double FontSize
        {
            get
            {
                // An unset size reads as -1 rather than 0, so callers can tell "not set" apart
                // from a real size.
                return (this.cellFormat.FontSize == null) ? -1 : this.cellFormat.FontSize.GetValueOrDefault();
            }
            set
            {
                this.cellFormat.FontSize = value;
            }
        }

        public bool IsBold
        {
            get
            {
                // An unset bold flag reads as false.
                return (this.cellFormat.IsBold == null) ? false :
                    this.cellFormat.IsBold.GetValueOrDefault();
            }
            set
            {
                this.cellFormat.IsBold = value;
            }
        }

        public bool IsItalic
        {
            get
            {
                return (this.cellFormat.IsItalic == null) ? false :
                    this.cellFormat.IsItalic.GetValueOrDefault();
            }
            set
            {
                this.cellFormat.IsItalic = value;
            }
        }

        public bool Underline
        {
            get
            {
                // Any underline type other than None counts as true, but the setter writes only
                // Single or None; reading a Double underline and writing it back therefore turns
                // it into Single.
                return this.cellFormat.Underline != SpreadUnderlineType.None;
            }
            set
            {
                this.cellFormat.Underline = value ? SpreadUnderlineType.Single : SpreadUnderlineType.None;
            }
        }

        public ContentAlignment TextAlignment
        {
            get
            {
                // One ContentAlignment is built from the separate vertical and horizontal
                // settings, and the setter splits a value back into those two.
                return ExportUtils.ConvertSVAandSHAtoContentAlignment(this.cellFormat.VerticalAlignment, this.cellFormat.HorizontalAlignment);
            }
            set
            {
                this.cellFormat.VerticalAlignment = ExportUtils.ConvertContentAligmentToSVA(value);
                this.cellFormat.HorizontalAlignment = ExportUtils.ConvertContentAligmentToSHA(value);
            }
        }

        public bool TextWrap
        {
            get
            {
                return (this.cellFormat.WrapText == null) ? false : this.cellFormat.WrapText.GetValueOrDefault();
            }

            set
            {
                this.cellFormat.WrapText = value;
            }
        }

        /// <summary>
        /// Border getters return the stored SpreadBorder as object. Setters take either a
        /// SpreadBorder or a Color, and any other value, null included, clears that side.
        /// </summary>
        public object TopBorder
        {
            get
            {
                return this.cellFormat.TopBorder;
            }

            set
            {
                this.cellFormat.TopBorder = this.GetBorderFromObject(value);
            }
        }

        public object BottomBorder
        {
            get
            {
                return this.cellFormat.BottomBorder;
            }

            set
            {
                this.cellFormat.BottomBorder = this.GetBorderFromObject(value);
            }
        }

        public object RightBorder
        {
            get
            {
                return this.cellFormat.RightBorder;
            }

            set
            {
                this.cellFormat.RightBorder = this.GetBorderFromObject(value);
            }
        }

        public object LeftBorder
        {
            get
            {
                return this.cellFormat.LeftBorder;
            }

            set
            {
                this.cellFormat.LeftBorder = this.GetBorderFromObject(value);
            }
        }

        public object DiagonalUpBorder
        {
            get
            {
                return this.cellFormat.DiagonalUpBorder;
            }

            set
            {
                this.cellFormat.DiagonalUpBorder = this.GetBorderFromObject(value);
            }
        }

        public object DiagonalDownBorder
        {
            get
            {
                return this.cellFormat.DiagonalDownBorder;
            }

            set
            {
                this.cellFormat.DiagonalDownBorder = this.GetBorderFromObject(value);
            }
        }

        public string NumberFormat
        {
            get
            {
                return this.cellFormat.NumberFormat;
            }

            set
            {
                this.cellFormat.NumberFormat = value;
            }
        }
        #endregion

        #region Style Methods
        /// <summary>
        /// Indent and NumberFormat are also copied from "Normal", though the constructor that takes
        /// visual values leaves them unset.
        /// </summary>
        private void StyleCellFromExcelCellStyle(IWorkbookExporter workbook)
        {
            SpreadCellStyle normalStyle = workbook.CellStyles.GetByName("Normal");

            this.cellFormat.Indent = normalStyle.Indent;
            this.cellFormat.VerticalAlignment = normalStyle.VerticalAlignment;
            this.cellFormat.HorizontalAlignment = normalStyle.HorizontalAlignment;

            this.cellFormat.Fill = normalStyle.Fill;
            this.cellFormat.ForeColor = normalStyle.ForeColor;

            this.cellFormat.FontFamily = normalStyle.FontFamily;
            this.cellFormat.FontSize = normalStyle.FontSize;
            this.cellFormat.IsBold = normalStyle.IsBold;
            this.cellFormat.IsItalic = normalStyle.IsItalic;
            this.cellFormat.Underline = normalStyle.Underline;

            this.cellFormat.NumberFormat = normalStyle.NumberFormat;

            this.cellFormat.WrapText = normalStyle.WrapText;

            this.cellFormat.DiagonalDownBorder = normalStyle.DiagonalDownBorder;
            this.cellFormat.DiagonalUpBorder = normalStyle.DiagonalUpBorder;
            this.cellFormat.BottomBorder = normalStyle.BottomBorder;
            this.cellFormat.LeftBorder = normalStyle.LeftBorder;
            this.cellFormat.RightBorder = normalStyle.RightBorder;
            this.cellFormat.TopBorder = normalStyle.TopBorder;
        }

        private void StyleCellFromCellElement(Color backColor, Color foreColor, FontFamily fontFamily, double fontSize, bool isBold, bool isItalic, 
            bool underline,ContentAlignment textAlignment, bool textWrap, BorderBoxStyle borderBoxStyle, Color borderColor, 
            Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor)
        {
            // BackColor is written first; its setter installs a new solid fill.
            this.BackColor = backColor;
            this.ForeColor = foreColor;

            // The setter reads fontFamily.Name, so a null family throws here and stops the
            // remaining styling.
            this.FontFamily = fontFamily;

            this.FontSize = fontSize;
            this.IsBold = isBold;
            this.IsItalic = isItalic;
            this.Underline = underline;

            this.TextAlignment = textAlignment;
            this.TextWrap = textWrap;

            // Borders are written last and depend on borderBoxStyle; some values leave them
            // unchanged.
            this.CreateBorders(borderBoxStyle, borderColor, borderTopColor, borderBottomColor, borderRightColor, borderLeftColor);
        }

        /// <summary>
        /// SingleBorder gives all four sides borderColor, while OuterBorders and FourBorders use
        /// the per-side colors. Any other style leaves the format's borders as they were, and the
        /// diagonal borders are never set here. For example, with FourBorders, a red top color and
        /// a blue left color, the top border is thin red and the left border is thin blue.
        /// </summary>
        private void CreateBorders(BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor, Color borderRightColor, Color borderLeftColor)
        {
            switch (borderBoxStyle)
            {
                case BorderBoxStyle.SingleBorder:
                    // Each side gets its own SpreadBorder instance, even though all four share one
                    // color.
                    this.cellFormat.TopBorder = this.CreateBorder(borderColor);
                    this.cellFormat.BottomBorder = this.CreateBorder(borderColor);
                    this.cellFormat.RightBorder = this.CreateBorder(borderColor);
                    this.cellFormat.LeftBorder = this.CreateBorder(borderColor);
                    break;
                case BorderBoxStyle.OuterBorders:
                case BorderBoxStyle.FourBorders:
                    this.cellFormat.TopBorder = this.CreateBorder(borderTopColor);
                    this.cellFormat.BottomBorder = this.CreateBorder(borderBottomColor);
                    this.cellFormat.RightBorder = this.CreateBorder(borderRightColor);
                    this.cellFormat.LeftBorder = this.CreateBorder(borderLeftColor);
                    break;
            }
        }

        private SpreadBorder CreateBorder(Color borderColor)
        {
            // Every border created here is thin; only the color varies.
            return new SpreadBorder(SpreadBorderStyle.Thin, ExportUtils.ColorToSpreadThemableColor(borderColor));
        }

        /// <summary>
        /// The order of checks matters: a SpreadBorder is returned as the same object, so it is
        /// shared with its source. A boxed Color is turned into a new thin border. Null or any
        /// other type returns null, which removes the border from that side.
        /// </summary>
        private SpreadBorder GetBorderFromObject(object borderObject)
        {
            SpreadBorder border = borderObject as SpreadBorder;
            if (border != null)
            {
                return border;
            }
            if(borderObject is Color)
            {
                return this.CreateBorder((Color)borderObject);
            }
            return null;
        }

        #endregion
    }
}
