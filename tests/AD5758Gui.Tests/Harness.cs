using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AD5758_CLASSES;
using ad5758_8ch;

/// <summary>The board stand-in (stubs/Board) on its own port; keeps the lines it prints.</summary>
public sealed class BoardProcess : IDisposable
{
    public readonly string Port;
    readonly Process board;
    readonly List<string> lines = new List<string>();

    public BoardProcess() : this("/dev/ttyUSB33") { }

    internal BoardProcess(string port, string options = "")
    {
        Port = port;
        board = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Board.exe") + "\" --port " + port + " " + options)
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true } };
        board.OutputDataReceived += (s, e) => { lock (lines) lines.Add(e.Data ?? ""); };
        board.Start();
        board.BeginOutputReadLine();
        Gui.WaitUntil(() => Since(0).Any(l => l.StartsWith("AD5758 board stand-in on")));
    }

    public int Mark { get { lock (lines) return lines.Count; } }

    public List<string> Since(int mark)
    {
        lock (lines) return lines.Skip(mark).ToList();
    }

    /// <summary>Commands received since mark, as "NAME payload" with the time cut off.</summary>
    public List<string> Commands(int mark)
    {
        return Since(mark).Where(l => l.Contains(" CMD_")).Select(l => l.Substring(l.IndexOf("CMD_")).Trim()).ToList();
    }

    public void Console(string command)
    {
        int from = Mark;
        board.StandardInput.WriteLine(command);
        Gui.WaitUntil(() => Mark > from);
    }

    public void Dispose()
    {
        board.StandardInput.WriteLine("quit");
        if (!board.WaitForExit(5000))
            board.Kill();
    }
}

/// <summary>
/// RadForm1 as Main runs it (Application.Run on a UI thread of its own); message boxes are closed and
/// their text kept.
/// </summary>
public sealed class Gui : IDisposable
{
    public RadForm1 Form;
    public readonly List<string> Messages = new List<string>();
    readonly ManualResetEvent finished = new ManualResetEvent(false);

    public Gui()
    {
        var shown = new ManualResetEvent(false);
        Exception failed = null;
        var ui = new Thread(() =>
        {
            try
            {
                Run(shown);
            }
            catch (Exception e)
            {
                failed = e;
                finished.Set();
                shown.Set();
            }
        }) { IsBackground = true };
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        shown.WaitOne(20000);
        if (failed != null)
            throw new InvalidOperationException("the GUI did not start", failed);
    }

    void Run(ManualResetEvent shown)
    {
        Application.ThreadException += (s, e) => { lock (Messages) Messages.Add("unhandled: " + e.Exception.Message); };
        Form = new RadForm1();
        var watcher = new System.Windows.Forms.Timer { Interval = 50 };
        watcher.Tick += (s, e) => CloseMessageBoxes();
        watcher.Start();
        Form.Shown += (s, e) => shown.Set();
        Application.Run(Form);
        watcher.Dispose();
        foreach (Wrapper channel in Get<Dictionary<CHANNEL_INDEX, Wrapper>>("channelMap").Values)
            channel.form.Dispose();
        finished.Set();
    }

    public bool Running { get { return !finished.WaitOne(0); } }

    void CloseMessageBoxes()
    {
        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            lock (Messages) Messages.Add(text != null ? (string)text.GetValue(box) : box.Text);
            box.Close();
        }
    }

    public T Get<T>(string field)
    {
        return Get<T>(Form, field);
    }

    public static T Get<T>(RadForm1 form, string field)
    {
        return (T)typeof(RadForm1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    public void Do(Action action)
    {
        Form.Invoke(action);
    }

    public T Do<T>(Func<T> func)
    {
        return (T)Form.Invoke(func);
    }

    /// <summary>Calls one of the form's own methods on the UI thread.</summary>
    public object Call(string method, params object[] args)
    {
        MethodInfo m = typeof(RadForm1).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
            .First(x => x.Name == method && x.GetParameters().Length == args.Length);
        return Do(() => m.Invoke(Form, args));
    }

    /// <summary>Picks the board's port in the menu's port box and clicks Connect (not waiting for it).</summary>
    public void Connect(string port)
    {
        Form.BeginInvoke(new Action(() => Connect(Form, port)));
    }

    /// <summary>The same on the form's own thread; returns when StartGUI has ended.</summary>
    public static void Connect(RadForm1 form, string port)
    {
        var box = Get<Telerik.WinControls.UI.RadMenuComboItem>(form, "radMenuComboItem1");
        box.Items.Clear();
        box.Items.Add(port);
        box.ComboBoxElement.SelectedIndex = 0;
        Get<Telerik.WinControls.UI.RadMenuItem>(form, "radMenuItem1").ToolStripItem.PerformClick();
    }

    /// <summary>Waits for the end of StartGUI: the form then handles the status stream.</summary>
    public void WaitConnected()
    {
        object client = Get<object>("ad5758");
        FieldInfo stream = client.GetType().GetField("OnAD5758StreamReceiving", BindingFlags.Instance | BindingFlags.NonPublic);
        WaitUntil(() => Do(() => stream.GetValue(client) != null));
    }

    public string Text(string field)
    {
        return Do(() => Get<object>(field).GetType().GetProperty("Text").GetValue(Get<object>(field)) as string);
    }

    public static void WaitUntil(Func<bool> condition, int ms = 10000)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.ElapsedMilliseconds > ms)
                throw new TimeoutException("condition not met in " + ms + " ms");
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Disconnects as a user would, so the board's loops stop and the port is free, then ends the
    /// form without its closing handlers, whose Application.Exit would reach the next test's form
    /// in this process; ClosingTheWindowDisconnectsAndExits closes it as a user does.
    /// </summary>
    public void Dispose()
    {
        if (Running)
        {
            if (Text("radLabelElement1") == "Connected")
                Do(() => Get<Telerik.WinControls.UI.RadMenuItem>("radMenuItem2").ToolStripItem.PerformClick());
            Form.BeginInvoke(new Action(Form.Dispose));
            finished.WaitOne(20000);
        }
    }
}
