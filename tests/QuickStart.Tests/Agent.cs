using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Telerik.QuickStart.WinControls;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs one browser scenario (a static method of Scenarios) in a child process of this assembly,
/// with its own settings folder, and fails with the child's output when the scenario fails.
/// </summary>
public static class Agent
{
    public static void Run(string scenario)
    {
        string home = Path.Combine(Path.GetTempPath(), "qsf-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        string program = new Uri(typeof(Agent).Assembly.CodeBase).LocalPath;
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + program + "\" " + scenario)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = Path.GetDirectoryName(program),
        };
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        info.EnvironmentVariables["XDG_CONFIG_HOME"] = home;
        using (Process process = Process.Start(info))
        {
            var error = process.StandardError.ReadToEndAsync();
            string output = process.StandardOutput.ReadToEnd();
            bool exited = process.WaitForExit(120000);
            if (!exited) process.Kill();
            Directory.Delete(home, true);
            Assert.True(exited && process.ExitCode == 0, scenario + " failed:\n" + output + error.Result);
        }
    }

    [STAThread]
    public static int Main(string[] args)
    {
        try
        {
            typeof(Scenarios).GetMethod(args[0]).Invoke(null, null);
            return 0;
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException);
            return 1;
        }
    }

    // ---- helpers for the scenarios, which run in the child process ----

    /// <summary>Writes the analytics answer (or none), then builds and shows MainForm as Main does.</summary>
    public static MainForm StartBrowser(string analyticsAnswer = "No")
    {
        if (analyticsAnswer != null)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Telerik/WinForms/Examples/Analytics");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "config.xml"), "<config><EnableAnalytics>" + analyticsAnswer + "</EnableAnalytics></config>");
        }

        // The test process is the entry assembly here; the examples live in the browser's.
        Utils.EntryAssembly = typeof(MainForm).Assembly;
        MainForm form = new MainForm();
        form.Show();
        Pump();
        return form;
    }

    public static void Pump()
    {
        for (int i = 0; i < 20; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>Pumps messages until the condition holds, for up to ten seconds.</summary>
    public static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++) Pump();
    }

    public static T Field<T>(object owner, string name)
    {
        for (Type type = owner.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null) return (T)field.GetValue(owner);
        }
        throw new MissingFieldException(owner.GetType().Name, name);
    }

    public static object Call(object owner, string method, params object[] args)
    {
        for (Type type = owner.GetType(); type != null; type = type.BaseType)
        {
            MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info != null) return info.Invoke(owner, args);
        }
        throw new MissingMethodException(owner.GetType().Name, method);
    }

    /// <summary>A click on a button or label: what its Click handlers see.</summary>
    public static void Press(Control control)
    {
        Call(control, "OnClick", EventArgs.Empty);
        Pump();
    }

    /// <summary>A mouse click at a point of the control: press, release, click.</summary>
    public static void Click(Control control, Point location)
    {
        MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, location.X, location.Y, 0);
        Call(control, "OnMouseDown", e);
        Call(control, "OnMouseUp", e);
        Call(control, "OnMouseClick", e);
        Pump();
    }

    /// <summary>Lays the control's elements out as a paint does, then clicks the centre of the element.</summary>
    public static void ClickElement(RadControl control, Func<RadElement, bool> match)
    {
        RadElement element = Elements(control).First(match);
        Click(control, new Point(element.Bounds.X + element.Bounds.Width / 2, element.Bounds.Y + element.Bounds.Height / 2));
    }

    public static System.Collections.Generic.IEnumerable<RadElement> Elements(RadControl control)
    {
        using (Bitmap bitmap = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height)))
        {
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
        }
        return Descendants(control.RootElement);
    }

    private static System.Collections.Generic.IEnumerable<RadElement> Descendants(RadElement element)
    {
        yield return element;
        foreach (RadElement child in (System.Collections.Generic.IEnumerable<RadElement>)typeof(RadElement)
            .GetProperty("VisualChildren", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(element, null))
        {
            foreach (RadElement e in Descendants(child)) yield return e;
        }
    }

    public static ScalableUserControl Screen(MainForm form)
    {
        return form.Controls.OfType<ScalableUserControl>().Single();
    }
}
