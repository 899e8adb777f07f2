using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.QuickStart.WinControls
{
    partial class AllControlsScreen
    {
        private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private RadPanorama radPanorama1;
        private RadLabel allControlsLabel;
        private RadListView allControlsListView;
        private RadRepeatButton navigateRightButton;
        private RadRepeatButton navigateLeftButton;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.doubleBufferedTableLayoutPanel1 = new Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel();
            this.radPanorama1 = new Telerik.WinControls.UI.RadPanorama();
            this.navigateRightButton = new Telerik.WinControls.UI.RadRepeatButton();
            this.navigateLeftButton = new Telerik.WinControls.UI.RadRepeatButton();
            this.allControlsLabel = new Telerik.WinControls.UI.RadLabel();
            this.allControlsListView = new Telerik.WinControls.UI.RadListView();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanorama1)).BeginInit();
            this.radPanorama1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigateRightButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navigateLeftButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allControlsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allControlsListView)).BeginInit();
            this.SuspendLayout();
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            this.doubleBufferedTableLayoutPanel1.ColumnCount = 1;
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.radPanorama1, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.allControlsLabel, 0, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.allControlsListView, 0, 2);
            this.doubleBufferedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferedTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            this.doubleBufferedTableLayoutPanel1.RowCount = 4;
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 420F));
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel1.Size = new System.Drawing.Size(1080, 714);
            this.doubleBufferedTableLayoutPanel1.TabIndex = 0;
            // 
            // radPanorama1
            // 
            this.radPanorama1.AllowDragDrop = false;
            this.radPanorama1.BackgroundImageLayout = ImageLayout.Stretch;
            this.radPanorama1.Controls.Add(this.navigateRightButton);
            this.radPanorama1.Controls.Add(this.navigateLeftButton);
            this.radPanorama1.Dock = DockStyle.Fill;
            this.radPanorama1.Location = new System.Drawing.Point(0, 0);
            this.radPanorama1.Margin = new System.Windows.Forms.Padding(0);
            this.radPanorama1.Name = "radPanorama1";
            this.radPanorama1.Padding = new Padding(0, 12, 0, 0);
            this.radPanorama1.ScrollBarThickness = 0;
            this.radPanorama1.ShowGroups = true;
            this.radPanorama1.Size = new System.Drawing.Size(1080, 220);
            this.radPanorama1.TabIndex = 0;
            this.radPanorama1.MouseClick += new MouseEventHandler(this.Panorama_MouseClick);
            this.radPanorama1.MouseDown += new MouseEventHandler(this.Panorama_MouseDown);

            ((RadPanoramaElement)this.radPanorama1.GetChildAt(0)).ScrollBarThickness = 0;
            ((RadPanoramaElement)this.radPanorama1.GetChildAt(0)).DrawFill = false;
            ((RadPanoramaElement)this.radPanorama1.GetChildAt(0)).Padding = new Padding(0, 12, 0, 0);
            ((RadPanoramaElement)this.radPanorama1.GetChildAt(0)).Margin = new Padding(12, 0, 12, 0);
            ((RadPanoramaElement)this.radPanorama1.GetChildAt(0)).ClipDrawing = true;

            // 
            // navigateRightButton
            // 
            this.navigateRightButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.navigateRightButton.Location = new System.Drawing.Point(1026, 91);
            this.navigateRightButton.Name = "navigateRightButton";
            this.navigateRightButton.RootElement.Opacity = 0.75;
            this.navigateRightButton.Size = new System.Drawing.Size(42, 42);
            this.navigateRightButton.TabIndex = 1;
            this.navigateRightButton.Text = ">";
            this.navigateRightButton.ButtonClick += new EventHandler(NavigateRightButton_ButtonClick);
            // 
            // navigateLeftButton
            // 
            this.navigateLeftButton.Location = new System.Drawing.Point(16, 91);
            this.navigateLeftButton.Name = "navigateLeftButton";
            this.navigateLeftButton.RootElement.Opacity = 0.75;
            this.navigateLeftButton.Size = new System.Drawing.Size(42, 42);
            this.navigateLeftButton.TabIndex = 0;
            this.navigateLeftButton.Text = "<";
            this.navigateLeftButton.ButtonClick += new EventHandler(NavigateLeftButton_ButtonClick);
            // 
            // allControlsLabel
            // 
            this.allControlsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.allControlsLabel.AutoSize = false;
            this.allControlsLabel.Font = new System.Drawing.Font("Segoe UI", 15F);
            this.allControlsLabel.Location = new System.Drawing.Point(3, 223);
            this.allControlsLabel.Name = "allControlsLabel";
            this.allControlsLabel.Padding = new Padding(11, 0, 0, 0);
            this.allControlsLabel.Size = new System.Drawing.Size(1074, 39);
            this.allControlsLabel.TabIndex = 1;
            this.allControlsLabel.Text = "ALL CONTROLS";
            // 
            // allControlsListView
            // 
            this.allControlsListView.AllowArbitraryItemWidth = true;
            this.allControlsListView.Dock = DockStyle.Fill;
            this.allControlsListView.EnableCustomGrouping = true;
            this.allControlsListView.EnableKineticScrolling = true;
            this.allControlsListView.EnableSorting = true;
            this.allControlsListView.FullRowSelect = false;
            this.allControlsListView.HotTracking = false;
            this.allControlsListView.ItemSize = new System.Drawing.Size(200, 22);
            this.allControlsListView.Location = new System.Drawing.Point(13, 268);
            this.allControlsListView.Margin = new Padding(13, 3, 3, 3);
            this.allControlsListView.Name = "allControlsListView";
            this.allControlsListView.ShowGroups = true;
            this.allControlsListView.Size = new System.Drawing.Size(1064, 414);
            this.allControlsListView.TabIndex = 2;
            this.allControlsListView.ViewType = ListViewType.IconsView;
            this.allControlsListView.SelectedItemChanging += new ListViewItemCancelEventHandler(this.AllControlsListView_SelectedItemChanging);
            this.allControlsListView.ItemMouseClick += new ListViewItemEventHandler(this.AllControlsListView_ItemMouseClick);
            this.allControlsListView.VisualItemFormatting += new ListViewVisualItemEventHandler(this.AllControlsListView_VisualItemFormatting);
            // 
            // AllControlsScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.Name = "AllControlsScreen";
            this.Size = new System.Drawing.Size(1080, 714);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanorama1)).EndInit();
            this.radPanorama1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navigateRightButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navigateLeftButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allControlsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allControlsListView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
