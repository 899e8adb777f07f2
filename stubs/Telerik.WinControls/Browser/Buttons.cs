// Stand-in for the UI control library's buttons, labels and menu items (not served by any
// registry), extending the plain Windows Forms controls of Core/ with the members the example
// browser (Telerik.QuickStart.WinControls and its spy window) calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.TextPrimitiveUtils;

namespace Telerik.WinControls.UI
{
    /// <summary>The text part of a button: its font is the button's font.</summary>
    public partial class ButtonTextElement : LightVisualElement
    {
        internal Control Owner;

        public override Font Font
        {
            get { return this.Owner != null ? this.Owner.Font : base.Font; }
            set { if (this.Owner != null) this.Owner.Font = value; else base.Font = value; }
        }
    }

    /// <summary>The face of a button: text, fill and border (hiding both makes the button flat), and its shortcuts.</summary>
    public partial class RadButtonElement : IShortcutProvider
    {
        private RadButtonBase owner;

        public RadButtonElement()
        {
            this.ButtonFillElement = new FillPrimitive();
            this.BorderElement = new BorderPrimitive();
            this.TextElement = new ButtonTextElement();
            this.Shortcuts = new RadShortcutCollection(this);
        }

        public FillPrimitive ButtonFillElement { get; private set; }
        public BorderPrimitive BorderElement { get; private set; }
        public ButtonTextElement TextElement { get; private set; }
        public RadShortcutCollection Shortcuts { get; private set; }

        internal RadButtonBase Owner
        {
            get { return this.owner; }
            set
            {
                this.owner = value;
                this.TextElement.Owner = value;
                this.ButtonFillElement.VisibilityChanged += (s, e) => value.ApplyLook();
                this.BorderElement.VisibilityChanged += (s, e) => value.ApplyLook();
            }
        }

        public override Font Font
        {
            get { return this.owner != null ? this.owner.Font : base.Font; }
            set { if (this.owner != null) this.owner.Font = value; else base.Font = value; }
        }

        internal override Control ShortcutOwner
        {
            get { return this.owner; }
        }

        /// <summary>True when one of the shortcuts matches and the owning button can be clicked.</summary>
        public bool CanHandleShortcut(ShortcutEventArgs e)
        {
            return this.owner != null && this.owner.Enabled && this.owner.Visible && this.Shortcuts.Any(s => s.IsMatch(e.KeyData));
        }

        void IShortcutProvider.OnShortcut(ShortcutEventArgs e)
        {
            if (this.CanHandleShortcut(e))
            {
                this.PerformClick();
                e.Handled = true;
            }
        }
    }

    /// <summary>Controls that follow a theme given by name.</summary>
    internal interface IThemedControl
    {
        string ThemeName { get; set; }
    }

    /// <summary>
    /// A button with a button element. The library's glyph code points show as plain symbols;
    /// the theme colours it unless the program set colours itself.
    /// </summary>
    public partial class RadButtonBase : Button, IThemedControl, ISupportInitialize
    {
        private readonly RadButtonElement buttonElement;
        private RootRadElement rootElement;
        private string themeName = string.Empty;
        private bool explicitBack;
        private bool explicitFore;

        public RadButtonBase()
        {
            this.buttonElement = this.CreateButtonElement();
            this.buttonElement.Owner = this;
            this.buttonElement.Click += (s, e) => this.OnClick(e);
            this.UseVisualStyleBackColor = false;
            this.ApplyLook();
        }

        protected virtual RadButtonElement CreateButtonElement()
        {
            return new RadButtonElement();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public RadButtonElement ButtonElement
        {
            get { return this.buttonElement; }
        }

        public RootRadElement RootElement
        {
            get { return this.rootElement ?? (this.rootElement = new RootRadElement()); }
        }

        public bool Focusable
        {
            get { return this.GetStyle(ControlStyles.Selectable); }
            set { this.SetStyle(ControlStyles.Selectable, value); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = ThemeResolutionService.GlyphText(value); }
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
            set { this.themeName = value ?? string.Empty; this.ApplyLook(); }
        }

        protected virtual bool IsPressedLook
        {
            get { return false; }
        }

        /// <summary>Flat with the theme's colours; the accent colour while pressed.</summary>
        internal void ApplyLook()
        {
            Theme theme = ThemeResolutionService.GetTheme(this.themeName);
            bool dark = theme != null && theme.IsDark;
            bool plain = this.buttonElement.ButtonFillElement.Visibility != ElementVisibility.Visible;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = this.buttonElement.BorderElement.Visibility == ElementVisibility.Visible ? 1 : 0;
            this.FlatAppearance.BorderColor = dark ? Color.FromArgb(90, 90, 90) : Color.FromArgb(200, 200, 200);
            if (!this.explicitBack)
            {
                base.BackColor = this.IsPressedLook ? (theme != null ? theme.AccentColor : Color.FromArgb(0, 153, 188))
                    : plain ? Color.Transparent : dark ? Color.FromArgb(62, 62, 66) : Color.FromArgb(240, 241, 242);
            }
            if (!this.explicitFore)
            {
                base.ForeColor = this.IsPressedLook ? Color.White : theme != null ? theme.ForeColor : SystemColors.ControlText;
            }
        }
    }

    public delegate void StateChangingEventHandler(object sender, StateChangingEventArgs args);

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public partial class StateChangingEventArgs : CancelEventArgs
    {
        public StateChangingEventArgs(ToggleState oldValue, ToggleState newValue, bool cancel) : base(cancel)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public ToggleState OldValue { get; private set; }
        public ToggleState NewValue { get; private set; }
    }

    public partial class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState state)
        {
            this.ToggleState = state;
        }

        public ToggleState ToggleState { get; private set; }
    }

    /// <summary>A button that stays pressed: Click comes first, then the state flips unless a handler cancels it.</summary>
    public partial class RadToggleButton : RadButtonBase
    {
        private ToggleState toggleState;

        public event StateChangingEventHandler ToggleStateChanging;
        public event StateChangedEventHandler ToggleStateChanged;

        public ToggleState ToggleState
        {
            get { return this.toggleState; }
            set
            {
                if (value == this.toggleState) return;
                StateChangingEventArgs args = new StateChangingEventArgs(this.toggleState, value, false);
                if (this.ToggleStateChanging != null) this.ToggleStateChanging(this, args);
                if (args.Cancel) return;
                this.toggleState = value;
                this.ApplyLook();
                if (this.ToggleStateChanged != null) this.ToggleStateChanged(this, new StateChangedEventArgs(value));
            }
        }

        public CheckState CheckState
        {
            get { return (CheckState)(int)this.toggleState; }
            set { this.ToggleState = (ToggleState)(int)value; }
        }

        public bool IsChecked
        {
            get { return this.toggleState == ToggleState.On; }
            set { this.ToggleState = value ? ToggleState.On : ToggleState.Off; }
        }

        protected override bool IsPressedLook
        {
            get { return this.IsChecked; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.ToggleState = this.IsChecked ? ToggleState.Off : ToggleState.On;
        }
    }

    /// <summary>A button that raises ButtonClick on press and again every 100 ms while held.</summary>
    public partial class RadRepeatButton : RadButtonBase
    {
        private readonly Timer timer = new Timer();

        public event EventHandler ButtonClick;

        public RadRepeatButton()
        {
            this.timer.Tick += (s, e) => { this.timer.Interval = 100; this.OnButtonClick(); };
        }

        private void OnButtonClick()
        {
            if (this.ButtonClick != null) this.ButtonClick(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            this.OnButtonClick();
            this.timer.Interval = 400;
            this.timer.Start();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.timer.Stop();
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.timer.Stop();
            base.OnMouseLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.timer.Dispose();
            base.Dispose(disposing);
        }
    }

    public partial class RadMenuItem
    {
        public RadMenuItem()
        {
        }

        public RadMenuItem(string text)
        {
            this.Text = text;
        }
    }

    /// <summary>A button that opens a menu of its items under itself.</summary>
    public partial class RadDropDownButton : RadButtonBase
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public RadDropDownButton()
        {
            this.Items = new RadItemCollection(this.menu.Items);
            this.TextAlign = ContentAlignment.MiddleLeft;
        }

        public RadItemCollection Items { get; private set; }

        /// <summary>
        /// Any click on the button opens the menu. RadSplitButton adds nothing, so this holds for
        /// it too. In the library, a split button's main part raises Click without opening the
        /// menu, and only its arrow opens it.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.menu.Show(this, new Point(0, this.Height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, "\u25BE", this.Font, new Rectangle(this.Width - 18, 0, 16, this.Height), this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.menu.Dispose();
            base.Dispose(disposing);
        }
    }

    public partial class RadSplitButton : RadDropDownButton
    {
    }

    /// <summary>The element of a label: its text is the label's, its image layout and border drawn by the label.</summary>
    public partial class RadLabelElement
    {
        private ImagePrimitive labelImage;
        private BorderPrimitive labelBorder;
        internal RadLabel Owner;

        public ImagePrimitive LabelImage
        {
            get { return this.labelImage ?? (this.labelImage = new ImagePrimitive()); }
        }

        public BorderPrimitive LabelBorder
        {
            get { return this.labelBorder ?? (this.labelBorder = new BorderPrimitive { Visibility = ElementVisibility.Collapsed }); }
        }

        public override string Text
        {
            get { return this.Owner != null ? this.Owner.Text : base.Text; }
            set { if (this.Owner != null) this.Owner.Text = value; else base.Text = value; }
        }
    }

    /// <summary>
    /// Adds the label element, the theme, stretched images and HTML-like text (text that starts
    /// with &lt;html&gt; shows without its tags, wrapped within MaximumSize.Width).
    /// </summary>
    public partial class RadLabel : IThemedControl
    {
        private RadLabelElement labelElement;
        private string themeName = string.Empty;
        private bool explicitFore;

        public RadLabelElement LabelElement
        {
            get { return this.labelElement ?? (this.labelElement = new RadLabelElement { Owner = this }); }
        }

        /// <summary>
        /// The index is ignored in this stub, so every index gives the label element. In the
        /// library the call picks the root element's child at that index, where 0 is the label
        /// element.
        /// </summary>
        public RadElement GetChildAt(int index)
        {
            return this.LabelElement;
        }

        public ContentAlignment TextAlignment
        {
            get { return this.TextAlign; }
            set { this.TextAlign = value; }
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
                if (theme != null && !this.explicitFore) base.ForeColor = theme.ForeColor;
            }
        }

        private bool IsHtml
        {
            get { return this.Text.StartsWith("<html>", StringComparison.OrdinalIgnoreCase); }
        }

        private TextFormatFlags HtmlFlags
        {
            get { return TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix; }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!this.IsHtml) return base.GetPreferredSize(proposedSize);
            int width = this.MaximumSize.Width > 0 ? this.MaximumSize.Width - this.Padding.Horizontal : int.MaxValue / 2;
            // Tags are stripped here, so the text is measured and drawn unformatted. The library
            // renders its HTML-like markup, such as bold, colour and size.
            Size size = TextRenderer.MeasureText(TinyHTMLParsers.StripTags(this.Text), this.Font, new Size(width, int.MaxValue), this.HtmlFlags);
            return new Size(size.Width + this.Padding.Horizontal, size.Height + this.Padding.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Image != null && this.labelElement != null && this.LabelImage.ImageLayout == ImageLayout.Stretch)
            {
                e.Graphics.DrawImage(this.Image, new Rectangle(this.Padding.Left, this.Padding.Top, this.Width - this.Padding.Horizontal, this.Height - this.Padding.Vertical));
                return;
            }
            if (!this.IsHtml)
            {
                base.OnPaint(e);
                return;
            }
            Rectangle r = new Rectangle(this.Padding.Left, this.Padding.Top, this.Width - this.Padding.Horizontal, this.Height - this.Padding.Vertical);
            TextRenderer.DrawText(e.Graphics, TinyHTMLParsers.StripTags(this.Text), this.Font, r, this.ForeColor, this.HtmlFlags);
        }

        private ImagePrimitive LabelImage
        {
            get { return this.LabelElement.LabelImage; }
        }
    }

    /// <summary>A thin line across the control.</summary>
    public partial class RadSeparator : RadControl
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen p = new Pen(Color.FromArgb(128, this.ForeColor)))
            {
                if (this.Width >= this.Height) e.Graphics.DrawLine(p, 0, this.Height / 2, this.Width, this.Height / 2);
                else e.Graphics.DrawLine(p, this.Width / 2, 0, this.Width / 2, this.Height);
            }
        }
    }
}
