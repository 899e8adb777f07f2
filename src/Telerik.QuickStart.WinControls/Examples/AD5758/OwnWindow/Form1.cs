using System.IO;
using Telerik.QuickStart.WinControls;

namespace Telerik.Examples.WinControls.AD5758.OwnWindow
{
    /// <summary>Starts the 8-channel GUI as its own program.</summary>
    public class Form1 : ExternalProcessForm
    {
        protected override string GetExecutablePath()
        {
            return Path.DirectorySeparatorChar + "ad5758_8ch.exe";
        }
    }
}
