using System.Drawing;
using System.Windows.Forms;

namespace Telerik.QuickStart.WinControls
{
    /// <summary>
    /// UserControl that registers additional information needed for its scaling.
    /// Scaling is done by changing the container. The new container has know the
    /// UserControl scale size in order to calculate the correct scaling ratio.
    /// </summary>
    public class ScalableUserControl : UserControl
    {
        public SizeF ScaleSize { get; set; }

        public ScalableUserControl()
        {
            this.ScaleSize = new SizeF(1, 1);
        }

        /// <summary>
        /// Validate the scale size of this Control and scales it if needed.
        /// </summary>
        public void ScaleUserControl(SizeF scaleSize)
        {
            // A repeated call with the same size does nothing.
            if (this.ScaleSize.Width != scaleSize.Width || this.ScaleSize.Height != scaleSize.Height)
            {
                // Scale relative to the size already applied, so going from 1.5 to 2 scales by 2 /
                // 1.5 = 1.333.
                SizeF factor = new SizeF(scaleSize.Width / this.ScaleSize.Width, scaleSize.Height / this.ScaleSize.Height);
                this.Scale(factor);
                this.ScaleSize = scaleSize;
            }
        }
    }
}
