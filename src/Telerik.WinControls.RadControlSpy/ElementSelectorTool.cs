/*
 * Draws a crosshair icon: a circle inset from the edges, with full-length vertical and horizontal
 * lines through the centre. The pen is white when the hosting RadForm's theme is dark, and black
 * otherwise, including when the control is not on a RadForm. A public flag records whether a mouse
 * button is held on it.
 */
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.Design;
using Telerik.WinControls;
using Telerik.WinControls.UI;


namespace Telerik.WinControls.RadControlSpy
{
    /// <summary>
    /// Represents a selector tool icon
    /// </summary>
    internal class ElementSelectorTool : Control
    {
        int offset;
        /// <summary>
        /// True from mouse down until mouse up on this control.
        /// </summary>
        public bool dragging = false;

        public ElementSelectorTool()
        {
            // Double buffering with full WM_PAINT painting avoids flicker.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.dragging = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.dragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //check for theme
            RadForm rf = this.FindForm() as RadForm;
            string themeName = string.Empty;
            if(rf != null)
                themeName = rf.ThemeName;
            
            Pen p = Pens.Black;
            if (TelerikHelper.IsDarkTheme(themeName))
            {
                p = Pens.White;
            }

            Graphics g = e.Graphics;

            // Width 40 and height 40 give an offset of 4 on both axes, which puts the ellipse at
            // (4,4) with size 31x31. The -1 keeps the far edge inside the client area.
            this.offset = this.Width / 10;
            Rectangle r = new Rectangle(this.ClientRectangle.X + this.offset, this.ClientRectangle.Y + this.offset,
                this.ClientRectangle.Width - 2 * this.offset - 1, this.ClientRectangle.Height - 2 * this.offset - 1);

            //crosshair
            g.DrawEllipse(p, r);
            // These lines span the whole client area, so they extend past the circle.
            g.DrawLine(p, this.ClientRectangle.Width / 2, 0, this.ClientRectangle.Width / 2, this.ClientRectangle.Height);
            g.DrawLine(p, 0, this.ClientRectangle.Height / 2, this.ClientRectangle.Width, this.ClientRectangle.Height / 2);

            base.OnPaint(e);
        }
    }
}
