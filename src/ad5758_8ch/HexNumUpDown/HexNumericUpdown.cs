using System.Windows.Forms;

namespace HexNumUpDown
{
    /// <summary>
    /// A spinner whose decimal Value is shown and typed in hexadecimal.
    /// </summary>
    public class HexNumericUpdown : NumericUpDown
    {
        public HexNumericUpdown()
        {
            Hexadecimal = true;
        }
    }
}
