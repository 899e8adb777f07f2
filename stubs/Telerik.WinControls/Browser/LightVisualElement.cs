// Stand-in for the UI control library's painted element (not served by any registry): fill,
// border, image and text of one element. Only the members the example browser (Telerik.QuickStart.WinControls and its spy window) calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.TextPrimitiveUtils;

namespace Telerik.WinControls.UI
{
    /// <summary>An item that paints its fill, border, image and text into its bounds.</summary>
    public partial class LightVisualElement : RadItem
    {
        public LightVisualElement()
        {
            this.DrawText = true;
            this.TextAlignment = ContentAlignment.MiddleLeft;
            this.ImageAlignment = ContentAlignment.MiddleLeft;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; this.Invalidate(); }
        }

        public bool DrawFill { get; set; }
        public bool DrawBorder { get; set; }
        public bool DrawText { get; set; }
        public Color BorderColor { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public Image Image { get; set; }
        public ImageLayout ImageLayout { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public bool TextWrap { get; set; }

        internal TextFormatFlags TextFlags
        {
            get
            {
                TextFormatFlags f = TextFormatFlags.NoPrefix;
                f |= this.TextWrap ? TextFormatFlags.WordBreak : (TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                string a = this.TextAlignment.ToString();
                if (a.EndsWith("Center")) f |= TextFormatFlags.HorizontalCenter;
                else if (a.EndsWith("Right")) f |= TextFormatFlags.Right;
                if (a.StartsWith("Middle")) f |= TextFormatFlags.VerticalCenter;
                else if (a.StartsWith("Bottom")) f |= TextFormatFlags.Bottom;
                return f;
            }
        }

        internal string PlainText
        {
            // Text that starts with "<html>" is measured and drawn with its tags stripped, in one
            // font and the fore colour; Telerik renders such markup with its formatting and paints
            // links in LinkColor, which nothing here reads.
            get { return TinyHTMLParsers.StripTags(this.Text); }
        }

        public override Size GetDesiredSize(Graphics g, int availableWidth)
        {
            Size size = base.GetDesiredSize(g, availableWidth);
            Size content = Size.Empty;
            if (this.DrawText && this.PlainText.Length > 0)
            {
                int w = Math.Max(1, availableWidth - this.Padding.Horizontal);
                content = TextRenderer.MeasureText(g, this.PlainText, this.Font, new Size(this.TextWrap ? w : int.MaxValue, int.MaxValue), this.TextFlags);
            }
            if (this.Image != null && this.ImageLayout != ImageLayout.Stretch)
            {
                bool side = this.TextImageRelation == TextImageRelation.ImageBeforeText || this.TextImageRelation == TextImageRelation.TextBeforeImage;
                content = side ? new Size(content.Width + this.Image.Width + 2, Math.Max(content.Height, this.Image.Height))
                               : new Size(Math.Max(content.Width, this.Image.Width), content.Height + this.Image.Height + 2);
            }
            return new Size(Math.Max(size.Width, content.Width + this.Padding.Horizontal),
                            Math.Max(size.Height, content.Height + this.Padding.Vertical));
        }

        protected override void PaintElement(Graphics g)
        {
            Rectangle r = this.Bounds;
            if (this.DrawFill && this.BackColor.A > 0)
            {
                // GradientStyle is stored but never read, so the fill is always BackColor in one
                // solid colour, whereas Telerik blends its back colours by that style.
                using (SolidBrush b = new SolidBrush(this.BackColor)) g.FillRectangle(b, r);
            }
            Rectangle content = this.ContentRectangle;
            if (this.Image != null)
            {
                // Zoom is drawn like Stretch, filling the whole content box without keeping the
                // image's aspect ratio; in Telerik, as in Windows Forms, Zoom keeps it.
                if (this.ImageLayout == ImageLayout.Stretch || this.ImageLayout == ImageLayout.Zoom)
                {
                    g.DrawImage(this.Image, content);
                }
                else
                {
                    Rectangle ir = new Rectangle(content.Location, this.Image.Size);
                    ContentAlignment a = this.ImageAlignment;
                    if (this.TextImageRelation == TextImageRelation.TextBeforeImage && a == ContentAlignment.MiddleLeft) a = ContentAlignment.MiddleRight;
                    if (this.TextImageRelation == TextImageRelation.ImageAboveText) a = ContentAlignment.TopCenter;
                    string s = a.ToString();
                    if (s.EndsWith("Center")) ir.X += (content.Width - ir.Width) / 2;
                    else if (s.EndsWith("Right")) ir.X = content.Right - ir.Width;
                    if (s.StartsWith("Middle")) ir.Y += (content.Height - ir.Height) / 2;
                    else if (s.StartsWith("Bottom")) ir.Y = content.Bottom - ir.Height;
                    g.DrawImage(this.Image, ir);
                    if (this.TextImageRelation == TextImageRelation.ImageBeforeText) { content.X += ir.Width + 2; content.Width -= ir.Width + 2; }
                    else if (this.TextImageRelation == TextImageRelation.TextBeforeImage) content.Width -= ir.Width + 2;
                    else if (this.TextImageRelation == TextImageRelation.ImageAboveText) { content.Y += ir.Height + 2; content.Height -= ir.Height + 2; }
                }
            }
            if (this.DrawText && this.PlainText.Length > 0)
            {
                TextRenderer.DrawText(g, this.PlainText, this.Font, content, this.ForeColor, this.TextFlags);
            }
            if (this.DrawBorder)
            {
                using (Pen p = new Pen(this.BorderColor.IsEmpty ? Color.Gray : this.BorderColor)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
        }
    }
}

namespace Telerik.WinControls.TextPrimitiveUtils
{
    /// <summary>The colours of links in HTML-like label text, and the tag stripping for plain drawing.</summary>
    public partial class TinyHTMLParsers
    {
        public static Color LinkColor { get; set; }
        public static Color LinkClickedColor { get; set; }

        /// <summary>Text starting with "&lt;html&gt;" is markup: tags go, &lt;br&gt; and &lt;p&gt; break lines.</summary>
        public static string StripTags(string text)
        {
            if (string.IsNullOrEmpty(text) || !text.StartsWith("<html>", StringComparison.OrdinalIgnoreCase)) return text ?? string.Empty;
            string s = System.Text.RegularExpressions.Regex.Replace(text, @"<\s*(br|/p|/li|/h\d)\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s = System.Text.RegularExpressions.Regex.Replace(s, "<[^>]*>", string.Empty);
            s = s.Replace("&nbsp;", " ").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
            return System.Text.RegularExpressions.Regex.Replace(s.Trim(), @"[ \t\r]*\n\s*", "\n");
        }
    }
}
