/*
 * Rebuilds the whole tree on each call: a nested chain from the outermost parent down to the given
 * control, then, for a RadControl, its full element tree under that control's node. The picked
 * element's node is selected when it is found.
 */
using System.Windows.Forms;
using Telerik.WinControls;

namespace Telerik.WinControls.RadControlSpy.Controls
{
    /// <summary>
    /// The spy window's tree: the picked control with the controls that contain it, and the
    /// element tree of each RadControl among them. Each node's Tag is its control or element.
    /// </summary>
    public class ControlTreeView : TreeView
    {
        public void ShowControl(Control control, RadElement pickedElement)
        {
            this.BeginUpdate();
            this.Nodes.Clear();
            TreeNodeCollection nodes = this.Nodes;
            System.Collections.Generic.List<Control> chain = new System.Collections.Generic.List<Control>();
            // Inserting at the front while walking up Parent orders the chain outermost first, for
            // example Form, Panel, Button.
            for (Control c = control; c != null; c = c.Parent)
            {
                chain.Insert(0, c);
            }

            TreeNode last = null;
            foreach (Control c in chain)
            {
                last = new TreeNode(Describe(c.GetType().Name, c.Name)) { Tag = c };
                nodes.Add(last);
                nodes = last.Nodes;
            }

            RadControl radControl = control as RadControl;
            if (radControl != null)
            {
                TreeNode picked = this.AddElement(last.Nodes, radControl.RootElement, pickedElement);
                // Falls back to the control's own node when the picked element is null or is not
                // found in the tree.
                this.SelectedNode = picked ?? last;
            }
            else
            {
                this.SelectedNode = last;
            }

            this.ExpandAll();
            this.EndUpdate();
        }

        private TreeNode AddElement(TreeNodeCollection nodes, RadElement element, RadElement pickedElement)
        {
            RadItem item = element as RadItem;
            TreeNode node = new TreeNode(Describe(element.GetType().Name, item != null ? item.Text : null)) { Tag = element };
            nodes.Add(node);
            TreeNode picked = element == pickedElement ? node : null;
            foreach (RadElement child in element.Children)
            {
                // A match deeper in the children takes precedence over this node's own match.
                picked = this.AddElement(node.Nodes, child, pickedElement) ?? picked;
            }

            return picked;
        }

        private static string Describe(string typeName, string text)
        {
            // For example, ("RadButton", "OK") gives RadButton "OK"; null or empty text gives just
            // the type name.
            return string.IsNullOrEmpty(text) ? typeName : typeName + " \"" + text + "\"";
        }
    }
}
