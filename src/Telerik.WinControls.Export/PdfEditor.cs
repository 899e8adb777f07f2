/*
 * Adapts the fixed-document content editor to the IPdfEditor interface, so drawing code written
 * with System.Drawing points, colors and font styles can draw on a RadFixedPage. Each interface
 * member converts its arguments to the WPF or document-model equivalents and forwards them to the
 * base FixedContentEditor, whose graphic and text properties, clipping stack and position then
 * apply to later drawing. Linear gradients are cached per editor, and a request that matches a
 * cached gradient in stops and vertical placement reuses that object. Positions are MatrixPosition
 * transforms: CreateMatrixPosition replaces the current one, TranslatePosition shifts it, and
 * OffsetX and OffsetY read the resulting translation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Fonts;
using Telerik.Windows.Documents.Fixed.Model.Data;
using System.Windows;
using System.Drawing;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;

namespace Telerik.WinControls.Export
{
    public class PdfEditor : FixedContentEditor, IPdfEditor
    {
        /// <summary>
        /// Gradients this editor has already used as a fill; SetLinearGradient searches them before
        /// adding a new one.
        /// </summary>
        private HashSet<LinearGradient> gradients = new HashSet<LinearGradient>();

        public PdfEditor(RadFixedPage page)
            : base(page)
        { 
        }

        /// <summary>
        /// Gets the derived FixedContentEditor object.
        /// </summary>
        public FixedContentEditor FixedContentEditor
        {
            get
            {
                return this;
            }
        }

        public double OffsetX
        {
            get
            {
                // Horizontal translation of the current position matrix; after
                // CreateMatrixPosition(x, y) with no other transform this equals x.
                return this.Position.Matrix.OffsetX;
            }
        }

        public double OffsetY
        {
            get
            {
                return this.Position.Matrix.OffsetY;
            }
        }

        #region IPdfEditor Members

        void IPdfEditor.DrawLine(PointF startPoint, PointF endPoint)
        {
            base.DrawLine(this.ConvertWinFromsPointToWpfPoint(startPoint), this.ConvertWinFromsPointToWpfPoint(endPoint));
        }

        public void SetStrokeColor(Color color)
        {
            base.GraphicProperties.StrokeColor = ExportUtils.ColorToRgbColor(color);
        }

        public void SetFillColor(Color color)
        {
            base.GraphicProperties.FillColor = ExportUtils.ColorToRgbColor(color);
        }

        void IPdfEditor.DrawRectangle(PointF topLeft, PointF bottomRight)
        {
            // The two-point Rect constructor spans both corners, so the same rectangle results
            // whichever order the corners are given in.
            base.DrawRectangle(new Rect(ConvertWinFromsPointToWpfPoint(topLeft), ConvertWinFromsPointToWpfPoint(bottomRight)));
        }

        /// <summary>
        /// Builds a gradient fill from startPoint to endPoint with evenly spaced stops; the first
        /// color sits at offset 0, numberOfColors 2 adds color2 at 1, 3 adds color2 at 0.5 and
        /// color3 at 1, and any other value (1 or 5 included) adds color2, color3 and color4 at
        /// 0.33, 0.67 and 1, so the unused colors must still be passed.
        /// </summary>
        public void SetLinearGradient(int numberOfColors, PointF startPoint, PointF endPoint,
            Color color, Color color2, Color color3, Color color4)
        {
            LinearGradient linearGradient = new LinearGradient(this.ConvertWinFromsPointToWpfPoint(startPoint),
                this.ConvertWinFromsPointToWpfPoint(endPoint));
            
           
            linearGradient.GradientStops.Add(new GradientStop(ExportUtils.ColorToRgbColor(color), 0));

            if (numberOfColors == 2)
            {
                linearGradient.GradientStops.Add(new GradientStop(ExportUtils.ColorToRgbColor(color2), 1));
            }
            else if(numberOfColors == 3)
            {
                linearGradient.GradientStops.Add(new GradientStop(ExportUtils.ColorToRgbColor(color2), 0.50));
                linearGradient.GradientStops.Add(new GradientStop(ExportUtils.ColorToRgbColor(color3), 1));
            }
            else
            {
                linearGradient.GradientStops.Add(new GradientStop(ExportUtils.ColorToRgbColor(color2), 0.33));
                linearGradient.GradientStops.Add(new GradientStop(ExportUtils.ColorToRgbColor(color3), 0.67));
                linearGradient.GradientStops.Add(new GradientStop(ExportUtils.ColorToRgbColor(color4), 1));
            }

            // A cached gradient matches when its start Y, its vertical length, its stop count and
            // every stop's color and offset equal the new one's; X coordinates are not compared,
            // so (0,10)-(0,30) matches a later (50,10)-(50,30), both starting at Y 10 with length
            // 20.
            foreach (LinearGradient gradient in this.gradients)
            {
                bool found = false;
                if (gradient.StartPoint.Y == linearGradient.StartPoint.Y &&
                     gradient.EndPoint.Y - gradient.StartPoint.Y == linearGradient.EndPoint.Y - linearGradient.StartPoint.Y &&
                     gradient.GradientStops.Count == linearGradient.GradientStops.Count)
                {
                    found = true;
                    for (int i = 0; i < gradient.GradientStops.Count; i++)
                    {
                        if (!gradient.GradientStops[i].Color.Equals(linearGradient.GradientStops[i].Color) || 
                            gradient.GradientStops[i].Offset != linearGradient.GradientStops[i].Offset)
                        {
                            found = false;
                        }
                    }
                }

                // The cached object is moved to the new points and used as the fill, and the new
                // gradient is dropped, so one LinearGradient instance serves every matching
                // request.
                if (found)
                {
                    gradient.StartPoint = this.ConvertWinFromsPointToWpfPoint(startPoint);
                    gradient.EndPoint = this.ConvertWinFromsPointToWpfPoint(endPoint);
                    base.GraphicProperties.FillColor = gradient;
                    return;
                }
            }
            this.gradients.Add(linearGradient);
            base.GraphicProperties.FillColor = linearGradient;
        }

        void IPdfEditor.PushClipping(double x, double y, double width, double height)
        {
            // x and y give the top-left corner of the clipping rectangle.
            Rect rect = new Rect(x, y, width, height);
            base.PushClipping(rect);
        }

        void IPdfEditor.PopClipping()
        {
            base.PopClipping();
        }

        public void CreateMatrixPosition()
        {
            // Replaces the current position with a new MatrixPosition, discarding any earlier
            // translation.
            base.Position = new MatrixPosition();
        }

        public void CreateMatrixPosition(double x, double y)
        {
            this.CreateMatrixPosition();
            // The translation is applied to the fresh position, so the result is offset by exactly
            // (x, y) from the origin.
            this.TranslatePosition(x, y);
        }

        public void TranslatePosition(double x, double y)
        {
            // Translate adds to the current position, so repeated calls accumulate.
            base.Position.Translate(x, y);
        }

        /// <summary>
        /// These members forward to the base editor's save and restore stacks; each Save call
        /// should be paired with a Restore of the same kind.
        /// </summary>
        void IPdfEditor.SaveProperties()
        {
            base.SaveProperties();
        }

        void IPdfEditor.SavePosition()
        {
            base.SavePosition();
        }

        void IPdfEditor.RestoreProperties()
        {
            base.RestoreProperties();
        }

        void IPdfEditor.RestorePosition()
        {
            base.RestorePosition();
        }

        public void SetTextFontSize(double value)
        {
            base.TextProperties.FontSize = value;
        }

        /// <summary>
        /// Maps a System.Drawing style onto WPF style, weight and underline, then asks the base
        /// text properties for the font and returns whether it was set; only a value equal to a
        /// single flag is mapped, so a combined value such as Bold | Italic takes no branch and the
        /// font is requested with normal style and weight.
        /// </summary>
        public bool TrySetFont(string fontName, System.Drawing.FontStyle fontStyle)
        {
            System.Windows.FontStyle fs = System.Windows.FontStyles.Normal;
            FontWeight fw = System.Windows.FontWeights.Normal;
            //fontStyle is a set of flags
            if( fontStyle == System.Drawing.FontStyle.Italic)
            {
                fs = System.Windows.FontStyles.Italic;
            }
            else if(fontStyle == System.Drawing.FontStyle.Bold)
            {
                fw = FontWeights.Bold;
            }
            else if (fontStyle == System.Drawing.FontStyle.Underline)
            {
                // The underline is set on the editor's text properties and stays on for later text
                // until those properties are changed or restored; its color is the fill color
                // current at this call.
                base.TextProperties.UnderlinePattern = UnderlinePattern.Single;
                base.TextProperties.UnderlineColor = base.GraphicProperties.FillColor;
            }
 
            return base.TextProperties.TrySetFont(new System.Windows.Media.FontFamily(fontName),
                fs, fw);
        }

        #endregion

        private System.Windows.Point ConvertWinFromsPointToWpfPoint(PointF point)
        {
            // The float coordinates are copied unchanged into a double point, with no unit or axis
            // conversion.
            return new System.Windows.Point(point.X, point.Y);
        }
    }
}
