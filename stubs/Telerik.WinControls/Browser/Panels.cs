// Stand-in for the UI control library's panels, page view, forms and waiting bar (not served by
// any registry), on plain Windows Forms. Only the members the example browser (Telerik.QuickStart.WinControls and its spy window) calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadPanelElement : LightVisualElement
    {
        public RadPanelElement()
        {
            this.PanelBorder = new BorderPrimitive();
        }

        public BorderPrimitive PanelBorder { get; private set; }
    }

    /// <summary>Adds the panel element (a hidden border takes the panel's border away) and the theme's background.</summary>
    public partial class RadPanel : IThemedControl
    {
        private RadPanelElement panelElement;
        private string themeName = string.Empty;
        private bool explicitBack;
        private bool explicitFore;

        public RadPanelElement PanelElement
        {
            get
            {
                if (this.panelElement == null)
                {
                    this.panelElement = new RadPanelElement();
                    this.panelElement.PanelBorder.VisibilityChanged += (s, e) =>
                        this.BorderStyle = this.panelElement.PanelBorder.Visibility == ElementVisibility.Visible ? BorderStyle.FixedSingle : BorderStyle.None;
                }
                return this.panelElement;
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { this.explicitBack = true; base.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { this.explicitFore = true; base.ForeColor = value; }
        }

        public string ThemeName
        {
            get { return this.themeName; }
            set
            {
                this.themeName = value ?? string.Empty;
                Theme theme = ThemeResolutionService.GetTheme(this.themeName);
                if (theme == null) return;
                if (!this.explicitBack) base.BackColor = theme.BackColor;
                if (!this.explicitFore) base.ForeColor = theme.ForeColor;
            }
        }
    }

    public partial class DoubleBufferedTableLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferedTableLayoutPanel()
        {
            this.DoubleBuffered = true;
        }
    }

    /// <summary>The element of a scrollable panel: fill, border, text (in that child order).</summary>
    public partial class RadScrollablePanelElement : RadElement
    {
        public RadScrollablePanelElement()
        {
            this.ShouldHandleMouseInput = false;
            this.Fill = new FillPrimitive();
            this.Border = new BorderPrimitive();
            this.Children.Add(this.Fill);
            this.Children.Add(this.Border);
            this.Children.Add(new TextPrimitive());
        }

        public FillPrimitive Fill { get; private set; }
        public BorderPrimitive Border { get; private set; }
    }

    /// <summary>The scrolling content of a RadScrollablePanel.</summary>
    public partial class ScrollablePanelContainer : Panel
    {
        internal bool AllowScrollToControl = true;

        protected override Point ScrollToControl(Control activeControl)
        {
            return this.AllowScrollToControl ? base.ScrollToControl(activeControl) : this.DisplayRectangle.Location;
        }
    }

    /// <summary>A scroll bar of a RadScrollablePanel: its Value scrolls the panel's content.</summary>
    public partial class RadVScrollBar : VScrollBar
    {
        internal ScrollablePanelContainer Container;

        public new int Value
        {
            get { return -this.Container.AutoScrollPosition.Y; }
            set { this.Container.AutoScrollPosition = new Point(-this.Container.AutoScrollPosition.X, value); }
        }

        public new bool Visible
        {
            get { return this.Container.VerticalScroll.Visible; }
        }

        public new Size Size
        {
            get { return new Size(SystemInformation.VerticalScrollBarWidth, this.Container.Height); }
        }
    }

    public partial class RadHScrollBar : HScrollBar
    {
        internal ScrollablePanelContainer Container;

        public new int Value
        {
            get { return -this.Container.AutoScrollPosition.X; }
            set { this.Container.AutoScrollPosition = new Point(value, -this.Container.AutoScrollPosition.Y); }
        }

        public new bool Visible
        {
            get { return this.Container.HorizontalScroll.Visible; }
        }
    }

    /// <summary>A panel whose content container scrolls; its two scroll bars drive the container.</summary>
    public partial class RadScrollablePanel : RadControl
    {
        private RadScrollablePanelElement panelElement;

        public RadScrollablePanel()
        {
            this.PanelContainer = new ScrollablePanelContainer();
            this.PanelContainer.AutoScroll = true;
            this.PanelContainer.Dock = DockStyle.Fill;
            this.PanelContainer.BackColor = Color.Transparent;
            // The Rad scroll bars stay hidden and only read or set the container's scroll
            // position; what shows are the container's own Windows Forms scroll bars, not
            // Telerik's themed ones.
            this.VerticalScrollbar = new RadVScrollBar { Container = this.PanelContainer, Dock = DockStyle.Right };
            this.HorizontalScrollbar = new RadHScrollBar { Container = this.PanelContainer, Dock = DockStyle.Bottom };
            ((Control)this.VerticalScrollbar).Visible = false;
            ((Control)this.HorizontalScrollbar).Visible = false;
            this.Controls.Add(this.PanelContainer);
            this.Controls.Add(this.VerticalScrollbar);
            this.Controls.Add(this.HorizontalScrollbar);
            this.Padding = new Padding(1);
        }

        protected override void CreateChildItems(RadElement parent)
        {
            this.panelElement = new RadScrollablePanelElement();
            parent.Children.Add(this.panelElement);
        }

        public ScrollablePanelContainer PanelContainer { get; private set; }
        public RadVScrollBar VerticalScrollbar { get; private set; }

        protected override ControlCollection CreateControlsInstance()
        {
            return new ContentCollection(this);
        }

        /// <summary>Controls added to the panel go into its scrolling container.</summary>
        private class ContentCollection : ControlCollection
        {
            private readonly RadScrollablePanel owner;

            public ContentCollection(RadScrollablePanel owner) : base(owner)
            {
                this.owner = owner;
            }

            private bool IsContent(Control value)
            {
                return this.owner.PanelContainer != null && value != this.owner.PanelContainer && !(value is ScrollBar);
            }

            public override void Add(Control value)
            {
                if (this.IsContent(value)) this.owner.PanelContainer.Controls.Add(value);
                else base.Add(value);
            }

            public override void Remove(Control value)
            {
                if (this.IsContent(value)) this.owner.PanelContainer.Controls.Remove(value);
                else base.Remove(value);
            }

            public override void SetChildIndex(Control child, int newIndex)
            {
                if (this.IsContent(child)) this.owner.PanelContainer.Controls.SetChildIndex(child, newIndex);
                else base.SetChildIndex(child, newIndex);
            }

            public override int GetChildIndex(Control child, bool throwException)
            {
                return this.IsContent(child) ? this.owner.PanelContainer.Controls.GetChildIndex(child, throwException) : base.GetChildIndex(child, throwException);
            }
        }
        public RadHScrollBar HorizontalScrollbar { get; private set; }

        public RadScrollablePanelElement PanelElement
        {
            get { return this.panelElement; }
        }

        public bool AllowAutomaticScrollToControl
        {
            get { return this.PanelContainer.AllowScrollToControl; }
            set { this.PanelContainer.AllowScrollToControl = value; }
        }

        public bool AutoScroll
        {
            get { return this.PanelContainer.AutoScroll; }
            set { this.PanelContainer.AutoScroll = value; }
        }

        public Size AutoScrollMinSize
        {
            get { return this.PanelContainer.AutoScrollMinSize; }
            set { this.PanelContainer.AutoScrollMinSize = value; }
        }

        protected override bool ThemeFillsBackground
        {
            get { return true; }
        }
    }

    public partial class CollapsiblePanelHeaderElement : LightVisualElement
    {
        public RadHorizontalAlignment HorizontalHeaderAlignment { get; set; }
        public bool ShowHeaderLine { get; set; }
    }

    public partial class RadCollapsiblePanelElement : RadElement
    {
        public RadCollapsiblePanelElement()
        {
            this.HeaderElement = new CollapsiblePanelHeaderElement();
            this.HeaderElement.StretchVertically = false;
            this.HeaderElement.TextAlignment = ContentAlignment.MiddleCenter;
            this.Children.Add(this.HeaderElement);
        }

        public CollapsiblePanelHeaderElement HeaderElement { get; private set; }
    }

    /// <summary>A panel under a header; clicking the header's arrow collapses it to the header.</summary>
    public partial class RadCollapsiblePanel : RadControl
    {
        private const int HeaderHeight = 22;
        private RadCollapsiblePanelElement panelElement;
        private readonly RadScrollablePanel controlsContainer;
        private bool isExpanded = true;
        private int expandedHeight;

        public event EventHandler Expanded;
        public event EventHandler Collapsed;

        public RadCollapsiblePanel()
        {
            this.controlsContainer = new RadScrollablePanel();
            this.controlsContainer.Dock = DockStyle.Fill;
            this.Controls.Add(this.controlsContainer);
            this.Padding = new Padding(0, HeaderHeight, 0, 0);
            this.UpdateHeader();
        }

        protected override void CreateChildItems(RadElement parent)
        {
            this.panelElement = new RadCollapsiblePanelElement();
            parent.Children.Add(this.panelElement);
        }

        public RadCollapsiblePanelElement CollapsiblePanelElement
        {
            get { return this.panelElement; }
        }

        public RadScrollablePanel ControlsContainer
        {
            get { return this.controlsContainer; }
        }

        public ScrollablePanelContainer PanelContainer
        {
            get { return this.controlsContainer.PanelContainer; }
        }

        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set
            {
                if (value == this.isExpanded) return;
                this.isExpanded = value;
                if (!value) this.expandedHeight = this.Height;
                this.controlsContainer.Visible = value;
                // The height changes at once; Telerik animates expanding and collapsing by
                // default.
                this.Height = value ? Math.Max(this.expandedHeight, HeaderHeight) : HeaderHeight;
                this.UpdateHeader();
                EventHandler handler = value ? this.Expanded : this.Collapsed;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!this.isExpanded && (specified & BoundsSpecified.Height) != 0)
            {
                this.expandedHeight = height;
                height = HeaderHeight;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private void UpdateHeader()
        {
            // The header element's text is reset to an arrow glyph on each update, so text put on
            // it does not stay; Telerik draws the arrow as a button beside separate header text.
            this.panelElement.HeaderElement.Text = this.isExpanded ? "\u25B2" : "\u25BC";
            // Only Right is honoured: Center and every other value put the arrow at the left,
            // whereas Telerik centres the header for Center.
            this.panelElement.HeaderElement.TextAlignment = this.panelElement.HeaderElement.HorizontalHeaderAlignment == RadHorizontalAlignment.Right
                ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            this.panelElement.HeaderElement.MinSize = new Size(0, HeaderHeight);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight) this.IsExpanded = !this.IsExpanded;
        }

        protected override void UpdateElements()
        {
            this.UpdateHeader();
            this.panelElement.HeaderElement.Padding = new Padding(6, 0, 6, 0);
        }
    }

    /// <summary>The tab of a page in the page view.</summary>
    public partial class RadPageViewItem : LightVisualElement
    {
        internal RadPageViewPage Page;

        internal override void OnElementClick(MouseEventArgs e)
        {
            RadPageView owner = this.Page != null ? this.Page.Parent as RadPageView : null;
            if (owner != null) owner.SelectedPage = this.Page;
        }
    }

    public partial class RadPageViewPage : Panel
    {
        public RadPageViewPage()
        {
            this.Item = new RadPageViewItem { Page = this, TextAlignment = ContentAlignment.MiddleCenter, Padding = new Padding(8, 4, 8, 4) };
            this.Dock = DockStyle.Fill;
        }

        public RadPageViewItem Item { get; private set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Item.Text = this.Text;
        }
    }

    public partial class RadPageViewPageCollection : Collection<RadPageViewPage>
    {
        private readonly RadPageView owner;

        internal RadPageViewPageCollection(RadPageView owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Only insertion is handled: removing a page leaves its control and its tab in the view,
        /// while Telerik removes both.
        /// </summary>
        protected override void InsertItem(int index, RadPageViewPage item)
        {
            base.InsertItem(index, item);
            this.owner.Controls.Add(item);
            this.owner.StripElement.Children.Add(item.Item);
            if (this.owner.SelectedPage == null) this.owner.SelectedPage = item;
            else item.Visible = false;
        }
    }

    /// <summary>Pages under a strip of tabs; a tab shows its page. Hidden or collapsed tabs are not shown.</summary>
    public partial class RadPageView : RadControl
    {
        private const int StripHeight = 28;
        private RadPageViewPage selectedPage;
        internal Layouts.StackLayoutPanel StripElement;

        public event EventHandler SelectedPageChanged;

        public RadPageView()
        {
            this.Pages = new RadPageViewPageCollection(this);
            this.Padding = new Padding(0, StripHeight, 0, 0);
        }

        protected override void CreateChildItems(RadElement parent)
        {
            this.StripElement = new Layouts.StackLayoutPanel { Orientation = Orientation.Horizontal, StretchVertically = false, MinSize = new Size(0, StripHeight) };
            parent.Children.Add(this.StripElement);
        }

        public RadPageViewPageCollection Pages { get; private set; }

        public RadPageViewPage SelectedPage
        {
            get { return this.selectedPage; }
            set
            {
                // Any value is taken, even the current page or one not in Pages, and
                // SelectedPageChanged is raised each time; Telerik raises it only on a real change
                // and first raises a cancellable SelectedPageChanging.
                this.selectedPage = value;
                foreach (RadPageViewPage page in this.Pages) page.Visible = page == value;
                this.Invalidate();
                if (this.SelectedPageChanged != null) this.SelectedPageChanged(this, EventArgs.Empty);
            }
        }

        protected override bool ThemeFillsBackground
        {
            get { return true; }
        }

        protected override void UpdateElements()
        {
            Theme theme = ThemeResolutionService.GetTheme(this.ThemeName);
            foreach (RadPageViewPage page in this.Pages)
            {
                RadPageViewItem item = page.Item;
                item.DrawFill = page == this.selectedPage;
                item.BackColor = theme != null ? theme.AccentColor : Color.FromArgb(0, 153, 188);
                item.ForeColor = page == this.selectedPage ? Color.White : this.ForeColor;
            }
        }
    }

    public partial class RadTitleBarElement : RadElement { }

    public partial class RadFormElement : RadElement
    {
        public RadFormElement()
        {
            this.TitleBar = new RadTitleBarElement();
            this.Border = new BorderPrimitive();
            this.Children.Add(this.TitleBar);
            this.Children.Add(this.Border);
        }

        public RadTitleBarElement TitleBar { get; private set; }
        public BorderPrimitive Border { get; private set; }
    }

    /// <summary>Adds the form element and the theme: the form takes its background and text colours from it.</summary>
    public partial class RadForm
    {
        private string themeName = string.Empty;
        private RadFormElement formElement;

        public RadFormElement FormElement
        {
            get { return this.formElement ?? (this.formElement = new RadFormElement()); }
        }

        /// <summary>The shortcuts of the form's buttons are pressed here.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return ShortcutDispatcher.Dispatch(this, keyData) || base.ProcessCmdKey(ref msg, keyData);
        }

        public virtual string ThemeName
        {
            get { return this.themeName; }
            set
            {
                this.themeName = value ?? string.Empty;
                Theme theme = ThemeResolutionService.GetTheme(this.themeName);
                if (theme != null)
                {
                    this.BackColor = theme.BackColor;
                    this.ForeColor = theme.ForeColor;
                }
            }
        }
    }

    public partial class RadRibbonBarCaption : RadElement
    {
        public RadRibbonBarCaption()
        {
            this.SystemButtons = new RadElement();
            this.Children.Add(this.SystemButtons);
        }

        public RadElement SystemButtons { get; private set; }
        public bool CanManageOwnerForm { get; set; }
    }

    public partial class RadRibbonBarElement : RadElement
    {
        public RadRibbonBarElement()
        {
            this.Children.Add(new RadElement());
            this.RibbonCaption = new RadRibbonBarCaption();
            this.Children.Add(this.RibbonCaption);
        }

        public RadRibbonBarCaption RibbonCaption { get; private set; }
    }

    public partial class RadRibbonBar : RadControl
    {
        protected override void CreateChildItems(RadElement parent)
        {
            this.RibbonBarElement = new RadRibbonBarElement();
            parent.Children.Add(this.RibbonBarElement);
        }

        public RadRibbonBarElement RibbonBarElement { get; private set; }
    }

    /// <summary>A form with a ribbon bar docked at its top.</summary>
    public partial class RadRibbonForm : RadForm
    {
        public RadRibbonForm()
        {
            this.RibbonBar = new RadRibbonBar { Dock = DockStyle.Top, Height = 60 };
            this.Controls.Add(this.RibbonBar);
        }

        public RadRibbonBar RibbonBar { get; private set; }
    }

    /// <summary>
    /// A borderless form. Shown modally, it blocks only the forms of its own thread, as modal
    /// forms do on Windows: the forms of other threads that Mono's ShowDialog disables get enabled again.
    /// </summary>
    public partial class ShapedForm : Form
    {
        private readonly List<Form> enabledBefore;

        public ShapedForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.enabledBefore = Application.OpenForms.Cast<Form>().Where(f => f.Enabled).ToList();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            foreach (Form form in this.enabledBefore.Where(f => f.IsHandleCreated && f.InvokeRequired && !f.IsDisposed))
            {
                Form other = form;
                other.BeginInvoke(new MethodInvoker(() => other.Enabled = true));
            }
        }
    }

    public enum WaitingBarStyles { Indeterminate, Throbber, Dash, DotsSpinner }

    public partial class WaitingBarIndicatorElement : LightVisualElement { }

    /// <summary>Dots on a circle, one of them lit in turn, with the text in the middle.</summary>
    public partial class DotsSpinnerWaitingBarIndicatorElement : WaitingBarIndicatorElement
    {
        internal int Step;

        public DotsSpinnerWaitingBarIndicatorElement()
        {
            this.Radius = 30;
            this.ElementCount = 8;
            this.DotRadius = 4;
            this.TextAlignment = ContentAlignment.MiddleCenter;
        }

        public int Radius { get; set; }
        public int ElementCount { get; set; }
        public int DotRadius { get; set; }

        protected override void PaintElement(Graphics g)
        {
            base.PaintElement(g);
            Point c = new Point(this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Y + this.Bounds.Height / 2);
            for (int i = 0; i < this.ElementCount; i++)
            {
                double angle = 2 * Math.PI * i / this.ElementCount;
                int x = c.X + (int)(this.Radius * Math.Cos(angle)), y = c.Y + (int)(this.Radius * Math.Sin(angle));
                using (SolidBrush b = new SolidBrush(i == this.Step % this.ElementCount ? Color.FromArgb(0, 153, 188) : Color.LightGray))
                {
                    g.FillEllipse(b, x - this.DotRadius, y - this.DotRadius, 2 * this.DotRadius, 2 * this.DotRadius);
                }
            }
        }
    }

    /// <summary>A busy indicator that animates while waiting.</summary>
    public partial class RadWaitingBar : RadControl
    {
        private readonly Timer timer = new Timer();
        private WaitingBarStyles waitingStyle;

        public RadWaitingBar()
        {
            this.WaitingIndicators = new List<WaitingBarIndicatorElement>();
            this.WaitingSpeed = 100;
            this.timer.Tick += (s, e) =>
            {
                // Only the dots spinner moves on each tick; the other styles are repainted but
                // stay still, whereas Telerik animates every style.
                foreach (DotsSpinnerWaitingBarIndicatorElement d in this.WaitingIndicators.OfType<DotsSpinnerWaitingBarIndicatorElement>()) d.Step++;
                this.Invalidate();
            };
        }

        public List<WaitingBarIndicatorElement> WaitingIndicators { get; private set; }
        public int WaitingSpeed { get; set; }
        public bool IsWaiting { get; private set; }

        public WaitingBarStyles WaitingStyle
        {
            get { return this.waitingStyle; }
            set
            {
                this.waitingStyle = value;
                this.WaitingIndicators.Clear();
                this.RootElement.Children.Clear();
                // Every style but DotsSpinner gets the same plain indicator, which paints only as
                // a LightVisualElement, with no bar, dash or throbber shape as Telerik draws for
                // those styles.
                WaitingBarIndicatorElement indicator = value == WaitingBarStyles.DotsSpinner ? new DotsSpinnerWaitingBarIndicatorElement() : new WaitingBarIndicatorElement();
                this.WaitingIndicators.Add(indicator);
                this.RootElement.Children.Add(indicator);
            }
        }

        public void StartWaiting()
        {
            this.IsWaiting = true;
            this.timer.Interval = Math.Max(10, 1000 / Math.Max(1, this.WaitingSpeed / 10));
            this.timer.Start();
        }

        public void StopWaiting()
        {
            this.IsWaiting = false;
            this.timer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
