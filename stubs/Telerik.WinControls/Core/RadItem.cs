// Stand-in for the UI control library's (Telerik.WinControls namespaces) element classes (RadElement, RadItem, RadItemCollection):
// an item is shown by its host strip or menu through a plain Windows Forms ToolStripItem.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public partial class RadElement
    {
        public string Name { get; set; }
    }

    public partial class RadItem : RadElement
    {
        private ToolStripItem toolStripItem;
        private string text = string.Empty;

        public event EventHandler Click;

        public virtual string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                if (toolStripItem != null)
                    toolStripItem.Text = text;
            }
        }

        /// <summary>The Windows Forms item that shows this item; made on first use.</summary>
        public ToolStripItem ToolStripItem
        {
            get
            {
                if (toolStripItem == null)
                {
                    toolStripItem = CreateToolStripItem();
                    toolStripItem.Text = text;
                    toolStripItem.Click += (s, e) => OnClick(e);
                }
                return toolStripItem;
            }
        }

        protected virtual ToolStripItem CreateToolStripItem()
        {
            return new ToolStripLabel();
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }
    }

    /// <summary>Items of a strip or menu; each change is mirrored into the host's ToolStripItems.</summary>
    public partial class RadItemCollection : Collection<RadItem>
    {
        private readonly ToolStripItemCollection target;

        public RadItemCollection()
        {
        }

        public RadItemCollection(ToolStripItemCollection target)
        {
            this.target = target;
        }

        public void AddRange(params RadItem[] items)
        {
            foreach (RadItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            target?.Insert(index, item.ToolStripItem);
        }

        protected override void SetItem(int index, RadItem item)
        {
            target?.Remove(this[index].ToolStripItem);
            base.SetItem(index, item);
            target?.Insert(index, item.ToolStripItem);
        }

        protected override void RemoveItem(int index)
        {
            target?.Remove(this[index].ToolStripItem);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (RadItem item in this)
                target?.Remove(item.ToolStripItem);
            base.ClearItems();
        }
    }

    /// <summary>The root element of a form: its shape flag.</summary>
    public partial class RootRadElement : RadElement
    {
        public bool ApplyShapeToControl { get; set; }
    }
}
