// Stand-in for the UI control library's list view (not served by any registry): items with text
// and icons in groups, as a list or as columns of icons. Only the members the example browser calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum ListViewType { ListView, IconsView, DetailsView }

    public enum ScrollState { AutoHide, AlwaysHide, AlwaysShow }

    public partial class ListViewDataItem
    {
        public ListViewDataItem() { }

        public ListViewDataItem(string text)
        {
            this.Text = text;
        }

        public string Text { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public ListViewDataItemGroup Group { get; set; }
    }

    public partial class ListViewDataItemGroup : ListViewDataItem
    {
        public ListViewDataItemGroup(string text) : base(text)
        {
            this.Expanded = true;
        }

        public bool Expanded { get; set; }
    }

    /// <summary>The painted element of one item.</summary>
    public partial class BaseListViewVisualItem : LightVisualElement
    {
        public ListViewDataItem Data { get; internal set; }
        internal RadListView Owner;

        internal override void OnElementClick(MouseEventArgs e)
        {
            this.Owner.OnVisualItemClick(this);
        }
    }

    public partial class SimpleListViewVisualItem : BaseListViewVisualItem { }

    public partial class IconListViewVisualItem : BaseListViewVisualItem { }

    /// <summary>The header of a group, with the toggle that collapses it.</summary>
    public partial class BaseListViewGroupVisualItem : BaseListViewVisualItem
    {
        public BaseListViewGroupVisualItem()
        {
            this.ToggleElement = new LightVisualElement { StretchHorizontally = false, Alignment = ContentAlignment.MiddleRight };
            this.Children.Add(this.ToggleElement);
        }

        public LightVisualElement ToggleElement { get; private set; }
    }

    public partial class ListViewItemEventArgs : EventArgs
    {
        public ListViewItemEventArgs(ListViewDataItem item)
        {
            this.Item = item;
        }

        public ListViewDataItem Item { get; private set; }
    }

    public partial class ListViewItemCancelEventArgs : CancelEventArgs
    {
        public ListViewItemCancelEventArgs(ListViewDataItem item)
        {
            this.Item = item;
        }

        public ListViewDataItem Item { get; private set; }
    }

    public partial class ListViewVisualItemEventArgs : EventArgs
    {
        public ListViewVisualItemEventArgs(BaseListViewVisualItem visualItem)
        {
            this.VisualItem = visualItem;
        }

        public BaseListViewVisualItem VisualItem { get; private set; }
    }

    public delegate void ListViewItemEventHandler(object sender, ListViewItemEventArgs e);

    public delegate void ListViewItemCancelEventHandler(object sender, ListViewItemCancelEventArgs e);

    public delegate void ListViewVisualItemEventHandler(object sender, ListViewVisualItemEventArgs e);

    public partial class SortDescriptor
    {
        public SortDescriptor(string propertyName, ListSortDirection direction)
        {
            this.PropertyName = propertyName;
            this.Direction = direction;
        }

        public string PropertyName { get; private set; }
        public ListSortDirection Direction { get; private set; }
    }

    public partial class SortDescriptorCollection : Collection<SortDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction)
        {
            this.Add(new SortDescriptor(propertyName, direction));
        }
    }

    /// <summary>The view part of the list: how items flow.</summary>
    public partial class BaseListViewElement : RadElement
    {
        public Orientation Orientation { get; set; }
    }

    public partial class RadListViewElement : RadElement
    {
        public RadListViewElement()
        {
            this.ShouldHandleMouseInput = false;
            this.ViewElement = new BaseListViewElement { ShouldHandleMouseInput = false, Orientation = Orientation.Vertical };
            this.Children.Add(this.ViewElement);
            this.DrawBorder = true;
        }

        public BaseListViewElement ViewElement { get; private set; }
        public bool DrawBorder { get; set; }
        public ScrollState HorizontalScrollState { get; set; }
        public ScrollState VerticalScrollState { get; set; }
        internal RadListView Owner;
        internal int Offset;
        internal int Extent;

        protected internal override IEnumerable<RadElement> VisualChildren
        {
            get { return this.ViewElement.Children; }
        }

        protected override void ArrangeChildren(Graphics g, Rectangle content)
        {
            this.Owner.ArrangeItems(g, content);
        }

        protected override void PaintElement(Graphics g)
        {
            if (this.BackColor.A > 0)
            {
                using (SolidBrush b = new SolidBrush(this.BackColor)) g.FillRectangle(b, this.Bounds);
            }
            if (this.DrawBorder)
            {
                g.DrawRectangle(Pens.Gray, this.Bounds.X, this.Bounds.Y, this.Bounds.Width - 1, this.Bounds.Height - 1);
            }
        }

        internal override void OnElementMouseWheel(MouseEventArgs e)
        {
            // Only the wheel scrolls here, 60 pixels per notch: no scroll bar is drawn and
            // HorizontalScrollState and VerticalScrollState are never read, unlike Telerik, which
            // shows scroll bars by these states.
            this.Offset = Math.Max(0, Math.Min(this.Extent, this.Offset - e.Delta / 120 * 60));
            this.Invalidate();
        }
    }

    /// <summary>
    /// Items in groups. ListView shows one row per item under each group header; IconsView with a
    /// horizontal orientation shows each group as columns of items. The wheel scrolls.
    /// </summary>
    public partial class RadListView : RadControl
    {
        /// <summary>
        /// Each data item gets a visual item of its own on first use, kept here for the life of the
        /// control; Telerik reuses a few visual items for the rows in view, so one visual item
        /// there shows different data in turn.
        /// </summary>
        private readonly Dictionary<ListViewDataItem, BaseListViewVisualItem> visualItems = new Dictionary<ListViewDataItem, BaseListViewVisualItem>();
        private RadListViewElement listViewElement;
        private ListViewDataItem selectedItem;
        private int updateCount;

        public event ListViewItemCancelEventHandler SelectedItemChanging;
        public event EventHandler SelectedItemChanged;
        public event ListViewItemEventHandler ItemMouseClick;
        public event ListViewVisualItemEventHandler VisualItemFormatting;

        public RadListView()
        {
            this.Items = new ObservableCollection<ListViewDataItem>();
            this.Groups = new ObservableCollection<ListViewDataItemGroup>();
            this.Items.CollectionChanged += (s, e) => this.Invalidate();
            this.Groups.CollectionChanged += (s, e) => this.Invalidate();
            this.SortDescriptors = new SortDescriptorCollection();
            this.ItemSize = new Size(200, 20);
            this.GroupItemSize = new Size(200, 20);
        }

        protected override void CreateChildItems(RadElement parent)
        {
            this.listViewElement = new RadListViewElement { Owner = this };
            parent.Children.Add(this.listViewElement);
        }

        public RadListViewElement ListViewElement
        {
            get { return this.listViewElement; }
        }

        public ObservableCollection<ListViewDataItem> Items { get; private set; }
        public ObservableCollection<ListViewDataItemGroup> Groups { get; private set; }
        public SortDescriptorCollection SortDescriptors { get; private set; }
        public ListViewType ViewType { get; set; }
        public Size ItemSize { get; set; }
        public Size GroupItemSize { get; set; }
        public bool ShowGroups { get; set; }
        public bool EnableGrouping { get; set; }
        public bool EnableCustomGrouping { get; set; }
        public bool EnableSorting { get; set; }
        public bool EnableKineticScrolling { get; set; }
        public bool HotTracking { get; set; }
        public bool AllowArbitraryItemWidth { get; set; }
        public bool FullRowSelect { get; set; }

        public ListViewDataItem CurrentItem { get; set; }

        public ListViewDataItem SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                if (value == this.selectedItem) return;
                ListViewItemCancelEventArgs args = new ListViewItemCancelEventArgs(value);
                if (this.SelectedItemChanging != null) this.SelectedItemChanging(this, args);
                if (args.Cancel) return;
                this.selectedItem = value;
                this.Invalidate();
                if (this.SelectedItemChanged != null) this.SelectedItemChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// BeginUpdate only counts here: changes to Items or Groups still repaint at once, while
        /// Telerik holds layout and painting until the last EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate()
        {
            this.updateCount = Math.Max(0, this.updateCount - 1);
            if (this.updateCount == 0) this.Invalidate();
        }

        protected override bool ThemeFillsBackground
        {
            get { return true; }
        }

        internal void OnVisualItemClick(BaseListViewVisualItem visualItem)
        {
            // A click on a group header does nothing here; in Telerik clicking the header expands
            // or collapses its group.
            if (visualItem is BaseListViewGroupVisualItem) return;
            this.SelectedItem = visualItem.Data;
            if (this.ItemMouseClick != null) this.ItemMouseClick(this, new ListViewItemEventArgs(visualItem.Data));
        }

        private BaseListViewVisualItem GetVisualItem(ListViewDataItem data)
        {
            BaseListViewVisualItem visual;
            if (!this.visualItems.TryGetValue(data, out visual))
            {
                visual = data is ListViewDataItemGroup ? new BaseListViewGroupVisualItem()
                    : this.ViewType == ListViewType.IconsView ? (BaseListViewVisualItem)new IconListViewVisualItem() : new SimpleListViewVisualItem();
                visual.Data = data;
                visual.Owner = this;
                this.visualItems[data] = visual;
            }
            visual.Text = data.Text;
            visual.Image = data.Image;
            visual.TextImageRelation = data.TextImageRelation;
            visual.ImageAlignment = data.ImageAlignment;
            if (!(data is ListViewDataItemGroup)) visual.TextAlignment = data.TextAlignment == 0 ? ContentAlignment.MiddleLeft : data.TextAlignment;
            return visual;
        }

        /// <summary>Group headers followed by their items (sorted when asked); items without a group come last.</summary>
        private List<ListViewDataItem> GetRows()
        {
            IEnumerable<ListViewDataItem> items = this.Items;
            if (this.EnableSorting)
            {
                // Values are read by property name and compared as text, ignoring case, so numbers
                // order as strings ("10" before "9"); Telerik compares the values themselves.
                foreach (SortDescriptor sort in this.SortDescriptors.Reverse())
                {
                    Func<ListViewDataItem, string> key = i => Convert.ToString(typeof(ListViewDataItem).GetProperty(sort.PropertyName).GetValue(i, null));
                    items = sort.Direction == ListSortDirection.Ascending ? items.OrderBy(key, StringComparer.CurrentCultureIgnoreCase) : items.OrderByDescending(key, StringComparer.CurrentCultureIgnoreCase);
                }
            }
            List<ListViewDataItem> all = items.ToList();
            List<ListViewDataItem> rows = new List<ListViewDataItem>();
            // Items are grouped by their Group whenever ShowGroups is set and Groups is not empty;
            // EnableGrouping and EnableCustomGrouping are never read, though Telerik needs both
            // set to group by Group.
            if (!this.ShowGroups || this.Groups.Count == 0) return all;
            foreach (ListViewDataItemGroup group in this.Groups)
            {
                List<ListViewDataItem> members = all.Where(i => i.Group == group).ToList();
                if (members.Count == 0) continue;
                rows.Add(group);
                this.OnFormatting(this.GetVisualItem(group));
                if (group.Expanded) rows.AddRange(members);
            }
            rows.AddRange(all.Where(i => i.Group == null || !this.Groups.Contains(i.Group)));
            return rows;
        }

        private void OnFormatting(BaseListViewVisualItem visual)
        {
            if (this.VisualItemFormatting != null) this.VisualItemFormatting(this, new ListViewVisualItemEventArgs(visual));
        }

        internal void ArrangeItems(Graphics g, Rectangle content)
        {
            BaseListViewElement view = this.listViewElement.ViewElement;
            view.Children.Clear();
            Theme theme = ThemeResolutionService.GetTheme(this.ThemeName);
            bool columns = this.ViewType == ListViewType.IconsView && view.Orientation == Orientation.Horizontal;
            int x = 0, y = 0, columnWidth = 0;
            foreach (ListViewDataItem data in this.GetRows())
            {
                BaseListViewVisualItem visual = this.GetVisualItem(data);
                bool header = data is ListViewDataItemGroup;
                // VisualItemFormatting is raised on every arrange for every row, in view or not,
                // where Telerik raises it only for the visual items in view.
                if (!header) this.OnFormatting(visual);
                visual.DrawFill = data == this.selectedItem;
                visual.BackColor = theme != null ? theme.AccentColor : Color.FromArgb(0, 153, 188);
                Size size = header ? this.GroupItemSize : this.ItemSize;
                if (columns)
                {
                    int width = this.AllowArbitraryItemWidth ? Math.Max(size.Width, visual.GetDesiredSize(g, int.MaxValue / 2).Width) : size.Width;
                    if (header && y > 0 || y + size.Height > content.Height && y > 0)
                    {
                        x += columnWidth + 10;
                        y = 0;
                        columnWidth = 0;
                    }
                    if (header) size.Height = Math.Max(size.Height, visual.GetDesiredSize(g, size.Width).Height);
                    columnWidth = Math.Max(columnWidth, header ? size.Width : width);
                    visual.Arrange(g, new Rectangle(content.X + x - this.listViewElement.Offset, content.Y + y, header ? size.Width : width, size.Height));
                    y += size.Height;
                }
                else if (this.ViewType == ListViewType.IconsView && !header)
                {
                    if (x > 0 && x + size.Width > content.Width)
                    {
                        x = 0;
                        y += size.Height;
                    }
                    visual.Arrange(g, new Rectangle(content.X + x, content.Y + y - this.listViewElement.Offset, size.Width, size.Height));
                    x += size.Width;
                    columnWidth = size.Height;
                }
                else
                {
                    // DetailsView also lands here and is laid out as one plain row per item, with
                    // none of the columns or cells Telerik shows in that view.
                    if (x > 0) { x = 0; y += columnWidth; }
                    visual.Arrange(g, new Rectangle(content.X, content.Y + y - this.listViewElement.Offset, content.Width, size.Height));
                    y += size.Height;
                }
                view.Children.Add(visual);
            }
            if (!columns && x > 0) y += columnWidth;
            this.listViewElement.Extent = Math.Max(0, columns ? x + columnWidth - content.Width : y - content.Height);
        }
    }
}
