// Stand-in for the UI control library's (Telerik.WinControls namespaces) menus and status strip: RadApplicationMenu is a MenuStrip
// with one drop-down, RadContextMenu a ContextMenuStrip, RadStatusStrip a StatusStrip; their items
// (menu, combo, label, button, separator) are shown through plain ToolStripItems.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadMenuItem : RadItem
    {
        private RadItemCollection items;

        public RadItemCollection Items
        {
            get { return items ?? (items = new RadItemCollection(((ToolStripMenuItem)ToolStripItem).DropDownItems)); }
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripMenuItem();
        }
    }

    public partial class RadMenuButtonItem : RadItem
    {
        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripMenuItem();
        }
    }

    /// <summary>A drop-down list inside a menu; GotFocus and MouseLeave come from its box. Mono gives
    /// a box inside a menu no focus, so opening its list counts as focusing it.</summary>
    public partial class RadMenuComboItem : RadItem
    {
        private RadDropDownListElement comboBoxElement;

        public event EventHandler GotFocus;
        public event EventHandler MouseLeave;

        private ToolStripComboBox Box
        {
            get { return (ToolStripComboBox)ToolStripItem; }
        }

        public ComboBox.ObjectCollection Items
        {
            get { return Box.Items; }
        }

        public override string Text
        {
            get { return Box.Text; }
            set { Box.Text = value; }
        }

        public RadDropDownListElement ComboBoxElement
        {
            get { return comboBoxElement ?? (comboBoxElement = new RadDropDownListElement(Box.ComboBox)); }
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            ToolStripComboBox box = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            box.GotFocus += (s, e) => GotFocus?.Invoke(this, e);
            box.DropDown += (s, e) => GotFocus?.Invoke(this, e);
            box.MouseLeave += (s, e) => MouseLeave?.Invoke(this, e);
            return box;
        }
    }

    public partial class RadLabelElement : RadItem
    {
        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripStatusLabel();
        }
    }

    public partial class RadButtonElement : RadItem
    {
        public Image Image
        {
            get { return ToolStripItem.Image; }
            set { ToolStripItem.Image = value; }
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripButton();
        }
    }

    public partial class CommandBarSeparator : RadItem
    {
        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripSeparator();
        }
    }

    public partial class CommandBarRowElement : RadItem
    {
    }

    public partial class RadStatusStrip : StatusStrip
    {
        private RadItemCollection items;

        public new RadItemCollection Items
        {
            get { return items ?? (items = new RadItemCollection(base.Items)); }
        }
    }

    /// <summary>The application menu: one drop-down button whose list holds Items.</summary>
    public partial class RadApplicationMenu : MenuStrip
    {
        private readonly ToolStripMenuItem button = new ToolStripMenuItem("Menu");
        private RadItemCollection items;

        public RadApplicationMenu()
        {
            base.Items.Add(button);
        }

        public new RadItemCollection Items
        {
            get { return items ?? (items = new RadItemCollection(button.DropDownItems)); }
        }

        public override string Text
        {
            get { return button.Text; }
            set { button.Text = value; }
        }

        public void HideDropDown()
        {
            button.HideDropDown();
        }
    }

    /// <summary>A context menu; DropDownClosed follows every close, by a click or a dismissal.</summary>
    public partial class RadContextMenu : ContextMenuStrip
    {
        private RadItemCollection items;

        public RadContextMenu()
        {
        }

        public RadContextMenu(IContainer container) : base(container)
        {
        }

        public event EventHandler DropDownClosed;

        public new RadItemCollection Items
        {
            get { return items ?? (items = new RadItemCollection(base.Items)); }
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            DropDownClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
