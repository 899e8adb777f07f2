/*
 * Defines a live tile element whose content is overlaid at the bottom by a translucent strip. The
 * strip shows a bold control title above a larger example title, with a collapsed marker element
 * to the right of the example title. InitializeFields gives each tile its own ExampleInfo, and
 * CreateChildElements builds the element tree once. The properties only expose those children or
 * their text, so callers fill in the titles and show the marker after construction.
 */
using System.Drawing;
using System.Resources;
using Telerik.QuickStart.WinControls.Analytics;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace Telerik.QuickStart.WinControls
{
    public class ModernLiveTileElement : RadLiveTileElement
    {
        LightVisualElement mainTitleElement;
        LightVisualElement controlTitle;
        LightVisualElement exampleTitle;
        LightVisualElement newExampleElement;

        ExampleInfo exampleInfo;

        public ModernLiveTileElement(){

        }

        protected override void InitializeFields()
        {
            base.InitializeFields();

            // Set so the tile does not take keyboard focus.
            this.CanFocus = false;

            // The instance is created here and never replaced, so callers fill in this same object
            // through the read-only ExampleInfo property.
            this.exampleInfo = new ExampleInfo();
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();

            this.mainTitleElement = new LightVisualElement();
            this.mainTitleElement.DrawFill = true;
            this.mainTitleElement.StretchVertically = false;
            this.mainTitleElement.Alignment = ContentAlignment.BottomCenter;
            this.mainTitleElement.GradientStyle = GradientStyles.Linear;
            // An alpha of 92 out of 255 is about 36% opaque black, so the tile's content shows
            // through under the titles.
            this.mainTitleElement.BackColor = Color.FromArgb(92, Color.Black);
            // A ZIndex of 1 keeps the strip drawn above the tile's own content.
            this.mainTitleElement.ZIndex = 1;
            // The strip and every child below it ignore mouse input, so clicks and hovers reach
            // the tile itself.
            this.mainTitleElement.ShouldHandleMouseInput = false;
            // The padding is 7 on the left, 7 on top, 0 on the right and 10 on the bottom, around
            // both titles.
            this.mainTitleElement.Padding = new System.Windows.Forms.Padding(7, 7, 0, 10);

            this.Children.Add(this.mainTitleElement);

            this.TransitionType = ContentTransitionType.Fade;
            // A fade is chosen as the transition, but animations are switched off, so content
            // changes without an animated transition.
            this.EnableAnimations = false;

            StackLayoutPanel titles = new StackLayoutPanel();
            titles.Orientation = System.Windows.Forms.Orientation.Vertical;
            titles.ShouldHandleMouseInput = false;
            this.mainTitleElement.Children.Add(titles);

            this.controlTitle = new LightVisualElement();
            this.controlTitle.Font = new Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);
            this.controlTitle.DrawFill = false;
            this.controlTitle.TextAlignment = ContentAlignment.BottomLeft;
            this.controlTitle.ShouldHandleMouseInput = false;
            this.controlTitle.TextWrap = true;
            titles.Children.Add(this.controlTitle);

            DockLayoutPanel dock = new DockLayoutPanel();
            dock.ShouldHandleMouseInput = false;
            titles.Children.Add(dock);

            this.exampleTitle = new LightVisualElement();
            this.exampleTitle.Font = new Font("Segoe UI", 13.5f);
            this.exampleTitle.DrawFill = false;
            this.exampleTitle.TextAlignment = ContentAlignment.MiddleLeft;
            this.exampleTitle.ShouldHandleMouseInput = false;
            this.exampleTitle.TextWrap = true;
            dock.Children.Add(this.exampleTitle);

            // The example title docks left and the marker docks right, so the marker sits at the
            // strip's right edge on the example-title row.
            DockLayoutPanel.SetDock(this.exampleTitle, Dock.Left);

            this.newExampleElement = new LightVisualElement();
            this.newExampleElement.StretchHorizontally = false;
            this.newExampleElement.StretchVertically = false;
            this.newExampleElement.Alignment = ContentAlignment.MiddleRight;
            this.newExampleElement.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            // Collapsed takes no layout space. It stays hidden until a caller changes Visibility
            // through NewExampleElement.
            this.newExampleElement.Visibility = ElementVisibility.Collapsed;
            dock.Children.Add(this.newExampleElement);

            DockLayoutPanel.SetDock(this.newExampleElement, Dock.Right);
        }

        public LightVisualElement NewExampleElement
        {
            get
            {
                return this.newExampleElement;
            }
        }
        public string ControlTitle
        {
            get
            {
                return this.controlTitle.Text;
            }
            set
            {
                this.controlTitle.Text = value;
            }
        }
        public string ExampleTitle
        {
            get
            {
                return this.exampleTitle.Text;
            }
            set
            {
                this.exampleTitle.Text = value;
            }
        }
        public LightVisualElement MainTitleElement
        {
            get
            {
                return this.mainTitleElement;
            }
        }

        public ExampleInfo ExampleInfo
        {
            get
            {
                return this.exampleInfo;
            }
        }
    }
}
