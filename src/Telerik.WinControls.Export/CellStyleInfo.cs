/*
 * Reads and writes a spreadsheet cell selection's formatting through WinForms-style types such as
 * System.Drawing colors, font families and ContentAlignment, converting each value to and from the
 * spreadsheet model on every access. The class keeps no formatting of its own: each property
 * getter queries the CellSelection and each setter writes straight to it, so a value read back is
 * whatever the selection holds after conversion. One constructor applies explicit values,
 * including a border box choice. The other copies the workbook's "Normal" style onto the
 * selection. Both constructors store the selection first, because the style routines they call go
 * through properties that need it.
 */
using System;
using System.Drawing;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Theming;
using Telerik.Windows.Documents.Spreadsheet.Utilities;

namespace Telerik.WinControls.Export
{
    public class CellStyleInfo : ISpreadExportCellStyleInfo
    {
        /// <summary>
        /// The only state of the class; every property delegates to it, so it must be assigned
        /// before any property is used.
        /// </summary>
        private CellSelection currentExcelCell;

        /// <summary>
        /// Applies each given value through the property setters; which border colors are used
        /// depends on the switch in StyleCellFromCellElement.
        /// </summary>
        public CellStyleInfo(CellSelection currentExcelCell,
            Color backColor, Color foreColor, FontFamily fontFamily, double fontSize,
            bool isBold, bool isItalic, bool underline, ContentAlignment textAlignment, bool textWrap,
            BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor,
            Color borderRightColor, Color borderLeftColor)
        {
            this.currentExcelCell = currentExcelCell;
            this.StyleCellFromCellElement(backColor, foreColor, fontFamily, fontSize, isBold, isItalic,
                underline, textAlignment, textWrap, borderBoxStyle, borderColor, borderTopColor, borderBottomColor,
                borderRightColor, borderLeftColor);
        }

        /// <summary>
        /// Styles the selection from the workbook's "Normal" style, resolving theme colors and
        /// fonts against the workbook theme.
        /// </summary>
        public CellStyleInfo(CellSelection currentExcelCell, Worksheet worksheet)
        {
            this.currentExcelCell = currentExcelCell;
            this.StyleCellFromExcelCellStyle(worksheet);
        }

        #region Properties

        public Color BackColor
        {
            get
            {
                // The cast assumes the cell's fill is a PatternFill, and any other fill type makes
                // it throw InvalidCastException; only the background color of the fill is
                // returned.
                PatternFill patternFill = (PatternFill)this.currentExcelCell.GetFill().Value;
                return ExportUtils.ThemableColorToColor(patternFill.BackgroundColor);
            }

            set
            {
                // A solid fill with the same color as both pattern color and background color, so
                // the two never differ for fills set here.
                PatternFill patternFill = new PatternFill(
                    PatternType.Solid,
                    ExportUtils.ColorToThemableColor(value),
                    ExportUtils.ColorToThemableColor(value));

                this.currentExcelCell.SetFill(patternFill);
            }
        }

        public Color ForeColor
        {
            get
            {
                return ExportUtils.ThemableColorToColor(this.currentExcelCell.GetForeColor().Value);
            }

            set
            {
                this.currentExcelCell.SetForeColor(ExportUtils.ColorToThemableColor(value));
            }
        }

        public FontFamily FontFamily
        {
            get
            {
                ThemableFontFamily fontFamily = this.currentExcelCell.GetFontFamily().Value;
                // Builds a System.Drawing FontFamily from the family name of the cell's local font
                // value.
                return new FontFamily(fontFamily.LocalValue.Source);
            }

            set
            {
                // Only the family name is passed on to the model.
                this.currentExcelCell.SetFontFamily(new ThemableFontFamily(value.Name));
            }
        }

        public double FontSize
        {
            get
            {
                // The model stores font size in device-independent pixels (1/96 inch) and this
                // property exposes points (1/72 inch); for example 16 DIP reads as 12 pt, and
                // setting 12 pt stores 16 DIP.
                double fontSizeInDip = this.currentExcelCell.GetFontSize().Value;
                return UnitHelper.DipToPoint(fontSizeInDip);
            }

            set
            {
                this.currentExcelCell.SetFontSize(UnitHelper.PointToDip(value));
            }
        }

        public bool IsBold
        {
            get
            {
                return this.currentExcelCell.GetIsBold().Value;
            }

            set
            {
                this.currentExcelCell.SetIsBold(value);
            }
        }

        public bool IsItalic
        {
            get
            {
                return this.currentExcelCell.GetIsItalic().Value;
            }

            set
            {
                this.currentExcelCell.SetIsItalic(value);
            }
        }

        public bool Underline
        {
            get
            {
                // Any underline type other than None reads as true, and writing true always stores
                // Single, so a Double underline that is read and written back becomes Single.
                return this.currentExcelCell.GetUnderline().Value != UnderlineType.None;
            }

            set
            {
                this.currentExcelCell.SetUnderline(value ? UnderlineType.Single : UnderlineType.None);
            }
        }

        public ContentAlignment TextAlignment
        {
            get
            {
                // Vertical and horizontal alignment are stored separately in the model and
                // combined into one ContentAlignment here; the setter splits the value again,
                // vertical first.
                return ExportUtils.ConvertRVAandRHAtoContentAlignment(
                 this.currentExcelCell.GetVerticalAlignment().Value, 
                 this.currentExcelCell.GetHorizontalAlignment().Value);
            }

            set
            {
                this.currentExcelCell.SetVerticalAlignment(ExportUtils.ConvertContentAligmentToRVA(value));
                this.currentExcelCell.SetHorizontalAlignment(ExportUtils.ConvertContentAligmentToRHA(value));
            }
        }

        public object Borders
        {
            get
            {
                return this.currentExcelCell.GetBorders();
            }

            set
            {
                // A value that is not a CellBorders reaches SetBorders as null.
                this.currentExcelCell.SetBorders(value as CellBorders);
            }
        }

        public bool TextWrap
        {
            get
            {
                return (bool)this.currentExcelCell.GetIsWrapped().Value;
            }

            set
            {
                this.currentExcelCell.SetIsWrapped(value);
            }
        }

        #endregion

        /// <summary>
        /// Copies fill, fore color, font family, size, bold, italic, underline, wrapping and the
        /// four side borders from the "Normal" style; text alignment is not set, so the selection's
        /// alignment is left as it is.
        /// </summary>
        private void StyleCellFromExcelCellStyle(Worksheet worksheet)
        {
            Telerik.Windows.Documents.Spreadsheet.PropertySystem.CellStyle excelCellStyle =
                worksheet.Workbook.Styles["Normal"];

            DocumentTheme theme = worksheet.Workbook.Theme;

            // Theme-dependent colors and fonts are resolved with GetActualValue(theme) and
            // converted from WPF to System.Drawing types before the setters convert them again;
            // the back color comes from the style fill's PatternColor, and the cast assumes a
            // PatternFill.
            this.BackColor = ExportUtils.WpfColorToWinFormsColor(((PatternFill)excelCellStyle.Fill).PatternColor.GetActualValue(theme));
            this.ForeColor = ExportUtils.WpfColorToWinFormsColor(excelCellStyle.ForeColor.GetActualValue(theme));
            this.FontFamily = new FontFamily(excelCellStyle.FontFamily.GetActualValue(theme).Source);
            // The style's size passes through ExportUtils first; the FontSize setter then treats
            // the result as points and converts it to DIP.
            this.FontSize = ExportUtils.ConvertWpfFontSizeToWinFormsFontSize(excelCellStyle.FontSize);
            this.IsBold = excelCellStyle.IsBold;
            this.IsItalic = excelCellStyle.IsItalic;
            // Any underline type in the style becomes Single on the cell, since the Underline
            // setter writes only Single or None.
            this.Underline = excelCellStyle.Underline != UnderlineType.None;
            
            this.TextWrap = excelCellStyle.IsWrapped; 

            // The style's four side borders are gathered into one CellBorders object and applied
            // in a single assignment.
            CellBorders borders = new CellBorders();
            borders.Top = excelCellStyle.TopBorder;
            borders.Bottom = excelCellStyle.BottomBorder;
            borders.Right = excelCellStyle.RightBorder;
            borders.Left = excelCellStyle.LeftBorder;
            this.Borders = borders;
        }

        /// <summary>
        /// Applies the values in property order; borders are set only for the three border box
        /// styles in the switch, and any other style leaves the selection's borders unchanged.
        /// </summary>
        private void StyleCellFromCellElement(Color backColor, Color foreColor, 
            FontFamily fontFamily, double fontSize, bool isBold, bool isItalic, bool underline, 
            ContentAlignment textAlignment, bool textWrap,
            BorderBoxStyle borderBoxStyle, Color borderColor, Color borderTopColor, Color borderBottomColor,
            Color borderRightColor, Color borderLeftColor)
        {
            this.BackColor = backColor;
            this.ForeColor = foreColor;
            this.FontFamily = fontFamily;
            this.FontSize = fontSize;
            this.IsBold = isBold;
            this.IsItalic = isItalic;
            this.Underline = underline;
            this.TextAlignment = textAlignment;
            this.TextWrap = textWrap;

            switch (borderBoxStyle)
            {
                // One color for all sides: each side gets a thin border in borderColor, and the
                // four per-side colors are ignored.
                case BorderBoxStyle.SingleBorder:
                    CellBorders borders = new CellBorders();
                    borders.Top = new CellBorder(CellBorderStyle.Thin, ExportUtils.ColorToThemableColor(borderColor));
                    borders.Bottom = new CellBorder(CellBorderStyle.Thin, ExportUtils.ColorToThemableColor(borderColor));
                    borders.Right = new CellBorder(CellBorderStyle.Thin, ExportUtils.ColorToThemableColor(borderColor));
                    borders.Left = new CellBorder(CellBorderStyle.Thin, ExportUtils.ColorToThemableColor(borderColor));
                    this.Borders = borders;
                    break;
                // Both styles give each side a thin border in that side's own color; borderColor
                // is not used, and the border style is Thin in every case.
                case BorderBoxStyle.FourBorders:
                case BorderBoxStyle.OuterInnerBorders:
                    CellBorders fourBorders = new CellBorders();
                    fourBorders.Top = new CellBorder(CellBorderStyle.Thin, ExportUtils.ColorToThemableColor(borderTopColor));
                    fourBorders.Bottom = new CellBorder(CellBorderStyle.Thin, ExportUtils.ColorToThemableColor(borderBottomColor));
                    fourBorders.Right = new CellBorder(CellBorderStyle.Thin, ExportUtils.ColorToThemableColor(borderRightColor));
                    fourBorders.Left = new CellBorder(CellBorderStyle.Thin, ExportUtils.ColorToThemableColor(borderLeftColor));
                    this.Borders = fourBorders;
                    break;
            }
        }
    }
}
