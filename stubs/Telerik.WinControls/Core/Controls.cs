// Stand-in for the UI control library's (Telerik.WinControls namespaces) basic controls: each is the plain Windows Forms control it
// resembles (RadForm a Form, RadLabel a Label, RadButton a Button, RadPanel a Panel, RadGroupBox a
// GroupBox, RadSpinEditor a NumericUpDown), with only the members the project calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadForm : Form, ISupportInitialize
    {
        private RootRadElement rootElement;

        public RootRadElement RootElement
        {
            get { return rootElement ?? (rootElement = new RootRadElement()); }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public partial class RadLabel : Label, ISupportInitialize
    {
        public RadLabel()
        {
            AutoSize = true;
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public partial class RadButton : RadButtonBase, ISupportInitialize
    {
        /// <summary>The text may use the whole face, as on a themed button: small buttons keep it visible.</summary>
        public RadButton()
        {
            Padding = new Padding(-4);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public partial class RadPanel : Panel, ISupportInitialize
    {
        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public partial class RadGroupBox : GroupBox
    {
    }

    public partial class RadSpinEditor : NumericUpDown
    {
    }
}
