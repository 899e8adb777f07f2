/*
 * Adds a Start button to the inherited settings panel. Each click calls the inherited RunProcess,
 * which starts the program named by GetExecutablePath: a directory separator followed by the
 * executable's file name.
 */
using System.IO;
using System;
using System.Drawing;
using Telerik.QuickStart.WinControls;
using Telerik.WinControls.UI;

namespace Telerik.Examples.WinControls.AD5758.Process
{
    /// <summary>Starts the 8-channel GUI as a separate process from its settings' button.</summary>
    public class Form1 : ExternalProcessExample
    {
        public Form1()
        {
            RadButton startButton = new RadButton { Location = new Point(5, 35), Size = new Size(200, 30), Text = "Start the GUI" };
            startButton.Click += (sender, e) => this.RunProcess();
            this.settingsPanel.PanelContainer.Controls.Add(startButton);
        }

        protected override string GetExecutablePath()
        {
            return Path.DirectorySeparatorChar + "ad5758_8ch.exe";
        }
    }
}
