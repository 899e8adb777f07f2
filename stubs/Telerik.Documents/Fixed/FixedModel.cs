// Stand-in for the Telerik fixed (PDF) document model (not served by any registry): documents,
// pages, colours and an editor that records what is drawn on a page, for the PDF format provider
// to write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Telerik.Windows.Documents.Fixed.Model.Data;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Fonts;

namespace Telerik.Windows.Documents.Fixed.Model
{
    public class RadFixedDocumentInfo
    {
        public string Author { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public class RadFixedDocument
    {
        public RadFixedDocument()
        {
            this.Pages = new RadFixedPageCollection();
            this.DocumentInfo = new RadFixedDocumentInfo();
        }

        public RadFixedPageCollection Pages { get; private set; }
        public RadFixedDocumentInfo DocumentInfo { get; private set; }
    }

    public class RadFixedPageCollection : IEnumerable<RadFixedPage>
    {
        private readonly List<RadFixedPage> pages = new List<RadFixedPage>();

        public int Count
        {
            get { return this.pages.Count; }
        }

        public RadFixedPage this[int index]
        {
            get { return this.pages[index]; }
        }

        public void Add(RadFixedPage page)
        {
            this.pages.Add(page);
        }

        public IEnumerator<RadFixedPage> GetEnumerator()
        {
            return this.pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>A page: its size in device-independent pixels and what was drawn on it, in order.</summary>
    public class RadFixedPage
    {
        private readonly List<ContentElement> content = new List<ContentElement>();

        public RadFixedPage()
        {
            this.Size = new System.Windows.Size(816, 1056);
        }

        public System.Windows.Size Size { get; set; }

        public IList<ContentElement> Content
        {
            get { return this.content; }
        }
    }

    /// <summary>One drawing step on a page, placed by the editor's position matrix at the time.</summary>
    public abstract class ContentElement
    {
        public Matrix Position { get; internal set; }
    }

    public class LineElement : ContentElement
    {
        public System.Windows.Point Start { get; internal set; }
        public System.Windows.Point End { get; internal set; }
        public Editing.GraphicProperties GraphicProperties { get; internal set; }
    }

    public class RectangleElement : ContentElement
    {
        public Rect Rectangle { get; internal set; }
        public Editing.GraphicProperties GraphicProperties { get; internal set; }
    }

    public class BlockElement : ContentElement
    {
        public Block Block { get; internal set; }
        public System.Windows.Size Size { get; internal set; }
    }

    /// <summary>Starts clipping to a rectangle (Clip set) or ends the innermost clipping (Clip null).</summary>
    public class ClippingElement : ContentElement
    {
        public Rect? Clip { get; internal set; }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.ColorSpaces
{
    public abstract class ColorBase
    {
    }

    public class RgbColor : ColorBase
    {
        public RgbColor(byte a, byte r, byte g, byte b)
        {
            this.A = a;
            this.R = r;
            this.G = g;
            this.B = b;
        }

        public RgbColor(byte r, byte g, byte b)
            : this(255, r, g, b)
        {
        }

        public byte A { get; private set; }
        public byte R { get; private set; }
        public byte G { get; private set; }
        public byte B { get; private set; }

        public override bool Equals(object obj)
        {
            RgbColor other = obj as RgbColor;
            return other != null && other.A == this.A && other.R == this.R && other.G == this.G && other.B == this.B;
        }

        public override int GetHashCode()
        {
            return (this.A << 24) | (this.R << 16) | (this.G << 8) | this.B;
        }
    }

    public class GradientStop
    {
        public GradientStop(ColorBase color, double offset)
        {
            this.Color = color;
            this.Offset = offset;
        }

        public ColorBase Color { get; private set; }
        public double Offset { get; private set; }
    }

    /// <summary>A fill blending its stops along the line from StartPoint to EndPoint.</summary>
    public class LinearGradient : ColorBase
    {
        public LinearGradient(System.Windows.Point startPoint, System.Windows.Point endPoint)
        {
            this.StartPoint = startPoint;
            this.EndPoint = endPoint;
            this.GradientStops = new List<GradientStop>();
        }

        public System.Windows.Point StartPoint { get; set; }
        public System.Windows.Point EndPoint { get; set; }
        public List<GradientStop> GradientStops { get; private set; }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Fonts
{
    public enum UnderlinePattern
    {
        None,
        Single
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Data
{
    /// <summary>Where the editor draws: a transformation from the drawn coordinates to the page.</summary>
    public class MatrixPosition
    {
        private Matrix matrix = Matrix.Identity;

        public Matrix Matrix
        {
            get { return this.matrix; }
        }

        public void Translate(double offsetX, double offsetY)
        {
            this.matrix.Translate(offsetX, offsetY);
        }

        internal MatrixPosition Clone()
        {
            return new MatrixPosition { matrix = this.matrix };
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Editing
{
    /// <summary>Stroke and fill of what is drawn; text is drawn in the fill colour.</summary>
    public class GraphicProperties
    {
        public GraphicProperties()
        {
            this.StrokeColor = new RgbColor(0, 0, 0);
            this.FillColor = new RgbColor(0, 0, 0);
            this.StrokeThickness = 1;
            this.IsStroked = true;
            this.IsFilled = true;
        }

        public ColorBase StrokeColor { get; set; }
        public ColorBase FillColor { get; set; }
        public double StrokeThickness { get; set; }
        public bool IsStroked { get; set; }
        public bool IsFilled { get; set; }

        public void CopyFrom(GraphicProperties other)
        {
            this.StrokeColor = other.StrokeColor;
            this.FillColor = other.FillColor;
            this.StrokeThickness = other.StrokeThickness;
            this.IsStroked = other.IsStroked;
            this.IsFilled = other.IsFilled;
        }

        internal GraphicProperties Clone()
        {
            GraphicProperties clone = new GraphicProperties();
            clone.CopyFrom(this);
            return clone;
        }
    }

    /// <summary>Font and size (device-independent pixels) of text.</summary>
    public class TextProperties
    {
        public TextProperties()
        {
            this.FontFamily = new FontFamily("Helvetica");
            this.FontStyle = FontStyles.Normal;
            this.FontWeight = FontWeights.Normal;
            this.FontSize = 12;
        }

        public FontFamily FontFamily { get; private set; }
        public FontStyle FontStyle { get; private set; }
        public FontWeight FontWeight { get; private set; }
        public double FontSize { get; set; }
        public UnderlinePattern UnderlinePattern { get; set; }
        public ColorBase UnderlineColor { get; set; }

        /// <summary>Sets the font if a face of that family is installed; otherwise keeps the font and returns false.</summary>
        public bool TrySetFont(FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight)
        {
            if (fontFamily == null || !Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.FontLookup.IsInstalled(fontFamily.Source))
            {
                return false;
            }
            this.FontFamily = fontFamily;
            this.FontStyle = fontStyle;
            this.FontWeight = fontWeight;
            return true;
        }

        public void CopyFrom(TextProperties other)
        {
            this.FontFamily = other.FontFamily;
            this.FontStyle = other.FontStyle;
            this.FontWeight = other.FontWeight;
            this.FontSize = other.FontSize;
            this.UnderlinePattern = other.UnderlinePattern;
            this.UnderlineColor = other.UnderlineColor;
        }

        internal TextProperties Clone()
        {
            TextProperties clone = new TextProperties();
            clone.CopyFrom(this);
            return clone;
        }
    }

    /// <summary>Draws on one page: each call records a content element at the current position.</summary>
    public class FixedContentEditor
    {
        private readonly RadFixedPage page;
        private readonly Stack<Tuple<GraphicProperties, TextProperties>> savedProperties = new Stack<Tuple<GraphicProperties, TextProperties>>();
        private readonly Stack<MatrixPosition> savedPositions = new Stack<MatrixPosition>();

        public FixedContentEditor(RadFixedPage page)
        {
            this.page = page;
            this.GraphicProperties = new GraphicProperties();
            this.TextProperties = new TextProperties();
            this.Position = new MatrixPosition();
        }

        public GraphicProperties GraphicProperties { get; private set; }
        public TextProperties TextProperties { get; private set; }
        public MatrixPosition Position { get; set; }

        public void DrawLine(System.Windows.Point point1, System.Windows.Point point2)
        {
            this.page.Content.Add(new LineElement { Start = point1, End = point2, GraphicProperties = this.GraphicProperties.Clone(), Position = this.Position.Matrix });
        }

        public void DrawRectangle(Rect rectangle)
        {
            this.page.Content.Add(new RectangleElement { Rectangle = rectangle, GraphicProperties = this.GraphicProperties.Clone(), Position = this.Position.Matrix });
        }

        public void DrawBlock(Block block)
        {
            this.DrawBlock(block, new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
        }

        /// <summary>Draws the block laid out (wrapped) within the width of the size.</summary>
        public void DrawBlock(Block block, System.Windows.Size size)
        {
            this.page.Content.Add(new BlockElement { Block = block, Size = size, Position = this.Position.Matrix });
        }

        /// <summary>
        /// Telerik's PushClipping returns an IDisposable that ends the clipping when it is
        /// disposed. This stub returns nothing, so each PushClipping must be matched by a
        /// PopClipping call to record the end.
        /// </summary>
        public void PushClipping(Rect clip)
        {
            this.page.Content.Add(new ClippingElement { Clip = clip, Position = this.Position.Matrix });
        }

        public void PopClipping()
        {
            this.page.Content.Add(new ClippingElement { Clip = null, Position = this.Position.Matrix });
        }

        /// <summary>
        /// Telerik's SaveProperties returns an IDisposable that restores the saved properties when
        /// it is disposed. This stub returns nothing, so each call must be matched by a
        /// RestoreProperties call, and a RestoreProperties with nothing saved throws from the empty
        /// stack.
        /// </summary>
        public void SaveProperties()
        {
            this.savedProperties.Push(Tuple.Create(this.GraphicProperties.Clone(), this.TextProperties.Clone()));
        }

        public void RestoreProperties()
        {
            Tuple<GraphicProperties, TextProperties> saved = this.savedProperties.Pop();
            this.GraphicProperties.CopyFrom(saved.Item1);
            this.TextProperties.CopyFrom(saved.Item2);
        }

        /// <summary>
        /// Telerik's SavePosition returns an IDisposable that restores the position when it is
        /// disposed. This stub returns nothing, so RestorePosition must be called, and that call
        /// swaps Position for the saved copy instead of resetting the current object.
        /// </summary>
        public void SavePosition()
        {
            this.savedPositions.Push(this.Position.Clone());
        }

        public void RestorePosition()
        {
            this.Position = this.savedPositions.Pop();
        }
    }
}
