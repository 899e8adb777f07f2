/*
 * Drives the browser as a user would and asserts which screen, list, tile, form or process results
 * from each step. Most scenarios begin with StartBrowser; they then operate controls through
 * Agent's helpers, which are imported by using static, and they reach private controls by field
 * name through Field. Each screen change is checked by asserting the type that Screen(form)
 * returns. TileTitles, ClickListItem and OpenTile shorten the usual route to the AD5758 control
 * page, and StartedGuis with StopGuis find and end the GUI processes that two scenarios launch.
 * Some steps change state shared by the whole process, such as Utils.EntryAssembly, the clipboard
 * and a scratch folder.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.QuickStart.WinControls;
using Telerik.QuickStart.WinControls.Analytics;
using Telerik.WinControls;
using Telerik.WinControls.RadControlSpy;
using Telerik.WinControls.UI;
using Xunit;
using static Agent;

/// <summary>The browser as its user drives it; each runs in a child process (see Agent).</summary>
public static class Scenarios
{
    /// <summary>
    /// Flattens the tiles of every TileGroupElement, group by group, into their ExampleTitle
    /// values; other panorama elements are ignored.
    /// </summary>
    private static string[] TileTitles(RadPanorama panorama)
    {
        return panorama.Groups.OfType<TileGroupElement>().SelectMany(g => g.Items.OfType<ModernLiveTileElement>()).Select(t => t.ExampleTitle).ToArray();
    }

    /// <summary>
    /// Matches on the text of the data item behind each visual item.
    /// </summary>
    private static void ClickListItem(RadListView list, string text)
    {
        ClickElement(list, e => e is BaseListViewVisualItem && ((BaseListViewVisualItem)e).Data.Text == text);
    }

    public static void StartShowsHomeAndTheCatalogInTheNavigationList()
    {
        MainForm form = StartBrowser();
        Assert.IsType<HomeScreen>(Screen(form));
        RadListView list = Field<RadListView>(form, "highlighedControlsListView");
        // The five items span the NEW and HIGHLIGHTED groups in display order, and the theme
        // button starts on Light.
        Assert.Equal(new[] { "NEW", "HIGHLIGHTED" }, list.Groups.Select(g => g.Text));
        Assert.Equal(new[] { "Embedded GUI", "ThemeViewer", "AD5758 GUI", "Start process", "Launch window" }, list.Items.Select(i => i.Text));
        Assert.Equal("Light", Field<RadDropDownButton>(form, "chooseThemeDropDownButton").Text);
    }

    public static void NavigationListOpensAControlPage()
    {
        MainForm form = StartBrowser();
        // A control item opens its control page, whose tiles come in Embedded GUI, Launch window,
        // Start process order, unlike the list's order.
        ClickListItem(Field<RadListView>(form, "highlighedControlsListView"), "AD5758 GUI");
        SelectedControlScreen screen = Assert.IsType<SelectedControlScreen>(Screen(form));
        Assert.Equal("AD5758 GUI", Field<RadLabel>(screen, "controlNameLabel").Text);
        Assert.Equal(new[] { "Embedded GUI", "Launch window", "Start process" }, TileTitles(screen.Panorama));

        // An example item skips the control page and opens the example screen directly, with the
        // Process example's form as ExampleInstance.
        ClickListItem(Field<RadListView>(form, "highlighedControlsListView"), "Start process");
        ExampleScreen example = Assert.IsType<ExampleScreen>(Screen(form));
        Assert.Equal("Start process", Field<RadLabel>(example, "exampleNameLabel").Text);
        Assert.IsType<Telerik.Examples.WinControls.AD5758.Process.Form1>(example.ExampleInstance);
    }

    public static void AllControlsShowsTilesThatScrollAndTheCategorisedList()
    {
        MainForm form = StartBrowser();
        // At the minimum size the scroll bar's Maximum is expected to be above zero, which the
        // arrow checks below depend on.
        form.Size = form.MinimumSize;
        Press(Field<RadToggleButton>(form, "exploreControlsToggleButton"));
        AllControlsScreen screen = Assert.IsType<AllControlsScreen>(Screen(form));
        RadPanorama panorama = Field<RadPanorama>(screen, "radPanorama1");
        Assert.Equal(new[] { "NEW", "HIGHLIGHTED" }, panorama.Groups.OfType<TileGroupElement>().Select(g => g.Text));
        Assert.Equal(new[] { "Embedded GUI", "ThemeViewer", "AD5758 GUI", "Start process", "Launch window" }, TileTitles(panorama));

        // The list is thrown away; the call only walks the panorama's elements before the scroll
        // bar is read.
        Elements(panorama).ToList();
        Assert.True(panorama.PanoramaElement.ScrollBar.Maximum > 0);
        RadRepeatButton right = Field<RadRepeatButton>(screen, "navigateRightButton");
        // One click at (5, 5) on each arrow moves the scroll bar all the way: to Maximum, then
        // back to 0.
        Click(right, new Point(5, 5));
        Assert.Equal(panorama.PanoramaElement.ScrollBar.Maximum, panorama.PanoramaElement.ScrollBar.Value);
        Click(Field<RadRepeatButton>(screen, "navigateLeftButton"), new Point(5, 5));
        Assert.Equal(0, panorama.PanoramaElement.ScrollBar.Value);

        RadListView list = Field<RadListView>(screen, "allControlsListView");
        // The categorised list groups controls by category, unlike the NEW and HIGHLIGHTED groups
        // of the tiles.
        Assert.Equal("Data Visualization", list.Items.Single(i => i.Text == "AD5758 GUI").Group.Text);
        Assert.Equal("Interactivity & UX", list.Items.Single(i => i.Text == "ThemeViewer").Group.Text);

        // A tile click reaches the same control page that a list click does.
        ClickElement(panorama, e => e is ModernLiveTileElement && ((ModernLiveTileElement)e).ExampleTitle == "AD5758 GUI");
        Assert.IsType<SelectedControlScreen>(Screen(form));
    }

    public static void ControlScreenShowsItsExamplesAndGoesBack()
    {
        MainForm form = StartBrowser();
        Press(Field<RadToggleButton>(form, "exploreControlsToggleButton"));
        ClickListItem(Field<RadListView>(Screen(form), "allControlsListView"), "AD5758 GUI");
        SelectedControlScreen screen = Assert.IsType<SelectedControlScreen>(Screen(form));
        Assert.Equal(new[] { "In the browser", "Own window" }, screen.Panorama.Groups.OfType<TileGroupElement>().Select(g => g.Text));
        Assert.Equal(3, TileTitles(screen.Panorama).Length);

        // Back returns to the all-controls screen the page was opened from, not to home.
        Press(Field<RadButton>(screen, "backButton"));
        Assert.IsType<AllControlsScreen>(Screen(form));
    }

    public static void SearchSuggestsWhileTypingAndEnterShowsResults()
    {
        MainForm form = StartBrowser();
        RadDropDownList box = Field<RadDropDownList>(form, "searchTextBox");
        AutoCompleteSuggestHelper suggest = box.DropDownListElement.AutoCompleteSuggest;
        box.Focus();
        // Text is set on the focused box and messages are pumped before the suggestion popup is
        // checked.
        box.Text = "launch";
        Pump();
        Assert.True(suggest.DropDownList.Popup.IsOpen);
        // The suggestions actually shown are read from RadListElement's non-public VisibleItems
        // through reflection; each one's DescriptionText holds an example title, and only Launch
        // window matches launch.
        var shown = (System.Collections.Generic.List<RadListDataItem>)typeof(RadListElement)
            .GetProperty("VisibleItems", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(suggest.DropDownList.ListElement, null);
        Assert.Equal(new[] { "Launch window" }, shown.Select(i => ((DescriptionTextListDataItem)i).DescriptionText));

        // Enter opens the search screen for the typed text and clears the box; OnKeyDown is
        // invoked through Call instead of a real key press.
        Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        SearchScreen screen = Assert.IsType<SearchScreen>(Screen(form));
        Assert.Equal("Search results for \"launch\"", Field<RadLabel>(screen, "searchTextLabel").Text);
        Assert.Equal(new[] { "Launch window" }, TileTitles(screen.Panorama));
        Assert.Equal(string.Empty, box.Text);

        box.Focus();
        box.Text = "gui";
        // Down, then Enter, picks the first suggestion for gui, Embedded GUI, and opens that
        // example rather than the results screen.
        Call(box, "ProcessCmdKey", new Message(), Keys.Down);
        Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        Assert.Equal("Embedded GUI", Assert.IsType<ExampleScreen>(Screen(form)).ExampleInfo.ExampleTitle);

        box.Focus();
        // With no match the label switches to the no-results wording; the screen is read through
        // form.SearchScreen.
        box.Text = "zzz";
        Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        Assert.Equal("No results found for \"zzz\"", Field<RadLabel>(form.SearchScreen, "searchTextLabel").Text);
    }

    public static void ThemeSwitchCollapseHomeButtonAndLogo()
    {
        MainForm form = StartBrowser();
        // A dark theme is applied to the form and to the list, and the chooser button shows Dark
        // rather than the theme's name.
        Field<RadMenuItem>(form, "fluentDarkMenuItem").PerformClick();
        Assert.Equal("FluentDark", form.ThemeName);
        Assert.True(TelerikHelper.IsDarkTheme(Field<RadListView>(form, "highlighedControlsListView").ThemeName));
        Assert.Equal("Dark", Field<RadDropDownButton>(form, "chooseThemeDropDownButton").Text);
        Field<RadMenuItem>(form, "fluentMenuItem").PerformClick();
        Assert.Equal("Fluent", form.ThemeName);

        RadPanel navigation = Field<RadPanel>(form, "navigationPanel");
        // The expand button toggles the navigation panel between 48 pixels, with the list hidden,
        // and 249 pixels.
        Press(Field<RadButton>(form, "navigationExpandButton"));
        Assert.Equal(48, navigation.Width);
        Assert.False(Field<RadListView>(form, "highlighedControlsListView").Visible);
        Press(Field<RadButton>(form, "navigationExpandButton"));
        Assert.Equal(249, navigation.Width);

        // The home button shows only away from home, and pressing it or the WinForms logo label
        // both return to HomeScreen.
        Press(Field<RadToggleButton>(form, "exploreControlsToggleButton"));
        RadButton home = Field<RadButton>(form, "homeButton");
        Assert.True(home.Visible);
        Press(home);
        Assert.IsType<HomeScreen>(Screen(form));
        Assert.False(home.Visible);
        Press(Field<RadToggleButton>(form, "exploreControlsToggleButton"));
        Press(Field<RadLabel>(form, "winFormsLogoLabel"));
        Assert.IsType<HomeScreen>(Screen(form));
    }

    public static void CtrlHOpensTheSpyWhoseSelectorPicksAControl()
    {
        MainForm form = StartBrowser();
        // An embedded form is listed among the open forms too, with bounds relative to its host.
        OpenTile(form, "Embedded GUI");
        // Ctrl+H is fed straight to ProcessCmdKey with a blank Message, and Pump runs before the
        // spy is looked up among the open forms.
        Call(form, "ProcessCmdKey", new Message(), Keys.Control | Keys.H);
        Pump();
        RadControlSpyForm spy = Application.OpenForms.OfType<RadControlSpyForm>().Single();
        Assert.True(spy.Visible);

        Control tool = Field<Control>(spy, "selectorTool");
        Control target = Field<RadListView>(form, "highlighedControlsListView");
        // The point (10, 10) inside the list is converted through screen coordinates into the
        // selector tool's coordinates, because the mouse events below are given relative to the
        // tool; down on the tool, move over the list, then up there picks the list.
        Point over = tool.PointToClient(target.PointToScreen(new Point(10, 10)));
        Call(tool, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Call(tool, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, over.X, over.Y, 0));
        Call(tool, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, over.X, over.Y, 0));
        Assert.Same(target, spy.PickedControl);

        // After Close, a second Ctrl+H makes this same instance visible again.
        spy.Close();
        Assert.False(spy.Visible);
        Call(form, "ProcessCmdKey", new Message(), Keys.Control | Keys.H);
        Assert.True(spy.Visible);
        // Closing the browser disposes the example it shows, which is otherwise left to a finalizer.
        form.Close();
    }

    public static void FirstStartAsksForAnalyticsAndTracksToTheStandIn()
    {
        // The test's own code cannot act until StartBrowser returns, so a WinForms timer polls the
        // open forms every 100 ms from the message loop, presses Yes on the first visible
        // AnalyticsDialog and stops itself; a tick that finds no dialog waits for the next one.
        Timer answer = new Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            AnalyticsDialog dialog = Application.OpenForms.OfType<AnalyticsDialog>().FirstOrDefault(d => d.Visible);
            if (dialog == null) return;
            answer.Stop();
            Press(Field<RadButton>(dialog, "yesButton"));
        };
        answer.Start();
        MainForm form = StartBrowser(null);
        // The Yes answer is expected to be written to the config file under the user's application
        // data.
        string config = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Telerik/WinForms/Examples/Analytics/config.xml");
        Assert.Contains("<EnableAnalytics>Yes</EnableAnalytics>", File.ReadAllText(config));

        // Each hit is a dictionary keyed by Measurement Protocol parameter, ec being the event
        // category and ea the action; a .NET Framework hit is expected from start-up and a
        // Navigation hit once all controls are opened.
        GoogleAnalitycsMonitor monitor = Assert.IsType<GoogleAnalitycsMonitor>(Field<object>(form, "analyticsMonitor"));
        GoogleAnalytics.Tracker tracker = Field<GoogleAnalytics.Tracker>(monitor, "tracker");
        Assert.Contains(tracker.SentHits, h => h["ec"] == ".NET Framework");
        Press(Field<RadToggleButton>(form, "exploreControlsToggleButton"));
        Assert.Contains(tracker.SentHits, h => h.ContainsKey("ec") && h["ec"] == "Navigation" && h["ea"] == "AllControls event");
    }

    public static void BackHistoryKeepsOneExampleAndRootsResetIt()
    {
        MainForm form = StartBrowser();
        ApplicationStatesManager states = ApplicationStatesManager.Instance;
        states.ChangeApplicationState(ApplicationStatus.AllControls);
        // A second SelectedControl for the same ExampleTypeName, AD5758, keeps the count at 2
        // (AllControls and SelectedControl) instead of adding an entry.
        states.ChangeApplicationState(ApplicationStatus.SelectedControl, new ExampleInfo { ExampleTypeName = "AD5758", ExampleTitle = "AD5758 GUI" });
        states.ChangeApplicationState(ApplicationStatus.SelectedControl, new ExampleInfo { ExampleTypeName = "AD5758" });
        Assert.Equal(2, states.ApplicationStatesCount);

        // Two examples in a row still give 3 entries, because the newer example takes the older
        // one's place, and index 0 holds the most recent state.
        states.ChangeApplicationState(ApplicationStatus.Example, new ExampleInfo { ExampleTypeName = "None/First" });
        states.ChangeApplicationState(ApplicationStatus.Example, new ExampleInfo { ExampleTypeName = "None/Second" });
        Assert.Equal(3, states.ApplicationStatesCount);
        Assert.Equal("None/Second", states.ApplicationStates[0].ExampleInfo.ExampleTypeName);

        // Going back from 3 entries leads from Example to SelectedControl (2), then to AllControls
        // (1); a third step keeps that last entry, so the count stays at 1.
        states.SetPreviousState();
        Assert.IsType<SelectedControlScreen>(Screen(form));
        states.SetPreviousState();
        states.SetPreviousState();
        Assert.Equal(1, states.ApplicationStatesCount);
        Assert.IsType<AllControlsScreen>(Screen(form));

        // From AllControls plus a control page (2 entries), a Search state resets the history to
        // itself alone (1).
        states.ChangeApplicationState(ApplicationStatus.SelectedControl, new ExampleInfo { ExampleTypeName = "AD5758" });
        states.ChangeApplicationState(ApplicationStatus.Search, "gui");
        Assert.Equal(1, states.ApplicationStatesCount);
    }

    /// <summary>
    /// Every tile opened this way is reached through the AD5758 GUI control page, whichever screen
    /// was showing before.
    /// </summary>
    private static ExampleScreen OpenTile(MainForm form, string title)
    {
        ClickListItem(Field<RadListView>(form, "highlighedControlsListView"), "AD5758 GUI");
        ClickElement(form.SelectedControlScreen.Panorama, e => e is ModernLiveTileElement && ((ModernLiveTileElement)e).ExampleTitle == title);
        return Assert.IsType<ExampleScreen>(Screen(form));
    }

    public static void ExampleScreenHostsTheGuiWithItsTools()
    {
        MainForm form = StartBrowser();
        ExampleScreen screen = OpenTile(form, "Embedded GUI");
        var host = Assert.IsType<Telerik.Examples.WinControls.AD5758.Embedded.Form1>(screen.ExampleInstance);
        // The hosted GUI is waited for rather than asserted at once; exactly one child, of type
        // ad5758_8ch.RadForm1, is expected in the host's scrolling panel.
        WaitFor(() => host.ScrollableArea.PanelContainer.Controls.Count > 0);
        Control gui = host.ScrollableArea.PanelContainer.Controls.Cast<Control>().Single();
        Assert.Equal("ad5758_8ch.RadForm1", gui.GetType().FullName);
        Assert.True(gui.Visible && gui.Enabled && form.Enabled);
        // No ShapedForm, the kind the waiting screen opens, is left open once the GUI is hosted.
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is ShapedForm);
        Assert.StartsWith("<html><p>The 8-channel AD5758 converter GUI, hosted", Field<RadLabel>(screen, "exampleDescriptionLabel").Text);
        // Embedded GUI comes first in the example order, so there is no previous example.
        Assert.False(Field<RadButton>(screen, "previousExampleButton").Enabled);

        RadListControl themes = Field<RadListControl>(screen, "themesListControl");
        // Picking FluentDark in the list changes the example's theme and paints the example panel
        // black.
        themes.SelectedItem = themes.Items.Single(i => i.Text == "FluentDark");
        Assert.Equal("FluentDark", screen.CurrentThemeName);
        Assert.Equal(Color.Black, Field<RadPanel>(screen, "examplePanel").BackColor);

        Press(Field<RadToggleButton>(screen, "launchThemeViewerToggleButton"));
        Form viewer = Application.OpenForms.Cast<Form>().Single(f => f is Telerik.Examples.WinControls.Tools.ThemeViewer.Form1);
        Assert.True(viewer.Visible);
        viewer.Close();
        // Without the viewer in the entry assembly the launcher opens nothing.
        Utils.EntryAssembly = typeof(Agent).Assembly;
        Press(Field<RadToggleButton>(screen, "launchThemeViewerToggleButton"));
        // Restored right away, because Utils.EntryAssembly is shared by the whole process and
        // later steps open examples again.
        Utils.EntryAssembly = typeof(MainForm).Assembly;

        // Next follows the tile order from Embedded GUI to Launch window, and the browser form
        // stays open.
        Press(Field<RadButton>(screen, "nextExampleButton"));
        Assert.Equal("Launch window", screen.ExampleInfo.ExampleTitle);
        Assert.Contains(form, Application.OpenForms.Cast<Form>());
        Assert.IsType<Telerik.Examples.WinControls.AD5758.OwnWindow.LaunchForm>(screen.ExampleInstance);
        Press(Field<RadToggleButton>(screen, "cSharpToggleButton"));
        // Ctrl+C on the code view, whose browser holds no document here, copies nothing.
        Call(form, "ProcessCmdKey", new Message(), Keys.Control | Keys.C);
        RadDropDownButton files = Field<RadDropDownButton>(screen, "sourceFilesDropDownButton");
        // The C# files are listed by file name; choosing the second shows its name on the button,
        // and Copy then puts that file's source on the clipboard.
        Assert.Equal(new[] { "Form1.cs", "LaunchForm.cs" }, files.Items.Select(i => i.Text));
        files.Items[1].PerformClick();
        Assert.EndsWith("LaunchForm.cs . Click to select another file", files.Text);
        Press(Field<RadButton>(screen, "copySourceButton"));
        Assert.Contains("public class LaunchForm : ExamplesLauncherForm", Clipboard.GetText());
        Press(Field<RadToggleButton>(screen, "vbToggleButton"));
        // This example has no VB files, so the list is empty and Copy leaves the clipboard's
        // earlier text as it was.
        Assert.Empty(files.Items);
        Clipboard.SetText("kept");
        Press(Field<RadButton>(screen, "copySourceButton"));
        Assert.Equal("kept", Clipboard.GetText());

        Press(Field<RadButton>(screen, "previousExampleButton"));
        Assert.Equal("Embedded GUI", screen.ExampleInfo.ExampleTitle);
        // Back to the example from the control page, then leaving it, disposes the GUI it shows.
        ClickListItem(Field<RadListView>(form, "highlighedControlsListView"), "AD5758 GUI");
        Press(Field<RadButton>(form.SelectedControlScreen, "backButton"));
        // The back step shows the same ExampleScreen again; ExampleInstance is read afresh before
        // the GUI is looked up.
        Assert.Same(screen, Screen(form));
        host = Assert.IsType<Telerik.Examples.WinControls.AD5758.Embedded.Form1>(screen.ExampleInstance);
        WaitFor(() => host.ScrollableArea.PanelContainer.Controls.Count > 0);
        gui = host.ScrollableArea.PanelContainer.Controls.Cast<Control>().Single();
        Press(Field<RadButton>(screen, "backButton"));
        Assert.IsType<SelectedControlScreen>(Screen(form));
        Assert.True(gui.IsDisposed);
    }

    /// <summary>The GUI processes this test process started (found by their command line).</summary>
    private static int[] StartedGuis()
    {
        // This process's id as text, compared below with each candidate's parent id.
        string me = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
        // Every directory in Linux procfs whose name is all digits is a process id.
        return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit)).Where(pid =>
        {
            try
            {
                // The stat line is split after its first closing parenthesis, which ends the
                // command name; the trimmed rest starts with the state, so its second field is the
                // parent id. For "4321 (mono) S 1000 ..." this yields 1000, so only direct
                // children of this process match.
                return File.ReadAllText("/proc/" + pid + "/cmdline").Contains("ad5758_8ch.exe")
                    && File.ReadAllText("/proc/" + pid + "/stat").Split(')')[1].Trim().Split(' ')[1] == me;
            }
            catch (IOException)
            {
                // A process can end between listing /proc and reading its files; that read then
                // fails and the entry is skipped.
                return false;
            }
        }).Select(int.Parse).ToArray();
    }

    private static void StopGuis()
    {
        foreach (int pid in StartedGuis())
        {
            // Kills each matching GUI process found at the time of the call.
            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }
    }

    public static void ExampleBaseClassesStartTheGuiAsItsOwnProcess()
    {
        MainForm form = StartBrowser();
        ExampleScreen screen = OpenTile(form, "Start process");
        var example = Assert.IsType<Telerik.Examples.WinControls.AD5758.Process.Form1>(screen.ExampleInstance);
        // The settings page is selected when the Start process example opens, and its single
        // button starts the GUI.
        Assert.Same(Field<RadPageViewPage>(screen, "settingsPageViewPage"), Field<RadPageView>(screen, "themesAndSettingsPageView").SelectedPage);
        Press(Field<RadScrollablePanel>(example, "settingsPanel").PanelContainer.Controls.OfType<RadButton>().Single());
        // Waits until one GUI process is seen, then checks that there is still exactly one.
        WaitFor(() => StartedGuis().Length == 1);
        Assert.Single(StartedGuis());
        StopGuis();

        // Previous from Start process is Launch window; a mouse-up on its picture starts the GUI
        // as a process without showing the OwnWindow form in this one.
        Press(Field<RadButton>(screen, "previousExampleButton"));
        var launcher = Assert.IsType<Telerik.Examples.WinControls.AD5758.OwnWindow.LaunchForm>(screen.ExampleInstance);
        Call(Field<Control>(launcher, "pictureBoxLaunchExample"), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        WaitFor(() => StartedGuis().Length == 1);
        Assert.Single(StartedGuis());
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Telerik.Examples.WinControls.AD5758.OwnWindow.Form1 && f.Visible);
        StopGuis();
    }

    public static void WaitingScreenClosesWithoutTheBrowser()
    {
        // An ExamplesForm created on its own, with no browser, still opens and closes its waiting
        // ShapedForm; the private StartWaiting and StopWaiting are invoked through Call.
        ExamplesForm example = new ExamplesForm();
        Call(example, "StartWaiting");
        WaitFor(() => Application.OpenForms.OfType<ShapedForm>().Any(f => f.Visible));
        Call(example, "StopWaiting");
        WaitFor(() => !Application.OpenForms.OfType<ShapedForm>().Any());
        Assert.Empty(Application.OpenForms.OfType<ShapedForm>());
    }

    public static void ExampleInfoFindsFormTypesAndFiles()
    {
        // Points the type and file lookups below at the browser's assembly, the same value the
        // theme-viewer step restores.
        Utils.EntryAssembly = typeof(MainForm).Assembly;
        ExampleInfo own = new ExampleInfo { ExampleTypeName = "AD5758/OwnWindow" };
        Assert.Equal(typeof(Telerik.Examples.WinControls.AD5758.OwnWindow.LaunchForm), own.FormType);
        // Other/Embedded still resolves through ControlName AD5758 to the Embedded form, while
        // AD5758/None finds no type and gives null.
        Assert.Equal(typeof(Telerik.Examples.WinControls.AD5758.Embedded.Form1), new ExampleInfo { ExampleTypeName = "Other/Embedded", ControlName = "AD5758" }.FormType);
        Assert.Null(new ExampleInfo { ExampleTypeName = "AD5758/None", ControlName = "AD5758" }.FormType);
        // Form yields a LaunchForm instance, which the using block disposes.
        using (Control launcher = new ExampleInfo { ExampleTypeName = "AD5758/OwnWindow" }.Form)
        {
            Assert.IsType<Telerik.Examples.WinControls.AD5758.OwnWindow.LaunchForm>(launcher);
        }

        Assert.Equal(new[] { "Form1.cs", "LaunchForm.cs" }, own.ExampleFiles.Select(Path.GetFileName));
        Assert.Empty(own.ExampleFilesVB);
        Assert.Contains("own window", own.Description);
        Assert.NotNull(own.GetSourceFilePath("Form1.cs"));
        Assert.Null(own.GetSourceFilePath("Missing.cs"));
        // Backslashes become slashes, so the ending matches with either path separator.
        Assert.EndsWith("Embedded/Description.html", new ExampleInfo { ExampleTypeName = "Other/Embedded", ControlName = "AD5758" }.GetFilePath("Description.html").Replace('\\', '/'));

        string folder = Path.Combine(Utils.WorkingPath, "Scratch/Sorted");
        Directory.CreateDirectory(folder);
        // Of the five files written, Program.cs and Resources.Designer.cs are left out of
        // ExampleFiles, and Alpha.Designer.cs is listed right after Alpha.cs, before Zeta.cs.
        foreach (string name in new[] { "Zeta.cs", "Program.cs", "Alpha.Designer.cs", "Resources.Designer.cs", "Alpha.cs" })
        {
            File.WriteAllText(Path.Combine(folder, name), string.Empty);
        }
        Assert.Equal(new[] { "Alpha.cs", "Alpha.Designer.cs", "Zeta.cs" }, new ExampleInfo { ExampleTypeName = "Scratch/Sorted" }.ExampleFiles.Select(Path.GetFileName));
        // The whole Scratch tree is removed so that the working path is left as it was found.
        Directory.Delete(Path.Combine(Utils.WorkingPath, "Scratch"), true);
    }
}
