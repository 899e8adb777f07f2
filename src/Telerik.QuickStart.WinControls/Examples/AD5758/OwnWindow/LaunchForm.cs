using Telerik.QuickStart.WinControls;

namespace Telerik.Examples.WinControls.AD5758.OwnWindow
{
    /// <summary>The launch picture: a click opens Form1, which starts the GUI in its own window.</summary>
    public class LaunchForm : ExamplesLauncherForm
    {
    }
}
