/*
 * Converts alignment and color values between WinForms, the spreadsheet model, the fixed-document
 * model and the spreadsheet streaming library, and blends several gradient colors into one solid
 * color. Every member is a stateless static helper, so calls need no set-up and may come in any
 * order. The alignment converters either split a nine-way ContentAlignment into a separate
 * vertical or horizontal value, or join a vertical and horizontal pair back into one
 * ContentAlignment. Input that matches no case keeps a default that differs from method to method.
 * The color helpers copy channels between color structs and format a color as a hex string, and
 * one check reports where a RadElement's colors come from.
 */
using System;
using Telerik.Windows.Documents.Spreadsheet.Model;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace Telerik.WinControls.Export
{
    /// <summary>
    /// Holds no fields, so results depend only on the arguments passed in.
    /// </summary>
    public class ExportUtils
    {
        /// <summary>
        /// Keeps only the row of the alignment and names it as a lowercase word, e.g. MiddleRight
        /// gives "middle"; a value that is not one of the nine named members matches no case and
        /// the method returns an empty string.
        /// </summary>
        public static string GetVerticalAlignment(ContentAlignment alignment)
        {
            string va = string.Empty;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight: 
                    va = "top"; 
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter: 
                case ContentAlignment.MiddleRight:
                    va = "middle"; 
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    va = "bottom";
                    break;
            }
            return va;
        }

        /// <summary>
        /// Keeps only the column of the alignment, e.g. BottomCenter gives "center"; a value
        /// outside the nine named members returns an empty string, as in GetVerticalAlignment.
        /// </summary>
        public static string GetHorizontalAligment(ContentAlignment alignment)
        {
            string ha = string.Empty;
            switch (alignment)
            {
                case ContentAlignment.TopLeft: 
                case ContentAlignment.MiddleLeft: 
                case ContentAlignment.BottomLeft:
                    ha = "left"; 
                    break;
                case ContentAlignment.TopCenter: 
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter: 
                    ha = "center"; 
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight: 
                case ContentAlignment.BottomRight:
                    ha = "right"; 
                    break;
            }
            return ha;
        }

        /// <summary>
        /// Center, Left and Right map to the members of the same name; every other input reaches
        /// the default branch and becomes Automatic, so Fill and CenterAcrossSelection are never
        /// produced here.
        /// </summary>
        public static HorizontalAlignmentType ConvertHorizontalAlign(HorizontalAlign horizontalAlign)
        {
            HorizontalAlignmentType result = HorizontalAlignmentType.Automatic;

            switch (horizontalAlign)
            {
                case HorizontalAlign.Center:
                    result = HorizontalAlignmentType.Center;
                    break;

                case HorizontalAlign.Left:
                    result = HorizontalAlignmentType.Left;
                    break;

                case HorizontalAlign.Right:
                    result = HorizontalAlignmentType.Right;
                    break;
                default:
                    result = HorizontalAlignmentType.Automatic;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Keeps only the column of the alignment, e.g. TopLeft gives Left; a value outside the
        /// nine named members leaves the initial Automatic in place.
        /// </summary>
        public static HorizontalAlignmentType ConvertContentAligmentH(ContentAlignment alignment)
        {
            HorizontalAlignmentType result = HorizontalAlignmentType.Automatic;

            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.TopCenter:
                    result = HorizontalAlignmentType.Center;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.TopLeft:
                    result = HorizontalAlignmentType.Left;
                    break;

                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                    result = HorizontalAlignmentType.Right;
                    break;


            }

            return result;
        }

        /// <summary>
        /// Keeps only the row of the alignment, with the middle row mapping to Center, e.g.
        /// MiddleLeft gives Center; an unmatched value stays Automatic.
        /// </summary>
        public static VerticalAlignmentType ConvertContentAligmentV(ContentAlignment alignment)
        {
            VerticalAlignmentType result = VerticalAlignmentType.Automatic;

            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomRight:
                    result = VerticalAlignmentType.Bottom;
                    break;

                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleRight:
                    result = VerticalAlignmentType.Center;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopRight:
                    result = VerticalAlignmentType.Top;
                    break;


            }

            return result;
        }

        /// <summary>
        /// Averages the red, green and blue channels of all given colors with integer division, so
        /// fractions are dropped, e.g. (255, 0, 0) and (0, 0, 255) give (127, 0, 127). Input alpha
        /// is ignored.
        /// </summary>
        public static Color ColorMixer(params Color[] colors)
        {
            int r = 0, g = 0, b = 0;

            // Each channel is at most 255, so the int sums stay far below overflow for any array
            // size that fits in memory.
            for (int i = 0; i < colors.Length; i++)
            {
                r += colors[i].R;
                g += colors[i].G;
                b += colors[i].B;
            }

            // With an empty array Length is zero, and this integer division throws
            // DivideByZeroException.
            r /= colors.Length;
            g /= colors.Length;
            b /= colors.Length;

            // The three-argument FromArgb sets alpha to 255, so the mixed color is always opaque.
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Reduces a gradient of up to four colors to one color by weighting each color. The
        /// weights always sum to 1: each color receives half the width of the gradient bands on
        /// either side of it. colors must hold at least numberOfColors entries, or indexing throws;
        /// extra entries are ignored. Percents outside 0 to 1 can give negative weights, which can
        /// push a channel outside 0 to 255 so that Color.FromArgb throws ArgumentException.
        /// </summary>
        public static Color ColorMixer(GradientStyles gradientSyle, int numberOfColors, float gradientPercent, float gradientPercent2, params Color[] colors)
        {
            // Only counts 1 to 4 pass this check; any other count throws before the array is read.
            if (numberOfColors < 1 || numberOfColors > 4)
            {
                throw new ArgumentException("Invalid number of colors. Should be between 1 and 4");
            }

            Color result;
            // A Solid style returns the first color unchanged, alpha included, whatever
            // numberOfColors says.
            if (gradientSyle == GradientStyles.Solid || numberOfColors == 1)
            {
                result = colors[0];
            }
            else if (numberOfColors == 2)
            {
                // With two colors the percents are ignored and the plain average from the other
                // overload is used, which also drops alpha.
                result = ExportUtils.ColorMixer(colors[0], colors[1]);
            }
            else if (numberOfColors == 3)
            {
                // Three-color weights are gradientPercent / 2, then 1/2, then (1 -
                // gradientPercent) / 2. For example, gradientPercent 0.5 gives 0.25, 0.5 and 0.25.
                float r = 0, g = 0, b = 0;

                r += colors[0].R * gradientPercent / 2;
                g += colors[0].G * gradientPercent / 2;
                b += colors[0].B * gradientPercent / 2;

                // Here the byte channel is halved with integer division before it joins the float
                // sum, so an odd value loses its half, e.g. 255 contributes 127 rather than 127.5.
                r += colors[1].R / 2;
                g += colors[1].G / 2;
                b += colors[1].B / 2;

                r += colors[2].R * ((1 - gradientPercent) / 2);
                g += colors[2].G * ((1 - gradientPercent) / 2);
                b += colors[2].B * ((1 - gradientPercent) / 2);

                // The casts truncate toward zero, and the three-argument FromArgb makes the result
                // opaque.
                result = Color.FromArgb((int)r, (int)g, (int)b);
            }
            else
            {
                // Reached only when numberOfColors is 4. The weights simplify to gp/2, gp2/2, (1 -
                // gp)/2 and (1 - gp2)/2. For example, gp 0.2 and gp2 0.6 give 0.1, 0.3, 0.4 and
                // 0.2, which sum to 1.
                float r = 0, g = 0, b = 0;

                r += colors[0].R * gradientPercent / 2;
                g += colors[0].G * gradientPercent / 2;
                b += colors[0].B * gradientPercent / 2;

                // This weight reduces to gradientPercent2 / 2.
                r += colors[1].R * (gradientPercent / 2 + (gradientPercent2 - gradientPercent) / 2);
                g += colors[1].G * (gradientPercent / 2 + (gradientPercent2 - gradientPercent) / 2);
                b += colors[1].B * (gradientPercent / 2 + (gradientPercent2 - gradientPercent) / 2);

                // This weight reduces to (1 - gradientPercent) / 2.
                r += colors[2].R * ((gradientPercent2 - gradientPercent) / 2 + (1 - gradientPercent2) / 2);
                g += colors[2].G * ((gradientPercent2 - gradientPercent) / 2 + (1 - gradientPercent2) / 2);
                b += colors[2].B * ((gradientPercent2 - gradientPercent) / 2 + (1 - gradientPercent2) / 2);

                // The last color takes half of the final band, from gradientPercent2 to 1.
                r += colors[3].R * ((1 - gradientPercent2) / 2);
                g += colors[3].G * ((1 - gradientPercent2) / 2);
                b += colors[3].B * ((1 - gradientPercent2) / 2);

                // The result is truncated to int and made opaque, like the three-color branch.
                result = Color.FromArgb((int)r, (int)g, (int)b);
            }

            return result;
        }

        /// <summary>
        /// ToArgb packs alpha, red, green and blue into one int, and X8 prints it as eight
        /// uppercase hex digits. Keeping the last six digits drops alpha, e.g. A=255, R=18, G=52,
        /// B=86 prints "0xFF123456" and returns "#123456".
        /// </summary>
        public static string ColorToHex(Color color)
        {
            // The string is always ten characters long, because X8 prints negative ints as
            // two's-complement hex, so the substring always starts at index 4.
            string result = string.Format("0x{0:X8}", color.ToArgb());
            result = "#" + result.Substring(result.Length - 6, 6);
            return result;
        }

        /// <summary>
        /// Returns true only when neither BackColor nor ForeColor has a Local value source on the
        /// element. If either one is set locally, the method returns false.
        /// </summary>
        public static bool CheckSourceOfVisualSettings(RadElement element)
        {
            RadProperty backColorProperty = element.GetRegisteredRadProperty("BackColor");
            RadProperty foreColorProperty = element.GetRegisteredRadProperty("ForeColor");

            if (element.GetValueSource(backColorProperty) != ValueSource.Local && element.GetValueSource(foreColorProperty) != ValueSource.Local)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the column of the alignment as a spreadsheet-model horizontal alignment; an
        /// unmatched value stays General.
        /// </summary>
        internal static Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment ConvertContentAligmentToRHA(ContentAlignment alignment)
        {
            Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment result = Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.General;

            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.TopCenter:
                    result = Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.TopLeft:
                    result = Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Left;
                    break;

                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                    result = Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Right;
                    break;


            }

            return result;
        }

        /// <summary>
        /// Keeps the row of the alignment as a spreadsheet-model vertical alignment; unlike the
        /// VerticalAlignmentType converter, an unmatched value falls back to Center.
        /// </summary>
        internal static Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment ConvertContentAligmentToRVA(ContentAlignment alignment)
        {
            Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment result = Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment.Center;

            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomRight:
                    result = Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment.Bottom;
                    break;

                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleRight:
                    result = Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment.Center;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopRight:
                    result = Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment.Top;
                    break;

            }

            return result;
        }

        /// <summary>
        /// Joins a vertical and a horizontal value into one ContentAlignment by switching on the
        /// row, then on the column. Any pair that misses a case, such as Bottom with General, stays
        /// MiddleCenter rather than taking a nearby corner. For the nine named ContentAlignment
        /// values, passing the results of ConvertContentAligmentToRVA and
        /// ConvertContentAligmentToRHA back in here returns the starting value.
        /// </summary>
        internal static System.Drawing.ContentAlignment ConvertRVAandRHAtoContentAlignment(Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment va, Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment ha)
        {
            ContentAlignment result = ContentAlignment.MiddleCenter;

            switch (va)
            {
                case Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment.Bottom:
                    switch (ha)
                    {
                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Center:
                            result = ContentAlignment.BottomCenter;
                            break;

                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Left:
                            result = ContentAlignment.BottomLeft;
                            break;

                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Right:
                            result = ContentAlignment.BottomRight;
                            break;
                    }
                    break;

                case Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment.Center:
                    switch (ha)
                    {
                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Center:
                            result = ContentAlignment.MiddleCenter;
                            break;

                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Left:
                            result = ContentAlignment.MiddleLeft;
                            break;

                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Right:
                            result = ContentAlignment.MiddleRight;
                            break;
                    }
                    break;


                case Telerik.Windows.Documents.Spreadsheet.Model.RadVerticalAlignment.Top:
                    switch (ha)
                    {
                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Center:
                            result = ContentAlignment.TopCenter;
                            break;

                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Left:
                            result = ContentAlignment.TopLeft;
                            break;

                        case Telerik.Windows.Documents.Spreadsheet.Model.RadHorizontalAlignment.Right:
                            result = ContentAlignment.TopRight;
                            break;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Copies all four channels, alpha included, into a spreadsheet themable color.
        /// </summary>
        internal static Telerik.Windows.Documents.Spreadsheet.Model.ThemableColor ColorToThemableColor(Color color)
        {
            byte alpha = color.A;
            byte red = color.R;
            byte green = color.G;
            byte blue = color.B;
            return ThemableColor.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Reads only LocalValue and copies its four channels, alpha included, into a WinForms
        /// color.
        /// </summary>
        internal static System.Drawing.Color ThemableColorToColor(Telerik.Windows.Documents.Spreadsheet.Model.ThemableColor color)
        {
            int alpha = color.LocalValue.A;
            int red = color.LocalValue.R;
            int green = color.LocalValue.G;
            int blue = color.LocalValue.B;
            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Builds a fixed-document RGB color, passing alpha first, followed by red, green and blue.
        /// </summary>
        internal static Telerik.Windows.Documents.Fixed.Model.ColorSpaces.RgbColor ColorToRgbColor(Color color)
        {
            byte alpha = color.A;
            byte red = color.R;
            byte green = color.G;
            byte blue = color.B;
            return new Telerik.Windows.Documents.Fixed.Model.ColorSpaces.RgbColor(alpha, red, green, blue);
        }

        /// <summary>
        /// Copies the WPF color channel by channel, alpha included.
        /// </summary>
        internal static System.Drawing.Color WpfColorToWinFormsColor(System.Windows.Media.Color color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Works like ConvertRVAandRHAtoContentAlignment for the streaming library's nullable
        /// values. A null in either argument matches no case label, so the result stays
        /// MiddleCenter.
        /// </summary>
        internal static System.Drawing.ContentAlignment ConvertSVAandSHAtoContentAlignment(Nullable<Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment> va, Nullable<Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment> ha)
        {
            ContentAlignment result = ContentAlignment.MiddleCenter;

            switch (va)
            {
                case Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment.Bottom:
                    switch (ha)
                    {
                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Center:
                            result = ContentAlignment.BottomCenter;
                            break;

                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Left:
                            result = ContentAlignment.BottomLeft;
                            break;

                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Right:
                            result = ContentAlignment.BottomRight;
                            break;
                    }
                    break;

                case Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment.Center:
                    switch (ha)
                    {
                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Center:
                            result = ContentAlignment.MiddleCenter;
                            break;

                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Left:
                            result = ContentAlignment.MiddleLeft;
                            break;

                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Right:
                            result = ContentAlignment.MiddleRight;
                            break;
                    }
                    break;

                case Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment.Top:
                    switch (ha)
                    {
                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Center:
                            result = ContentAlignment.TopCenter;
                            break;

                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Left:
                            result = ContentAlignment.TopLeft;
                            break;

                        case Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Right:
                            result = ContentAlignment.TopRight;
                            break;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Keeps the row of the alignment as a streaming vertical alignment; an unmatched value
        /// falls back to Center.
        /// </summary>
        internal static Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment ConvertContentAligmentToSVA(ContentAlignment alignment)
        {
            Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment result = Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment.Center;

            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomRight:
                    result = Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment.Bottom;
                    break;

                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleRight:
                    result = Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment.Center;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopRight:
                    result = Telerik.Documents.SpreadsheetStreaming.SpreadVerticalAlignment.Top;
                    break;

            }

            return result;
        }

        /// <summary>
        /// Keeps the column of the alignment as a streaming horizontal alignment; an unmatched
        /// value falls back to General.
        /// </summary>
        internal static Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment ConvertContentAligmentToSHA(ContentAlignment alignment)
        {
            Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment result = Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.General;

            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.TopCenter:
                    result = Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.TopLeft:
                    result = Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Left;
                    break;

                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                    result = Telerik.Documents.SpreadsheetStreaming.SpreadHorizontalAlignment.Right;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only red, green and blue are read from LocalValue, so the returned color is always
        /// opaque whatever its alpha was.
        /// </summary>
        internal static System.Drawing.Color SpreadThemableColorToColor(Telerik.Documents.SpreadsheetStreaming.SpreadThemableColor color)
        {
            int red = color.LocalValue.R;
            int green = color.LocalValue.G;
            int blue = color.LocalValue.B;
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// FromRgb takes no alpha, so any transparency in the input color is lost.
        /// </summary>
        internal static Telerik.Documents.SpreadsheetStreaming.SpreadThemableColor ColorToSpreadThemableColor(System.Drawing.Color color)
        {
            byte red = color.R;
            byte green = color.G;
            byte blue = color.B;
            return Telerik.Documents.SpreadsheetStreaming.SpreadThemableColor.FromRgb(red, green, blue);
        }

        /// <summary>
        /// For example, a WPF size of 16 gives 16 * 72 / 96 = 12, and any size is scaled by a
        /// factor of 0.75.
        /// </summary>
        internal static double ConvertWpfFontSizeToWinFormsFontSize(double wpfFontSize)
        {
            // Font height is measured in points = 1/72 of an inch.
            // 1 inch = 96 pixels (device-independent units).
            // The size of the font in device-independent units (not affected by resolution) is 96 / 72 = 4 / 3 = 1.33.
            // Font size measured in points exists in system fonts, and is the FontSize property in WPF.
            return wpfFontSize * 72d / 96d;
        }
    }

    /// <summary>
    /// The numbers are explicit and skip 5, so any code that stores or casts these values must use
    /// the listed numbers rather than each member's position.
    /// </summary>
    public enum HorizontalAlignmentType
    {
        Automatic = 0,
        Left = 1,
        Center = 2,
        Right = 3,
        Fill = 4,
        CenterAcrossSelection = 6
    }

    /// <summary>
    /// Bottom is numbered 2 and Center 3, so the numbers do not follow the top-to-bottom order of
    /// the rows.
    /// </summary>
    public enum VerticalAlignmentType
    {
        Automatic = 0,
        Top = 1,
        Bottom = 2,
        Center = 3,
    }
}
