// Stand-in for the Telerik fixed (PDF) document flow block and PDF format provider (not served by
// any registry): text is measured and the recorded page content is written by PDFsharp, with
// fonts read from the font files installed on the machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Fonts;

namespace Telerik.Windows.Documents.Fixed.Model.Editing.Flow
{
    /// <summary>Text, line breaks and images laid out in lines, drawn at the editor's position.</summary>
    public class Block
    {
        internal readonly List<object> items = new List<object>();

        public Block()
        {
            this.GraphicProperties = new GraphicProperties();
            this.TextProperties = new TextProperties();
        }

        public GraphicProperties GraphicProperties { get; private set; }
        public TextProperties TextProperties { get; private set; }
        public double LeftIndent { get; set; }

        /// <summary>The text, in the block's current font and fill colour.</summary>
        public void InsertText(string text)
        {
            this.items.Add(new TextRun { Text = text ?? string.Empty, Properties = this.TextProperties.Clone(), Fill = this.GraphicProperties.FillColor });
        }

        public void InsertLineBreak()
        {
            this.items.Add(null);
        }

        public void InsertImage(Stream stream, double width, double height)
        {
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            this.items.Add(new ImageRun { Data = copy.ToArray(), Width = width, Height = height });
        }

        public System.Windows.Size Measure()
        {
            return this.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
        }

        /// <summary>The size of the block with its lines wrapped to the available width.</summary>
        public System.Windows.Size Measure(System.Windows.Size availableSize)
        {
            List<LayoutLine> lines = this.Arrange(availableSize.Width);
            return new System.Windows.Size(this.LeftIndent + (lines.Count == 0 ? 0 : lines.Max(l => l.Width)), lines.Sum(l => l.Height));
        }

        internal List<LayoutLine> Arrange(double availableWidth)
        {
            double maxWidth = availableWidth - this.LeftIndent;
            List<LayoutLine> lines = new List<LayoutLine> { new LayoutLine() };
            foreach (object item in this.items)
            {
                LayoutLine line = lines[lines.Count - 1];
                TextRun text = item as TextRun;
                ImageRun image = item as ImageRun;
                if (item == null)
                {
                    line.Height = Math.Max(line.Height, this.TextProperties.FontSize * 1.2);
                    lines.Add(new LayoutLine());
                }
                else if (image != null)
                {
                    if (line.Width > 0 && line.Width + image.Width > maxWidth)
                    {
                        lines.Add(line = new LayoutLine());
                    }
                    line.Add(image, image.Width, image.Height);
                }
                else
                {
                    XFont font = FontLookup.GetFont(text.Properties);
                    double height = font.GetHeight();
                    foreach (Match token in Regex.Matches(text.Text, @"\S+\s*|\s+"))
                    {
                        double width = FontLookup.Measure(token.Value, font);
                        if (line.Width > 0 && line.Width + FontLookup.Measure(token.Value.TrimEnd(), font) > maxWidth)
                        {
                            lines.Add(line = new LayoutLine());
                        }
                        line.Add(new TextRun { Text = token.Value, Properties = text.Properties, Fill = text.Fill }, width, height);
                    }
                    line.Height = Math.Max(line.Height, height);
                }
            }
            return lines;
        }
    }

    internal class TextRun
    {
        internal string Text;
        internal TextProperties Properties;
        internal Model.ColorSpaces.ColorBase Fill;
    }

    internal class ImageRun
    {
        internal byte[] Data;
        internal double Width;
        internal double Height;
    }

    internal class LayoutLine
    {
        internal readonly List<Tuple<object, double>> Items = new List<Tuple<object, double>>();
        internal double Width;
        internal double Height;

        internal void Add(object item, double width, double height)
        {
            this.Items.Add(Tuple.Create(item, this.Width));
            this.Width += width;
            this.Height = Math.Max(this.Height, height);
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf
{
    /// <summary>Finds font files by family name (DejaVuSans-Bold.ttf for "DejaVu Sans" bold) in the
    /// machine's font folders, for PDFsharp; a family that is not installed is drawn in DejaVu Sans.</summary>
    internal class FontLookup : IFontResolver
    {
        private static readonly Dictionary<string, string> files = IndexFontFiles();
        private static readonly XGraphics measure;

        static FontLookup()
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new FontLookup();
            }
            measure = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards);
        }

        private static Dictionary<string, string> IndexFontFiles()
        {
            Dictionary<string, string> index = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string[] folders =
            {
                "/usr/share/fonts", "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts)
            };
            foreach (string folder in folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
            {
                foreach (string file in Directory.GetFiles(folder, "*.ttf", SearchOption.AllDirectories))
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    if (!index.ContainsKey(name))
                    {
                        index[name] = file;
                    }
                }
            }
            return index;
        }

        private static string Find(string family, bool bold, bool italic)
        {
            string key = (family ?? string.Empty).Replace(" ", string.Empty);
            string[] suffixes = bold && italic ? new[] { "-BoldItalic", "-BoldOblique" }
                : bold ? new[] { "-Bold" }
                : italic ? new[] { "-Italic", "-Oblique" }
                : new[] { string.Empty, "-Regular", "-Book" };
            string path = null;
            suffixes.FirstOrDefault(s => files.TryGetValue(key + s, out path));
            return path;
        }

        internal static bool IsInstalled(string family)
        {
            return Find(family, false, false) != null;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            if (!IsInstalled(familyName))
            {
                familyName = "DejaVu Sans";
            }
            string exact = Find(familyName, bold, italic);
            if (exact != null)
            {
                return new FontResolverInfo(exact);
            }
            string upright = Find(familyName, bold, false);
            return new FontResolverInfo(upright ?? Find(familyName, false, false), bold && upright == null, italic);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }

        internal static XFont GetFont(TextProperties properties)
        {
            XFontStyleEx style = XFontStyleEx.Regular;
            if (properties.FontWeight.Equals(FontWeights.Bold))
            {
                style |= XFontStyleEx.Bold;
            }
            if (!properties.FontStyle.Equals(FontStyles.Normal))
            {
                style |= XFontStyleEx.Italic;
            }
            // In this stub the underline comes from the font style and so takes the text's colour;
            // TextProperties.UnderlineColor is never read, whereas Telerik draws the underline in
            // that colour when it is set.
            if (properties.UnderlinePattern == UnderlinePattern.Single)
            {
                style |= XFontStyleEx.Underline;
            }
            return new XFont(properties.FontFamily.Source, properties.FontSize, style);
        }

        internal static double Measure(string text, XFont font)
        {
            lock (measure)
            {
                return measure.MeasureString(text, font).Width;
            }
        }
    }

    /// <summary>Writes a fixed document as PDF: each page's recorded content in order. Page
    /// coordinates are device-independent pixels (1/96 inch) from the top-left corner.</summary>
    public class PdfFormatProvider
    {
        public void Export(RadFixedDocument document, Stream output)
        {
            FontLookup.IsInstalled(string.Empty);
            using (PdfDocument pdf = new PdfDocument())
            {
                pdf.Info.Author = document.DocumentInfo.Author ?? string.Empty;
                pdf.Info.Title = document.DocumentInfo.Title ?? string.Empty;
                pdf.Info.Subject = document.DocumentInfo.Description ?? string.Empty;
                foreach (RadFixedPage page in document.Pages)
                {
                    PdfPage pdfPage = pdf.AddPage();
                    pdfPage.Width = XUnit.FromPoint(page.Size.Width * 0.75);
                    pdfPage.Height = XUnit.FromPoint(page.Size.Height * 0.75);
                    using (XGraphics graphics = XGraphics.FromPdfPage(pdfPage))
                    {
                        graphics.ScaleTransform(0.75);
                        WritePage(graphics, page);
                    }
                }
                pdf.Save(output, false);
            }
        }

        private static void WritePage(XGraphics graphics, RadFixedPage page)
        {
            int openClips = 0;
            foreach (ContentElement element in page.Content)
            {
                ClippingElement clipping = element as ClippingElement;
                if (clipping != null && clipping.Clip == null)
                {
                    if (openClips > 0)
                    {
                        graphics.Restore();
                        openClips--;
                    }
                    continue;
                }
                System.Windows.Media.Matrix m = element.Position;
                if (clipping != null)
                {
                    // The clip stays until its PopClipping; the position it was set at does not.
                    Rect clip = clipping.Clip.Value;
                    XPoint from = new XMatrix(m.M11, m.M12, m.M21, m.M22, m.OffsetX, m.OffsetY).Transform(new XPoint(clip.Left, clip.Top));
                    XPoint to = new XMatrix(m.M11, m.M12, m.M21, m.M22, m.OffsetX, m.OffsetY).Transform(new XPoint(clip.Right, clip.Bottom));
                    graphics.Save();
                    graphics.IntersectClip(new XRect(from, to));
                    openClips++;
                    continue;
                }
                XGraphicsState state = graphics.Save();
                graphics.MultiplyTransform(new XMatrix(m.M11, m.M12, m.M21, m.M22, m.OffsetX, m.OffsetY));
                LineElement line = element as LineElement;
                RectangleElement rectangle = element as RectangleElement;
                BlockElement block = element as BlockElement;
                if (line != null)
                {
                    graphics.DrawLine(GetPen(line.GraphicProperties), line.Start.X, line.Start.Y, line.End.X, line.End.Y);
                }
                else if (rectangle != null)
                {
                    GraphicProperties properties = rectangle.GraphicProperties;
                    XRect rect = ToXRect(rectangle.Rectangle);
                    graphics.DrawRectangle(properties.IsStroked ? GetPen(properties) : null, properties.IsFilled ? GetBrush(properties.FillColor, rect) : null, rect);
                }
                else if (block != null)
                {
                    WriteBlock(graphics, block.Block, block.Size.Width);
                }
                graphics.Restore(state);
            }
            while (openClips-- > 0)
            {
                graphics.Restore();
            }
        }

        private static void WriteBlock(XGraphics graphics, Block block, double width)
        {
            double y = 0;
            foreach (LayoutLine line in block.Arrange(width))
            {
                foreach (Tuple<object, double> placed in line.Items)
                {
                    double x = block.LeftIndent + placed.Item2;
                    TextRun text = placed.Item1 as TextRun;
                    ImageRun image = placed.Item1 as ImageRun;
                    if (text != null)
                    {
                        XFont font = FontLookup.GetFont(text.Properties);
                        graphics.DrawString(text.Text, font, GetBrush(text.Fill, new XRect(x, y, line.Width, line.Height)), x, y + line.Height - font.GetHeight(), XStringFormats.TopLeft);
                    }
                    else if (image != null)
                    {
                        using (XImage picture = XImage.FromStream(new MemoryStream(image.Data)))
                        {
                            graphics.DrawImage(picture, x, y + line.Height - image.Height, image.Width, image.Height);
                        }
                    }
                }
                y += line.Height;
            }
        }

        private static XRect ToXRect(Rect rect)
        {
            return new XRect(rect.X, rect.Y, rect.Width, rect.Height);
        }

        private static XColor ToXColor(ColorBase color)
        {
            RgbColor rgb = color as RgbColor;
            return rgb == null ? XColors.Black : XColor.FromArgb(rgb.A, rgb.R, rgb.G, rgb.B);
        }

        private static XPen GetPen(GraphicProperties properties)
        {
            // In this stub a gradient stroke is drawn as one solid colour, its first stop, unlike
            // Telerik, which strokes with the whole gradient.
            LinearGradient gradient = properties.StrokeColor as LinearGradient;
            return new XPen(gradient != null ? ToXColor(gradient.GradientStops[0].Color) : ToXColor(properties.StrokeColor), properties.StrokeThickness);
        }

        /// <summary>A linear gradient is drawn from its first to its last stop.</summary>
        private static XBrush GetBrush(ColorBase color, XRect area)
        {
            LinearGradient gradient = color as LinearGradient;
            if (gradient == null || gradient.GradientStops.Count == 0)
            {
                return new XSolidBrush(ToXColor(color));
            }
            XPoint start = new XPoint(gradient.StartPoint.X, gradient.StartPoint.Y);
            XPoint end = new XPoint(gradient.EndPoint.X, gradient.EndPoint.Y);
            if (start == end)
            {
                end = new XPoint(start.X, start.Y + Math.Max(1, area.Height));
            }
            return new XLinearGradientBrush(start, end, ToXColor(gradient.GradientStops[0].Color), ToXColor(gradient.GradientStops[gradient.GradientStops.Count - 1].Color));
        }
    }
}
