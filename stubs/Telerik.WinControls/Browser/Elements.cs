// Stand-in for the UI control library's element tree (not served by any registry): light
// elements that a RadControl lays out, paints and hit-tests itself. Only the members that the
// example browser (Telerik.QuickStart.WinControls and its spy window) calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// Imitates the library's element tree. Elements nest through Children and take Font and
    /// ForeColor from their parent or the hosting control when unset. Arrange places each element
    /// into Bounds from the top down, and stack and dock panels divide the space among children.
    /// Paint draws children in rising ZIndex and HitTest searches them in falling ZIndex.
    /// </summary>
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    public enum RadHorizontalAlignment { Left, Center, Right, Stretch }

    /// <summary>A node of a control's element tree: laid out into Bounds, painted, hit-tested.</summary>
    public partial class RadElement
    {
        private Font font;
        private Color foreColor = Color.Empty;
        private ElementVisibility visibility;

        public RadElement()
        {
            this.Children = new RadElementCollection(this);
            this.ShouldHandleMouseInput = true;
            this.StretchHorizontally = true;
            this.StretchVertically = true;
            this.Alignment = ContentAlignment.TopLeft;
            this.Opacity = 1;
            this.InitializeFields();
            this.CreateChildElements();
        }

        protected virtual void InitializeFields() { }

        protected virtual void CreateChildElements() { }

        public RadElementCollection Children { get; private set; }
        public RadElement Parent { get; internal set; }
        public Rectangle Bounds { get; set; }
        public Padding Padding { get; set; }
        public Padding Margin { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public int ZIndex { get; set; }
        public bool ShouldHandleMouseInput { get; set; }
        public bool StretchHorizontally { get; set; }
        public bool StretchVertically { get; set; }
        public ContentAlignment Alignment { get; set; }
        /// <summary>
        /// Only stored in this stub: Paint never applies Opacity, whereas the library blends the
        /// element and its children by it.
        /// </summary>
        public double Opacity { get; set; }
        public bool ClipDrawing { get; set; }
        /// <summary>
        /// Only stored here: no shadow is ever drawn, unlike the library, which paints one when
        /// this is set.
        /// </summary>
        public bool EnableElementShadow { get; set; }
        public bool CanFocus { get; set; }
        public object Tag { get; set; }
        public Color BackColor { get; set; }

        /// <summary>Raised when Visibility changes, for controls that show an element's state themselves.</summary>
        internal event EventHandler VisibilityChanged;

        public ElementVisibility Visibility
        {
            get { return this.visibility; }
            set
            {
                this.visibility = value;
                this.Invalidate();
                if (this.VisibilityChanged != null) this.VisibilityChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Inherited from the parent element, then from the hosting control.</summary>
        public virtual Font Font
        {
            get
            {
                if (this.font != null) return this.font;
                if (this.Parent != null) return this.Parent.Font;
                Control c = this.ElementTree != null ? this.ElementTree.Control : null;
                return c != null ? c.Font : Control.DefaultFont;
            }
            set { this.font = value; this.Invalidate(); }
        }

        public virtual Color ForeColor
        {
            get
            {
                if (!this.foreColor.IsEmpty) return this.foreColor;
                if (this.Parent != null) return this.Parent.ForeColor;
                Control c = this.ElementTree != null ? this.ElementTree.Control : null;
                return c != null ? c.ForeColor : Control.DefaultForeColor;
            }
            set { this.foreColor = value; this.Invalidate(); }
        }

        public virtual ComponentElementTree ElementTree
        {
            get { return this.Parent != null ? this.Parent.ElementTree : null; }
        }

        /// <summary>The elements painted and hit-tested inside this one.</summary>
        protected internal virtual IEnumerable<RadElement> VisualChildren
        {
            get { return this.Children; }
        }

        public RadElement GetChildAt(int index)
        {
            return this.Children[index];
        }

        public void Invalidate()
        {
            ComponentElementTree tree = this.ElementTree;
            if (tree != null && tree.Control != null && !tree.InLayout) tree.Control.Invalidate();
        }

        /// <summary>The size the element wants for its text and image, padding included.</summary>
        public virtual Size GetDesiredSize(Graphics g, int availableWidth)
        {
            Size size = Size.Empty;
            foreach (RadElement child in this.Children)
            {
                if (child.Visibility == ElementVisibility.Collapsed) continue;
                Size s = child.GetDesiredSize(g, availableWidth);
                size.Width = Math.Max(size.Width, s.Width + child.Margin.Horizontal);
                size.Height = Math.Max(size.Height, s.Height + child.Margin.Vertical);
            }
            return new Size(size.Width + this.Padding.Horizontal, size.Height + this.Padding.Vertical);
        }

        /// <summary>Places the element into the given slot and lays out its children.</summary>
        public virtual void Arrange(Graphics g, Rectangle slot)
        {
            this.Bounds = slot;
            this.ArrangeChildren(g, this.ContentRectangle);
        }

        public Rectangle ContentRectangle
        {
            get
            {
                Rectangle r = this.Bounds;
                return new Rectangle(r.X + this.Padding.Left, r.Y + this.Padding.Top,
                    Math.Max(0, r.Width - this.Padding.Horizontal), Math.Max(0, r.Height - this.Padding.Vertical));
            }
        }

        protected virtual void ArrangeChildren(Graphics g, Rectangle content)
        {
            foreach (RadElement child in this.Children)
            {
                if (child.Visibility == ElementVisibility.Collapsed) continue;
                child.Arrange(g, AlignInSlot(g, child, content));
            }
        }

        /// <summary>A stretched child fills the slot; any other takes its desired size at its Alignment.</summary>
        internal static Rectangle AlignInSlot(Graphics g, RadElement child, Rectangle slot)
        {
            Rectangle r = new Rectangle(slot.X + child.Margin.Left, slot.Y + child.Margin.Top,
                Math.Max(0, slot.Width - child.Margin.Horizontal), Math.Max(0, slot.Height - child.Margin.Vertical));
            if (child.StretchHorizontally && child.StretchVertically) return r;
            Size d = child.GetDesiredSize(g, r.Width);
            int w = child.StretchHorizontally ? r.Width : Math.Min(d.Width, r.Width);
            int h = child.StretchVertically ? r.Height : Math.Min(d.Height, r.Height);
            int x = r.X, y = r.Y;
            string a = child.Alignment.ToString();
            if (a.EndsWith("Center")) x += (r.Width - w) / 2;
            else if (a.EndsWith("Right")) x += r.Width - w;
            if (a.StartsWith("Middle")) y += (r.Height - h) / 2;
            else if (a.StartsWith("Bottom")) y += r.Height - h;
            return new Rectangle(x, y, w, h);
        }

        public virtual void Paint(Graphics g)
        {
            if (this.Visibility != ElementVisibility.Visible || this.Bounds.Width <= 0 || this.Bounds.Height <= 0) return;
            Region oldClip = null;
            if (this.ClipDrawing)
            {
                oldClip = g.Clip;
                g.SetClip(this.Bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
            }
            this.PaintElement(g);
            foreach (RadElement child in this.VisualChildren.OrderBy(c => c.ZIndex).ToList())
            {
                child.Paint(g);
            }
            if (oldClip != null) g.Clip = oldClip;
        }

        protected virtual void PaintElement(Graphics g) { }

        /// <summary>The deepest visible element under the point that handles the mouse.</summary>
        internal RadElement HitTest(Point p)
        {
            if (this.Visibility != ElementVisibility.Visible || !this.Bounds.Contains(p)) return null;
            foreach (RadElement child in this.VisualChildren.OrderByDescending(c => c.ZIndex).ToList())
            {
                RadElement hit = child.HitTest(p);
                if (hit != null) return hit;
            }
            return this.ShouldHandleMouseInput ? this : null;
        }

        internal virtual void OnElementClick(MouseEventArgs e) { }

        /// <summary>The control whose form a shortcut of this element listens on.</summary>
        internal virtual Control ShortcutOwner
        {
            get { return this.ElementTree != null ? this.ElementTree.Control : null; }
        }

        internal virtual void OnElementMouseWheel(MouseEventArgs e)
        {
            if (this.Parent != null) this.Parent.OnElementMouseWheel(e);
        }
    }

    public partial class RadElementCollection : Collection<RadElement>
    {
        private readonly RadElement owner;

        public RadElementCollection(RadElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RadElement item)
        {
            item.Parent = this.owner;
            base.InsertItem(index, item);
            this.owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            this.owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (RadElement e in this) e.Parent = null;
            base.ClearItems();
            this.owner.Invalidate();
        }
    }

    /// <summary>An element that the user acts on: click, tooltip.</summary>
    public partial class RadItem : RadElement
    {
        public string ToolTipText { get; set; }

        public void PerformClick()
        {
            this.OnClick(EventArgs.Empty);
        }

        internal override void OnElementClick(MouseEventArgs e)
        {
            this.OnClick(e);
        }
    }

    /// <summary>Items that belong to an element: each added item becomes its child for painting.</summary>
    public partial class RadItemOwnerCollection : Collection<RadItem>
    {
        private readonly RadElement owner;

        public RadItemOwnerCollection(RadElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            item.Parent = this.owner;
            this.owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.owner.Invalidate();
        }
    }

    /// <summary>The element tree of one control: root element and hit testing.</summary>
    public partial class ComponentElementTree
    {
        public ComponentElementTree(Control control, RootRadElement root)
        {
            this.Control = control;
            this.RootElement = root;
            root.Tree = this;
        }

        public Control Control { get; private set; }
        public RootRadElement RootElement { get; private set; }

        /// <summary>Set while the tree is laid out and painted, so that layout changes do not repaint again.</summary>
        internal bool InLayout;

        public RadElement GetElementAtPoint(Point point)
        {
            return this.RootElement.HitTest(point);
        }
    }

    public partial class RootRadElement : RadElement
    {
        internal ComponentElementTree Tree;

        public RootRadElement()
        {
        }

        public event EventHandler DpiScaleFactorChanged;

        public override ComponentElementTree ElementTree
        {
            get { return this.Tree; }
        }

        public SizeF DpiScaleFactor
        {
            // Fixed at 1 by 1 in this stub, and OnDpiScaleFactorChanged is called from nowhere
            // shown. The library reports the scaling of the monitor the control is on.
            get { return new SizeF(1f, 1f); }
        }

        internal void OnDpiScaleFactorChanged()
        {
            if (this.DpiScaleFactorChanged != null) this.DpiScaleFactorChanged(this, EventArgs.Empty);
        }
    }
}

namespace Telerik.WinControls.Primitives
{
    /// <summary>Paints a rectangle border, four separate sides when asked.</summary>
    public partial class BorderPrimitive : RadElement
    {
        public BorderPrimitive()
        {
            this.LeftWidth = this.TopWidth = this.RightWidth = this.BottomWidth = 1;
            this.ShouldHandleMouseInput = false;
        }

        public BorderBoxStyle BoxStyle { get; set; }
        public float LeftWidth { get; set; }
        public float TopWidth { get; set; }
        public float RightWidth { get; set; }
        public float BottomWidth { get; set; }
        public Color BorderColor { get; set; }

        protected override void PaintElement(Graphics g)
        {
            // Only a plain one-pixel outline is drawn. The side widths decide whether a side is
            // drawn at all, not how thick it is, unlike the library, which paints each side at its
            // width.
            Color c = this.BorderColor.IsEmpty ? Color.FromArgb(190, 190, 190) : this.BorderColor;
            Rectangle r = this.Bounds;
            using (Pen pen = new Pen(c))
            {
                if (this.BoxStyle != BorderBoxStyle.FourBorders)
                {
                    g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                    return;
                }
                if (this.LeftWidth > 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
                if (this.TopWidth > 0) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
                if (this.RightWidth > 0) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                if (this.BottomWidth > 0) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
        }
    }

    /// <summary>Fills its bounds with the back colour.</summary>
    public partial class FillPrimitive : RadElement
    {
        public FillPrimitive()
        {
            this.ShouldHandleMouseInput = false;
        }

        protected override void PaintElement(Graphics g)
        {
            if (this.BackColor.A == 0) return;
            using (SolidBrush b = new SolidBrush(this.BackColor)) g.FillRectangle(b, this.Bounds);
        }
    }

    /// <summary>Draws the text of its parent or its own.</summary>
    public partial class TextPrimitive : RadElement
    {
        public TextPrimitive()
        {
            this.ShouldHandleMouseInput = false;
        }

        /// <summary>
        /// This stub has no text and no PaintElement, so a TextPrimitive paints nothing here,
        /// whereas the library's draws its text.
        /// </summary>
        public bool LineLimit { get; set; }
    }

    /// <summary>Holds an image and the way it is laid out.</summary>
    public partial class ImagePrimitive : RadElement
    {
        public ImagePrimitive()
        {
            this.ShouldHandleMouseInput = false;
        }

        /// <summary>
        /// This stub holds no image and does not override PaintElement, so nothing is painted,
        /// whereas the library's ImagePrimitive draws its image laid out by this setting.
        /// </summary>
        public ImageLayout ImageLayout { get; set; }
    }
}

namespace Telerik.WinControls.Layouts
{
    public enum Dock { Left, Top, Right, Bottom, Fill }

    /// <summary>Stacks its children one after another.</summary>
    public partial class StackLayoutPanel : RadElement
    {
        public Orientation Orientation { get; set; }

        public override Size GetDesiredSize(Graphics g, int availableWidth)
        {
            Size size = Size.Empty;
            foreach (RadElement child in this.Children)
            {
                if (child.Visibility == ElementVisibility.Collapsed) continue;
                Size s = child.GetDesiredSize(g, availableWidth - this.Padding.Horizontal);
                if (this.Orientation == Orientation.Vertical)
                {
                    size.Width = Math.Max(size.Width, s.Width + child.Margin.Horizontal);
                    size.Height += s.Height + child.Margin.Vertical;
                }
                else
                {
                    size.Width += s.Width + child.Margin.Horizontal;
                    size.Height = Math.Max(size.Height, s.Height + child.Margin.Vertical);
                }
            }
            return new Size(size.Width + this.Padding.Horizontal, size.Height + this.Padding.Vertical);
        }

        protected override void ArrangeChildren(Graphics g, Rectangle content)
        {
            int offset = 0;
            foreach (RadElement child in this.Children)
            {
                if (child.Visibility == ElementVisibility.Collapsed) continue;
                Size s = child.GetDesiredSize(g, content.Width);
                Rectangle slot = this.Orientation == Orientation.Vertical
                    ? new Rectangle(content.X, content.Y + offset, content.Width, s.Height + child.Margin.Vertical)
                    : new Rectangle(content.X + offset, content.Y, s.Width + child.Margin.Horizontal, content.Height);
                child.Arrange(g, new Rectangle(slot.X + child.Margin.Left, slot.Y + child.Margin.Top,
                    slot.Width - child.Margin.Horizontal, slot.Height - child.Margin.Vertical));
                offset += this.Orientation == Orientation.Vertical ? slot.Height : slot.Width;
            }
        }
    }

    /// <summary>Docks children to its sides in order; the last one fills what is left.</summary>
    public partial class DockLayoutPanel : RadElement
    {
        private static readonly Dictionary<RadElement, Dock> docks = new Dictionary<RadElement, Dock>();

        public static void SetDock(RadElement element, Dock dock)
        {
            docks[element] = dock;
        }

        private static Dock GetDock(RadElement element)
        {
            Dock d;
            return docks.TryGetValue(element, out d) ? d : Dock.Left;
        }

        protected override void ArrangeChildren(Graphics g, Rectangle content)
        {
            Rectangle rest = content;
            List<RadElement> visible = this.Children.Where(c => c.Visibility != ElementVisibility.Collapsed).ToList();
            for (int i = 0; i < visible.Count; i++)
            {
                RadElement child = visible[i];
                Size s = child.GetDesiredSize(g, rest.Width);
                Dock d = GetDock(child);
                if (i == visible.Count - 1 && d != Dock.Right) d = Dock.Fill;
                Rectangle slot = rest;
                if (d == Dock.Left) { slot.Width = Math.Min(s.Width, rest.Width); rest.X += slot.Width; rest.Width -= slot.Width; }
                else if (d == Dock.Right) { slot.Width = Math.Min(s.Width, rest.Width); slot.X = rest.Right - slot.Width; rest.Width -= slot.Width; }
                else if (d == Dock.Top) { slot.Height = Math.Min(s.Height, rest.Height); rest.Y += slot.Height; rest.Height -= slot.Height; }
                else if (d == Dock.Bottom) { slot.Height = Math.Min(s.Height, rest.Height); slot.Y = rest.Bottom - slot.Height; rest.Height -= slot.Height; }
                child.Arrange(g, RadElement.AlignInSlot(g, child, slot));
            }
        }
    }
}
