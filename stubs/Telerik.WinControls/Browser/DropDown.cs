// Stand-in for the UI control library's drop-down list, its suggestions and the list control (not
// served by any registry), on plain Windows Forms. Only the members the example browser calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    public enum SuggestMode { None, StartsWith, Contains }

    public enum PopupAnimationTypes { None, Fade, Easing }

    public enum RadPopupCloseReason { Mouse, Keyboard, CloseCalled }

    public partial class RadPopupClosedEventArgs : EventArgs
    {
        public RadPopupClosedEventArgs(RadPopupCloseReason closeReason)
        {
            this.CloseReason = closeReason;
        }

        public RadPopupCloseReason CloseReason { get; private set; }
    }

    public delegate void RadPopupClosedEventHandler(object sender, RadPopupClosedEventArgs args);

    public partial class RadListDataItem
    {
        public RadListDataItem()
        {
            this.Enabled = true;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public RadListDataItem(string text) : this()
        {
            this.Text = text;
        }

        public RadListDataItem(string text, object value) : this(text)
        {
            this.Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; }
        public bool TextWrap { get; set; }
        public Image Image { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public ContentAlignment ImageAlignment { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }

    /// <summary>An item with a second, smaller line of text.</summary>
    public partial class DescriptionTextListDataItem : RadListDataItem
    {
        public DescriptionTextListDataItem() { }

        public DescriptionTextListDataItem(string text, string descriptionText, object value) : base(text, value)
        {
            this.DescriptionText = descriptionText;
        }

        public string DescriptionText { get; set; }
    }

    /// <summary>
    /// The items of a list with one selection. Filter, when set, hides the items it rejects.
    /// SelectedIndex indexes Items.
    /// </summary>
    public partial class RadListElement : RadElement
    {
        private int selectedIndex = -1;

        public event PositionChangingEventHandler SelectedIndexChanging;
        public event PositionChangedEventHandler SelectedIndexChanged;

        public RadListElement()
        {
            this.Items = new ObservableCollection<RadListDataItem>();
            this.Items.CollectionChanged += (s, e) =>
            {
                if (this.selectedIndex >= this.Items.Count) this.selectedIndex = -1;
                this.Invalidate();
            };
            this.ItemHeight = 22;
        }

        public ObservableCollection<RadListDataItem> Items { get; private set; }
        public int ItemHeight { get; set; }
        internal Predicate<RadListDataItem> Filter;

        internal List<RadListDataItem> VisibleItems
        {
            get { return this.Items.Where(i => this.Filter == null || this.Filter(i)).ToList(); }
        }

        /// <summary>
        /// Does nothing in this stub, so each change to Items repaints at once. In the library,
        /// updates are held back until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }

        public void EndUpdate()
        {
            this.Invalidate();
        }

        public int SelectedIndex
        {
            get { return this.selectedIndex; }
            set
            {
                if (value == this.selectedIndex || value >= this.Items.Count) return;
                PositionChangingCancelEventArgs changing = new PositionChangingCancelEventArgs(value);
                if (this.SelectedIndexChanging != null) this.SelectedIndexChanging(this, changing);
                if (changing.Cancel) return;
                this.selectedIndex = value;
                this.Invalidate();
                if (this.SelectedIndexChanged != null) this.SelectedIndexChanged(this, new PositionChangedEventArgs(value));
            }
        }

        public RadListDataItem SelectedItem
        {
            get { return this.selectedIndex >= 0 && this.selectedIndex < this.Items.Count ? this.Items[this.selectedIndex] : null; }
            set { this.SelectedIndex = value == null ? -1 : this.Items.IndexOf(value); }
        }

        /// <summary>Moves the selection to the next or previous shown item.</summary>
        internal void MoveSelection(int step)
        {
            List<RadListDataItem> visible = this.VisibleItems;
            if (visible.Count == 0) return;
            int at = visible.IndexOf(this.SelectedItem) + step;
            this.SelectedItem = visible[Math.Max(0, Math.Min(visible.Count - 1, at))];
        }

        /// <summary>Paints the shown items from the top of the rectangle, the selected one highlighted.</summary>
        internal void PaintItems(Graphics g, Rectangle bounds, Font font, Color fore, Color accent, int firstIndex)
        {
            int y = bounds.Y;
            List<RadListDataItem> visible = this.VisibleItems;
            for (int i = firstIndex; i < visible.Count && y < bounds.Bottom; i++)
            {
                RadListDataItem item = visible[i];
                Rectangle r = new Rectangle(bounds.X, y, bounds.Width, this.ItemHeight);
                bool selected = item == this.SelectedItem;
                if (selected) using (SolidBrush b = new SolidBrush(accent)) g.FillRectangle(b, r);
                Color color = !item.Enabled ? Color.Gray : selected ? Color.White : fore;
                Rectangle text = Rectangle.Inflate(r, -6, 0);
                if (item.Image != null)
                {
                    Rectangle img = new Rectangle(text.Right - item.Image.Width, r.Y + (r.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
                    if (item.TextImageRelation != TextImageRelation.TextBeforeImage) { img.X = text.X; text.X += img.Width + 4; }
                    text.Width -= img.Width + 4;
                    g.DrawImage(item.Image, img);
                }
                DescriptionTextListDataItem described = item as DescriptionTextListDataItem;
                if (described != null)
                {
                    using (Font bold = new Font(font, FontStyle.Bold))
                    {
                        TextRenderer.DrawText(g, item.Text, bold, new Rectangle(text.X, r.Y + 2, text.Width, r.Height / 2), color, TextFormatFlags.Left | TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                    }
                    TextRenderer.DrawText(g, described.DescriptionText, font, new Rectangle(text.X, r.Y + r.Height / 2, text.Width, r.Height / 2), color, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
                else
                {
                    TextRenderer.DrawText(g, item.Text, font, text, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
                y += this.ItemHeight;
            }
        }
    }

    /// <summary>
    /// The pop-up list under a drop-down: shown over the owner's form, it never takes the focus
    /// from the text box. A click on an item closes it (reason Mouse), then selects the item.
    /// </summary>
    public partial class DropDownPopupForm : Control
    {
        private const int MaxShown = 8;
        private readonly RadDropDownListElement owner;
        private int first;

        internal DropDownPopupForm(RadDropDownListElement owner)
        {
            this.owner = owner;
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.White;
            this.Visible = false;
        }

        /// <summary>
        /// Only stored here, and the pop-up always appears at once. The library plays the chosen
        /// fade or easing animation.
        /// </summary>
        public PopupAnimationTypes AnimationType { get; set; }

        public bool IsOpen
        {
            get { return this.Visible && this.Parent != null; }
        }

        /// <summary>Opens under the given control, as wide as it, tall enough for up to eight items.</summary>
        internal void ShowUnder(Control anchor)
        {
            Form form = anchor.FindForm();
            if (form == null) return;
            if (this.Parent != form) form.Controls.Add(this);
            int count = Math.Max(1, Math.Min(MaxShown, this.owner.ListElement.VisibleItems.Count));
            Point at = form.PointToClient(anchor.Parent.PointToScreen(new Point(anchor.Left, anchor.Bottom)));
            int width = Math.Max(anchor.Width, 260);
            this.Bounds = new Rectangle(Math.Min(at.X, form.ClientSize.Width - width), at.Y, width, count * this.owner.ListElement.ItemHeight + 2);
            this.first = 0;
            this.Visible = true;
            this.BringToFront();
            this.Invalidate();
        }

        internal void Close(RadPopupCloseReason reason)
        {
            if (!this.IsOpen) return;
            this.Visible = false;
            this.owner.OnPopupClosed(new RadPopupClosedEventArgs(reason));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color fore = this.owner.ForeColor.IsEmpty ? Color.Black : this.owner.ForeColor;
            e.Graphics.Clear(this.BackColor);
            this.owner.ListElement.PaintItems(e.Graphics, new Rectangle(1, 1, this.Width - 2, this.Height - 2), this.owner.Font, Color.Black, Color.FromArgb(0, 153, 188), this.first);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, this.Width - 1, this.Height - 1);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int max = Math.Max(0, this.owner.ListElement.VisibleItems.Count - MaxShown);
            this.first = Math.Max(0, Math.Min(max, this.first - Math.Sign(e.Delta)));
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = this.first + (e.Y - 1) / this.owner.ListElement.ItemHeight;
            List<RadListDataItem> visible = this.owner.ListElement.VisibleItems;
            if (index < 0 || index >= visible.Count || !visible[index].Enabled) return;
            this.Close(RadPopupCloseReason.Mouse);
            this.owner.ListElement.SelectedItem = visible[index];
        }
    }

    /// <summary>Suggests the owner's items that match the typed text, in a pop-up under it.</summary>
    public partial class AutoCompleteSuggestHelper
    {
        public AutoCompleteSuggestHelper(RadDropDownListElement owner)
        {
            this.Owner = owner;
            this.DropDownList = new RadDropDownListElement();
            this.DropDownList.ListElement.Filter = item => this.DefaultFilter(item);
            this.SuggestMode = SuggestMode.StartsWith;
            this.StringComparison = StringComparison.InvariantCultureIgnoreCase;
            this.Filter = string.Empty;
        }

        public RadDropDownListElement Owner { get; private set; }
        public RadDropDownListElement DropDownList { get; private set; }
        public SuggestMode SuggestMode { get; set; }
        public StringComparison StringComparison { get; set; }
        public string Filter { get; private set; }

        /// <summary>Fills the suggestion list from the owner's items.</summary>
        protected virtual void SyncItemsCore()
        {
            this.DropDownList.ListElement.Items.Clear();
            foreach (RadListDataItem item in this.Owner.Items)
            {
                this.DropDownList.ListElement.Items.Add(new RadListDataItem(item.Text, item.Value) { Tag = item });
            }
        }

        protected virtual bool DefaultFilter(RadListDataItem item)
        {
            if (string.IsNullOrEmpty(this.Filter) || item.Text == null) return false;
            return this.SuggestMode == SuggestMode.Contains
                ? item.Text.IndexOf(this.Filter, this.StringComparison) >= 0
                : item.Text.StartsWith(this.Filter, this.StringComparison);
        }

        /// <summary>Shows the items that match the text, or closes the pop-up when none does.</summary>
        public void AutoComplete(string text)
        {
            this.Filter = text ?? string.Empty;
            this.SyncItemsCore();
            Control anchor = this.Owner.Anchor;
            if (this.Filter.Length == 0 || this.DropDownList.ListElement.VisibleItems.Count == 0 || anchor == null)
            {
                this.DropDownList.Popup.Close(RadPopupCloseReason.CloseCalled);
                return;
            }
            this.DropDownList.Popup.ShowUnder(anchor);
        }
    }

    /// <summary>The text box part of a drop-down: raises the key presses of the hosted box.</summary>
    public partial class RadDropDownTextBoxElement : RadElement
    {
        public event KeyEventHandler KeyDown;

        internal void OnKeyDown(KeyEventArgs e)
        {
            if (this.KeyDown != null) this.KeyDown(this, e);
        }
    }

    /// <summary>
    /// The drop-down's element: text box, arrow, list and pop-up. On a RadDropDownList its items
    /// and font are the box's; the suggestion list's element has its own items.
    /// </summary>
    public partial class RadDropDownListElement : LightVisualElement
    {
        private readonly RadDropDownTextBoxElement textBox = new RadDropDownTextBoxElement();
        private readonly LightVisualElement arrowButton = new LightVisualElement();
        private readonly RadListElement listElement = new RadListElement();
        private DropDownPopupForm popup;

        public event KeyEventHandler KeyDown;
        public event RadPopupClosedEventHandler PopupClosed;

        /// <summary>The element of a suggestion list, which has no box of its own.</summary>
        public RadDropDownListElement() : this(null)
        {
            this.Children.Add(new LightVisualElement());
        }

        public RadDropDownTextBoxElement TextBox
        {
            get { return this.textBox; }
        }

        public LightVisualElement ArrowButton
        {
            get { return this.arrowButton; }
        }

        public RadListElement ListElement
        {
            get { return this.listElement; }
        }

        public DropDownPopupForm Popup
        {
            get { return this.popup ?? (this.popup = new DropDownPopupForm(this)); }
        }

        public AutoCompleteSuggestHelper AutoCompleteSuggest { get; set; }

        /// <summary>The control the pop-up opens under.</summary>
        internal Control Anchor
        {
            get { return this.comboBox; }
        }

        public System.Collections.IList Items
        {
            get { return this.comboBox != null ? (System.Collections.IList)this.comboBox.Items : this.listElement.Items; }
        }

        public override Font Font
        {
            get { return this.comboBox != null ? this.comboBox.Font : base.Font; }
            set { if (this.comboBox != null) this.comboBox.Font = value; else base.Font = value; }
        }

        public int ItemHeight
        {
            get { return this.listElement.ItemHeight; }
            set { this.listElement.ItemHeight = value; }
        }

        internal void OnKeyDown(KeyEventArgs e)
        {
            if (this.KeyDown != null) this.KeyDown(this, e);
        }

        internal void OnPopupClosed(RadPopupClosedEventArgs e)
        {
            if (this.PopupClosed != null) this.PopupClosed(this, e);
        }
    }

    /// <summary>
    /// Adds the drop-down element, the theme and suggestions: with an AutoCompleteMode the box
    /// takes typing, and the suggestion helper lists the items that match; Up/Down move through
    /// the open list, Escape closes it, other keys reach the text box element's KeyDown.
    /// </summary>
    public partial class RadDropDownList : IThemedControl, ISupportInitialize
    {
        private RadDropDownListElement element;
        private AutoCompleteMode autoCompleteMode;
        private string themeName = string.Empty;

        public RadDropDownListElement DropDownListElement
        {
            get { return this.element ?? (this.element = new RadDropDownListElement(this)); }
        }

        /// <summary>
        /// The index is ignored in this stub, so every index gives the drop-down element. In the
        /// library it picks the root element's child at that index, where 0 is that element.
        /// </summary>
        public RadElement GetChildAt(int index)
        {
            return this.DropDownListElement;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>
        /// In this stub, setting the mode also switches DropDownStyle: None gives a fixed list, and
        /// any other mode gives a box that takes typing. In the library, DropDownStyle is its own
        /// property that AutoCompleteMode leaves alone.
        /// </summary>
        public new AutoCompleteMode AutoCompleteMode
        {
            get { return this.autoCompleteMode; }
            set
            {
                this.autoCompleteMode = value;
                this.DropDownStyle = value == AutoCompleteMode.None ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        /// <summary>
        /// Only stored here and never drawn. The library shows this text in the box while it is
        /// empty.
        /// </summary>
        public string NullText { get; set; }

        public string ThemeName
        {
            get { return this.themeName; }
            set
            {
                this.themeName = value ?? string.Empty;
                Theme theme = ThemeResolutionService.GetTheme(this.themeName);
                if (theme == null) return;
                this.BackColor = theme.BackColor;
                this.ForeColor = theme.ForeColor;
            }
        }

        private DropDownPopupForm SuggestPopup
        {
            get
            {
                AutoCompleteSuggestHelper helper = this.DropDownListElement.AutoCompleteSuggest;
                return helper != null && helper.DropDownList.Popup.IsOpen ? helper.DropDownList.Popup : null;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            AutoCompleteSuggestHelper helper = this.DropDownListElement.AutoCompleteSuggest;
            if (helper == null || this.autoCompleteMode == AutoCompleteMode.None) return;
            if (this.Focused || this.Text.Length == 0) helper.AutoComplete(this.Focused ? this.Text : string.Empty);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            DropDownPopupForm popup = this.SuggestPopup;
            if (popup != null && (keyData == Keys.Down || keyData == Keys.Up))
            {
                this.DropDownListElement.AutoCompleteSuggest.DropDownList.ListElement.MoveSelection(keyData == Keys.Down ? 1 : -1);
                popup.Invalidate();
                return true;
            }
            if (popup != null && keyData == Keys.Escape)
            {
                popup.Close(RadPopupCloseReason.Keyboard);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            DropDownPopupForm popup = this.SuggestPopup;
            this.DropDownListElement.TextBox.OnKeyDown(e);
            if (popup != null && e.KeyCode == Keys.Return) popup.Close(RadPopupCloseReason.Keyboard);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            DropDownPopupForm popup = this.SuggestPopup;
            if (popup != null) popup.Close(RadPopupCloseReason.CloseCalled);
        }
    }

    /// <summary>A list of items with images; a click selects, and SelectedIndexChanging may refuse.</summary>
    public partial class RadListControl : RadControl
    {
        private RadListElement listElement;

        protected override void CreateChildItems(RadElement parent)
        {
            this.listElement = new RadListElement { ShouldHandleMouseInput = false };
            parent.Children.Add(this.listElement);
        }

        public RadListElement ListElement
        {
            get { return this.listElement; }
        }

        public event PositionChangingEventHandler SelectedIndexChanging
        {
            add { this.listElement.SelectedIndexChanging += value; }
            remove { this.listElement.SelectedIndexChanging -= value; }
        }

        public event PositionChangedEventHandler SelectedIndexChanged
        {
            add { this.listElement.SelectedIndexChanged += value; }
            remove { this.listElement.SelectedIndexChanged -= value; }
        }

        public ObservableCollection<RadListDataItem> Items
        {
            get { return this.listElement.Items; }
        }

        public RadListDataItem SelectedItem
        {
            get { return this.listElement.SelectedItem; }
            set { this.listElement.SelectedItem = value; this.Invalidate(); }
        }

        public int SelectedIndex
        {
            get { return this.listElement.SelectedIndex; }
            set { this.listElement.SelectedIndex = value; this.Invalidate(); }
        }

        public int ItemHeight
        {
            get { return this.listElement.ItemHeight; }
            set { this.listElement.ItemHeight = value; }
        }

        protected override bool ThemeFillsBackground
        {
            get { return true; }
        }

        private int topIndex;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Theme theme = ThemeResolutionService.GetTheme(this.ThemeName);
            this.listElement.PaintItems(e.Graphics, this.ClientRectangle, this.Font, this.ForeColor, theme != null ? theme.AccentColor : Color.FromArgb(0, 153, 188), this.topIndex);
        }

        /// <summary>The wheel scrolls the items that do not fit.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // No scroll bar is drawn in this stub, so the wheel is the only way to reach items
            // below the visible ones. The library's list shows a scroll bar when items overflow.
            int hidden = Math.Max(0, this.Items.Count - this.ClientSize.Height / this.listElement.ItemHeight);
            this.topIndex = Math.Max(0, Math.Min(hidden, this.topIndex - Math.Sign(e.Delta) * 3));
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = this.topIndex + e.Y / this.listElement.ItemHeight;
            if (index < this.Items.Count && this.Items[index].Enabled) this.SelectedIndex = index;
        }
    }
}
