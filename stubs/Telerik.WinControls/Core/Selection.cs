// Stand-in for the UI control library's (Telerik.WinControls namespaces) selection controls: RadDropDownList is a drop-down-only
// ComboBox raising a position-changed SelectedIndexChanged, RadRadioButton a RadioButton (checking
// one unchecks its siblings) raising CheckStateChanged.
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI.Data
{
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    public partial class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }
}

namespace Telerik.WinControls.UI
{
    public partial class RadDropDownList : ComboBox
    {
        public RadDropDownList()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public new event PositionChangedEventHandler SelectedIndexChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(SelectedIndex));
        }
    }

    /// <summary>The list part of a drop-down item: its text and selected position.</summary>
    public partial class RadDropDownListElement
    {
        private readonly ComboBox comboBox;

        public RadDropDownListElement(ComboBox comboBox)
        {
            this.comboBox = comboBox;
        }

        /// <summary>A position past the end of the list selects nothing.</summary>
        public int SelectedIndex
        {
            get { return comboBox.SelectedIndex; }
            set { comboBox.SelectedIndex = value < comboBox.Items.Count ? value : -1; }
        }

        public override string Text
        {
            get { return comboBox != null ? comboBox.Text : base.Text; }
            set
            {
                if (comboBox != null)
                    comboBox.Text = value;
                else
                    base.Text = value;
            }
        }
    }

    public partial class RadRadioButton : RadioButton
    {
        public event EventHandler CheckStateChanged;

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            CheckStateChanged?.Invoke(this, e);
        }
    }
}
