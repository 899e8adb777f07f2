using System.IO;
using Telerik.QuickStart.WinControls;

namespace Telerik.Examples.WinControls.AD5758.Embedded
{
    /// <summary>The 8-channel GUI's main window, embedded in the example screen.</summary>
    public class Form1 : ExternalExampleHostForm
    {
        protected override string GetExecutablePath()
        {
            return Path.DirectorySeparatorChar + "ad5758_8ch.exe";
        }

        protected override string GetEntryPointAsString()
        {
            return "ad5758_8ch.RadForm1";
        }
    }
}
