/*
 * Draws a round lamp centred in the control, filled with Color while On and with Color darkened by
 * half while off. Setting either property repaints it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Bulb
{
    /// <summary>
    /// A round indicator lamp: lit in Color while On, a dark shade of it while off.
    /// </summary>
    public class LedBulb : Control
    {
        private Color color = Color.LightGreen;
        private bool on = true;

        public LedBulb()
        {
            // UserPaint leaves all drawing to OnPaint, ResizeRedraw repaints after a resize, and
            // SupportsTransparentBackColor allows the transparent BackColor set below.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(20, 20);
        }

        [DefaultValue(typeof(Color), "LightGreen")]
        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        [DefaultValue(true)]
        public bool On
        {
            get { return on; }
            set { on = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int d = System.Math.Min(Width, Height) - 2;
            // For example, a 28×28 control gives d = 26 at (1, 1), which leaves a 1 px margin on
            // each side for the outline.
            Rectangle r = new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
            Color fill = on ? color : ControlPaint.Dark(color, 0.5f);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(fill))
                e.Graphics.FillEllipse(brush, r);
            using (Pen pen = new Pen(ControlPaint.Dark(fill), 1f))
                e.Graphics.DrawEllipse(pen, r);
        }
    }
}
