/*
 * Runs the eight-channel converter GUI with RadForm1 as the main window.
 */
using System;
using System.Windows.Forms;

namespace ad5758_8ch
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new RadForm1());
        }
    }
}
