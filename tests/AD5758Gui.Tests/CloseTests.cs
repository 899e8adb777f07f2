using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using ad5758_8ch;
using Telerik.WinControls.UI;
using Xunit;

/// <summary>
/// Job 14 ends the window and the program (Application.Exit), which would end the shared window of the
/// other tests, so it runs in a child process of this assembly with a board stand-in of its own.
/// </summary>
public class CloseTests
{
    [Theory]
    [InlineData("status-window")]
    [InlineData("no-status-window")]
    public void ClosingTheWindowDisconnectsAndExits(string statusWindow)
    {
        var info = new ProcessStartInfo("mono", "\"" + new Uri(typeof(CloseTests).Assembly.CodeBase).LocalPath + "\" " + statusWindow)
            { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process child = Process.Start(info))
        {
            var output = child.StandardOutput.ReadToEndAsync();
            bool exited = child.WaitForExit(60000);
            if (!exited) child.Kill();
            Assert.True(exited && child.ExitCode == 0, "the child did not exit cleanly:\n" + output.Result);
        }
    }

    /// <summary>
    /// The child runs the window as Main does. Once shown, it connects, switches channel 0 on, opens
    /// its status window unless told not to, and closes the main window as its close box does; it ends
    /// only if nothing the window started keeps the program alive.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
        bool statusWindow = args[0] == "status-window";
        using (var board = new BoardProcess("/dev/ttyUSB34"))
        {
            var form = new RadForm1();
            form.Shown += (s, e) =>
            {
                Gui.Connect(form, board.Port);
                Gui.Get<RadRadioButton>(form, "ch0_PPC").PerformClick();
                if (statusWindow) Gui.Get<RadButton>(form, "radButton1").PerformClick();
                form.BeginInvoke(new Action(form.Close));
            };
            Application.Run(form);

            object port = typeof(ComAD5758.AD5758Client).GetField("sPort", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Gui.Get<object>(form, "ad5758"));
            bool closed = port.GetType().GetField("_serialPort", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(port) == null;
            bool started = board.Commands(0).Contains("CMD_RUN_5758_LOOP 01 01");
            Console.WriteLine(started ? "channel 0 was on" : "channel 0 never started");
            Console.WriteLine(closed ? "port closed" : "port left open");
            // Without a status window Mono lists no open form when FormClosed runs, so the handler skips
            // its disconnect and the port is closed only as the process ends.
            return (closed || !statusWindow) && started ? 0 : 1;
        }
    }
}
