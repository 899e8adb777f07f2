using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.QuickStart.WinControls
{
    partial class ExampleScreen
    {
        private void InitializeComponent()
        {
            this.doubleBufferedTableLayoutPanel1 = new DoubleBufferedTableLayoutPanel();
            this.backButton = new RadButton();
            this.controlNameLabel = new RadLabel();
            this.exampleNameLabel = new RadLabel();
            this.previousExampleButton = new RadButton();
            this.nextExampleButton = new RadButton();
            this.exampleToggleButton = new RadToggleButton();
            this.cSharpToggleButton = new RadToggleButton();
            this.vbToggleButton = new RadToggleButton();
            this.toolsPanel = new RadPanel();
            this.optionsExpanderToggleButton = new RadToggleButton();
            this.radSeparator1 = new RadSeparator();
            this.descriptionCollapsiblePanel = new RadCollapsiblePanel();
            this.exampleDescriptionLabel = new RadLabel();
            this.radSeparator2 = new RadSeparator();
            this.themesAndSettingsPageView = new RadPageView();
            this.themesPageViewPage = new RadPageViewPage();
            this.themesScrollablePanel = new RadScrollablePanel();
            this.themesListControl = new RadListControl();
            this.launchThemeViewerToggleButton = new RadToggleButton();
            this.settingsPageViewPage = new RadPageViewPage();
            this.exampleNameAndDescriptionPanel = new RadPanel();
            this.examplePanel = new RadPanel();
            this.codePreviewPanel = new RadPanel();
            this.sourceFilesDropDownButton = new RadDropDownButton();
            this.copySourceButton = new RadButton();
            this.codePreviewWebBrowser = new CodePreviewWebBrowser();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            this.toolsPanel.SuspendLayout();
            this.descriptionCollapsiblePanel.SuspendLayout();
            this.themesAndSettingsPageView.SuspendLayout();
            this.themesPageViewPage.SuspendLayout();
            this.themesScrollablePanel.PanelContainer.SuspendLayout();
            this.exampleNameAndDescriptionPanel.SuspendLayout();
            this.codePreviewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            this.doubleBufferedTableLayoutPanel1.ColumnCount = 9;
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.backButton, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.controlNameLabel, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.exampleNameLabel, 2, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.previousExampleButton, 3, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nextExampleButton, 4, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.exampleToggleButton, 5, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.cSharpToggleButton, 6, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.vbToggleButton, 7, 0);
            this.doubleBufferedTableLayoutPanel1.Dock = DockStyle.Top;
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            this.doubleBufferedTableLayoutPanel1.RowCount = 1;
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel1.Size = new Size(1080, 49);
            // 
            // backButton
            // 
            this.backButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(44, 39);
            this.backButton.Text = "Back";
            this.backButton.Click += new EventHandler(this.BackButton_Click);
            // 
            // controlNameLabel
            // 
            this.controlNameLabel.Anchor = AnchorStyles.Left;
            this.controlNameLabel.Name = "controlNameLabel";
            this.controlNameLabel.Text = "CONTROL |";
            this.controlNameLabel.UseMnemonic = false;
            // 
            // exampleNameLabel
            // 
            this.exampleNameLabel.Anchor = AnchorStyles.Left;
            this.exampleNameLabel.Name = "exampleNameLabel";
            this.exampleNameLabel.Text = "Example";
            this.exampleNameLabel.UseMnemonic = false;
            // 
            // previousExampleButton
            // 
            this.previousExampleButton.Dock = DockStyle.Fill;
            this.previousExampleButton.Name = "previousExampleButton";
            this.previousExampleButton.Text = "<";
            this.previousExampleButton.Click += new EventHandler(this.PreviousExampleButton_Click);
            // 
            // nextExampleButton
            // 
            this.nextExampleButton.Dock = DockStyle.Fill;
            this.nextExampleButton.Name = "nextExampleButton";
            this.nextExampleButton.Text = ">";
            this.nextExampleButton.Click += new EventHandler(this.NextExampleButton_Click);
            // 
            // exampleToggleButton
            // 
            this.exampleToggleButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.exampleToggleButton.Name = "exampleToggleButton";
            this.exampleToggleButton.Size = new Size(90, 30);
            this.exampleToggleButton.Text = "EXAMPLE";
            this.exampleToggleButton.Click += new EventHandler(this.ExampleToggleButton_Click);
            // 
            // cSharpToggleButton
            // 
            this.cSharpToggleButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cSharpToggleButton.Name = "cSharpToggleButton";
            this.cSharpToggleButton.Size = new Size(50, 30);
            this.cSharpToggleButton.Text = "C#";
            this.cSharpToggleButton.Click += new EventHandler(this.CSharpToggleButton_Click);
            // 
            // vbToggleButton
            // 
            this.vbToggleButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.vbToggleButton.Name = "vbToggleButton";
            this.vbToggleButton.Size = new Size(50, 30);
            this.vbToggleButton.Text = "VB";
            this.vbToggleButton.Click += new EventHandler(this.VbToggleButton_Click);
            // 
            // toolsPanel
            // 
            this.toolsPanel.BackColor = Color.Transparent;
            this.toolsPanel.Controls.Add(this.themesAndSettingsPageView);
            this.toolsPanel.Controls.Add(this.radSeparator2);
            this.toolsPanel.Controls.Add(this.descriptionCollapsiblePanel);
            this.toolsPanel.Controls.Add(this.radSeparator1);
            this.toolsPanel.Controls.Add(this.optionsExpanderToggleButton);
            this.toolsPanel.Dock = DockStyle.Right;
            this.toolsPanel.Name = "toolsPanel";
            this.toolsPanel.Size = new Size(SettingsExpandedWidth, 665);
            // 
            // optionsExpanderToggleButton
            // 
            this.optionsExpanderToggleButton.Dock = DockStyle.Top;
            this.optionsExpanderToggleButton.Name = "optionsExpanderToggleButton";
            this.optionsExpanderToggleButton.Size = new Size(SettingsExpandedWidth, 40);
            this.optionsExpanderToggleButton.Text = ">";
            this.optionsExpanderToggleButton.Click += new EventHandler(this.OptionsExpanderToggleButton_Click);
            // 
            // radSeparator1
            // 
            this.radSeparator1.Dock = DockStyle.Top;
            this.radSeparator1.Name = "radSeparator1";
            this.radSeparator1.Size = new Size(SettingsExpandedWidth, 8);
            // 
            // descriptionCollapsiblePanel
            // 
            this.descriptionCollapsiblePanel.Dock = DockStyle.Top;
            this.descriptionCollapsiblePanel.Name = "descriptionCollapsiblePanel";
            this.descriptionCollapsiblePanel.PanelContainer.Controls.Add(this.exampleDescriptionLabel);
            this.descriptionCollapsiblePanel.Size = new Size(SettingsExpandedWidth, 120);
            // 
            // exampleDescriptionLabel
            // 
            this.exampleDescriptionLabel.Location = new Point(4, 4);
            this.exampleDescriptionLabel.MaximumSize = new Size(SettingsExpandedWidth - 28, 0);
            this.exampleDescriptionLabel.Name = "exampleDescriptionLabel";
            this.exampleDescriptionLabel.Text = string.Empty;
            // 
            // radSeparator2
            // 
            this.radSeparator2.Dock = DockStyle.Top;
            this.radSeparator2.Name = "radSeparator2";
            this.radSeparator2.Size = new Size(SettingsExpandedWidth, 8);
            // 
            // themesAndSettingsPageView
            // 
            this.themesAndSettingsPageView.Dock = DockStyle.Fill;
            this.themesAndSettingsPageView.Name = "themesAndSettingsPageView";
            this.themesAndSettingsPageView.Pages.Add(this.themesPageViewPage);
            this.themesAndSettingsPageView.Pages.Add(this.settingsPageViewPage);
            // 
            // themesPageViewPage
            // 
            this.themesPageViewPage.Controls.Add(this.themesScrollablePanel);
            this.themesPageViewPage.Name = "themesPageViewPage";
            this.themesPageViewPage.Text = "THEMES";
            // 
            // themesScrollablePanel
            // 
            this.themesScrollablePanel.Dock = DockStyle.Fill;
            this.themesScrollablePanel.Name = "themesScrollablePanel";
            this.themesScrollablePanel.PanelContainer.Controls.Add(this.themesListControl);
            this.themesScrollablePanel.PanelContainer.Controls.Add(this.launchThemeViewerToggleButton);
            // 
            // launchThemeViewerToggleButton
            // 
            this.launchThemeViewerToggleButton.Dock = DockStyle.Top;
            this.launchThemeViewerToggleButton.Name = "launchThemeViewerToggleButton";
            this.launchThemeViewerToggleButton.Size = new Size(200, 32);
            this.launchThemeViewerToggleButton.Text = "THEME VIEWER";
            this.launchThemeViewerToggleButton.ToggleStateChanging += new StateChangingEventHandler(this.LaunchThemeViewerToggleButton_ToggleStateChanging);
            this.launchThemeViewerToggleButton.Click += new EventHandler(this.LaunchThemeViewerToggleButton_Click);
            // 
            // themesListControl
            // 
            this.themesListControl.Dock = DockStyle.Top;
            this.themesListControl.ItemHeight = 24;
            this.themesListControl.Name = "themesListControl";
            this.themesListControl.Size = new Size(200, 24 * 28);
            this.themesListControl.MouseEnter += new EventHandler(this.ThemesListControl_MouseEnter);
            // 
            // settingsPageViewPage
            // 
            this.settingsPageViewPage.Name = "settingsPageViewPage";
            this.settingsPageViewPage.Text = "SETTINGS";
            // 
            // exampleNameAndDescriptionPanel
            // 
            this.exampleNameAndDescriptionPanel.BackColor = Color.Transparent;
            this.exampleNameAndDescriptionPanel.Controls.Add(this.examplePanel);
            this.exampleNameAndDescriptionPanel.Controls.Add(this.codePreviewPanel);
            this.exampleNameAndDescriptionPanel.Dock = DockStyle.Fill;
            this.exampleNameAndDescriptionPanel.Name = "exampleNameAndDescriptionPanel";
            // 
            // examplePanel
            // 
            this.examplePanel.Dock = DockStyle.Fill;
            this.examplePanel.Name = "examplePanel";
            // 
            // codePreviewPanel
            // 
            this.codePreviewPanel.Controls.Add(this.codePreviewWebBrowser);
            this.codePreviewPanel.Controls.Add(this.copySourceButton);
            this.codePreviewPanel.Controls.Add(this.sourceFilesDropDownButton);
            this.codePreviewPanel.Dock = DockStyle.Fill;
            this.codePreviewPanel.Name = "codePreviewPanel";
            // 
            // sourceFilesDropDownButton
            // 
            this.sourceFilesDropDownButton.Dock = DockStyle.Top;
            this.sourceFilesDropDownButton.Name = "sourceFilesDropDownButton";
            this.sourceFilesDropDownButton.Size = new Size(800, 30);
            this.sourceFilesDropDownButton.Text = "Current file";
            // 
            // copySourceButton
            // 
            this.copySourceButton.Dock = DockStyle.Bottom;
            this.copySourceButton.Name = "copySourceButton";
            this.copySourceButton.Size = new Size(800, 30);
            this.copySourceButton.Text = "Copy source to clipboard";
            this.copySourceButton.Click += new EventHandler(this.CopySourceButton_Click);
            // 
            // codePreviewWebBrowser
            // 
            this.codePreviewWebBrowser.Dock = DockStyle.Fill;
            this.codePreviewWebBrowser.Name = "codePreviewWebBrowser";
            this.codePreviewWebBrowser.CopyRequested += new EventHandler(this.CodePreviewWebBrowser_CopyRequested);
            // 
            // ExampleScreen
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.exampleNameAndDescriptionPanel);
            this.Controls.Add(this.toolsPanel);
            this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.Name = "ExampleScreen";
            this.Size = new Size(1080, 714);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            this.toolsPanel.ResumeLayout(false);
            this.descriptionCollapsiblePanel.ResumeLayout(false);
            this.themesAndSettingsPageView.ResumeLayout(false);
            this.themesPageViewPage.ResumeLayout(false);
            this.themesScrollablePanel.PanelContainer.ResumeLayout(false);
            this.exampleNameAndDescriptionPanel.ResumeLayout(false);
            this.codePreviewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
