/*
 * Builds the start screen: a panorama of highlighted tiles above a grouped list of all controls,
 * both filled by ExamplesLoader. Clicking a tile or a list item moves the application, through
 * ApplicationStatesManager, either straight to an example or to that control's screen. The
 * panorama's mouse-down and click handlers share dragStartLocation so that dragging the panorama
 * is not taken as a tile click. The two arrow buttons scroll the panorama by code.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.QuickStart.WinControls
{
    public partial class AllControlsScreen : ScalableUserControl, IThemableUserControl
    {
        /// <summary>
        /// Set on each mouse-down and cleared on each click; Point.Empty means no press was
        /// recorded, so a press exactly at (0,0) also counts as none.
        /// </summary>
        private Point dragStartLocation = Point.Empty;

        public AllControlsScreen()
        {
            this.InitializeComponent();

            // These run after InitializeComponent because they fill and restyle the controls it
            // creates.
            this.SetupPanorama();
            this.SetupListView();

            // The arrow text set in the designer is replaced with glyph symbols, which need the
            // glyph font set first.
            this.navigateRightButton.ButtonElement.TextElement.Font = MainForm.GlyphFont24;
            this.navigateLeftButton.ButtonElement.TextElement.Font = MainForm.GlyphFont24;

            this.navigateRightButton.Text = MainForm.RightArrowSymbol;
            this.navigateLeftButton.Text = MainForm.LeftArrowSymbol;
        }

        public void ApplyTheme(string themeName)
        {
            Telerik.WinControls.ThemeResolutionService.ApplyThemeToControlTree(this, themeName);
        }

        private void SetupPanorama()
        {
            this.radPanorama1.BackgroundImage = global::Telerik.QuickStart.WinControls.Properties.Resources.cover_sheet;

            ExamplesLoader.Instance.PopulateHighlightedControlsPanorama(this.radPanorama1, true);

            foreach (Telerik.WinControls.RadItem group in this.radPanorama1.Groups)
            {
                group.ForeColor = Color.White;
            }
        }

        private void Panorama_MouseDown(object sender, MouseEventArgs e)
        {
            this.dragStartLocation = e.Location;
        }

        private void Panorama_MouseClick(object sender, MouseEventArgs e)
        {
            // Skip clicks from dragging
            if (!this.dragStartLocation.IsEmpty &&
                (Math.Abs(this.dragStartLocation.X - e.Location.X) > SystemInformation.DragSize.Width ||
                Math.Abs(this.dragStartLocation.Y - e.Location.Y) > SystemInformation.DragSize.Height))
            {
                // Example: with a drag size of 4 pixels, a press at (100,50) released at (110,52)
                // moves 10 pixels horizontally, more than 4, so the click is dropped.
                this.dragStartLocation = Point.Empty;
                return;
            }
            // Also reset on a real click, so a later click is never measured against an old press.
            this.dragStartLocation = Point.Empty;

            // Hit-tests the point under the cursor; anything that is not a live tile, such as a
            // group header or the background, is ignored.
            ModernLiveTileElement element = this.radPanorama1.ElementTree.GetElementAtPoint(e.Location) as ModernLiveTileElement;
            if (element == null)
            {
                return;
            }

            // A tile whose example has a form type opens that example directly; otherwise it opens
            // the control's screen.
            if (element.ExampleInfo.FormType != null)
            {
                ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Example, element.ExampleInfo);
            }
            else
            {
                ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.SelectedControl, element.ExampleInfo);
            }
        }

        private void SetupListView()
        {
            ExamplesLoader.Instance.PopulateControlsList(this.allControlsListView);

            this.allControlsListView.BackColor = Color.Transparent;
            this.allControlsListView.ListViewElement.BackColor = Color.Transparent;
            this.allControlsListView.ListViewElement.ViewElement.BackColor = Color.Transparent;

            this.allControlsListView.Font = new Font("Segoe UI", 9.5f);
            // Cleared after populating so that no item starts out highlighted.
            this.allControlsListView.SelectedItem = null;
            this.allControlsListView.CurrentItem = null;

            this.allControlsListView.ListViewElement.DrawBorder = false;
            this.allControlsListView.ListViewElement.ViewElement.Orientation = Orientation.Horizontal;

            // Sorts items by their Text, ascending.
            this.allControlsListView.SortDescriptors.Add("Text", System.ComponentModel.ListSortDirection.Ascending);
        }

        private void AllControlsListView_VisualItemFormatting(object sender, ListViewVisualItemEventArgs e)
        {
            BaseListViewGroupVisualItem group = e.VisualItem as BaseListViewGroupVisualItem;
            if (group != null)
            {
                (group.Data as ListViewDataItemGroup).Expanded = true;

                // Each group is forced expanded and its toggle hidden, so the user cannot collapse
                // a group.
                group.ToggleElement.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                group.TextWrap = true;
                group.TextAlignment = ContentAlignment.TopLeft;
            }

            IconListViewVisualItem iconItem = e.VisualItem as IconListViewVisualItem;
            if (iconItem != null)
            {
                // Right padding keeps the columns of the horizontal icons view apart.
                iconItem.Padding = new Padding(0, 0, 20, 0);
            }
        }

        private void AllControlsListView_SelectedItemChanging(object sender, ListViewItemCancelEventArgs e)
        {
            // Every selection change is cancelled so items act like links; navigation happens in
            // ItemMouseClick instead.
            e.Cancel = true;
        }

        private void AllControlsListView_ItemMouseClick(object sender, ListViewItemEventArgs e)
        {
            ExamplesLoader.QuickStartListViewDataItem selectedItem = e.Item as ExamplesLoader.QuickStartListViewDataItem;
            if (selectedItem == null)
            {
                return;
            }

            // Unlike the panorama, a list item goes to the control screen unless its example asks
            // to skip that screen.
            if (!selectedItem.ExampleInfo.SkipControlScreen)
            {
                ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.SelectedControl, selectedItem.ExampleInfo);
            }
            else
            {
                ApplicationStatesManager.Instance.ChangeApplicationState(ApplicationStatus.Example, selectedItem.ExampleInfo);
            }
        }

        private void NavigateLeftButton_ButtonClick(object sender, EventArgs e)
        {
            // Each press scrolls the panorama by five small steps.
            this.radPanorama1.PanoramaElement.ScrollBar.PerformSmallDecrement(5);
        }

        private void NavigateRightButton_ButtonClick(object sender, EventArgs e)
        {
            this.radPanorama1.PanoramaElement.ScrollBar.PerformSmallIncrement(5);
        }
    }
}
