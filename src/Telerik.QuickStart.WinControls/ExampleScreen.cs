/*
 * Hosts one demo example in a screen with a header (control name, title and HTML description),
 * previous, next and back navigation, and a side tools panel holding a themes list and the
 * example's settings panel. It also has a code view that shows the example's C# or VB source files
 * as HTML in a web browser. ShowExample is the entry point: it stores the ExampleInfo, fills the
 * labels, asks ExamplesLoader for neighbouring examples, and either embeds an ExamplesForm in
 * examplePanel or shows a plain Form on its own. Picking a theme runs SetExampleTheme, which may
 * restart the example through DisposeExample and ShowExample. The code view fills the browser in
 * its Navigated handler, caching rendered HTML per example type and file, while a hidden zero-size
 * button turns Ctrl+C into a plain-text copy of the browser selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.RadControlSpy.Controls;

using Telerik.Examples.WinControls;
using Telerik.QuickStart.WinControls.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Analytics;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.SpellChecking.Commands;
using System.Collections;
using Telerik.WinControls.Elements;

namespace Telerik.QuickStart.WinControls
{
    public partial class ExampleScreen : ScalableUserControl, IThemableUserControl
    {
        /// <summary>
        /// Side panel widths in unscaled pixels; OptionsExpanderToggleButton_Click scales them by
        /// the form's DPI factor before assigning toolsPanel.Width.
        /// </summary>
        private const int SettingsExpandedWidth = 240;
        private const int SettingsCollapsedWidth = 30;
        /// <summary>
        /// Unscaled space added to the description label's height when sizing the collapsible
        /// description panel in ExampleDescriptionLabel_SizeChanged.
        /// </summary>
        private const int CollapsiblePanelHeight = 40;
        /// <summary>
        /// Set by ShowExample and read by navigation, the code view and RestartExample, which
        /// re-shows the same example after a theme restart.
        /// </summary>
        private ExampleInfo exampleInfo;
        /// <summary>
        /// Theme applied to the example panel, which can differ from the theme of the screen around
        /// it; DisposeExample resets it to Utils.ThemeName.
        /// </summary>
        private string currentThemeName;
        /// <summary>
        /// Null when the shown example's form is not an ExamplesForm; an ExamplesLauncherForm in
        /// this field is closed rather than hosted when the example is torn down.
        /// </summary>
        private ExamplesForm exampleInstance;
        /// <summary>
        /// Full path of the file currently in the code view; CopySourceButton_Click reads it and
        /// the Navigated handler renders it.
        /// </summary>
        private string fileWithPath;
        /// <summary>
        /// Key into codeViewerCache that CodePreviewWebBrowser_Navigated reads, so it has to be set
        /// before LoadFileInCodeViewer starts a navigation.
        /// </summary>
        private string currentCodeViewCacheString;

        private RadPanel examplePanel;
        private RadPanel toolsPanel;
        private RadToggleButton optionsExpanderToggleButton;
        private RadCollapsiblePanel descriptionCollapsiblePanel;
        private RadPageView themesAndSettingsPageView;
        private RadPageViewPage themesPageViewPage;
        private RadPageViewPage settingsPageViewPage;
        private RadLabel exampleDescriptionLabel;
        private RadLabel controlNameLabel;
        private RadButton previousExampleButton;
        private RadButton backButton;
        private RadButton nextExampleButton;
        private RadLabel exampleNameLabel;
        private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private RadToggleButton vbToggleButton;
        private RadToggleButton cSharpToggleButton;
        private RadToggleButton exampleToggleButton;
        private CodePreviewWebBrowser codePreviewWebBrowser;
        private RadPanel codePreviewPanel;
        private RadButton copySourceButton;
        private RadDropDownButton sourceFilesDropDownButton;
        private RadPanel exampleNameAndDescriptionPanel;
        private RadScrollablePanel themesScrollablePanel;
        private RadListControl themesListControl;
        private RadToggleButton launchThemeViewerToggleButton;
        private RadSeparator radSeparator2;
        private RadSeparator radSeparator1;
        private IContainer components = null;

        /// <summary>
        /// Cache for already loaded code-views.
        /// </summary>
        Dictionary<string, string> codeViewerCache = new Dictionary<string, string>();

        public ExampleScreen()
        {
            // Must run first: the statements below read the control fields, which have no
            // initializers of their own.
            this.InitializeComponent();
            // Paints the whole control in one double-buffered pass to avoid flicker while examples
            // and panels are swapped.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.currentThemeName = Utils.ThemeName;
            this.controlNameLabel.ForeColor = MainForm.AccentColor;
            this.exampleNameLabel.ForeColor = MainForm.AccentColor;
            this.backButton.ForeColor = MainForm.AccentColor;


            this.controlNameLabel.Font = MainForm.LargeFont;
            this.exampleNameLabel.Font = MainForm.MediumFont;
            this.exampleDescriptionLabel.Font = MainForm.SmallFont;

            // Each navigation button shows an arrow glyph in the 18-point glyph font; the back
            // button is then raised to 24 points, so its font line has to follow these calls.
            this.SetupSpecialButtonProperties(this.backButton, MainForm.LeftArrowSymbol);
            this.SetupSpecialButtonProperties(this.previousExampleButton, MainForm.LeftArrowSymbol);
            this.SetupSpecialButtonProperties(this.nextExampleButton, MainForm.RightArrowSymbol);
            this.SetupSpecialButtonProperties(this.optionsExpanderToggleButton, MainForm.RightArrowSymbol);
            this.backButton.ButtonElement.TextElement.Font = MainForm.GlyphFont24;

            // Padding is a struct, so it is copied, only Top is changed to 5, and the copy is
            // assigned back to both arrow buttons.
            Padding padding = this.previousExampleButton.Padding;
            padding.Top = 5;
            this.previousExampleButton.Padding = padding;
            this.nextExampleButton.Padding = padding;

            this.descriptionCollapsiblePanel.RootElement.EnableElementShadow = false;
            // Reaches the scrollable panel that hosts the collapsible panel's content so its
            // border and shadows can be turned off.
            RadScrollablePanel scrollablePanel = this.descriptionCollapsiblePanel.PanelContainer.Parent as RadScrollablePanel;
            scrollablePanel.PanelElement.Border.Visibility = ElementVisibility.Collapsed;
            scrollablePanel.PanelElement.EnableElementShadow = false;
            scrollablePanel.RootElement.EnableElementShadow = false;
            this.descriptionCollapsiblePanel.CollapsiblePanelElement.HeaderElement.HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            this.descriptionCollapsiblePanel.CollapsiblePanelElement.HeaderElement.ShowHeaderLine = false;

            this.backButton.Focusable = false;
            this.previousExampleButton.Focusable = false;
            this.nextExampleButton.Focusable = false;
            // Fills the themes list and selects the default entry before subscribing to
            // SelectedIndexChanging, so building the list does not trigger a theme switch.
            SetupThemesList();

            // Keeps the collapsible description panel as tall as the wrapped description text
            // whenever the label resizes.
            this.exampleDescriptionLabel.SizeChanged += this.ExampleDescriptionLabel_SizeChanged;
            // A zero-size button exists only to own the Ctrl+C shortcut; its Click runs
            // CopyButton_Click, and its location has no visible effect.
            ShortcutButton copyButton = new ShortcutButton();
            copyButton.Size = new Size(0, 0);
            copyButton.Location = new Point(50, 50);
            this.Controls.Add(copyButton);

            copyButton.ButtonElement.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.C));
            copyButton.Click += this.CopyButton_Click;
            // Turns off the browser's own keyboard shortcuts, so copying from the code view goes
            // through the shortcut button and CopyButton_Click.
            this.codePreviewWebBrowser.WebBrowserShortcutsEnabled = false;
            // Stops the themes panel from jumping to whichever child gets focus, leaving the
            // user's scroll position in place.
            themesScrollablePanel.AllowAutomaticScrollToControl = false;
            themesScrollablePanel.AutoScroll = true;
        }

        /// <summary>
        /// Tears down the hosted example and resets the screen so ShowExample can host another;
        /// RestartExample calls it before re-showing the same example.
        /// </summary>
        public void DisposeExample()
        {
            // An example launched in its own window is closed here; hosted examples are removed
            // and disposed further down.
            this.CloseExternalExample();

            // The handler is detached while the default theme is re-selected so the reset does not
            // run SetExampleTheme or its restart prompt; it is attached again at the end.
            this.themesListControl.SelectedIndexChanging -= this.ThemesListControl_SelectedIndexChanging;
            this.themesListControl.SelectedItem = this.themesListControl.Items.FirstOrDefault(i => i.Text.EndsWith("(Default)"));

            this.exampleDescriptionLabel.Text = string.Empty;
            this.themesScrollablePanel.VerticalScrollbar.Value = 0;
            this.descriptionCollapsiblePanel.IsExpanded = true;
            this.currentThemeName = Utils.ThemeName;

            if (this.exampleInstance != null)
            {
                this.examplePanel.Controls.Remove(this.exampleInstance);
                this.exampleInstance.Dispose();
                this.exampleInstance = null;
            }

            // Collects, waits for finalizers, then collects again, so objects kept alive only
            // until their finalizers ran are also reclaimed after the example is disposed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            this.themesListControl.SelectedIndexChanging += this.ThemesListControl_SelectedIndexChanging;
        }

        public string CurrentThemeName
        {
            get
            {
                return this.currentThemeName;
            }
        }

        public ExampleInfo ExampleInfo
        {
            get
            {
                return this.exampleInfo;
            }
        }

        /// <summary>
        /// Null when the current example's form is not an ExamplesForm.
        /// </summary>
        public ExamplesForm ExampleInstance
        {
            get
            {
                return this.exampleInstance;
            }
        }

        /// <summary>
        /// Text for the question RestartExample asks before leaving a Material or touch theme.
        /// </summary>
        private const string RequireRestartPrompt = "Switching from touch/material to other theme requires example restart.\nDo you want to proceed?";
        private const string RequireRestartTitle = "Confirm theme change";

        /// <summary>
        /// Themes the surrounding screen but not examplePanel, which keeps the theme picked in the
        /// list. Once a file has been loaded, the blank navigation runs
        /// CodePreviewWebBrowser_Navigated again, which repaints the code page in light or dark
        /// colors for the main form's theme.
        /// </summary>
        public void ApplyTheme(string themeName)
        {
            ThemeResolutionService.ApplyThemeToControlTree(this.doubleBufferedTableLayoutPanel1, themeName);
            ThemeResolutionService.ApplyThemeToControlTree(this.toolsPanel, themeName);
            ThemeResolutionService.ApplyThemeToControlTree(this.codePreviewPanel, themeName);
            this.codePreviewWebBrowser.Navigate("about:blank");
        }

        /// <summary>
        /// Adds one item per Utils.ThemesColors entry. The application's own theme gets the
        /// "(Default)" suffix, for example "Windows8" becomes "Windows8(Default)", and that
        /// suffixed item is then selected.
        /// </summary>
        private void SetupThemesList()
        {
            this.currentThemeName = Utils.ThemeName;
            foreach (KeyValuePair<string, IList<Color>> kvp in Utils.ThemesColors)
            {
                string themeName = kvp.Key;
            
                if (themeName == Utils.ThemeName)
                {
                    this.AddThemeItem(Utils.ThemeName + "(Default)", kvp.Value);
                }
                else
                {
                    this.AddThemeItem(themeName, kvp.Value);
                }
            }

            this.themesListControl.SelectedItem = this.themesListControl.Items.FirstOrDefault(i => i.Text.EndsWith("(Default)"));
            this.themesListControl.SelectedIndexChanging += this.ThemesListControl_SelectedIndexChanging;
        }

        /// <summary>
        /// Refuses the new selection when SetExampleTheme returns false, which happens only when
        /// the user declines the restart; focus then moves off the list to its panel container.
        /// </summary>
        private void ThemesListControl_SelectedIndexChanging(object sender, Telerik.WinControls.UI.Data.PositionChangingCancelEventArgs e)
        {
            if (!this.SetExampleTheme(e))
            {
                e.Cancel = true;
            }

            themesScrollablePanel.PanelContainer.Focus();
        }

        /// <summary>
        /// Strips the "(Default)" suffix from the item text, for example "Windows8(Default)" gives
        /// "Windows8". A restart is asked for only when a hosted example leaves a Material or touch
        /// theme for another; the reverse direction, or an example in its own window, switches
        /// directly.
        /// </summary>
        private bool SetExampleTheme(Telerik.WinControls.UI.Data.PositionChangingCancelEventArgs e)
        {
            string themeName = this.themesListControl.Items[e.Position].ToString();
            if (themeName.EndsWith("(Default)"))
            {
                themeName = themeName.Substring(0, themeName.Length - ("(Default)".Length));
            }

            bool isHostedExample = ((this.exampleInstance != null) && (!(this.exampleInstance is ExamplesLauncherForm)));
            if(isHostedExample)
            {
                bool isDestTouchOrMaterial = this.IsMaterialOrTouchTheme(themeName);
                bool isSrcTouchOrMaterial = this.IsMaterialOrTouchTheme(this.currentThemeName);

                if(!isDestTouchOrMaterial && isSrcTouchOrMaterial)
                {
                    if (!this.RestartExample())
                    {
                        return false;
                    }
                }
            }
    
            // Past the restart step, the chosen theme is stored, applied to the example panel and
            // its background, passed to the example form, and used for message boxes.
            this.currentThemeName = themeName;
            ThemeResolutionService.ApplyThemeToControlTree(this.examplePanel, themeName);
            this.examplePanel.BackColor = this.GetThemeBackColor(this.currentThemeName);

            if (this.exampleInstance != null)
            {
                this.exampleInstance.CurrentThemeName = this.currentThemeName;
            }

            RadMessageBox.Instance.ThemeName = this.currentThemeName;
            return true;
        }

        /// <summary>
        /// Returns false when the user answers No, leaving everything as it was. On Yes it disposes
        /// and re-shows the same example. DisposeExample resets currentThemeName to the default, so
        /// the previous name is put back; SetExampleTheme then overwrites it with the new theme.
        /// </summary>
        private bool RestartExample()
        {
             if (RadMessageBox.Show(RequireRestartPrompt, RequireRestartTitle, MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question) == DialogResult.Yes)
             {
                 string previousThemeName = this.currentThemeName;
                 this.DisposeExample();

                 if (this.exampleInfo != null)
                 {
                     this.ShowExample(this.exampleInfo);
                 }

                 this.currentThemeName = previousThemeName;
                 // ShowExample may select the settings page, so the themes page is selected again
                 // to keep the user where the theme was picked.
                 this.themesAndSettingsPageView.SelectedPage = this.themesPageViewPage;

                 return true;
             }

             return false;
        }

        /// <summary>
        /// Null or empty names give false; any name starting with "Material", such as
        /// "MaterialTeal", gives true, and otherwise only the exact name "TelerikMetroTouch" does.
        /// </summary>
        private bool IsMaterialOrTouchTheme(string themeName)
        {
            if(string.IsNullOrEmpty(themeName))
            {
                return false;
            }

            if (themeName.StartsWith("Material") || themeName == "TelerikMetroTouch")
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Each theme item shows its name with a swatch strip of the theme's colors placed to the
        /// right of the text.
        /// </summary>
        private void AddThemeItem(string text, IList<Color> colors)
        {
            RadListDataItem item = new RadListDataItem(text);
            Image image = this.CreateBitmapFromColors(colors);
            item.Image = image;
            item.TextImageRelation = TextImageRelation.TextBeforeImage;
            item.ImageAlignment = ContentAlignment.MiddleRight;
            this.themesListControl.Items.Add(item);
        }

        /// <summary>
        /// Places image2 to the right of image1 with a 3-pixel gap, in a bitmap as tall as the
        /// taller image. Each image is drawn under a scale of its own resolution divided by the
        /// canvas DPI, so its target position is divided by that scale first. For example, a
        /// 144-dpi image on a 96-dpi canvas scales by 1.5, so X 20 becomes 13.33, which the
        /// transform maps back to 20.
        /// </summary>
        private Image MergeImages(Image image1, Image image2)
        {
            int offset = 3;
            Image image = new Bitmap(image1.Width + offset + image2.Width, Math.Max(image1.Height, image2.Height));

            using (Graphics graphics = Graphics.FromImage(image))
            {
                // Centers image1 vertically against image2: heights 10 and 16 give floor(6 / 2) =
                // 3.
                PointF point0 = new PointF(0, (int)Math.Floor(((double)(image2.Height - image1.Height)) / 2));
                SizeF scale1 = new SizeF(image1.HorizontalResolution / graphics.DpiX, image1.VerticalResolution / graphics.DpiY);
                graphics.ScaleTransform(scale1.Width, scale1.Height);
                point0.Y = point0.Y * 1 / scale1.Height;
                graphics.DrawImage(image1, point0);
                graphics.ResetTransform();

                SizeF scale2 = new SizeF(image2.HorizontalResolution / graphics.DpiX, image2.VerticalResolution / graphics.DpiY);
                PointF point1 = new Point(image1.Width + offset, 0);
                graphics.ScaleTransform(scale2.Width, scale2.Height);
                point1.X = point1.X * 1 / scale2.Width;
                point1.Y = point1.Y * 1 / scale2.Height;
                graphics.DrawImage(image2, point1);
                graphics.ResetTransform();
            }

            return image;
        }

        /// <summary>
        /// Draws one 14-pixel square per color inside a 1-pixel border. Four colors give a 58 by 16
        /// bitmap, with squares starting at x = 1, 15, 29 and 43. An empty list gives a 2 by 16
        /// bitmap holding only the border.
        /// </summary>
        private Image CreateBitmapFromColors(IList<Color> colors)
        {
            int square = 14;
            Bitmap bitmap = new Bitmap((colors.Count * square) + 2, square + 2);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Rectangle colorRect = new Rectangle(1, 1, square, square);

                foreach (Color color in colors)
                {
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        graphics.FillRectangle(brush, colorRect);
                    }

                    colorRect.X += square;
                }
                
                Rectangle bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                
                // DrawRectangle with a one-pixel pen covers width + 1 pixels, so the bounds shrink
                // by one to keep the border inside the bitmap.
                bounds.Width -= 1;
                bounds.Height -= 1;
                graphics.DrawRectangle(Pens.DarkGray, bounds);
            }

            return bitmap;
        }

        /// <summary>
        /// The text is an arrow glyph, so the glyph font is needed for it to render as a symbol.
        /// </summary>
        private void SetupSpecialButtonProperties(RadButtonBase button, string text)
        {
            button.Text = text;
            button.ButtonElement.TextElement.Font = MainForm.GlyphFont18;
        }

        /// <summary>
        /// Resets the view to the example panel with fresh navigation state, then fills the header.
        /// ControlName is preferred over ExampleType, for example "GRIDVIEW |"; when both are empty
        /// the label keeps its previous text.
        /// </summary>
        public void ShowExample(ExampleInfo info)
        {
            this.exampleInfo = info;
            this.BackColor = Color.Transparent;
            this.examplePanel.Controls.Clear();
            this.UpdatePreviousNextButtons();
            this.exampleToggleButton.IsChecked = true;
            this.UpdateToggleButtons(this.exampleToggleButton);
            this.examplePanel.BringToFront();

            if (!string.IsNullOrEmpty(this.exampleInfo.ControlName))
            {
                this.controlNameLabel.Text = this.exampleInfo.ControlName.ToUpper() + " |";
            }
            else if (!string.IsNullOrEmpty(this.exampleInfo.ExampleType))
            {
                this.controlNameLabel.Text = this.exampleInfo.ExampleType.ToUpper() + " |";
            }
            
            this.exampleNameLabel.Text = info.ExampleTitle;
            // The "<html>" prefix makes the label render the description's markup instead of plain
            // text.
            this.exampleDescriptionLabel.Text = "<html>" + info.Description;

            // Examples marked SkipControlScreen show their title in the large label and leave the
            // example name empty.
            if( this.exampleInfo.SkipControlScreen)
            {
                this.controlNameLabel.Text = this.exampleInfo.ExampleTitle;
                this.exampleNameLabel.Text = string.Empty;
            }

            Control control = info.Form;
            control.Dock = DockStyle.Fill;

            // An ExamplesForm is embedded in the example panel. Any other Form is shown in its own
            // window with the tools pages hidden, and a control that is neither is not added to
            // the screen.
            this.exampleInstance = control as ExamplesForm;
            if (this.exampleInstance != null)
            {
                this.AddExamplesForm();
            }
            else
            {
                Form form = control as Form;
                if (form != null)
                {
                    this.themesAndSettingsPageView.Visible = false;
                    form.Show();
                }
            }
        }

        /// <summary>
        /// The settings page is offered only when the example's settings container holds more than
        /// one control; with one or none, the page is hidden and the themes page is selected.
        /// Examples implementing ICustomThemeExamplesForm lose the themes page, and their panel is
        /// not themed.
        /// </summary>
        private void AddExamplesForm()
        {
            if (this.exampleInstance.SettingsPanel.PanelContainer.Controls.Count <= 1)
            {
                this.settingsPageViewPage.Item.Visibility = ElementVisibility.Hidden;
                this.exampleInstance.SettingsPanel.Hide();
                this.themesAndSettingsPageView.SelectedPage = this.themesPageViewPage;
            }
            else
            {
                this.settingsPageViewPage.Item.Visibility = ElementVisibility.Visible;
                this.settingsPageViewPage.Controls.Clear();
                this.settingsPageViewPage.Controls.Add(this.exampleInstance.SettingsPanel);
                this.exampleInstance.SettingsPanel.Show();
                this.exampleInstance.SettingsPanel.Dock = DockStyle.Fill;
                this.themesAndSettingsPageView.SelectedPage = this.settingsPageViewPage;
            }

            if (this.exampleInstance.GetType().GetInterfaces().Contains(typeof(ICustomThemeExamplesForm)))
            {
                this.themesPageViewPage.Item.Visibility = ElementVisibility.Collapsed;
            }
            else
            {
                this.themesPageViewPage.Item.Visibility = ElementVisibility.Visible;
            }

            // The check relies on the exact values set above, Collapsed for themes and Hidden for
            // settings. The page view is also hidden while the side panel is collapsed.
            if (!this.isNavigationExpanded || 
                (this.themesPageViewPage.Item.Visibility == ElementVisibility.Collapsed && this.settingsPageViewPage.Item.Visibility == ElementVisibility.Hidden))
            {
                this.themesAndSettingsPageView.Visible = false;
            }
            else
            {
                this.themesAndSettingsPageView.Visible = true;
            }
            
            this.examplePanel.Controls.Add(this.exampleInstance);
            this.examplePanel.Padding = new Padding(10);
            this.examplePanel.BackColor = this.GetThemeBackColor(this.currentThemeName);
            
            if (this.themesPageViewPage.Item.Visibility == ElementVisibility.Visible)
            {
                ThemeResolutionService.ApplyThemeToControlTree(this.examplePanel, this.currentThemeName);
            }

            if (this.settingsPageViewPage.Item.Visibility == ElementVisibility.Visible)
            {
                // The settings panel follows the page view's theme, not the theme chosen for the
                // example.
                ThemeResolutionService.ApplyThemeToControlTree(this.settingsPageViewPage, this.themesAndSettingsPageView.ThemeName);
            }
        }

        /// <summary>
        /// Only an ExamplesLauncherForm is closed here; hosted examples are left to DisposeExample.
        /// </summary>
        private void CloseExternalExample()
        {
            ExamplesLauncherForm launcher = this.exampleInstance as ExamplesLauncherForm;
            if(launcher != null)
            {
                launcher.CloseForm();
            }
        }

        /// <summary>
        /// Maps a theme name to the example panel's background; for example "VisualStudio2012Dark"
        /// gives RGB 45, 45, 48. Any name not listed gives Color.Transparent.
        /// </summary>
        private Color GetThemeBackColor(string themeName)
        {
            switch (themeName)
            {
                case "Aqua":
                case "Breeze":
                case "Desert":
                case "Office2013Light":
                case "TelerikMetroBlue":
                case "TelerikMetro":
                case "TelerikMetroTouch":
                case "Windows7":
                    return Color.White;
                case "ControlDefault":
                    return Color.FromArgb(191, 219, 255);
                case "FluentDark":
                case "HighContrastBlack":
                    return Color.Black;
                case "Office2007Black":
                case "Office2007Silver":
                    return Color.FromArgb(240, 241, 242);
                case "Office2010Black":
                    return Color.FromArgb(146, 146, 146);
                case "Office2010Blue":
                    return Color.FromArgb(239, 246, 255);
                case "Office2010Silver":
                    return Color.FromArgb(136, 137, 151);
                case "Office2013Dark":
                    return Color.FromArgb(222, 222, 222);
                case "VisualStudio2012Dark":
                    return Color.FromArgb(45, 45, 48);
                case "VisualStudio2012Light":
                    return Color.FromArgb(239, 239, 242);
                case "Windows8":
                    return Color.FromArgb(239, 239, 239);
                default:
                    return Color.Transparent;
            }
        }

        /// <summary>
        /// Keeps the neighbouring examples in the buttons' Tag for the click handlers, and disables
        /// a button when it has no neighbour.
        /// </summary>
        private void UpdatePreviousNextButtons()
        {
            ExampleInfo prevExampleInfo, nextExampleInfo;

            ExamplesLoader.Instance.FindPreviousNextExampleInfo(this.exampleInfo,
                out prevExampleInfo, out nextExampleInfo);

            this.previousExampleButton.Tag = prevExampleInfo;
            this.nextExampleButton.Tag = nextExampleInfo;

            this.previousExampleButton.Enabled = prevExampleInfo != null;
            this.nextExampleButton.Enabled = nextExampleInfo != null;
        }

        #region EventHandlers

        /// <summary>
        /// Returns to whatever screen the state manager recorded before this one.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            ApplicationStatesManager.Instance.SetPreviousState();
        }

        /// <summary>
        /// Navigation goes through the application state manager, which is expected to bring the
        /// screen back to ShowExample with the new info.
        /// </summary>
        private void PreviousExampleButton_Click(object sender, EventArgs e)
        {
            if (this.previousExampleButton.Tag != null)
            {
                ExampleInfo info = this.previousExampleButton.Tag as ExampleInfo;
                ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Example, info);
            }
        }

        private void NextExampleButton_Click(object sender, EventArgs e)
        {
            if (this.nextExampleButton.Tag != null)
            {
                ExampleInfo info = this.nextExampleButton.Tag as ExampleInfo;
                ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Example, info);
            }
        }

        /// <summary>
        /// Also read by AddExamplesForm when deciding whether the themes and settings page view is
        /// visible.
        /// </summary>
        private bool isNavigationExpanded = true;
        /// <summary>
        /// Flips between the expanded and collapsed side panel. Widths are 240 and 30 scaled by
        /// DPI, for example 360 and 45 at a factor of 1.5, and the arrow glyph flips with them.
        /// When the panel expands, the page view returns only if at least one of its pages is
        /// Visible.
        /// </summary>
        private void OptionsExpanderToggleButton_Click(object sender, EventArgs e)
        {
            this.isNavigationExpanded = !this.isNavigationExpanded;
            int width;
            string command;
            RadForm form = this.FindForm() as RadForm;

            if (this.isNavigationExpanded)
            {
                command = MainForm.RightArrowSymbol;
                width = TelerikDpiHelper.ScaleInt(SettingsExpandedWidth, form.RootElement.DpiScaleFactor);
            }
            else
            {
                command = MainForm.LeftArrowSymbol;
                width = TelerikDpiHelper.ScaleInt(SettingsCollapsedWidth, form.RootElement.DpiScaleFactor);
            }

            this.optionsExpanderToggleButton.Text = command;

            this.toolsPanel.Width = width;
            this.descriptionCollapsiblePanel.Visible = this.isNavigationExpanded;
            if (this.isNavigationExpanded)
            {
                if (this.themesPageViewPage.Item.Visibility != ElementVisibility.Visible &&
                     this.settingsPageViewPage.Item.Visibility != ElementVisibility.Visible)
                {
                    this.themesAndSettingsPageView.Visible = false;
                } 
                else 
                {
                    this.themesAndSettingsPageView.Visible = true;
                }
            }
            else
            {
                this.themesAndSettingsPageView.Visible = this.isNavigationExpanded;
            }
        }

        /// <summary>
        /// The three view buttons act as one group: UpdateToggleButtons turns the other two off and
        /// the matching panel is brought to the front.
        /// </summary>
        private void ExampleToggleButton_Click(object sender, EventArgs e)
        {
            if (this.exampleToggleButton.IsChecked)
            {
                this.exampleToggleButton.IsChecked = !this.exampleToggleButton.IsChecked;
            }
            else
            {
                this.UpdateToggleButtons(this.exampleToggleButton);
                this.examplePanel.BringToFront();
            }
        }

        /// <summary>
        /// Besides raising the code panel, each press rebuilds the file list and reloads the first
        /// C# file through LoadCodeView(true).
        /// </summary>
        private void CSharpToggleButton_Click(object sender, EventArgs e)
        {
            if (this.cSharpToggleButton.IsChecked)
            {
                this.cSharpToggleButton.IsChecked = !this.cSharpToggleButton.IsChecked;
            }
            else
            {
                this.UpdateToggleButtons(this.cSharpToggleButton);
                this.codePreviewPanel.BringToFront();
                this.LoadCodeView(true);
            }
        }

        /// <summary>
        /// Same as the C# button but with the example's VB files, through LoadCodeView(false).
        /// </summary>
        private void VbToggleButton_Click(object sender, EventArgs e)
        {
            if (this.vbToggleButton.IsChecked)
            {
                this.vbToggleButton.IsChecked = !this.vbToggleButton.IsChecked;
            }
            else
            {
                this.UpdateToggleButtons(this.vbToggleButton);
                this.codePreviewPanel.BringToFront();
                this.LoadCodeView(false);
            }
        }

        /// <summary>
        /// The panel height is the label height plus 40 scaled by DPI: a 60-pixel label at a factor
        /// of 1.25 gives 60 + 50 = 110. Nothing changes until the control sits in a RadForm.
        /// </summary>
        private void ExampleDescriptionLabel_SizeChanged(object sender, EventArgs e)
        {
            RadForm parentForm = this.FindForm() as RadForm;
            if (parentForm != null)
            {
                this.descriptionCollapsiblePanel.Height = this.exampleDescriptionLabel.Height + TelerikDpiHelper.ScaleInt(CollapsiblePanelHeight, parentForm.RootElement.DpiScaleFactor);
            }
        }

        /// <summary>
        /// Turns off every view button except the one passed in, whose state is left as it is.
        /// </summary>
        private void UpdateToggleButtons(RadToggleButton toggleButton)
        {
            if (this.exampleToggleButton != toggleButton)
            {
                this.exampleToggleButton.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            }

            if (this.cSharpToggleButton != toggleButton)
            {
                this.cSharpToggleButton.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            }

            if (this.vbToggleButton != toggleButton)
            {
                this.vbToggleButton.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            }
        }

        /// <summary>
        /// Full source of current example is copied to the clipboard on user`s demand.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopySourceButton_Click(object sender, EventArgs e)
        {
            // fileWithPath is set by LoadFileInCodeViewer and cleared when the chosen language has
            // no files, so nothing is copied then.
            if (this.fileWithPath == null)
            {
                return;
            }

            // The whole file is read and placed on the clipboard as plain text.
            using (StreamReader reader = new StreamReader(this.fileWithPath))
            {
                string fileContent = reader.ReadToEnd();
                Clipboard.SetText(fileContent);
            }

            // The analytics entry names the example by the current header label texts.
            ITraceMonitor monitor = ApplicationStatesManager.Instance.MainForm.analyticsMonitor;
            if (monitor != null)
            {
                monitor.TrackAtomicFeature("Code.Copy.AllCode: " + this.controlNameLabel.Text + "-" + this.exampleNameLabel.Text);
            }
        }

        /// <summary>
        /// Full source of example is shown in the code viewer
        /// </summary>
        private void LoadCodeView(bool cSharp)
        {
            // Handlers on the old menu items are detached before the items are cleared, so
            // discarded items keep no reference to this screen.
            if (this.exampleInfo != null)
            {
                foreach (RadMenuItem codeFileItem in this.sourceFilesDropDownButton.Items)
                {
                    codeFileItem.Click -= this.codeFileMenuItem_Click;
                }
                this.sourceFilesDropDownButton.Items.Clear();

                string[] sourceFiles;
                if (cSharp)
                {
                    sourceFiles = this.exampleInfo.ExampleFiles;
                }
                else
                {
                    sourceFiles = this.exampleInfo.ExampleFilesVB;
                }
                string exampleTypeName = this.exampleInfo.ExampleTypeName;

                // With no files for the chosen language, the cache entry under the bare type name
                // is dropped and fileWithPath is cleared, so the copy button then does nothing.
                if (sourceFiles.Length == 0)
                {
                    currentCodeViewCacheString = exampleTypeName;
                    codeViewerCache.Remove(currentCodeViewCacheString);
                    this.fileWithPath = null;
                }
                else
                {
                    // The first file is shown by default. Its key is the type name followed by the
                    // file string, for example "GridExample" plus "Grid/Form1.cs".
                    currentCodeViewCacheString = BuildCodeViewerCacheString(exampleTypeName, sourceFiles[0]);
                    this.FillDropWithSourceFiles(sourceFiles, this.sourceFilesDropDownButton.Items);
                    this.LoadFileInCodeViewer(sourceFiles[0]);
                }

                ITraceMonitor monitor = ApplicationStatesManager.Instance.MainForm.analyticsMonitor;
                if (monitor != null)
                {
                    monitor.TrackAtomicFeature("Code.Open: " + exampleTypeName + " " + (cSharp ? "CSharp" : "VB"));
                }
            }
        }

        /// <summary>
        /// Creates RadMenuItems, one for each source file
        /// </summary>
        /// <param name="files">file names</param>
        /// <param name="items">items that contain actual drop-down menu</param>
        private void FillDropWithSourceFiles(string[] files, RadItemCollection items)
        {
            // The menu shows only the file name while Tag keeps the full string;
            // "Examples\Grid\Form1.cs" shows as "Form1.cs".
            foreach (string file in files)
            {
                RadMenuItem fileItem = new RadMenuItem(Path.GetFileName(file));
                fileItem.Tag = file;
                fileItem.Click += this.codeFileMenuItem_Click;
                items.Add(fileItem);
            }
        }

        /// <summary>
        /// Actual source file is displayed in the code viewer.
        /// </summary>
        private void codeFileMenuItem_Click(object sender, EventArgs e)
        {
            RadMenuItem menuItem = sender as RadMenuItem;

            // Tag is preferred; the menu text is the fallback when Tag holds no string.
            string fileName = menuItem.Tag as string;
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = menuItem.Text;
            }

            // Builds the same concatenated key as BuildCodeViewerCacheString, so a file shown by
            // default and later picked from the menu shares one cache entry. It has to be set
            // before LoadFileInCodeViewer navigates.
            this.currentCodeViewCacheString = exampleInfo.ExampleTypeName + fileName;
            this.LoadFileInCodeViewer(fileName);
        }

        /// <summary>
        /// Loads file into the code viewer.
        /// </summary>
        /// <param name="fileName">name of the file</param>
        private void LoadFileInCodeViewer(string fileName)
        {
            if (this.exampleInfo != null)
            {
                // The drop-down's caption shows the current file; the resolved path is kept for
                // rendering and copying.
                this.sourceFilesDropDownButton.Text = "Current file: " + fileName + " . Click to select another file";
                this.fileWithPath = this.exampleInfo.GetSourceFilePath(fileName);
                // Removing before adding keeps exactly one Navigated subscription no matter how
                // many files are loaded.
                this.codePreviewWebBrowser.Navigated -= this.CodePreviewWebBrowser_Navigated;
                this.codePreviewWebBrowser.Navigated += this.CodePreviewWebBrowser_Navigated;
                // Navigating to a blank page gives a fresh document; the file is written into it
                // in CodePreviewWebBrowser_Navigated once navigation completes.
                this.codePreviewWebBrowser.Navigate("about:blank");
            }
        }

        /// <summary>
        /// Fills the blank page: it resets the body, sets colors and zoom, then inserts the cached
        /// HTML for currentCodeViewCacheString, rendering and storing it on first use.
        /// </summary>
        private void CodePreviewWebBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // clear the doc first
            this.codePreviewWebBrowser.Document.Write("<body></body>");

            // Template filled by string.Format with the background and text colors; dark main-form
            // themes switch them to "#1E1E1E" and White.
            string bodyStyle = "background-color: {0}; color: {1};";
            string bgColor = "White";
            string foreColor = "Black";

            MainForm mainForm = this.ParentForm as MainForm;
            if (TelerikHelper.IsDarkTheme(mainForm.ThemeName))
            {
                bgColor = "#1E1E1E";
                foreColor = "White";
            }

            // Scales the page with the form's DPI: a factor of 1.5 appends " zoom: 150%;".
            if(mainForm.RootElement.DpiScaleFactor.Width != 1)
            {
                int zoom = (int)(mainForm.RootElement.DpiScaleFactor.Width * 100);
                bodyStyle += " zoom: " + zoom + "%;";
            }

            this.codePreviewWebBrowser.Document.Body.Style = string.Format(bodyStyle, bgColor, foreColor);

            // Each key is rendered once; later visits to the same file reuse the stored HTML.
            if (!this.codeViewerCache.ContainsKey(currentCodeViewCacheString))
            {
                codeViewerCache[currentCodeViewCacheString] = CodeViewerHelper.RenderFile(this.fileWithPath);
            }

            this.codePreviewWebBrowser.Document.Body.InnerHtml = codeViewerCache[currentCodeViewCacheString];
            // Removing then adding keeps one context-menu handler on the document across repeated
            // navigations.
            this.codePreviewWebBrowser.Document.ContextMenuShowing -= this.Document_ContextMenuShowing;
            this.codePreviewWebBrowser.Document.ContextMenuShowing += this.Document_ContextMenuShowing;
        }

        /// <summary>
        /// Turns the selected HTML into plain text. It turns &lt;BR&gt; into a newline, drops every
        /// run from '&lt;' to the next '&gt;', then replaces &amp;nbsp;, &amp;lt;, &amp;gt; and
        /// &amp;amp;. For example, "&lt;SPAN&gt;a&lt;/SPAN&gt;&amp;nbsp;&amp;lt;&amp;nbsp;b" becomes "a &lt; b".
        /// </summary>
        private void CodePreviewWebBrowser_CopyRequested(object sender, EventArgs e)
        {
            // Reads the browser selection through the MSHTML COM interfaces as an HTML fragment.
            mshtml.IHTMLDocument2 document = this.codePreviewWebBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
            mshtml.IHTMLSelectionObject selection = document.selection;

            if (selection != null)
            {
                mshtml.IHTMLTxtRange range = selection.createRange() as mshtml.IHTMLTxtRange;

                if (range != null && !string.IsNullOrEmpty(range.htmlText))
                {
                    string text = range.htmlText;
                    // Replace is case-sensitive, so only the upper-case "<BR>" form becomes a line
                    // break; any other tag is dropped by the loop below.
                    text = text.Replace("<BR>", Environment.NewLine);

                    StringBuilder stringBuilder = new StringBuilder();
                    bool insideTag = false;

                    foreach (char c in text)
                    {
                        if (c == '<')
                        {
                            insideTag = true;
                        }
                        else if (c == '>')
                        {
                            insideTag = false;
                        }
                        else if (!insideTag)
                        {
                            stringBuilder.Append(c);
                        }
                    }

                    text = stringBuilder.ToString();
                    // "&amp;" is decoded last, so "&amp;lt;" ends as the text "&lt;" rather than
                    // "<".
                    text = text.Replace("&nbsp;", " ");
                    text = text.Replace("&lt;", "<");
                    text = text.Replace("&gt;", ">");
                    text = text.Replace("&amp;", "&");
                    Clipboard.SetData(DataFormats.UnicodeText, text);

                    // Logs the selection copy with the current header label texts.
                    ITraceMonitor monitor = ApplicationStatesManager.Instance.MainForm.analyticsMonitor;
                    if (monitor != null)
                    {
                        monitor.TrackAtomicFeature("Code.Copy.Selection: " + this.controlNameLabel.Text + "-" + this.exampleNameLabel.Text);
                    }
                }
            }
        }

        /// <summary>
        /// This method is to build the unique code viewer string that will be used as key in the code viewer dictionary.
        /// </summary>
        /// <param name="exampleTypeName">The example's type name</param>
        /// <param name="fileName">File`s name</param>
        /// <returns>Unique code viewer string generate</returns>
        private string BuildCodeViewerCacheString(string exampleTypeName, string fileName)
        {
            // Joins the two strings with no separator: "GridExample" and "Form1.cs" give
            // "GridExampleForm1.cs".
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(exampleTypeName);
            stringBuilder.Append(fileName);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Setting ReturnValue to false cancels the browser's own context menu on the code page.
        /// </summary>
        private void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            // disable default context menu
            e.ReturnValue = false;
        }

        /// <summary>
        /// The state change is always cancelled, so the button never stays pressed and acts as a
        /// plain button.
        /// </summary>
        private void LaunchThemeViewerToggleButton_ToggleStateChanging(object sender, StateChangingEventArgs args)
        {
            args.Cancel = true;
        }

        /// <summary>
        /// Looks up the viewer by type name in the entry assembly, creates it through its
        /// parameterless constructor, and shows it centered on screen with this control as owner.
        /// </summary>
        private void LaunchThemeViewerToggleButton_Click(object sender, EventArgs e)
        {
            string themeViewerTypeName = "Telerik.Examples.WinControls.Tools.ThemeViewer.Form1";

            // The viewer type is resolved by name from the entry assembly. If it is absent, it is
            // null and no form is created.
            Type themeViewerType = Utils.EntryAssembly.GetType(themeViewerTypeName);
            if (themeViewerType == null)
            {
                return;
            }

            Form themeViewerForm = Activator.CreateInstance(themeViewerType) as Form;
            themeViewerForm.StartPosition = FormStartPosition.CenterScreen;
            themeViewerForm.Show(this);
        }

        /// <summary>
        /// A RadButton whose only change is to use ShortcutButtonElement, which lets it react to
        /// keyboard shortcuts.
        /// </summary>
        private class ShortcutButton : RadButton
        {
            protected override RadButtonElement CreateButtonElement()
            {
                return new ShortcutButtonElement();
            }
        }

        /// <summary>
        /// When a registered shortcut matches, it clicks the button but leaves the event marked
        /// unhandled, so the key combination is not consumed here.
        /// </summary>
        private class ShortcutButtonElement : RadButtonElement, IShortcutProvider
        {
            void IShortcutProvider.OnShortcut(ShortcutEventArgs e)
            {
                if (this.CanHandleShortcut(e))
                {
                    this.PerformClick();
                    e.Handled = false;
                }
            }
        }
        /// <summary>
        /// Uses the same HTML-to-text conversion as CodePreviewWebBrowser_CopyRequested, described
        /// there, but logs no analytics event.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            // Ctrl+C copies only from the code view once it holds a document. While the example is
            // shown the keystroke does nothing here.
            if (this.exampleToggleButton.IsChecked || this.codePreviewWebBrowser.Document == null)
            {
                return;
            }
            // Reads the selection from the code page, strips tags and decodes entities before
            // putting Unicode text on the clipboard.
            mshtml.IHTMLDocument2 document = this.codePreviewWebBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
            mshtml.IHTMLSelectionObject selection = document.selection;

            if (selection != null)
            {
                mshtml.IHTMLTxtRange range = selection.createRange() as mshtml.IHTMLTxtRange;

                if (range != null && !string.IsNullOrEmpty(range.htmlText))
                {
                    string text = range.htmlText;
                    text = text.Replace("<BR>", Environment.NewLine);

                    StringBuilder stringBuilder = new StringBuilder();
                    bool insideTag = false;

                    foreach (char c in text)
                    {
                        if (c == '<')
                        {
                            insideTag = true;
                        }
                        else if (c == '>')
                        {
                            insideTag = false;
                        }
                        else if (!insideTag)
                        {
                            stringBuilder.Append(c);
                        }
                    }

                    text = stringBuilder.ToString();
                    text = text.Replace("&nbsp;", " ");
                    text = text.Replace("&lt;", "<");
                    text = text.Replace("&gt;", ">");
                    text = text.Replace("&amp;", "&");
                    Clipboard.SetData(DataFormats.UnicodeText, text);
                }
            }
        }

        /// <summary>
        /// Pointing at the themes list moves focus to the scrollable panel's container, as a theme
        /// change does.
        /// </summary>
        private void ThemesListControl_MouseEnter(object sender, EventArgs e)
        {
            themesScrollablePanel.PanelContainer.Focus();
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base class
        /// disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
