/*
 * While the selector tool is dragged, every mouse move hit-tests the screen point against the
 * program's other open forms, stores the found control and element in two fields and names them in
 * a label. On release, the tree is rebuilt from whatever the last move stored, and the public
 * getters expose the same pair. Selecting a tree node puts its Tag into the property grid.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.RadControlSpy.Controls;
using Telerik.WinControls.UI;

namespace Telerik.WinControls.RadControlSpy
{
    /// <summary>
    /// The spy window: drag the selector tool over a control of the running program; the control
    /// and the element under the pointer are named while dragging, and on release the tree shows
    /// where they sit and the property grid shows the picked one.
    /// </summary>
    public class RadControlSpyForm : RadForm
    {
        private ElementSelectorTool selectorTool;
        private Label hintLabel;
        private Label underPointerLabel;
        private ControlTreeView controlTreeView;
        private PropertyGrid propertyGrid;
        private SplitContainer splitContainer;
        private Control pickedControl;
        private RadElement pickedElement;

        public RadControlSpyForm()
        {
            this.InitializeComponent();
            this.selectorTool.MouseMove += this.SelectorTool_MouseMove;
            this.selectorTool.MouseUp += this.SelectorTool_MouseUp;
            // This also runs when ShowControl sets SelectedNode, so the grid follows the picked
            // node.
            this.controlTreeView.AfterSelect += (s, e) => this.propertyGrid.SelectedObject = e.Node.Tag;
        }

        public Control PickedControl
        {
            get { return this.pickedControl; }
        }

        public RadElement PickedElement
        {
            get { return this.pickedElement; }
        }

        private void SelectorTool_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.selectorTool.dragging)
            {
                return;
            }

            // e.Location is relative to the tool, so it is converted to screen coordinates before
            // other forms are searched.
            this.FindAt(this.selectorTool.PointToScreen(e.Location));
            this.underPointerLabel.Text = this.pickedControl == null ? string.Empty
                : this.pickedControl.GetType().Name + " '" + this.pickedControl.Name + "'"
                  + (this.pickedElement != null ? "  >  " + this.pickedElement.GetType().Name : string.Empty);
        }

        /// <summary>Shows what the last move found: under Mono the release's location is off.</summary>
        private void SelectorTool_MouseUp(object sender, MouseEventArgs e)
        {
            // If the last move found nothing, the tree keeps its previous content.
            if (this.pickedControl != null)
            {
                this.controlTreeView.ShowControl(this.pickedControl, this.pickedElement);
            }
        }

        /// <summary>The deepest visible control of another open top-level form under the screen point, and its element there.</summary>
        private void FindAt(Point screenPoint)
        {
            // Both are cleared first, so a miss leaves both null.
            this.pickedControl = null;
            this.pickedElement = null;
            // The last matching entry in OpenForms wins, and this window itself is excluded.
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != this && f.TopLevel && f.Visible && f.Bounds.Contains(screenPoint));
            Control control = form;
            // Descends one child per pass until GetChildAtPoint returns null, leaving the deepest
            // visible control in pickedControl.
            while (control != null)
            {
                this.pickedControl = control;
                Control child = control.GetChildAtPoint(control.PointToClient(screenPoint), GetChildAtPointSkip.Invisible);
                control = child;
            }

            RadControl radControl = this.pickedControl as RadControl;
            if (radControl != null)
            {
                // The element lookup needs the RadControl's client coordinates; for plain
                // controls, pickedElement stays null.
                this.pickedElement = radControl.ElementTree.GetElementAtPoint(radControl.PointToClient(screenPoint));
            }
        }

        private void InitializeComponent()
        {
            this.selectorTool = new ElementSelectorTool();
            this.hintLabel = new Label();
            this.underPointerLabel = new Label();
            this.splitContainer = new SplitContainer();
            this.controlTreeView = new ControlTreeView();
            this.propertyGrid = new PropertyGrid();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectorTool
            // 
            this.selectorTool.Cursor = Cursors.Cross;
            this.selectorTool.Location = new Point(8, 8);
            this.selectorTool.Name = "selectorTool";
            this.selectorTool.Size = new Size(30, 30);
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.Location = new Point(46, 8);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Text = "Drag the selector over a control";
            // 
            // underPointerLabel
            // 
            this.underPointerLabel.AutoSize = true;
            this.underPointerLabel.Location = new Point(46, 26);
            this.underPointerLabel.Name = "underPointerLabel";
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer.Location = new Point(0, 46);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.controlTreeView);
            this.splitContainer.Panel2.Controls.Add(this.propertyGrid);
            this.splitContainer.Size = new Size(640, 434);
            this.splitContainer.SplitterDistance = 300;
            // 
            // controlTreeView
            // 
            this.controlTreeView.Dock = DockStyle.Fill;
            this.controlTreeView.HideSelection = false;
            this.controlTreeView.Name = "controlTreeView";
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.Name = "propertyGrid";
            // 
            // RadControlSpyForm
            // 
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.underPointerLabel);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.selectorTool);
            this.Name = "RadControlSpyForm";
            this.Text = "RadControlSpy";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
