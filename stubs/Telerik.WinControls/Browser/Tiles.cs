// Stand-in for the UI control library's panorama and tiles (not served by any registry): groups
// of tiles on a grid of cells, scrolled sideways. Only the members the example browser calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum ContentTransitionType { None, Fade, SlideUp, SlideDown, SlideLeft, SlideRight }

    public enum HorizontalScrollAlignment { Top, Bottom }

    /// <summary>A scroll position between 0 and Maximum, moved in small steps.</summary>
    public partial class RadScrollBarElement : RadElement
    {
        private int value;

        public RadScrollBarElement()
        {
            this.SmallChange = 20;
            this.ShouldHandleMouseInput = false;
        }

        public int Maximum { get; set; }
        public int SmallChange { get; set; }

        public int Value
        {
            get { return this.value; }
            set { this.value = Math.Max(0, Math.Min(this.Maximum, value)); this.Invalidate(); }
        }

        public void PerformSmallIncrement(int steps)
        {
            this.Value += steps * this.SmallChange;
        }

        public void PerformSmallDecrement(int steps)
        {
            this.Value -= steps * this.SmallChange;
        }
    }

    /// <summary>A tile on the cell grid of its group.</summary>
    public partial class RadTileElement : LightVisualElement
    {
        public RadTileElement()
        {
            this.RowSpan = 1;
            this.ColSpan = 1;
            this.Margin = new Padding(5);
            this.DrawFill = true;
            this.ForeColor = Color.White;
        }

        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColSpan { get; set; }

        protected override void PaintElement(Graphics g)
        {
            if (this.BackColor.IsEmpty)
            {
                Theme theme = this.ElementTree != null ? ThemeResolutionService.GetTheme(((RadControl)this.ElementTree.Control).ThemeName) : null;
                this.BackColor = theme != null && theme.IsDark ? Color.FromArgb(0, 110, 135) : Color.FromArgb(0, 153, 188);
                base.PaintElement(g);
                this.BackColor = Color.Empty;
                return;
            }
            base.PaintElement(g);
        }
    }

    public partial class LiveTileFrameElement : LightVisualElement
    {
    }

    /// <summary>A tile that shows its frames' images, changing frame every ContentChangeInterval ms when animated.</summary>
    public partial class RadLiveTileElement : RadTileElement
    {
        protected override void InitializeFields()
        {
            base.InitializeFields();
            this.Items = new RadItemOwnerCollection(this);
            this.ContentChangeInterval = 4000;
        }

        public RadItemOwnerCollection Items { get; private set; }
        public bool EnableAnimations { get; set; }
        public int ContentChangeInterval { get; set; }
        public ContentTransitionType TransitionType { get; set; }

        internal LiveTileFrameElement CurrentFrame
        {
            get
            {
                List<LiveTileFrameElement> frames = this.Items.OfType<LiveTileFrameElement>().ToList();
                if (frames.Count == 0) return null;
                // The frame is picked from the system clock at each paint, so it changes only when
                // something repaints the tile, as RadPanorama's 500 ms timer does. TransitionType
                // is never read, so one frame replaces the next with no effect; in the library,
                // the change between frames is animated in the way TransitionType names.
                int index = this.EnableAnimations ? (int)((Environment.TickCount & int.MaxValue) / Math.Max(1, this.ContentChangeInterval)) % frames.Count : 0;
                return frames[index];
            }
        }

        protected override void PaintElement(Graphics g)
        {
            base.PaintElement(g);
            LiveTileFrameElement frame = this.CurrentFrame;
            if (frame != null && frame.Image != null) g.DrawImage(frame.Image, this.Bounds);
        }
    }

    /// <summary>A titled group of tiles laid on RowsCount rows of CellSize cells.</summary>
    public partial class TileGroupElement : LightVisualElement
    {
        internal const int HeaderHeight = 40;

        public TileGroupElement()
        {
            this.Items = new RadItemOwnerCollection(this);
            this.RowsCount = 1;
            this.CellSize = new Size(200, 200);
            this.TextAlignment = ContentAlignment.TopLeft;
        }

        public RadItemOwnerCollection Items { get; private set; }
        public int RowsCount { get; set; }
        public Size CellSize { get; set; }

        protected internal override IEnumerable<RadElement> VisualChildren
        {
            get { return this.Items.Cast<RadElement>().Concat(this.Children); }
        }

        /// <summary>Cells of each tile: given Row/Column when free, else the next free cell, column by column.</summary>
        internal Dictionary<RadTileElement, Rectangle> PlaceTiles()
        {
            Dictionary<RadTileElement, Rectangle> cells = new Dictionary<RadTileElement, Rectangle>();
            HashSet<Point> used = new HashSet<Point>();
            int rows = Math.Max(1, this.RowsCount);
            foreach (RadTileElement tile in this.Items.OfType<RadTileElement>())
            {
                int rs = Math.Min(rows, Math.Max(1, tile.RowSpan)), cs = Math.Max(1, tile.ColSpan);
                Rectangle cell = new Rectangle(tile.Column, Math.Min(tile.Row, rows - rs), cs, rs);
                for (int n = 0; !Free(used, cell); n++)
                {
                    cell.X = n / (rows - rs + 1);
                    cell.Y = n % (rows - rs + 1);
                }
                for (int x = cell.Left; x < cell.Right; x++)
                    for (int y = cell.Top; y < cell.Bottom; y++) used.Add(new Point(x, y));
                cells[tile] = cell;
            }
            return cells;
        }

        private static bool Free(HashSet<Point> used, Rectangle cell)
        {
            for (int x = cell.Left; x < cell.Right; x++)
                for (int y = cell.Top; y < cell.Bottom; y++)
                    if (used.Contains(new Point(x, y))) return false;
            return true;
        }

        internal int GetWidth(Dictionary<RadTileElement, Rectangle> cells, Graphics g, bool showGroups)
        {
            int columns = cells.Count == 0 ? 0 : cells.Values.Max(c => c.Right);
            int textWidth = showGroups ? TextRenderer.MeasureText(g, this.Text, this.Font).Width : 0;
            return Math.Max(columns * this.CellSize.Width, textWidth) + this.Padding.Horizontal;
        }

        internal void ArrangeGroup(Graphics g, Rectangle slot, Dictionary<RadTileElement, Rectangle> cells, bool showGroups)
        {
            this.Bounds = slot;
            this.DrawText = showGroups;
            int top = slot.Y + this.Padding.Top + (showGroups ? HeaderHeight : 0);
            foreach (KeyValuePair<RadTileElement, Rectangle> pair in cells)
            {
                Rectangle r = new Rectangle(slot.X + this.Padding.Left + pair.Value.X * this.CellSize.Width, top + pair.Value.Y * this.CellSize.Height,
                    pair.Value.Width * this.CellSize.Width, pair.Value.Height * this.CellSize.Height);
                Padding m = pair.Key.Margin;
                pair.Key.Arrange(g, new Rectangle(r.X + m.Left, r.Y + m.Top, r.Width - m.Horizontal, r.Height - m.Vertical));
            }
        }

        protected override void PaintElement(Graphics g)
        {
            if (!this.DrawText) return;
            Rectangle header = new Rectangle(this.Bounds.X + this.Padding.Left, this.Bounds.Y + this.Padding.Top, this.Bounds.Width, HeaderHeight);
            TextRenderer.DrawText(g, this.Text, this.Font, header, this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>The panorama's element: groups side by side (then loose tiles), scrolled by ScrollBar.</summary>
    public partial class RadPanoramaElement : LightVisualElement
    {
        public RadPanoramaElement()
        {
            this.Groups = new RadItemOwnerCollection(this);
            this.Items = new RadItemOwnerCollection(this);
            this.ScrollBar = new RadScrollBarElement();
            this.Children.Add(this.ScrollBar);
            this.DrawFill = true;
            this.ShowGroups = true;
        }

        public RadItemOwnerCollection Groups { get; private set; }
        public RadItemOwnerCollection Items { get; private set; }
        public RadScrollBarElement ScrollBar { get; private set; }
        public int ScrollBarThickness { get; set; }
        internal bool ShowGroups;
        internal HorizontalScrollAlignment ScrollBarAlignment;

        protected internal override IEnumerable<RadElement> VisualChildren
        {
            get { return this.Groups.Cast<RadElement>().Concat(this.Items).Concat(this.Children); }
        }

        protected override void ArrangeChildren(Graphics g, Rectangle content)
        {
            int x = 0;
            List<TileGroupElement> groups = this.Groups.OfType<TileGroupElement>().ToList();
            if (this.Items.Count > 0)
            {
                TileGroupElement loose = new TileGroupElement { RowsCount = 3, CellSize = new Size(148, 148) };
                foreach (RadItem item in this.Items) loose.Items.Add(item);
                groups.Add(loose);
            }
            int height = content.Height - (this.ScrollBarThickness > 0 ? this.ScrollBarThickness : 0);
            int groupsHeight = 0;
            foreach (TileGroupElement group in groups)
            {
                Dictionary<RadTileElement, Rectangle> cells = group.PlaceTiles();
                int width = group.GetWidth(cells, g, this.ShowGroups);
                int top = this.ScrollBarAlignment == HorizontalScrollAlignment.Top ? this.ScrollBarThickness : 0;
                group.ArrangeGroup(g, new Rectangle(content.X + x - this.ScrollBar.Value + group.Margin.Left, content.Y + top, width, height), cells, this.ShowGroups);
                x += width + group.Margin.Horizontal;
                groupsHeight = Math.Max(groupsHeight, group.RowsCount * group.CellSize.Height);
            }
            foreach (RadItem item in this.Items) item.Parent = this;
            this.ScrollBar.Maximum = Math.Max(0, x - content.Width);
            this.ScrollBar.Value = this.ScrollBar.Value;
            int barY = this.ScrollBarAlignment == HorizontalScrollAlignment.Top ? content.Y : content.Bottom - this.ScrollBarThickness;
            this.ScrollBar.Bounds = new Rectangle(content.X, barY, content.Width, this.ScrollBarThickness);
        }

        protected override void PaintElement(Graphics g)
        {
            base.PaintElement(g);
            if (this.ScrollBarThickness <= 0 || this.ScrollBar.Maximum <= 0) return;
            Rectangle bar = this.ScrollBar.Bounds;
            int total = bar.Width + this.ScrollBar.Maximum;
            Rectangle thumb = new Rectangle(bar.X + bar.Width * this.ScrollBar.Value / total, bar.Y, Math.Max(20, bar.Width * bar.Width / total), bar.Height);
            using (SolidBrush b = new SolidBrush(Color.FromArgb(120, 128, 128, 128))) g.FillRectangle(b, thumb);
        }

        internal override void OnElementMouseWheel(MouseEventArgs e)
        {
            this.ScrollBar.Value -= e.Delta / 120 * 3 * this.ScrollBar.SmallChange;
        }
    }

    /// <summary>Groups of tiles in a strip that scrolls sideways with the wheel, by dragging or through its scroll bar.</summary>
    public partial class RadPanorama : RadControl
    {
        private readonly Timer animationTimer = new Timer { Interval = 500 };
        private RadPanoramaElement panoramaElement;
        private Point dragPoint;
        private int dragValue;

        public RadPanorama()
        {
            this.ScrollBarThickness = 8;
            this.animationTimer.Tick += (s, e) =>
            {
                if (this.Visible && this.Groups.OfType<TileGroupElement>().Any(g => g.Items.OfType<RadLiveTileElement>().Any(t => t.EnableAnimations))) this.Invalidate();
            };
            this.animationTimer.Start();
        }

        protected override void CreateChildItems(RadElement parent)
        {
            this.panoramaElement = new RadPanoramaElement();
            parent.Children.Add(this.panoramaElement);
        }

        public RadPanoramaElement PanoramaElement
        {
            get { return this.panoramaElement; }
        }

        public RadItemOwnerCollection Groups
        {
            get { return this.panoramaElement.Groups; }
        }

        public RadItemOwnerCollection Items
        {
            get { return this.panoramaElement.Items; }
        }

        /// <summary>
        /// This flag is only stored and nothing reads it, so tiles can never be moved by dragging.
        /// A left-button drag scrolls the strip instead. In the library, this flag lets users
        /// reorder tiles by drag and drop.
        /// </summary>
        public bool AllowDragDrop { get; set; }

        public int ScrollBarThickness
        {
            get { return this.panoramaElement.ScrollBarThickness; }
            set { this.panoramaElement.ScrollBarThickness = value; }
        }

        public bool ShowGroups
        {
            get { return this.panoramaElement.ShowGroups; }
            set { this.panoramaElement.ShowGroups = value; this.Invalidate(); }
        }

        public HorizontalScrollAlignment ScrollBarAlignment
        {
            get { return this.panoramaElement.ScrollBarAlignment; }
            set { this.panoramaElement.ScrollBarAlignment = value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.dragPoint = e.Location;
            this.dragValue = this.panoramaElement.ScrollBar.Value;
            this.Focus();
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) this.panoramaElement.ScrollBar.Value = this.dragValue - (e.X - this.dragPoint.X);
            base.OnMouseMove(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.animationTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
