/*
 * Builds a home screen from a top welcome label, a top section heading, an icon-view list that
 * fills the middle and a bottom link label. It styles them with MainForm's shared fonts and accent
 * colour, then fills the list from ExamplesLoader.Instance.
 */
namespace Telerik.QuickStart.WinControls
{
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    /// <summary>
    /// The first screen: a welcome line, the featured examples from the catalog and the product
    /// improvement link. MainForm handles clicks on both, as it does on its highlighted list.
    /// </summary>
    public class HomeScreen : ScalableUserControl, IThemableUserControl
    {
        private RadLabel welcomeLabel;
        private RadLabel featuredLabel;
        internal RadListView featuredExamplesListView;
        internal RadLabel productImprovementPageLabel;

        public HomeScreen()
        {
            // This must come first, because the fields stay null until it creates them.
            this.InitializeComponent();

            this.welcomeLabel.ForeColor = MainForm.AccentColor;
            this.welcomeLabel.Font = MainForm.LargeFont;
            this.featuredLabel.Font = MainForm.MediumFont;
            this.featuredExamplesListView.Font = MainForm.NormalFont;
            this.productImprovementPageLabel.ForeColor = MainForm.AccentColor;
            this.productImprovementPageLabel.Font = MainForm.SmallFont;

            this.featuredExamplesListView.BackColor = Color.Transparent;
            this.featuredExamplesListView.ListViewElement.DrawBorder = false;
            ExamplesLoader.Instance.PopulateFeaturedExamplesListView(this.featuredExamplesListView);
        }

        public void ApplyTheme(string themeName)
        {
            ThemeResolutionService.ApplyThemeToControlTree(this, themeName);
        }

        /// <summary>
        /// Controls are added in reverse of their stacking order, so docking puts welcomeLabel on
        /// top, featuredLabel below it, and lets the list fill the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.welcomeLabel = new RadLabel();
            this.featuredLabel = new RadLabel();
            this.featuredExamplesListView = new RadListView();
            this.productImprovementPageLabel = new RadLabel();
            this.SuspendLayout();
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.AutoSize = false;
            this.welcomeLabel.Dock = DockStyle.Top;
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.Padding = new Padding(12, 12, 0, 0);
            this.welcomeLabel.Size = new Size(1080, 64);
            this.welcomeLabel.Text = "Explore the examples";
            // 
            // featuredLabel
            // 
            this.featuredLabel.AutoSize = false;
            this.featuredLabel.Dock = DockStyle.Top;
            this.featuredLabel.Name = "featuredLabel";
            this.featuredLabel.Padding = new Padding(12, 0, 0, 0);
            this.featuredLabel.Size = new Size(1080, 36);
            this.featuredLabel.Text = "FEATURED";
            // 
            // featuredExamplesListView
            // 
            this.featuredExamplesListView.Dock = DockStyle.Fill;
            this.featuredExamplesListView.ItemSize = new Size(260, 200);
            this.featuredExamplesListView.ViewType = ListViewType.IconsView;
            this.featuredExamplesListView.Name = "featuredExamplesListView";
            this.featuredExamplesListView.Padding = new Padding(12, 0, 0, 0);
            // 
            // productImprovementPageLabel
            // 
            this.productImprovementPageLabel.AutoSize = false;
            this.productImprovementPageLabel.Cursor = Cursors.Hand;
            this.productImprovementPageLabel.Dock = DockStyle.Bottom;
            this.productImprovementPageLabel.Name = "productImprovementPageLabel";
            this.productImprovementPageLabel.Padding = new Padding(12, 0, 0, 0);
            this.productImprovementPageLabel.Size = new Size(1080, 32);
            this.productImprovementPageLabel.Text = "Product improvement program";
            // 
            // HomeScreen
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.featuredExamplesListView);
            this.Controls.Add(this.featuredLabel);
            this.Controls.Add(this.welcomeLabel);
            this.Controls.Add(this.productImprovementPageLabel);
            this.Name = "HomeScreen";
            this.Size = new Size(1080, 714);
            this.ResumeLayout(false);
        }
    }
}
