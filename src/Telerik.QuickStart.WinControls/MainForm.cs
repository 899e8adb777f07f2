/*
 * Builds the main window of a control-examples browser: a left navigation panel, a header with
 * logo, theme menu and search box, and one content screen docked in the remaining area that can be
 * swapped. The constructor loads example metadata through ExamplesLoader, fills the side list and
 * the search suggestions, applies the Fluent theme, and reads or asks for the analytics choice
 * before any screen is shown. Navigation requests go to ApplicationStatesManager.Instance.
 * ChangeApplicationState picks a lazily created screen by the state's status and swaps it in
 * through UpdateScreen, which also reapplies the theme and DPI scale. Usage tracking goes through
 * analyticsMonitor, and every tracking call is skipped while it is null.
 */
namespace Telerik.QuickStart.WinControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using Telerik.QuickStart.WinControls.Analytics;
    using Telerik.QuickStart.WinControls.Properties;
    using Telerik.WinControls;
    using Telerik.WinControls.Analytics;
    using Telerik.WinControls.Enumerations;
    using Telerik.WinControls.RadControlSpy;
    using Telerik.WinControls.TextPrimitiveUtils;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Data;

    /// <summary>
    /// Screens are created on first use and then kept. Only the one held in currentScreen sits in
    /// Controls at a time, docked to fill the client area left by the header and the navigation
    /// panel.
    /// </summary>
    public class MainForm : RadForm
    {
        public const string LeftArrowSymbol = "\uE016";
        public const string RightArrowSymbol = "\uE014";

        /// <summary>
        /// These are pixel sizes at a DPI scale factor of 1, and the Scaled properties multiply
        /// them by the current factor. The collapsed width also sets the side of the square expand
        /// and home buttons, which are 48 by 48.
        /// </summary>
        private const int NavigationCollapsedWidth = 48;
        private const int NavigationExpandedWidth = 249;
        private const int ButtonMargin = 5;

        /// <summary>
        /// AccentColor is used for the release label and for clicked links, and FocusColor for
        /// links that have not been clicked, through TinyHTMLParsers.
        /// </summary>
        public static readonly Color AccentColor = Color.FromArgb(0, 153, 188);
        public static readonly Color FocusColor = Color.FromArgb(21, 215, 255);
        public static readonly Font LargeFont = new Font("Segoe UI", 19);
        public static readonly Font MediumFont = new Font("Segoe UI", 12);
        public static readonly Font NormalFont = new Font("Segoe UI", 10.5f);
        public static readonly Font SmallFont = new Font("Segoe UI", 9);
        private static readonly Font GroupFont = new Font("Segoe UI", 15);
        /// <summary>
        /// These glyph fonts use a custom font family looked up through ThemeResolutionService.
        /// Because they are static, they are built when the class is first used, before any
        /// constructor runs.
        /// </summary>
        public static readonly Font GlyphFont18 = new Font(ThemeResolutionService.GetCustomFont("TelerikWebUI"), 18);
        public static readonly Font GlyphFont24 = new Font(ThemeResolutionService.GetCustomFont("TelerikWebUI"), 24);

        /// <summary>
        /// Holds the active theme name. UpdateScreen and ApplyNewTheme pass it to each screen, and
        /// the constructor sets it to "Fluent" before the first ApplyNewTheme.
        /// </summary>
        private string qsfThemeName;

        private ApplicationStatesManager statesManager;
        private ExamplesLoader loader;
        private HomeScreen homeScreen;
        private AllControlsScreen allControlsScreen;
        private SelectedControlScreen selectedControlScreen;
        private ExampleScreen exampleScreen;
        private SearchScreen searchScreen;
        /// <summary>
        /// Set only when the suggestion popup closes by mouse, and cleared whenever a suggestion
        /// leads to navigation. SearchListElement_SelectedIndexChanged navigates only while it is
        /// true.
        /// </summary>
        private bool shouldSearch = false;
        /// <summary>
        /// Created once on the first Ctrl+H and then only hidden and shown again, so ApplyNewTheme
        /// can keep it themed.
        /// </summary>
        private RadControlSpyForm spyForm;
        /// <summary>
        /// Stays null until OnLoad navigates Home, so code that runs earlier, such as the DPI
        /// handler and ApplyNewTheme, checks for null.
        /// </summary>
        private ScalableUserControl currentScreen = null;
        /// <summary>
        /// Flipped by the expand button. UpdateButtons reads it to choose the panel width, whether
        /// the side list and explore button are visible, and where the home button goes.
        /// </summary>
        private bool isNavigationExpanded = true;
        /// <summary>
        /// Name of the feature whose timing is open. It is empty when none is open, and FeatureStop
        /// and OnFormClosing end it only when it is not empty.
        /// </summary>
        private string featureName = "";

        private FluentTheme fluentTheme1;
        private FluentDarkTheme fluentDarkTheme1;
        private RadPanel navigationPanel;
        private RadToggleButton exploreControlsToggleButton;
        private RadListView highlighedControlsListView;
        private RadButton navigationExpandButton;
        private RadDropDownButton chooseThemeDropDownButton;
        private RadMenuItem fluentMenuItem;
        private RadLabel releaseLabel;
        private RadLabel winFormsLogoLabel;
        private RadMenuItem fluentDarkMenuItem;
        private DoubleBufferedTableLayoutPanel headerTableLayoutPanel;
        private RadDropDownList searchTextBox;
        private RadToggleButton purchaseNowToggleButton;
        private RadButton homeButton;
        private IContainer components = null;

        internal AnalyticsDialog analyticsDialog = new AnalyticsDialog();
        /// <summary>
        /// Stays null unless CheckAndStartAalytics finds the stored choice is "Yes".
        /// </summary>
        internal ITraceMonitor analyticsMonitor = null;

        /// <summary>
        /// The order matters: controls must exist before the manager gets this form, and
        /// this.loader must be set before SetupSearchDropDown, which populates the search box
        /// through it.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();

            ApplicationStatesManager.Instance.MainForm = this;
            TinyHTMLParsers.LinkColor = FocusColor;
            TinyHTMLParsers.LinkClickedColor = AccentColor;

            this.Text = "Progress® Telerik® UI for WinForms R2 2019 SP1";
            
            this.loader = ExamplesLoader.Instance;
            // QuickStart.xml is read from Utils.WorkingPath. The side list and the search box are
            // both filled from what this call loads.
            this.loader.Load(System.IO.Path.Combine(Utils.WorkingPath, "QuickStart.xml"));
            this.loader.PopulateHighlightedControlsList(this.highlighedControlsListView);

            // Removes the last column style, the 150-pixel absolute column that holds the purchase
            // button, and the next line hides the button itself.
            this.headerTableLayoutPanel.ColumnStyles.RemoveAt(this.headerTableLayoutPanel.ColumnStyles.Count - 1);
            this.purchaseNowToggleButton.Hide();

            this.qsfThemeName = "Fluent";
            // Runs before any screen exists, so it themes only the form, the navigation panel and
            // the header.
            this.ApplyNewTheme(false);

            this.SetupSmallControls();
            this.SetupListView();
            this.SetupSearchDropDown();
            this.LoadThemes();
            
            // A zero-size button at (50,50) cannot be seen. It exists only to carry the Ctrl+H
            // shortcut, whose click opens the control spy window.
            RadButton spyButton = new RadButton();
            spyButton.Size = new System.Drawing.Size(0, 0);
            spyButton.Location = new Point(50, 50);
            this.Controls.Add(spyButton);
            spyButton.ButtonElement.Shortcuts.Add(new RadShortcut( Keys.Control, Keys.H ));
            spyButton.Click += SpyButton_Click;

            // Must run before ApplicationStart, because the start and uptime events are tracked
            // only if this call created a monitor. It also creates HomeScreen early, to show or
            // hide its analytics label.
            CheckAndStartAalytics();

            ApplicationStart();
            // Subscribed last. The handler rescales only a screen that already exists, and new
            // screens get the current factor in UpdateScreen.
            this.RootElement.DpiScaleFactorChanged += RootElement_DpiScaleFactorChanged;
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with the logo image, icon-font glyphs and
        /// fonts. Both navigation buttons get their fill and border collapsed so only the glyph
        /// shows.
        /// </summary>
        private void SetupSmallControls()
        {
            this.winFormsLogoLabel.Text = string.Empty;
            this.winFormsLogoLabel.Image = ResFinder.WinFormsLogoWithText;
            this.winFormsLogoLabel.LabelElement.LabelImage.ImageLayout = ImageLayout.Stretch;
            this.navigationPanel.PanelElement.PanelBorder.Visibility = ElementVisibility.Collapsed;

            // Uses the unscaled collapsed width. Later positioning in UpdateButtons reads the
            // buttons' actual bounds, not this value.
            Size navigationButtonSize = new Size(NavigationCollapsedWidth, NavigationCollapsedWidth);
            this.navigationExpandButton.Text = "\uF0C9";
            this.navigationExpandButton.ButtonElement.Font = new Font(ThemeResolutionService.GetCustomFont("Font Awesome 5 Free Solid"), 12);
            this.navigationExpandButton.ButtonElement.ButtonFillElement.Visibility = ElementVisibility.Collapsed;
            this.navigationExpandButton.ButtonElement.BorderElement.Visibility = ElementVisibility.Collapsed;
            this.navigationExpandButton.Size = navigationButtonSize;

            this.homeButton.Text = "\uF015";
            this.homeButton.ButtonElement.Font = new Font(ThemeResolutionService.GetCustomFont("Font Awesome 5 Free Solid"), 12);
            this.homeButton.ButtonElement.ButtonFillElement.Visibility = ElementVisibility.Collapsed;
            this.homeButton.ButtonElement.BorderElement.Visibility = ElementVisibility.Collapsed;
            this.homeButton.Size = navigationButtonSize;

            this.releaseLabel.ForeColor = AccentColor;
            this.releaseLabel.Font = SmallFont;
            this.releaseLabel.Text = "R2 2019 SP1";

            this.purchaseNowToggleButton.ButtonElement.Font = NormalFont;
            this.exploreControlsToggleButton.ButtonElement.Font = MediumFont;
            // This chained assignment gives SmallFont to both the search list element and the
            // theme drop-down.
            this.searchTextBox.DropDownListElement.Font = this.chooseThemeDropDownButton.Font = SmallFont;
        }

        /// <summary>
        /// Makes the control, its element and its view element transparent so the navigation
        /// panel's background image shows through. It also hides both scrollbars, although kinetic
        /// scrolling stays on from the designer.
        /// </summary>
        private void SetupListView()
        {
            this.highlighedControlsListView.BackColor = Color.Transparent;
            this.highlighedControlsListView.ListViewElement.BackColor = Color.Transparent;
            this.highlighedControlsListView.ListViewElement.ViewElement.BackColor = Color.Transparent;
            this.highlighedControlsListView.ListViewElement.DrawBorder = false;
            
            this.highlighedControlsListView.Font = MediumFont;

            // Clearing both the selected and the current item leaves no highlighted entry.
            // HighlightedControlsListView_SelectedItemChanging then cancels every later selection.
            this.highlighedControlsListView.SelectedItem = null;
            this.highlighedControlsListView.CurrentItem = null;
            this.highlighedControlsListView.ListViewElement.HorizontalScrollState = ScrollState.AlwaysHide;
            this.highlighedControlsListView.ListViewElement.VerticalScrollState = ScrollState.AlwaysHide;
        }

        private void SetupSearchDropDown()
        {
            //hide down arrow
            this.searchTextBox.DropDownListElement.ArrowButton.Visibility = ElementVisibility.Hidden;

            //set AutoCompleteSuggestHelper
            this.searchTextBox.DropDownListElement.AutoCompleteSuggest = new DescriptionItemAutoCompleteSuggesthelper(this.searchTextBox.DropDownListElement);
            // Contains mode routes non-matching description items to the Contains branch of
            // DescriptionItemAutoCompleteSuggesthelper.DefaultFilter.
            this.searchTextBox.DropDownListElement.AutoCompleteSuggest.SuggestMode = SuggestMode.Contains;

            //handle Enter key down on TextBox
            this.searchTextBox.DropDownListElement.TextBox.KeyDown += this.SearchTextBox_KeyDown;

            //hide Top line
            this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.Children[0].Visibility = ElementVisibility.Collapsed;

            //handle SelectedIndexChanged
            this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.ListElement.SelectedIndexChanged += this.SearchListElement_SelectedIndexChanged;

            //disable animation
            this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.Popup.AnimationType = PopupAnimationTypes.None;
            // Both the suggestion list and the main list use rows 38 pixels high.
            this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.ListElement.ItemHeight = 38;
            this.searchTextBox.DropDownListElement.ItemHeight = 38;

            //handle Enter key down on dropdown list
            this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.KeyDown += this.SearchTextBox_KeyDown;
            // Arms shouldSearch when the popup is dismissed by mouse, so that a mouse pick of a
            // suggestion leads to navigation.
            this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.PopupClosed += this.SearchDropDownList_PopupClosed;

            //populate data
            this.loader.PopulateSearchBox(this.searchTextBox);
        }

        /// <summary>
        /// Builds the spy form on the first click only, hooks its closing, and themes it with the
        /// form's current ThemeName. Every click after that just shows the same instance.
        /// </summary>
        private void SpyButton_Click( object sender, EventArgs e )
        {
            if( this.spyForm == null )
            {
                this.spyForm = new RadControlSpyForm();
                this.spyForm.FormClosing += SpyForm_FormClosing;
                ThemeResolutionService.ApplyThemeToControlTree( this.spyForm, this.ThemeName );
            }
            this.spyForm.Show();
        }

        /// <summary>
        /// Only the visible screen is rescaled here. A screen swapped in later is scaled by
        /// UpdateScreen.
        /// </summary>
        private void RootElement_DpiScaleFactorChanged(object sender, EventArgs e)
        {
            if (this.currentScreen != null)
            {
                this.currentScreen.ScaleSize = this.RootElement.DpiScaleFactor;
            }
        }

        /// <summary>
        /// Cancelling the close and hiding the form keeps the single instance alive for the next
        /// Ctrl+H.
        /// </summary>
        private void SpyForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            e.Cancel = true;
            this.spyForm.Hide();
        }

        /// <summary>
        /// Caches ApplicationStatesManager.Instance on first read, so every later read returns that
        /// same object.
        /// </summary>
        public ApplicationStatesManager StatesManager
        {
            get
            {
                if (this.statesManager == null)
                {
                    this.statesManager = ApplicationStatesManager.Instance;
                }

                return this.statesManager;
            }
        }

        /// <summary>
        /// On first creation, the featured list on the home screen is wired to the same handlers as
        /// the side list. Its selections are cancelled, and its item clicks navigate in the same
        /// way.
        /// </summary>
        public HomeScreen HomeScreen
        {
            get
            {
                if (this.homeScreen == null)
                {
                    this.homeScreen = new HomeScreen();
                    this.homeScreen.featuredExamplesListView.SelectedItemChanging += this.HighlightedControlsListView_SelectedItemChanging;
                    this.homeScreen.featuredExamplesListView.ItemMouseClick += this.HighlighedControlsListView_ItemMouseClick;
                }
                return this.homeScreen;
            }
        }

        public AllControlsScreen AllControlsScreen
        {
            get
            {
                if (this.allControlsScreen == null)
                {
                    this.allControlsScreen = new AllControlsScreen();
                }

                return this.allControlsScreen;
            }
        }

        public SelectedControlScreen SelectedControlScreen
        {
            get
            {
                if (this.selectedControlScreen == null)
                {
                    this.selectedControlScreen = new SelectedControlScreen();
                }

                return this.selectedControlScreen;
            }
        }

        public ExampleScreen ExampleScreen
        {
            get
            {
                if (this.exampleScreen == null)
                {
                    this.exampleScreen = new ExampleScreen();
                }

                return this.exampleScreen;
            }
        }

        public SearchScreen SearchScreen
        {
            get
            {
                if (this.searchScreen == null)
                {
                    this.searchScreen = new SearchScreen();
                }

                return this.searchScreen;
            }
        }

        /// <summary>
        /// The running example is disposed only when the old state is Example and ExampleScreen is
        /// really on display. Going from one example to another disposes the first one before
        /// SetExampleState shows the next.
        /// </summary>
        public void ChangeApplicationState(ApplicationState newState)
        {
            var oldState = this.StatesManager.CurrentState;

            // Reading this.ExampleScreen here creates that screen if it does not exist yet, even
            // when the comparison then fails.
            if (oldState != null && oldState.ApplicationStatus == ApplicationStatus.Example && this.currentScreen == this.ExampleScreen)
            {
                this.ExampleScreen.DisposeExample();
            }

            this.ChangeApplicationStateCore(newState);

        }

        /// <summary>
        /// Picks the setter by status. Each setter fills its screen, calls UpdateScreen and tracks
        /// a navigation event.
        /// </summary>
        private void ChangeApplicationStateCore(ApplicationState newState)
        {
            switch (newState.ApplicationStatus)
            {
                case ApplicationStatus.AllControls:
                    this.SetAllControlsState(newState);
                    break;
                case ApplicationStatus.SelectedControl:
                    this.SetSelectedControlState(newState);
                    break;
                case ApplicationStatus.Example:
                    this.SetExampleState(newState);
                    break;
                case ApplicationStatus.Search:
                    this.SetSearchState(newState);
                    break;
                // Any status not listed, and Home, falls through to the home screen.
                case ApplicationStatus.Home:
                default:
                    this.SetHomeState(newState);
                    break;
            }
        }

        private void SetHomeState(ApplicationState newState)
        {
            this.UpdateScreen(this.HomeScreen);
            if ( this.analyticsMonitor != null )
            {
                this.analyticsMonitor.TrackAtomicFeature("Navigation.Home");
            }
        }

        /// <summary>
        /// The search text comes from the state's Tag through ToString. A null Tag would throw
        /// before any screen changes.
        /// </summary>
        private void SetSearchState(ApplicationState searchState)
        {
            var tag = searchState.Tag.ToString();
            // The results panorama is refilled before UpdateScreen, so a repeated search refreshes
            // the results even though UpdateScreen returns early for a screen already shown.
            this.loader.PopulateSearchResults(this.SearchScreen.Panorama, tag);
            this.SearchScreen.UpdateInfo(tag);
            this.UpdateScreen(this.SearchScreen);
            if (this.analyticsMonitor != null)
            {
                this.analyticsMonitor.TrackAtomicFeature("Navigation.Search: " + tag);
            }
        }

        private void SetExampleState(ApplicationState exampleState)
        {
            // When FormType is null, nothing happens: the previous screen stays and no event is
            // tracked.
            if (exampleState.ExampleInfo.FormType != null)
            {
                this.ExampleScreen.ShowExample(exampleState.ExampleInfo);
                this.UpdateScreen(this.ExampleScreen);
                if (this.analyticsMonitor != null)
                {
                    string exampTypeStr = string.Empty;
                    if (!string.IsNullOrEmpty(exampleState.ExampleInfo.ControlName))
                    {
                        // The tracking label prefers ControlName over ExampleType and upper-cases
                        // it. For example, "grid" gives "Navigation.Example: GRID |", and with
                        // neither set it gives "Navigation.Example: " alone.
                        exampTypeStr = exampleState.ExampleInfo.ControlName.ToUpper() + " |";
                    }
                    else if (!string.IsNullOrEmpty(exampleState.ExampleInfo.ExampleType))
                    {
                        exampTypeStr = exampleState.ExampleInfo.ExampleType.ToUpper() + " |";
                    }

                    this.analyticsMonitor.TrackAtomicFeature("Navigation.Example: " + exampTypeStr);
                }
            }
        }

        private void SetSelectedControlState(ApplicationState controlState)
        {
            // Falls back to ExampleType when ControlPath is null or empty. The chosen path selects
            // which examples fill the panorama.
            var controlPath = string.IsNullOrEmpty(controlState.ExampleInfo.ControlPath) ? controlState.ExampleInfo.ExampleType : controlState.ExampleInfo.ControlPath;
            ExamplesLoader.Instance.PopulatePanoramaExamples(this.SelectedControlScreen.Panorama, controlPath);
            this.SelectedControlScreen.UpdateInfo(controlState.ExampleInfo);
            this.UpdateScreen(this.SelectedControlScreen);
            if (this.analyticsMonitor != null)
            {
                this.analyticsMonitor.TrackAtomicFeature("Navigation.SelectedControl: " + controlState.ExampleInfo.ExampleType);
            }
        }

        private void SetAllControlsState(ApplicationState newState)
        {
            this.UpdateScreen(this.AllControlsScreen);
            if (this.analyticsMonitor != null)
            {
                this.analyticsMonitor.TrackAtomicFeature("Navigation.AllControls");
            }
        }

        /// <summary>
        /// Enter with a highlighted suggestion opens that example directly. Enter without one runs
        /// a full-text search on the typed text, and the box is cleared either way.
        /// </summary>
        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.ListElement.SelectedItem != null)
                {
                    shouldSearch = false;
                    // The popup row's Tag holds the original owner item, set in SyncItemsCore, and
                    // that item's Tag holds the ExampleInfo to open.
                    var selectedItem = this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.ListElement.SelectedItem.Tag as DescriptionTextListDataItem;
                    var state = selectedItem.Tag as ExampleInfo;
                    ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Example, state);
                    this.searchTextBox.Text = string.Empty;
                }
                else
                {
                    // The text is captured before the box is cleared, because clearing comes first
                    // and the search state needs it.
                    var text = this.searchTextBox.Text;
                    this.searchTextBox.Text = string.Empty;
                    ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Search, text);
                }
            }
        }

        /// <summary>
        /// Only a mouse close arms shouldSearch. Clearing the popup selection makes any item picked
        /// afterwards raise SelectedIndexChanged with a non-negative index.
        /// </summary>
        private void SearchDropDownList_PopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            if (args.CloseReason == RadPopupCloseReason.Mouse)
            {
                shouldSearch = true;
                this.searchTextBox.DropDownListElement.AutoCompleteSuggest.DropDownList.ListElement.SelectedItem = null;
            }
        }

        /// <summary>
        /// Navigates only for a real row (index zero or more) while shouldSearch is set, then
        /// disarms the flag so that changes to the selection made by code do not navigate again.
        /// </summary>
        private void SearchListElement_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            RadListElement l = sender as RadListElement;
            if (l.SelectedIndex >= 0 && shouldSearch)
            {
                shouldSearch = false;
                var selectedItem = l.SelectedItem.Tag as DescriptionTextListDataItem;
                var state = selectedItem.Tag as ExampleInfo;
                ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Example, state);
                this.searchTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Each theme class is constructed only so it gets instantiated. The references are dropped
        /// right away.
        /// </summary>
        private void LoadThemes()
        {
            new AquaTheme();
            new BreezeTheme();
            new DesertTheme();
            new HighContrastBlackTheme();
            new Office2007BlackTheme();
            new Office2007SilverTheme();
            new Office2010BlackTheme();
            new Office2010SilverTheme();
            new Office2010BlueTheme();
            new Office2013DarkTheme();
            new Office2013LightTheme();
            new TelerikMetroTheme();
            new TelerikMetroBlueTheme();
            new TelerikMetroTouchTheme();
            new VisualStudio2012DarkTheme();
            new VisualStudio2012LightTheme();
            new Windows7Theme();
            new Windows8Theme();
            new MaterialTheme();
            new MaterialPinkTheme();
            new MaterialTealTheme();
            new MaterialBlueGreyTheme();
            new FluentTheme();
            new FluentDarkTheme();
            new CrystalTheme();
            new CrystalDarkTheme();
        }

        /// <summary>
        /// Re-showing the current screen returns at once, with no re-theme and no rescale.
        /// Otherwise the old screen is removed but not disposed, because the lazy properties keep
        /// it for reuse.
        /// </summary>
        public void UpdateScreen(ScalableUserControl screen)
        {
            if (this.currentScreen == screen)
                return;

            if (this.currentScreen != null)
            {
                this.Controls.Remove(this.currentScreen);
            }

            this.currentScreen = screen;
            (this.currentScreen as IThemableUserControl).ApplyTheme(this.qsfThemeName);
            screen.Dock = DockStyle.Fill;
            this.Controls.Add(screen);
            // The new screen gets the form's current DPI factor after it is added, because screens
            // may be created under a different factor.
            screen.ScaleUserControl(this.RootElement.DpiScaleFactor);
            screen.BringToFront();
            // UpdateButtons runs last because the home button's visibility depends on the new
            // currentScreen.
            this.UpdateButtons();
        }

        /// <summary>
        /// Every selection change is cancelled, so list items never stay highlighted. Navigation
        /// relies only on ItemMouseClick.
        /// </summary>
        private void HighlightedControlsListView_SelectedItemChanging(object sender, ListViewItemCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Chooses between a single example and a control's overview from ExampleTypeName. For
        /// example, "GridView/Filtering" splits into 2 parts and opens the example, while
        /// "GridView" or an empty name opens the selected-control screen.
        /// </summary>
        private void HighlighedControlsListView_ItemMouseClick(object sender, ListViewItemEventArgs e)
        {
            ExamplesLoader.QuickStartListViewDataItem selectedItem = e.Item as ExamplesLoader.QuickStartListViewDataItem;

            if (selectedItem != null)
            {
                if (!String.IsNullOrEmpty(selectedItem.ExampleInfo.ExampleTypeName) && selectedItem.ExampleInfo.ExampleTypeName.Split('/').Count() > 1)
                {
                    this.StatesManager.ChangeApplicationState(ApplicationStatus.Example, selectedItem.ExampleInfo);
                }
                else
                {
                    this.StatesManager.ChangeApplicationState(ApplicationStatus.SelectedControl, selectedItem.ExampleInfo);
                }
            }
        }

        /// <summary>
        /// Group headers get their expand toggle hidden and the larger group font, so groups cannot
        /// be collapsed from the list.
        /// </summary>
        private void HighlighedControlsListView_VisualItemFormatting(object sender, ListViewVisualItemEventArgs e)
        {
            BaseListViewGroupVisualItem groupItem = e.VisualItem as BaseListViewGroupVisualItem;
            if (groupItem != null)
            {
                groupItem.ToggleElement.Visibility = ElementVisibility.Hidden;
                groupItem.Font = GroupFont;
            }
        }

        /// <summary>
        /// The first screen is shown only after base loading. The constructor never navigates, so
        /// currentScreen is null until here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.StatesManager.ChangeApplicationState(ApplicationStatus.Home);
        }

        /// <summary>
        /// These are recomputed from RootElement.DpiScaleFactor on each read, so each UpdateButtons
        /// call uses the current factor.
        /// </summary>
        private int ScaledButtonMargin
        {
            get
            {
                return TelerikDpiHelper.ScaleInt(ButtonMargin, RootElement.DpiScaleFactor);
            }
        }

        private int ScaledNavigationExpandedWidth
        {
            get
            {
                return TelerikDpiHelper.ScaleInt(NavigationExpandedWidth, RootElement.DpiScaleFactor);
            }
        }

        private int ScaledNavigationCollapsedWidth
        {
            get
            {
                return TelerikDpiHelper.ScaleInt(NavigationCollapsedWidth, RootElement.DpiScaleFactor);
            }
        }

        /// <summary>
        /// Flips the flag and relayouts the navigation panel right away.
        /// </summary>
        private void NavigationExpandButton_Click(object sender, EventArgs e)
        {
            this.isNavigationExpanded = !this.isNavigationExpanded;
            this.UpdateButtons();
        }

        /// <summary>
        /// At scale 1 with the 48-pixel expand button at (0,0), expanded gives width 249 and the
        /// home button at (53,0). Collapsed gives width 48 and the home button at (0,53), below the
        /// expand button.
        /// </summary>
        private void UpdateButtons()
        {
            int width;
            Point homeButtonLocation = Point.Empty;

            if (this.isNavigationExpanded)
            {
                width = this.ScaledNavigationExpandedWidth;
                homeButtonLocation.X = this.navigationExpandButton.Right + this.ScaledButtonMargin;
                homeButtonLocation.Y = this.navigationExpandButton.Top;
            }
            else
            {
                width = this.ScaledNavigationCollapsedWidth;
                homeButtonLocation.X = this.navigationExpandButton.Left;
                homeButtonLocation.Y = this.navigationExpandButton.Bottom + this.ScaledButtonMargin;
            }

            this.navigationPanel.Width = width;
            this.highlighedControlsListView.Visible = this.isNavigationExpanded;
            this.exploreControlsToggleButton.Visible = this.isNavigationExpanded;
            // Reading this.HomeScreen creates the home screen if needed. The home button shows
            // only away from it.
            this.homeButton.Visible = this.currentScreen != this.HomeScreen;
            this.homeButton.Location = homeButtonLocation;
        }
        
        /// <summary>
        /// Both theme items share ApplyNewTheme. The flag passed in picks only the light or dark
        /// background images.
        /// </summary>
        private void FluentMenuItem_Click(object sender, EventArgs e)
        {
            this.qsfThemeName = this.fluentTheme1.ThemeName;
            this.chooseThemeDropDownButton.Text = "Light";
            this.ApplyNewTheme(false);
        }

        private void FluentDarkMenuItem_Click(object sender, EventArgs e)
        {
            this.qsfThemeName = this.fluentDarkTheme1.ThemeName;
            this.chooseThemeDropDownButton.Text = "Dark";
            this.ApplyNewTheme(true);
        }

        /// <summary>
        /// The form's ThemeName is set first. The panels, the current screen and the spy form are
        /// then themed explicitly with the same name.
        /// </summary>
        private void ApplyNewTheme(bool dark)
        {
            this.ThemeName = this.qsfThemeName;

            ThemeResolutionService.ApplyThemeToControlTree(this.navigationPanel, this.qsfThemeName);
            ThemeResolutionService.ApplyThemeToControlTree(this.headerTableLayoutPanel, this.qsfThemeName);

            if (this.currentScreen != null)
            {
                (this.currentScreen as IThemableUserControl).ApplyTheme(this.qsfThemeName);
            }

            if (this.spyForm != null)
            {
                ThemeResolutionService.ApplyThemeToControlTree(this.spyForm, this.qsfThemeName);
            }

            // These panel backgrounds are bitmaps, not theme settings, so they are swapped by hand
            // to match the light or dark theme.
            if (dark)
            {
                this.navigationPanel.BackgroundImage = Resources.nav_panel_vertical_dark;
                this.headerTableLayoutPanel.BackgroundImage = Resources.strip_horizontal_1366_px_dark;
            }
            else
            {
                this.navigationPanel.BackgroundImage = Resources.nav_panel_vertical;
                this.headerTableLayoutPanel.BackgroundImage = Resources.strip_horizontal_1366_px_light;
            }
        }

        /// <summary>
        /// Shared by both toggle buttons. Cancelling every change keeps them in the On state set in
        /// the designer, so they act as styled push buttons.
        /// </summary>
        private void ToggleButton_ToggleStateChanging(object sender, StateChangingEventArgs args)
        {
            args.Cancel = true;
        }

        private void ExploreControlsToggleButton_Click(object sender, EventArgs e)
        {
            ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.AllControls);
        }

        /// <summary>
        /// Opens the purchase page through the shell, then tracks the click if a monitor exists.
        /// </summary>
        private void PurchaseNowToggleButton_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/purchase.aspx?utm_source=vs&utm_medium=dsk&utm_campaign=WFtrial");
            if (this.analyticsMonitor != null)
            {
                this.analyticsMonitor.TrackAtomicFeature("Application.QSF PurchaseButtonClick");
            }
        }

        /// <summary>
        /// Clears the manager's back-reference to this form. It tracks an exit event and ends the
        /// uptime feature that ApplicationStart began.
        /// </summary>
        public void ApplicationStop()
        {
            ApplicationStatesManager.Instance.MainForm = null;
            if (this.analyticsMonitor != null)
            {
                this.analyticsMonitor.TrackAtomicFeature("Application.QSF exit");
                this.analyticsMonitor.TrackFeatureEnd("Application.QSF Uptime");
            }
        }

        private void HomeButton_Click(object sender, EventArgs e)
        {
            ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Home);
        }

        private void WinFormsLogoLabel_Click(object sender, EventArgs e)
        {
            ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Home);
        }

        /// <summary>
        /// Opens the release-history page through the shell, with no tracking.
        /// </summary>
        private void ReleaseLabel_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.vendor.example/support/whats-new/winforms/release-history");
        }

        /// <summary>
        /// Points to a fixed subfolder of the roaming application-data folder. It is recomputed on
        /// each read and holds config.xml.
        /// </summary>
        private string ConfigPath
        {
            get
            {
                string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return Path.Combine(appDataFolder, "Telerik\\WinForms\\Examples\\Analytics");
            }
        }

        private string ConfigFileName
        {
            get
            {
                return Path.Combine(ConfigPath, "config.xml");
            }
        }
        
        private void buttonAnalytics_Click(object sender, EventArgs e)
        {
            this.analyticsDialog.ShowDialog(this);
        }

        /// <summary>
        /// Leaves analyticsMonitor null when analytics is globally disabled or the stored choice is
        /// not "Yes". A missing EnableAnalytics element counts as a first start and shows the
        /// consent dialog modally before reading the choice again.
        /// </summary>
        private void CheckAndStartAalytics()
        {
            // The early return skips the folder, file and dialog entirely, and also hides the home
            // screen's label that opens the dialog.
            if (CheckDisableAnalytics.AnalyticsConfiguration.IsAnalyticsGloballyDisabled() == true)
            {
                this.HomeScreen.productImprovementPageLabel.Visible = false;
                return;
            }
            else
            {
                this.HomeScreen.productImprovementPageLabel.Visible = true;
                this.HomeScreen.productImprovementPageLabel.Click += this.buttonAnalytics_Click;
            }

            // Nullable so that a missing file or element, meaning a first start, can be told apart
            // from a stored "No".
            bool? EnableAnalytics = null;

            string dirPath = ConfigPath;

            // Create folder if it doesn't exists 
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            XmlDocument xmlDoc;
            string fullPath = ConfigFileName;
            
            // read configuration
            if (File.Exists(fullPath))
            {
                xmlDoc = this.GetXmlDocument(fullPath);
                XmlNodeList xmlEnableAnalyticsNodes = xmlDoc.GetElementsByTagName("EnableAnalytics");        
                
                if (xmlEnableAnalyticsNodes.Count > 0)
                {
                    // Any text other than exactly "Yes", including "No" or empty, becomes false.
                    // The element's presence alone blocks the first-start branch.
                    EnableAnalytics = xmlEnableAnalyticsNodes[0].InnerText == "Yes";
                }
            }
            else
            {
                 // With no config file, an empty config root is built in memory, and the
                 // first-start branch saves it once it has added the element.
                 xmlDoc = new XmlDocument();
                 string xmlConfig = "<config></config>";

                 xmlDoc.Load(new StringReader(xmlConfig));
            }

            // First start
            if (!EnableAnalytics.HasValue)
            {
                // An empty EnableAnalytics element is appended and saved before the dialog opens,
                // so the file exists when it is read again below.
                XmlElement newNode = xmlDoc.CreateElement("EnableAnalytics");
                    
                xmlDoc.DocumentElement.AppendChild(newNode);
                xmlDoc.Save(fullPath);
                this.analyticsDialog.ShowDialog(this);
            }
            
            // Reload after creating the first start dialog
            xmlDoc = this.GetXmlDocument(fullPath);
            // The element is present because the first-start branch appends one when it is
            // missing, and only the first match counts.
            XmlNode enable = xmlDoc.GetElementsByTagName("EnableAnalytics")[0];
            // Only "Yes" creates a monitor. Any other value, such as an element left empty, leaves
            // the field as it was, which during construction is null.
            if (enable.InnerText == "Yes")
            {
                // if the user has selected Analytics - enable it
                this.analyticsMonitor = new GoogleAnalitycsMonitor();
            }
            else if (enable.InnerText == "No")
            {
                // Disable analytics
                if (this.analyticsMonitor != null)
                {
                    this.analyticsMonitor = null;
                }
            }
        }
        
        /// <summary>
        /// Loads a file with XmlResolver set to null, so external references in the document are
        /// not resolved during Load.
        /// </summary>
        private XmlDocument GetXmlDocument(string fullPath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fullPath);
            return xmlDoc;
        }

        /// <summary>
        /// An open feature is ended first, then ApplicationStop. Both run only when a monitor
        /// exists, so without analytics the manager keeps its MainForm reference.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.analyticsMonitor != null)
            {
                if (!string.IsNullOrEmpty(this.featureName))
                {
                    this.analyticsMonitor.TrackFeatureEnd(this.featureName);
                }

                this.ApplicationStop();
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Ignored without a monitor or with an empty name. A second call before FeatureStop
        /// replaces the stored name, and only the latest one is ended later.
        /// </summary>
        public void FeatureStart(string featureName)
        {
            if( this.analyticsMonitor != null && !string.IsNullOrEmpty(featureName))
            {
                this.featureName = featureName;
                this.analyticsMonitor.TrackAtomicFeature(this.featureName);
                this.analyticsMonitor.TrackFeatureStart(this.featureName);
            }
        }

        /// <summary>
        /// The error is filed under the current feature name, which is empty when no feature is
        /// open.
        /// </summary>
        public void LogException(Exception ex, string message)
        {
            if (this.analyticsMonitor != null)
            {
                this.analyticsMonitor.TrackError(this.featureName, ex);
            }
        }

        /// <summary>
        /// Ends the open feature and clears the name, so a second call does nothing.
        /// </summary>
        public void FeatureStop()
        {
            if (this.analyticsMonitor != null && !string.IsNullOrEmpty(featureName))
            {
                this.analyticsMonitor.TrackFeatureEnd(featureName);
                this.featureName = "";
            }

        }


        /// <summary>
        /// Called once from the constructor after CheckAndStartAalytics. The uptime feature begun
        /// here is ended in ApplicationStop.
        /// </summary>
        public void ApplicationStart()
        {
            if( this.analyticsMonitor != null)
            {
                this.analyticsMonitor.TrackAtomicFeature("Application.QSF start");
                this.analyticsMonitor.TrackFeatureStart("Application.QSF Uptime");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The navigation panel starts at the expanded width, and the header's
        /// five columns hold logo, release label, theme menu, search box and purchase button.
        /// Placeholder texts and sizes set here are overwritten in SetupSmallControls.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.navigationPanel = new RadPanel();
            this.homeButton = new RadButton();
            this.exploreControlsToggleButton = new RadToggleButton();
            this.highlighedControlsListView = new RadListView();
            this.navigationExpandButton = new RadButton();
            this.fluentTheme1 = new FluentTheme();
            this.fluentDarkTheme1 = new FluentDarkTheme();
            this.winFormsLogoLabel = new RadLabel();
            this.releaseLabel = new RadLabel();
            this.chooseThemeDropDownButton = new RadDropDownButton();
            this.fluentMenuItem = new RadMenuItem();
            this.fluentDarkMenuItem = new RadMenuItem();
            this.headerTableLayoutPanel = new DoubleBufferedTableLayoutPanel();
            this.searchTextBox = new RadDropDownList();
            this.purchaseNowToggleButton = new RadToggleButton();
            ((ISupportInitialize)(this.navigationPanel)).BeginInit();
            this.navigationPanel.SuspendLayout();
            ((ISupportInitialize)(this.homeButton)).BeginInit();
            ((ISupportInitialize)(this.exploreControlsToggleButton)).BeginInit();
            ((ISupportInitialize)(this.highlighedControlsListView)).BeginInit();
            ((ISupportInitialize)(this.navigationExpandButton)).BeginInit();
            ((ISupportInitialize)(this.winFormsLogoLabel)).BeginInit();
            ((ISupportInitialize)(this.releaseLabel)).BeginInit();
            ((ISupportInitialize)(this.chooseThemeDropDownButton)).BeginInit();
            this.headerTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.searchTextBox)).BeginInit();
            ((ISupportInitialize)(this.purchaseNowToggleButton)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // navigationPanel
            // 
            this.navigationPanel.BackColor = Color.Transparent;
            this.navigationPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.navigationPanel.Controls.Add(this.homeButton);
            this.navigationPanel.Controls.Add(this.exploreControlsToggleButton);
            this.navigationPanel.Controls.Add(this.highlighedControlsListView);
            this.navigationPanel.Controls.Add(this.navigationExpandButton);
            this.navigationPanel.Dock = DockStyle.Left;
            this.navigationPanel.Location = new Point(0, 0);
            this.navigationPanel.Name = "navigationPanel";
            this.navigationPanel.Size = new Size(NavigationExpandedWidth, 770);
            this.navigationPanel.TabIndex = 0;
            // 
            // homeButton
            // 
            this.homeButton.Location = new Point(NavigationCollapsedWidth, 0);
            this.homeButton.Name = "homeButton";
            this.homeButton.Size = new Size(42, 36);
            this.homeButton.TabIndex = 1;
            this.homeButton.Text = "H";
            this.homeButton.Click += new EventHandler(this.HomeButton_Click);
            // 
            // exploreControlsToggleButton
            // 
            this.exploreControlsToggleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.exploreControlsToggleButton.CheckState = CheckState.Checked;
            this.exploreControlsToggleButton.Location = new Point(17, 689);
            this.exploreControlsToggleButton.Name = "exploreControlsToggleButton";
            this.exploreControlsToggleButton.Size = new Size(210, 40);
            this.exploreControlsToggleButton.TabIndex = 2;
            this.exploreControlsToggleButton.Text = "EXPLORE ALL CONTROLS";
            this.exploreControlsToggleButton.ToggleState = ToggleState.On;
            this.exploreControlsToggleButton.ToggleStateChanging += new StateChangingEventHandler(this.ToggleButton_ToggleStateChanging);
            this.exploreControlsToggleButton.Click += new EventHandler(this.ExploreControlsToggleButton_Click);
            // 
            // highlighedControlsListView
            // 
            this.highlighedControlsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.highlighedControlsListView.EnableCustomGrouping = true;
            this.highlighedControlsListView.EnableGrouping = true;
            this.highlighedControlsListView.EnableKineticScrolling = true;
            this.highlighedControlsListView.GroupItemSize = new Size(200, 40);
            this.highlighedControlsListView.HotTracking = false;
            this.highlighedControlsListView.ItemSize = new Size(200, 30);
            this.highlighedControlsListView.Location = new Point(3, 56);
            this.highlighedControlsListView.Name = "highlighedControlsListView";
            this.highlighedControlsListView.ShowGroups = true;
            this.highlighedControlsListView.Size = new Size(243, 614);
            this.highlighedControlsListView.TabIndex = 1;
            this.highlighedControlsListView.SelectedItemChanging += new ListViewItemCancelEventHandler(this.HighlightedControlsListView_SelectedItemChanging);
            this.highlighedControlsListView.ItemMouseClick += new ListViewItemEventHandler(this.HighlighedControlsListView_ItemMouseClick);
            this.highlighedControlsListView.VisualItemFormatting += new ListViewVisualItemEventHandler(this.HighlighedControlsListView_VisualItemFormatting);
            // 
            // navigationExpandButton
            // 
            this.navigationExpandButton.Location = new Point(0, 0);
            this.navigationExpandButton.Name = "navigationExpandButton";
            this.navigationExpandButton.Size = new Size(42, 36);
            this.navigationExpandButton.TabIndex = 0;
            this.navigationExpandButton.Text = "=";
            this.navigationExpandButton.Click += new EventHandler(this.NavigationExpandButton_Click);
            // 
            // winFormsLogoLabel
            // 
            this.winFormsLogoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.winFormsLogoLabel.AutoSize = false;
            this.winFormsLogoLabel.BackColor = Color.Transparent;
            this.winFormsLogoLabel.Cursor = Cursors.Hand;
            this.winFormsLogoLabel.Location = new Point(3, 3);
            this.winFormsLogoLabel.Name = "winFormsLogoLabel";
            this.winFormsLogoLabel.Padding = new Padding(14, 0, 0, 0);
            this.winFormsLogoLabel.Size = new Size(359, 50);
            this.winFormsLogoLabel.TabIndex = 0;
            this.winFormsLogoLabel.Text = "TELERIk LOGO IMAGE LABEL";
            this.winFormsLogoLabel.Click += new EventHandler(this.WinFormsLogoLabel_Click);
            ((RadLabelElement)(this.winFormsLogoLabel.GetChildAt(0))).Text = "TELERIK LOGO IMAGE LABEL";
            ((RadLabelElement)(this.winFormsLogoLabel.GetChildAt(0))).ToolTipText = "Home";
            ((RadLabelElement)(this.winFormsLogoLabel.GetChildAt(0))).Padding = new Padding(14, 0, 0, 0);
            // 
            // releaseLabel
            // 
            this.releaseLabel.Anchor = AnchorStyles.Left;
            this.releaseLabel.BackColor = Color.Transparent;
            this.releaseLabel.Cursor = Cursors.Hand;
            this.releaseLabel.Location = new Point(368, 19);
            this.releaseLabel.Name = "releaseLabel";
            this.releaseLabel.Size = new Size(68, 18);
            this.releaseLabel.TabIndex = 1;
            this.releaseLabel.Text = "R3 2025 SP1";
            this.releaseLabel.Click += new EventHandler(this.ReleaseLabel_Click);
            ((RadLabelElement)(this.releaseLabel.GetChildAt(0))).Text = "R3 2025 SP1";
            ((RadLabelElement)(this.releaseLabel.GetChildAt(0))).ToolTipText = "Release history";
            // 
            // chooseThemeDropDownButton
            // 
            this.chooseThemeDropDownButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.chooseThemeDropDownButton.Items.AddRange(new RadItem[] {
            this.fluentMenuItem,
            this.fluentDarkMenuItem});
            this.chooseThemeDropDownButton.Location = new Point(734, 16);
            this.chooseThemeDropDownButton.Name = "chooseThemeDropDownButton";
            this.chooseThemeDropDownButton.Size = new Size(74, 24);
            this.chooseThemeDropDownButton.TabIndex = 2;
            this.chooseThemeDropDownButton.Text = "Light";
            // 
            // fluentMenuItem
            // 
            this.fluentMenuItem.Name = "fluentMenuItem";
            this.fluentMenuItem.Text = "Light theme";
            this.fluentMenuItem.Click += new EventHandler(this.FluentMenuItem_Click);
            // 
            // fluentDarkMenuItem
            // 
            this.fluentDarkMenuItem.Name = "fluentDarkMenuItem";
            this.fluentDarkMenuItem.Text = "Dark theme";
            this.fluentDarkMenuItem.Click += new EventHandler(this.FluentDarkMenuItem_Click);
            // 
            // headerTableLayoutPanel
            // 
            this.headerTableLayoutPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.headerTableLayoutPanel.ColumnCount = 5;
            this.headerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 365F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.headerTableLayoutPanel.Controls.Add(this.chooseThemeDropDownButton, 2, 0);
            this.headerTableLayoutPanel.Controls.Add(this.winFormsLogoLabel, 0, 0);
            this.headerTableLayoutPanel.Controls.Add(this.releaseLabel, 1, 0);
            this.headerTableLayoutPanel.Controls.Add(this.searchTextBox, 3, 0);
            this.headerTableLayoutPanel.Controls.Add(this.purchaseNowToggleButton, 4, 0);
            this.headerTableLayoutPanel.Dock = DockStyle.Top;
            this.headerTableLayoutPanel.Location = new Point(NavigationExpandedWidth, 0);
            this.headerTableLayoutPanel.Name = "headerTableLayoutPanel";
            this.headerTableLayoutPanel.RowCount = 1;
            this.headerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            this.headerTableLayoutPanel.Size = new Size(1111, 56);
            this.headerTableLayoutPanel.TabIndex = 2;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.searchTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.searchTextBox.Location = new Point(814, 18);
            this.searchTextBox.Margin = new Padding(3, 0, 3, 0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.NullText = "Search";
            this.searchTextBox.Size = new Size(144, 20);
            this.searchTextBox.TabIndex = 3;
            ((RadDropDownListElement)(this.searchTextBox.GetChildAt(0))).ToolTipText = "Search a keyword and press Enter";
            // 
            // purchaseNowToggleButton
            // 
            this.purchaseNowToggleButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.purchaseNowToggleButton.CheckState = CheckState.Checked;
            this.purchaseNowToggleButton.Location = new Point(964, 16);
            this.purchaseNowToggleButton.Name = "purchaseNowToggleButton";
            this.purchaseNowToggleButton.Size = new Size(144, 24);
            this.purchaseNowToggleButton.TabIndex = 9;
            this.purchaseNowToggleButton.Text = "PURCHASE NOW";
            this.purchaseNowToggleButton.ToggleState = ToggleState.On;
            this.purchaseNowToggleButton.ToggleStateChanging += new StateChangingEventHandler(this.ToggleButton_ToggleStateChanging);
            this.purchaseNowToggleButton.Click += new EventHandler(this.PurchaseNowToggleButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1360, 770);
            this.Controls.Add(this.headerTableLayoutPanel);
            this.Controls.Add(this.navigationPanel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(1024, 768);
            this.Name = "MainForm";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Form1";
            ((ISupportInitialize)(this.navigationPanel)).EndInit();
            this.navigationPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.homeButton)).EndInit();
            ((ISupportInitialize)(this.exploreControlsToggleButton)).EndInit();
            ((ISupportInitialize)(this.highlighedControlsListView)).EndInit();
            ((ISupportInitialize)(this.navigationExpandButton)).EndInit();
            ((ISupportInitialize)(this.winFormsLogoLabel)).EndInit();
            ((ISupportInitialize)(this.releaseLabel)).EndInit();
            ((ISupportInitialize)(this.chooseThemeDropDownButton)).EndInit();
            this.headerTableLayoutPanel.ResumeLayout(false);
            this.headerTableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.searchTextBox)).EndInit();
            ((ISupportInitialize)(this.purchaseNowToggleButton)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Suggestion helper whose popup keeps description items as description items. It also
        /// matches the filter against their description text as well as the main text.
        /// </summary>
        private class DescriptionItemAutoCompleteSuggesthelper : AutoCompleteSuggestHelper
        {
            public DescriptionItemAutoCompleteSuggesthelper(RadDropDownListElement owner)
                : base(owner)
            {
            }

            /// <summary>
            /// Rebuilds the popup list from the owner's items on every sync. Each copy keeps the
            /// original item in Tag, which the search handlers use to reach the ExampleInfo.
            /// </summary>
            protected override void SyncItemsCore()
            {
                // Cleared before BeginUpdate, so the clear itself is not batched with the adds
                // that follow.
                this.DropDownList.ListElement.Items.Clear();

                this.DropDownList.ListElement.BeginUpdate();

                foreach (RadListDataItem item in this.Owner.Items)
                {
                    RadListDataItem copyItem;
                    DescriptionTextListDataItem descriptionItem = item as DescriptionTextListDataItem;

                    if (descriptionItem != null)
                    {
                        // Description items are copied as the same type, so the popup can show
                        // both text and description.
                        copyItem = new DescriptionTextListDataItem(descriptionItem.Text, descriptionItem.DescriptionText, descriptionItem.Value);
                    }
                    else
                    {
                        copyItem = new RadListDataItem(item.Text);
                        copyItem.Value = item.Value;
                    }
                    copyItem.Tag = item;
                    copyItem.Enabled = item.Enabled;
                    copyItem.TextWrap = item.TextWrap;
                    this.DropDownList.ListElement.Items.Add(copyItem);
                }

                this.DropDownList.ListElement.EndUpdate();
            }

            /// <summary>
            /// A match by the base filter on the main text wins first. Only description items get a
            /// second chance against their DescriptionText, and plain items that failed return
            /// false.
            /// </summary>
            protected override bool DefaultFilter(RadListDataItem item)
            {
                if (base.DefaultFilter(item))
                {
                    return true;
                }

                DescriptionTextListDataItem descriptionItem = item as DescriptionTextListDataItem;

                if ( descriptionItem == null )
                {
                    return false;
                }

                switch (this.SuggestMode)
                {
                    case SuggestMode.StartsWith:
                        return descriptionItem.DescriptionText.StartsWith(this.Filter, this.StringComparison);
                    case SuggestMode.Contains:
                        // Masking with 3 keeps the culture and ignore-case bits. For example,
                        // OrdinalIgnoreCase (5) masks to 1, so it takes the lower-casing branch,
                        // while Ordinal (4) masks to 0 and does a case-sensitive Contains.
                        if((this.StringComparison & StringComparison.InvariantCultureIgnoreCase) == StringComparison.InvariantCultureIgnoreCase ||
                            (this.StringComparison & StringComparison.InvariantCultureIgnoreCase) == StringComparison.CurrentCultureIgnoreCase)
                        {
                            // Lower-cases both sides for a case-insensitive match. For example,
                            // the filter "Sort" matches the description "Sorting and filtering".
                            return descriptionItem.DescriptionText.ToLower().Contains(this.Filter.ToLower());
                        }

                        return descriptionItem.DescriptionText.Contains(this.Filter);
                }

                // Any other mode falls back to a prefix match on the description using the
                // helper's comparison.
                return descriptionItem.DescriptionText.StartsWith(this.Filter, this.StringComparison);
            }
        }

    }
}
