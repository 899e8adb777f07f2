/*
 * Shows one selected control's examples as tiles in a panorama, under a header row with a back
 * button and the control's name. The constructor restyles the designer layout with the main form's
 * accent colour, fonts and an arrow glyph. UpdateInfo sets the heading from an ExampleInfo. A
 * press and release pair on the panorama opens the clicked live tile's example through the
 * application state manager, but only when the pointer moved no more than the system drag size.
 * The back button asks the same manager to return to the previous state.
 */
namespace Telerik.QuickStart.WinControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    public class SelectedControlScreen : ScalableUserControl, IThemableUserControl
    {
        private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private RadButton backButton;
        private RadPanorama radPanorama1;
        private RadLabel controlNameLabel;
        /// <summary>
        /// Cleared to Point.Empty after every click, so a press exactly at (0, 0) reads as no
        /// press.
        /// </summary>
        Point dragStartLocation = Point.Empty;
        private System.ComponentModel.IContainer components = null;

        public SelectedControlScreen()
        {
            // The styling below must follow InitializeComponent, which sets the back button text
            // to "Back" that it replaces.
            InitializeComponent();

            this.radPanorama1.PanoramaElement.DrawFill = false;
            this.controlNameLabel.ForeColor = MainForm.AccentColor;
            this.controlNameLabel.Font = MainForm.LargeFont;

            this.backButton.ForeColor = MainForm.AccentColor;
            // Shown as a glyph through GlyphFont24 rather than as a word.
            this.backButton.Text = MainForm.LeftArrowSymbol;
            this.backButton.ButtonElement.TextElement.Font = MainForm.GlyphFont24;
        }

        public RadPanorama Panorama
        {
            get
            {
                return this.radPanorama1;
            }
        }

        /// <summary>
        /// A null or empty ExampleTitle shows ExampleType instead. info itself is used without a
        /// null check.
        /// </summary>
        public void UpdateInfo(ExampleInfo info)
        {
            // An untitled example falls back to its type name.
            if (!string.IsNullOrEmpty(info.ExampleTitle))
            {
                this.controlNameLabel.Text = info.ExampleTitle;
            }
            else
            {
                this.controlNameLabel.Text = info.ExampleType;
            }
        }

        /// <summary>
        /// Attached in InitializeComponent. Stores the point that Panorama_MouseClick compares with
        /// the release point.
        /// </summary>
        private void Panorama_MouseDown(object sender, MouseEventArgs e)
        {
            this.dragStartLocation = e.Location;
        }

        private void Panorama_MouseClick(object sender, MouseEventArgs e)
        {
            // Movement beyond the system drag size is a drag that scrolled the panorama, so
            // nothing opens. An empty start point counts as a click.
            if (!this.dragStartLocation.IsEmpty && (Math.Abs(this.dragStartLocation.X - e.Location.X) > SystemInformation.DragSize.Width ||
                Math.Abs(this.dragStartLocation.Y - e.Location.Y) > SystemInformation.DragSize.Height))
            {
                // For example, with a 4 by 4 drag size, a press at (20, 30) and a release at (21,
                // 40) differ by 10 in Y, so this is a drag.
                this.dragStartLocation = Point.Empty;
                return;
            }
            // Cleared on every path so an old start point never judges a later click.
            this.dragStartLocation = Point.Empty;
            // Only a live tile under the pointer opens its example.
            ModernLiveTileElement element = radPanorama1.ElementTree.GetElementAtPoint(e.Location) as ModernLiveTileElement;
            if (element == null)
            {
                return;
            }
            // The tile's ExampleInfo goes with the state change to name the example to show.
            ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Example, element.ExampleInfo);
        }

        public void ApplyTheme(string themeName)
        {
            ThemeResolutionService.ApplyThemeToControlTree(this, themeName);
        }

        /// <summary>
        /// Attached to backButton.Click in InitializeComponent.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            // Returns to the state the manager recorded before this one.
            ApplicationStatesManager.Instance.SetPreviousState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the table, column 0 is 50 pixels wide and holds the back button, and column 1 takes
        /// the rest for the label. Row 0 is a 49-pixel header. radPanorama1 sits in row 1, spans
        /// both columns and fills the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.doubleBufferedTableLayoutPanel1 = new DoubleBufferedTableLayoutPanel();
            this.radPanorama1 = new RadPanorama();
            this.controlNameLabel = new RadLabel();
            this.backButton = new RadButton();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanorama1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backButton)).BeginInit();
            this.SuspendLayout();
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            this.doubleBufferedTableLayoutPanel1.ColumnCount = 2;
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.radPanorama1, 0, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.controlNameLabel, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.backButton, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Dock = DockStyle.Fill;
            this.doubleBufferedTableLayoutPanel1.Location = new Point(0, 0);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            this.doubleBufferedTableLayoutPanel1.RowCount = 2;
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel1.Size = new Size(1080, 714);
            this.doubleBufferedTableLayoutPanel1.TabIndex = 0;
            // 
            // radPanorama1
            // 
            this.radPanorama1.AllowDragDrop = false;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.radPanorama1, 2);
            this.radPanorama1.Dock = DockStyle.Fill;
            this.radPanorama1.Location = new Point(3, 52);
            this.radPanorama1.Name = "radPanorama1";
            this.radPanorama1.ScrollBarAlignment = HorizontalScrollAlignment.Bottom;
            this.radPanorama1.ShowGroups = true;
            this.radPanorama1.Size = new Size(1074, 659);
            this.radPanorama1.TabIndex = 1;
            this.radPanorama1.MouseClick += new MouseEventHandler(this.Panorama_MouseClick);
            this.radPanorama1.MouseDown += new MouseEventHandler(this.Panorama_MouseDown);
            ((RadPanoramaElement)(this.radPanorama1.GetChildAt(0))).Margin = new Padding(12, 0, 12, 0);
            ((RadPanoramaElement)(this.radPanorama1.GetChildAt(0))).ClipDrawing = true;
            // 
            // controlNameLabel
            // 
            this.controlNameLabel.Dock = DockStyle.Left;
            this.controlNameLabel.Location = new Point(53, 3);
            this.controlNameLabel.Name = "controlNameLabel";
            this.controlNameLabel.Size = new Size(54, 43);
            this.controlNameLabel.TabIndex = 2;
            this.controlNameLabel.Text = "Grid View";
            this.controlNameLabel.UseMnemonic = false;
            // 
            // backButton
            // 
            this.backButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.backButton.BackColor = Color.Transparent;
            this.backButton.Location = new Point(3, 5);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(44, 39);
            this.backButton.TabIndex = 0;
            this.backButton.Text = "Back";
            this.backButton.Click += new EventHandler(this.BackButton_Click);
            // 
            // SelectedControlScreen
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.Name = "SelectedControlScreen";
            this.Size = new Size(1080, 714);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanorama1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backButton)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
