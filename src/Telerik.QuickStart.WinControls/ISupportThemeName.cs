/*
 * Two interfaces share one contract: apply a theme given its name.
 */
using System.Windows.Forms;

namespace Telerik.QuickStart.WinControls
{
    public interface ISupportThemeName
    {
        void ApplyTheme(string themeName);
    }

    public interface IThemableUserControl
    {
        void ApplyTheme(string themeName);
    }
}
