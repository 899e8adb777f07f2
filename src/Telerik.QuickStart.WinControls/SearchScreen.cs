/*
 * Shows search results as example tiles in a panorama under a heading label. UpdateInfo rewrites
 * the heading from the first group's tile count. MouseDown records where a press started, and
 * MouseClick uses that point to tell a click from a drag that scrolled the panorama. A real click
 * on a live tile asks the application state manager to switch to the Example state with that
 * tile's example info. ApplyTheme themes the whole control tree.
 */
using System.Windows.Forms;

namespace Telerik.QuickStart.WinControls
{
    using System;
    using System.Drawing;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    public class SearchScreen : ScalableUserControl, IThemableUserControl
    {
        private RadLabel searchTextLabel;
        private RadPanorama searchResultsPanorama;
        /// <summary>
        /// Point.Empty also means that no press was recorded, so a press exactly at (0, 0) is
        /// treated like no press at all.
        /// </summary>
        Point dragStartLocation = Point.Empty;
        private System.ComponentModel.IContainer components = null;

        public SearchScreen()
        {
            InitializeComponent();
            // MouseDown must run before MouseClick reads the start point. Both handlers can only
            // be attached after InitializeComponent, because the panorama does not exist until
            // then.
            this.searchResultsPanorama.MouseDown += new MouseEventHandler(this.SearchResultsPanorama_MouseDown);
            this.searchResultsPanorama.MouseClick += new MouseEventHandler(this.SearchResultsPanorama_MouseClick);
        }

        /// <summary>
        /// Callers fill the panorama's groups through this property. Fill them before calling
        /// UpdateInfo, which reads the first group.
        /// </summary>
        public RadPanorama Panorama
        {
            get
            {
                return this.searchResultsPanorama;
            }
        }

        public void ApplyTheme(string themeName)
        {
            ThemeResolutionService.ApplyThemeToControlTree(this, themeName);
        }

        /// <summary>
        /// For example, searchText "grid" with an empty first group gives: No results found for
        /// "grid".
        /// </summary>
        public void UpdateInfo(string searchText)
        {
            string labelText = "Search results for \"{0}\"";
            // Assumes the panorama has at least one group. The first group's tile count picks the
            // wording.
            TileGroupElement groupElement = this.Panorama.Groups[0] as TileGroupElement;
            if (groupElement.Items.Count == 0)
            {
                labelText = "No results found for \"{0}\"";
            }
            this.searchTextLabel.Text = string.Format(labelText, searchText);
        }

        private void SearchResultsPanorama_MouseDown(object sender, MouseEventArgs e)
        {
            this.dragStartLocation = e.Location;
        }

        private void SearchResultsPanorama_MouseClick(object sender, MouseEventArgs e)
        {
            // A press and release further apart than the system drag size is a drag that scrolled
            // the panorama, not a click, so no example opens. An empty start point counts as a
            // click.
            if (!this.dragStartLocation.IsEmpty && (Math.Abs(this.dragStartLocation.X - e.Location.X) > SystemInformation.DragSize.Width ||
                Math.Abs(this.dragStartLocation.Y - e.Location.Y) > SystemInformation.DragSize.Height))
            {
                // For example, with a 4 by 4 drag size, a press at (100, 50) and a release at
                // (108, 51) differ by 8 in X, so this is a drag.
                this.dragStartLocation = Point.Empty;
                return;
            }
            // Cleared on every path so an old start point never judges a later click.
            this.dragStartLocation = Point.Empty;
            // Only a live tile under the pointer opens an example. Anything else there is ignored.
            ModernLiveTileElement element = searchResultsPanorama.ElementTree.GetElementAtPoint(e.Location) as ModernLiveTileElement;
            if (element == null)
            {
                return;
            }
            // The tile's ExampleInfo travels with the state change, so the example screen knows
            // which example to open.
            ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Example, element.ExampleInfo);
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
        /// The label docks Top and the panorama docks Fill. The label is added last, so it docks
        /// first and the panorama takes the space left below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.searchTextLabel = new RadLabel();
            this.searchResultsPanorama = new RadPanorama();
            ((System.ComponentModel.ISupportInitialize)(this.searchTextLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultsPanorama)).BeginInit();
            this.SuspendLayout();
            // 
            // searchTextLabel
            // 
            this.searchTextLabel.AutoSize = false;
            this.searchTextLabel.Dock = DockStyle.Top;
            this.searchTextLabel.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.searchTextLabel.Location = new Point(0, 0);
            this.searchTextLabel.Name = "searchTextLabel";
            this.searchTextLabel.Padding = new Padding(12, 0, 0, 0);
            this.searchTextLabel.Size = new Size(1080, 78);
            this.searchTextLabel.TabIndex = 0;
            this.searchTextLabel.Text = "Search results for: \"search text\"";
            // 
            // searchResultsPanorama
            // 
            this.searchResultsPanorama.AllowDragDrop = false;
            this.searchResultsPanorama.BackColor = Color.Transparent;
            this.searchResultsPanorama.Dock = DockStyle.Fill;
            this.searchResultsPanorama.Location = new Point(0, 78);
            this.searchResultsPanorama.Name = "searchResultsPanorama";
            this.searchResultsPanorama.ScrollBarAlignment = HorizontalScrollAlignment.Bottom;
            this.searchResultsPanorama.ShowGroups = true;
            this.searchResultsPanorama.Size = new Size(1080, 636);
            this.searchResultsPanorama.TabIndex = 1;
            ((RadPanoramaElement)(this.searchResultsPanorama.GetChildAt(0))).Margin = new Padding(12, 0, 12, 0);
            ((RadPanoramaElement)(this.searchResultsPanorama.GetChildAt(0))).ClipDrawing = true;
            // 
            // SearchScreen
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.searchResultsPanorama);
            this.Controls.Add(this.searchTextLabel);
            this.Name = "SearchScreen";
            this.Size = new Size(1080, 714);
            ((System.ComponentModel.ISupportInitialize)(this.searchTextLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultsPanorama)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
