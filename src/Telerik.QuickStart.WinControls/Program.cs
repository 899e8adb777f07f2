/*
 * Runs the examples application with MainForm as the main window.
 */
using System;
using System.Windows.Forms;

namespace Telerik.QuickStart.WinControls
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
