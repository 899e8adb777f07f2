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
    private static string[] TileTitles(RadPanorama panorama)
    {
        return panorama.Groups.OfType<TileGroupElement>().SelectMany(g => g.Items.OfType<ModernLiveTileElement>()).Select(t => t.ExampleTitle).ToArray();
    }

    private static void ClickListItem(RadListView list, string text)
    {
        ClickElement(list, e => e is BaseListViewVisualItem && ((BaseListViewVisualItem)e).Data.Text == text);
    }

    public static void StartShowsHomeAndTheCatalogInTheNavigationList()
    {
        MainForm form = StartBrowser();
        Assert.IsType<HomeScreen>(Screen(form));
        RadListView list = Field<RadListView>(form, "highlighedControlsListView");
        Assert.Equal(new[] { "NEW", "HIGHLIGHTED" }, list.Groups.Select(g => g.Text));
        Assert.Equal(new[] { "Embedded GUI", "ThemeViewer", "AD5758 GUI", "Start process", "Launch window" }, list.Items.Select(i => i.Text));
        Assert.Equal("Light", Field<RadDropDownButton>(form, "chooseThemeDropDownButton").Text);
    }

    public static void NavigationListOpensAControlPage()
    {
        MainForm form = StartBrowser();
        ClickListItem(Field<RadListView>(form, "highlighedControlsListView"), "AD5758 GUI");
        SelectedControlScreen screen = Assert.IsType<SelectedControlScreen>(Screen(form));
        Assert.Equal("AD5758 GUI", Field<RadLabel>(screen, "controlNameLabel").Text);
        Assert.Equal(new[] { "Embedded GUI", "Launch window", "Start process" }, TileTitles(screen.Panorama));
    }

    public static void AllControlsShowsTilesThatScrollAndTheCategorisedList()
    {
        MainForm form = StartBrowser();
        form.Size = form.MinimumSize;
        Press(Field<RadToggleButton>(form, "exploreControlsToggleButton"));
        AllControlsScreen screen = Assert.IsType<AllControlsScreen>(Screen(form));
        RadPanorama panorama = Field<RadPanorama>(screen, "radPanorama1");
        Assert.Equal(new[] { "NEW", "HIGHLIGHTED" }, panorama.Groups.OfType<TileGroupElement>().Select(g => g.Text));
        Assert.Equal(new[] { "Embedded GUI", "ThemeViewer", "AD5758 GUI", "Start process", "Launch window" }, TileTitles(panorama));

        Elements(panorama).ToList();
        Assert.True(panorama.PanoramaElement.ScrollBar.Maximum > 0);
        RadRepeatButton right = Field<RadRepeatButton>(screen, "navigateRightButton");
        Click(right, new Point(5, 5));
        Assert.Equal(panorama.PanoramaElement.ScrollBar.Maximum, panorama.PanoramaElement.ScrollBar.Value);
        Click(Field<RadRepeatButton>(screen, "navigateLeftButton"), new Point(5, 5));
        Assert.Equal(0, panorama.PanoramaElement.ScrollBar.Value);

        RadListView list = Field<RadListView>(screen, "allControlsListView");
        Assert.Equal("Data Visualization", list.Items.Single(i => i.Text == "AD5758 GUI").Group.Text);
        Assert.Equal("Interactivity & UX", list.Items.Single(i => i.Text == "ThemeViewer").Group.Text);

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

        Press(Field<RadButton>(screen, "backButton"));
        Assert.IsType<AllControlsScreen>(Screen(form));
    }

    public static void SearchSuggestsWhileTypingAndEnterShowsResults()
    {
        MainForm form = StartBrowser();
        RadDropDownList box = Field<RadDropDownList>(form, "searchTextBox");
        AutoCompleteSuggestHelper suggest = box.DropDownListElement.AutoCompleteSuggest;
        box.Focus();
        box.Text = "launch";
        Pump();
        Assert.True(suggest.DropDownList.Popup.IsOpen);
        var shown = (System.Collections.Generic.List<RadListDataItem>)typeof(RadListElement)
            .GetProperty("VisibleItems", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(suggest.DropDownList.ListElement, null);
        Assert.Equal(new[] { "Launch window" }, shown.Select(i => ((DescriptionTextListDataItem)i).DescriptionText));

        Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        SearchScreen screen = Assert.IsType<SearchScreen>(Screen(form));
        Assert.Equal("Search results for \"launch\"", Field<RadLabel>(screen, "searchTextLabel").Text);
        Assert.Equal(new[] { "Launch window" }, TileTitles(screen.Panorama));
        Assert.Equal(string.Empty, box.Text);

        box.Focus();
        box.Text = "zzz";
        Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        Assert.Equal("No results found for \"zzz\"", Field<RadLabel>(screen, "searchTextLabel").Text);
    }

    public static void ThemeSwitchCollapseHomeButtonAndLogo()
    {
        MainForm form = StartBrowser();
        Field<RadMenuItem>(form, "fluentDarkMenuItem").PerformClick();
        Assert.Equal("FluentDark", form.ThemeName);
        Assert.True(TelerikHelper.IsDarkTheme(Field<RadListView>(form, "highlighedControlsListView").ThemeName));
        Assert.Equal("Dark", Field<RadDropDownButton>(form, "chooseThemeDropDownButton").Text);
        Field<RadMenuItem>(form, "fluentMenuItem").PerformClick();
        Assert.Equal("Fluent", form.ThemeName);

        RadPanel navigation = Field<RadPanel>(form, "navigationPanel");
        Press(Field<RadButton>(form, "navigationExpandButton"));
        Assert.Equal(48, navigation.Width);
        Assert.False(Field<RadListView>(form, "highlighedControlsListView").Visible);
        Press(Field<RadButton>(form, "navigationExpandButton"));
        Assert.Equal(249, navigation.Width);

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
        Call(form, "ProcessCmdKey", new Message(), Keys.Control | Keys.H);
        Pump();
        RadControlSpyForm spy = Application.OpenForms.OfType<RadControlSpyForm>().Single();
        Assert.True(spy.Visible);

        Control tool = Field<Control>(spy, "selectorTool");
        Control target = Field<RadToggleButton>(form, "exploreControlsToggleButton");
        Point over = tool.PointToClient(target.PointToScreen(new Point(10, 10)));
        Call(tool, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Call(tool, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, over.X, over.Y, 0));
        Call(tool, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, over.X, over.Y, 0));
        Assert.Same(target, spy.PickedControl);

        spy.Close();
        Assert.False(spy.Visible);
        Call(form, "ProcessCmdKey", new Message(), Keys.Control | Keys.H);
        Assert.True(spy.Visible);
    }

    public static void FirstStartAsksForAnalyticsAndTracksToTheStandIn()
    {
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
        string config = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Telerik/WinForms/Examples/Analytics/config.xml");
        Assert.Contains("<EnableAnalytics>Yes</EnableAnalytics>", File.ReadAllText(config));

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
        states.ChangeApplicationState(ApplicationStatus.SelectedControl, new ExampleInfo { ExampleTypeName = "AD5758", ExampleTitle = "AD5758 GUI" });
        states.ChangeApplicationState(ApplicationStatus.SelectedControl, new ExampleInfo { ExampleTypeName = "AD5758" });
        Assert.Equal(2, states.ApplicationStatesCount);

        states.ChangeApplicationState(ApplicationStatus.Example, new ExampleInfo { ExampleTypeName = "None/First" });
        states.ChangeApplicationState(ApplicationStatus.Example, new ExampleInfo { ExampleTypeName = "None/Second" });
        Assert.Equal(3, states.ApplicationStatesCount);
        Assert.Equal("None/Second", states.ApplicationStates[0].ExampleInfo.ExampleTypeName);

        states.SetPreviousState();
        Assert.IsType<SelectedControlScreen>(Screen(form));
        states.SetPreviousState();
        states.SetPreviousState();
        Assert.Equal(1, states.ApplicationStatesCount);
        Assert.IsType<AllControlsScreen>(Screen(form));

        states.ChangeApplicationState(ApplicationStatus.SelectedControl, new ExampleInfo { ExampleTypeName = "AD5758" });
        states.ChangeApplicationState(ApplicationStatus.Search, "gui");
        Assert.Equal(1, states.ApplicationStatesCount);
    }
}
