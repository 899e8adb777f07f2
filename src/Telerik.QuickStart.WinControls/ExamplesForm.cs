/*
 * Hosts an example page as a user control that splits its children between a settings panel and a
 * scrollable example area. At run time a custom control collection keeps the settings panel and
 * the scrollable area as direct children. Every other control added later is forwarded into the
 * scrollable area. When the control gets a parent, it hides or places the settings panel, applies
 * themes and shifts the panel's controls down. Each layout of the settings panel then restretches
 * its controls to the panel width. Derived pages can show a loading overlay, built on a background
 * worker's thread, with StartWaiting, and close it with StopWaiting once that overlay exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace Telerik.QuickStart.WinControls
{
    /// <summary>
    /// At design time it behaves as a plain UserControl with the standard collection, and the
    /// scrollable area is created but never added.
    /// </summary>
    public class ExamplesForm : UserControl
    {
        /// <summary>
        /// In the code shown it is raised only through OnExampleThemeChanged.
        /// </summary>
        public event EventHandler ExampleThemeChanged;

        /// <summary>
        /// Created by InitializeComponent and kept as a direct child of the form;
        /// SettingsPanel_Layout restretches its controls.
        /// </summary>
        protected RadScrollablePanel settingsPanel;
        /// <summary>
        /// Skipped by CalculateThemesControlTopOffset and SettingsPanel_Layout's shift logic so it
        /// keeps its designer position at the top of the settings panel.
        /// </summary>
        protected RadLabel optionsLabel;

        /// <summary>
        /// At run time it holds every control added to this form except the ones registered as
        /// internal during construction.
        /// </summary>
        public RadScrollablePanel ScrollableArea
        {
            get
            {
                return scrollableArea;
            }
        }

        /// <summary>
        /// Set only by derived classes through the protected setter, and disposed with the form
        /// unless already disposed.
        /// </summary>
        private RadControl selectedControl;
        /// <summary>
        /// A null or empty value makes CurrentThemeName fall back to Utils.ThemeName.
        /// </summary>
        private string currentThemeName;
        private RadScrollablePanel scrollableArea;

        // Start Loading Screen
        private ShapedForm waitingForm;
        /// <summary>
        /// Created on the worker thread by Worker_DoWork, which is why StopWaiting reaches it only
        /// through Invoke.
        /// </summary>
        private RadWaitingBar waitingBar;
        private RadLabel waitingLabel;
        // End Loading Screen

        private Control controlToCenter;
        /// <summary>
        /// Counts nested SuspendLayout calls on this form; OnSizeChanged copies the form size into
        /// the scrollable area only while it is above zero.
        /// </summary>
        private int layoutSuspendCount = 0;

        /// <summary>
        /// Its DoWork handler builds and shows the loading overlay; StopWaiting removes that
        /// handler.
        /// </summary>
        protected BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        /// Keeps the first unscaled Left seen for each control tagged "Right", so DPI scaling in
        /// SettingsPanel_Layout starts from the original value on every pass. Example: a stored 100
        /// at scale 1.5 gives 150 each time, never 225.
        /// </summary>
        private IDictionary<Control, int> controlsLeftPositions = new Dictionary<Control, int>();

        private IContainer components = null;

        public RadControl SelectedControl
        {
            get
            {
                return this.selectedControl;
            }
            protected set
            {
                this.selectedControl = value;
            }
        }

        public Control CenteredControl
        {
            get
            {
                return this.controlToCenter;
            }
            set
            {
                this.controlToCenter = value;
                // The setter centers at once; OnResize recenters the same control on later
                // resizes.
                this.CenterControl(this.controlToCenter);
            }
        }
                
        /// <summary>
        /// LicenseManager.UsageMode reports Designtime while a designer hosts the control, so every
        /// design-time branch below is skipped at run time.
        /// </summary>
        protected bool IsDesignTime
        {
            get
            {
                return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            }
        }

        /// <summary>
        /// At run time it reports false and ignores assignments, so the form itself never scrolls
        /// and scrolling is left to ScrollableArea.
        /// </summary>
        public override bool AutoScroll
        {
            get
            {
                if (this.IsDesignTime)
                {
                    return base.AutoScroll;
                }
                return false;
            }
            set
            {
                if (IsDesignTime)
                {
                    base.AutoScroll = value;
                }
            }
        }

        /// <summary>
        /// At run time reads and writes go to ScrollableArea, the control that actually holds the
        /// page's content, so a minimum scroll size takes effect there.
        /// </summary>
        public Size AutoScrollMinSize
        {
            get
            {
                if (this.IsDesignTime)
                {
                    return base.AutoScrollMinSize;
                }
                return ScrollableArea.AutoScrollMinSize;
            }
            set
            {
                if (this.IsDesignTime)
                {
                    base.AutoScrollMinSize = value;
                }
                else
                {
                    ScrollableArea.AutoScrollMinSize = value;
                }
            }
        }

        public virtual string CurrentThemeName
        {
            get
            {
                // Covers an explicit null or empty assignment; the constructor seeds the field
                // with Utils.ThemeName.
                if (String.IsNullOrEmpty(this.currentThemeName))
                {
                    return Utils.ThemeName;
                }
                return this.currentThemeName;
            }
            set
            {
                // Stored before the hook runs so overrides of OnThemeChanged read the new name
                // through the getter.
                this.currentThemeName = value;
                this.OnThemeChanged();
            }
        }

        /// <summary>
        /// Empty hook for derived pages, called after every assignment to CurrentThemeName, even
        /// one that repeats the current value.
        /// </summary>
        public virtual void OnThemeChanged()
        {
        }

        internal RadScrollablePanel SettingsPanel
        {
            get
            {
                return this.settingsPanel;
            }
        }

        /// <summary>
        /// At run time the redirecting collection replaces the standard one; at design time the
        /// standard collection is kept.
        /// </summary>
        protected override ControlCollection CreateControlsInstance()
        {
            if (this.IsDesignTime)
            {
                return base.CreateControlsInstance();
            }

            return new ExamplesFormControlCollection(this);
        }

        /// <summary>
        /// Routes Add and Remove by membership in internalControls. Registered controls stay in
        /// this form's own collection, and all others go to owner.ScrollableArea.Controls.
        /// </summary>
        private class ExamplesFormControlCollection : ControlCollection
        {
            private ExamplesForm owner;

            /// <summary>
            /// Raised only around the constructor's InitializeComponent call and the add of
            /// ScrollableArea.
            /// </summary>
            public bool AddingInternal { get; set; }

            /// <summary>
            /// Used as a set: the keys are controls living directly on the form and every value is
            /// null.
            /// </summary>
            private Hashtable internalControls = new Hashtable();

            public ExamplesFormControlCollection(ExamplesForm owner)
                : base(owner)
            {
                this.AddingInternal = false;
                this.owner = owner;
            }

            /// <summary>
            /// Registration is sticky: a control added once while AddingInternal is true goes to
            /// the form on every later Add, even with the flag off.
            /// </summary>
            public override void Add(Control value)
            {
                if (AddingInternal)
                {
                    if (!internalControls.ContainsKey(value))
                    {
                        internalControls.Add(value, null);
                    }
                }

                // Example: settingsPanel, added during construction, lands here. A button added by
                // a derived page after the base constructor finishes takes the else branch and
                // ends up inside the scrollable area.
                if (internalControls.ContainsKey(value))
                {
                    base.Add(value);
                }
                else
                {
                    owner.ScrollableArea.Controls.Add(value);
                }
            }

            /// <summary>
            /// Routed the same way as Add, so a forwarded control is removed from the scrollable
            /// area where it actually lives.
            /// </summary>
            public override void Remove(Control value)
            {
                if (internalControls.ContainsKey(value))
                {
                    base.Remove(value);
                }
                else
                {
                    owner.ScrollableArea.Controls.Remove(value);
                }
            }

            /// <summary>
            /// Tests this collection's own Contains rather than internalControls, so a control
            /// already on the form is reordered here and any other one in the scrollable area.
            /// </summary>
            public override void SetChildIndex(Control child, int newIndex)
            {
                if (this.Contains(child))
                {
                    base.SetChildIndex(child, newIndex);
                }
                else
                {
                    owner.ScrollableArea.Controls.SetChildIndex(child, newIndex);
                }
            }

            /// <summary>
            /// Same split as SetChildIndex, with throwException passed through unchanged.
            /// </summary>
            public override int GetChildIndex(Control child, bool throwException)
            {
                if (this.Contains(child))
                {
                    return base.GetChildIndex(child, throwException);
                }

                return owner.ScrollableArea.Controls.GetChildIndex(child, throwException);
            }
            
            /// <summary>
            /// Outside construction only the scrollable area is cleared, so the settings panel and
            /// the area itself stay on the form.
            /// </summary>
            public override void Clear()
            {
                if (AddingInternal)
                {
                    base.Clear();
                }
                else
                {
                    owner.ScrollableArea.Controls.Clear();
                }
            }
        }

        public ExamplesForm()
        {
            // User painting with optimized double buffering, applied before any child is created.
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            // Must exist before InitializeComponent, because every non-internal Add on the
            // collection reaches owner.ScrollableArea.
            this.scrollableArea = new RadScrollablePanel();
            this.scrollableArea.Dock = DockStyle.Fill;
            this.scrollableArea.PanelContainer.Dock = DockStyle.Fill;
            this.scrollableArea.Size = new System.Drawing.Size(642, 423);

            this.scrollableArea.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.scrollableArea.PanelElement.EnableElementShadow = false;
            this.scrollableArea.RootElement.EnableElementShadow = false;

            if (!this.IsDesignTime)
            {
                // This class's SuspendLayout, which also suspends the area and its container and
                // raises layoutSuspendCount for the duration of construction.
                this.SuspendLayout();
                (this.Controls as ExamplesFormControlCollection).AddingInternal = true;
                // The flag is already raised, so settingsPanel, added inside InitializeComponent,
                // is registered as internal and stays a direct child instead of moving into the
                // scrollable area.
                this.InitializeComponent();
                // Added under the flag as well; otherwise Add would forward the scrollable area
                // into its own collection.
                this.Controls.Add(this.ScrollableArea);
                (this.Controls as ExamplesFormControlCollection).AddingInternal = false;
                // Resumes without an immediate layout and brings the count back down, which stops
                // OnSizeChanged from copying sizes.
                this.ResumeLayout(false);
            }
            else
            {
                this.InitializeComponent();
            }

            this.worker.DoWork += Worker_DoWork;
            this.SettingsPanel.RightToLeft = RightToLeft.No;
            this.SettingsPanel.AutoScroll = true;
            this.ForeColor = Color.Black;
            this.Dock = DockStyle.Fill;
            // Restretches the settings controls on every layout of the panel's container; the
            // handler is unhooked in Dispose.
            this.SettingsPanel.PanelContainer.Layout += SettingsPanel_Layout;
            // Writes the field directly, skipping the setter, so OnThemeChanged does not run
            // during construction.
            this.currentThemeName = Utils.ThemeName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Unhooked before the panel is disposed so no layout pass reaches the handler
                // afterwards.
                this.SettingsPanel.PanelContainer.Layout -= SettingsPanel_Layout;
                this.SettingsPanel.Dispose();

                // The IsDisposed check avoids disposing a selected control a second time.
                if (this.SelectedControl != null && !this.SelectedControl.IsDisposed)
                {
                    this.SelectedControl.Dispose();
                }
                this.SelectedControl = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides Control.SuspendLayout, so only calls made through an ExamplesForm reference arrive
        /// here. At run time each call also suspends ScrollableArea and its PanelContainer.
        /// </summary>
        public new void SuspendLayout()
        {
            layoutSuspendCount++;

            base.SuspendLayout();
            if (!this.IsDesignTime)
            {
                this.ScrollableArea.SuspendLayout();
                this.ScrollableArea.PanelContainer.SuspendLayout();
            }
        }

        public new void ResumeLayout()
        {
            ResumeLayout(true);
        }

        /// <summary>
        /// The same performLayout flag goes to the form, the area and its container. The count is
        /// clamped at zero so surplus resumes cannot push it negative.
        /// </summary>
        public new void ResumeLayout(bool performLayout)
        {
            base.ResumeLayout(performLayout);
            if (!this.IsDesignTime)
            {
                this.ScrollableArea.ResumeLayout(performLayout);
                this.ScrollableArea.PanelContainer.ResumeLayout(performLayout);
            }
            layoutSuspendCount = Math.Max(0, layoutSuspendCount - 1);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Example: if the form is resized to 800x600 while suspended, the area and its
            // container are set to 800x600 directly.
            if (!this.IsDesignTime && layoutSuspendCount > 0)
            {
                this.ScrollableArea.Size = this.Size;
                this.ScrollableArea.PanelContainer.Size = this.Size;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.CenterControl();
        }

        /// <summary>
        /// Does nothing until CenteredControl has been set.
        /// </summary>
        protected virtual void CenterControl()
        {
            if (this.CenteredControl != null)
            {
                this.CenterControl(this.CenteredControl);
            }
        }

        /// <summary>
        /// Example: a 652x433 client area and a 200x100 control give (226, 166). A 700-wide control
        /// would get X = -24, which is clamped to 0, so the control never starts left of or above
        /// the origin.
        /// </summary>
        protected virtual void CenterControl(Control control)
        {
            if (control == null)
            {
                return;
            }
            // Both scrollbars go back to zero whenever either one is visible, so the page is shown
            // from its top-left corner when the control is placed.
            if (this.ScrollableArea.HorizontalScrollbar.Visible || this.ScrollableArea.VerticalScrollbar.Visible)
            {
                this.ScrollableArea.HorizontalScrollbar.Value = 0;
                this.ScrollableArea.VerticalScrollbar.Value = 0;
            }
            var loc = new Point(this.ClientSize.Width / 2 - control.Size.Width / 2, this.ClientSize.Height / 2 - control.Size.Height / 2);
            if (loc.X < 0)
            {
                loc.X = 0;
            }
            if (loc.Y < 0)
            {
                loc.Y = 0;
            }
            control.Location = loc;
        }

        /// <summary>
        /// Moves the settings controls down so that none except optionsLabel starts above y = 35,
        /// the band left for the label. Example: tops 10, 20 and 60 give distances 25 and 15.
        /// maxOffset is then 25, and the tops become 35, 45 and 85.
        /// </summary>
        private void CalculateThemesControlTopOffset()
        {
            //Calculate if top group controls are visible
            bool shouldScrollDown = false;
            int top = int.MaxValue;
            int maxOffset = 0;
            foreach (Control control in this.SettingsPanel.Controls)
            {
                if (control.Top < 35 && !(control == this.optionsLabel))
                {
                    var dist = 35 - control.Top;
                    if (dist > maxOffset)
                    {
                        maxOffset = dist;
                    }
                    shouldScrollDown = true;
                }
            }

            if (!shouldScrollDown)
            {
                foreach (Control control in this.SettingsPanel.Controls)
                {
                    if (control.Top > 35 && !(control == this.optionsLabel))
                    {
                        var dist = 35 - control.Top;
                        if (dist < 0 && dist > maxOffset)
                        {
                            maxOffset = dist;
                        }
                    }
                }
            }


            // The shift applies to every control except the label, including those already below
            // 35, so the spacing between them is kept.
            foreach (Control control in this.SettingsPanel.Controls)
            {
                bool isNotOptionsLabel = control != this.optionsLabel;
                if (shouldScrollDown && isNotOptionsLabel)
                {
                    control.Top += maxOffset;
                }

                if (isNotOptionsLabel)
                {
                    top = Math.Min(control.Top, top);
                }
            }
        }

        /// <summary>
        /// The example area's tree gets the theme from GetExampleDefaultTheme. The settings panel's
        /// tree gets the application theme, and then the panel itself is given the "Examples" theme
        /// name.
        /// </summary>
        private void SetupControlsTheming()
        {
            ThemeResolutionService.ApplyThemeToControlTree(this.ScrollableArea.PanelContainer, this.GetExampleDefaultTheme());
            ThemeResolutionService.ApplyThemeToControlTree(this.SettingsPanel, Utils.ThemeName);

            this.ScrollableArea.ThemeName = Utils.ThemeName;
            this.SettingsPanel.ThemeName = "Examples";
        }

        /// <summary>
        /// With fewer than two child controls the panel is hidden. Otherwise it is placed at (250,
        /// 0), though SettingsPanel_Layout later sets its Left back to 0.
        /// </summary>
        private void SetupControlsForNewParent()
        {

            if (this.SettingsPanel.Controls.Count < 2)
            {
                this.SettingsPanel.Hide();
            }
            else
            {
                this.SettingsPanel.Location = new Point(250, 0);
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// Autosizing runs only at run time. WireEvents follows, so derived pages attach handlers
        /// once the page has loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!this.IsDesignTime)
            {
                SetAutoSize(this.SettingsPanel);
            }

            WireEvents();
        }

        /// <summary>
        /// Skipped at design time, during disposal and when the form is taken off its parent.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (this.IsDesignTime || this.Disposing ||
                this.Parent == null)
            {
                return;
            }


            // The panel is first hidden or placed, then themed, and only then are its controls
            // shifted by the top offset.
            SetupControlsForNewParent();

            SetupControlsTheming();

            CalculateThemesControlTopOffset();
        }

        /// <summary>
        /// Returns at design time or when the control is sited, so positions in a hosting designer
        /// are left alone.
        /// </summary>
        public void SettingsPanel_Layout(object sender, LayoutEventArgs e)
        {
            if (this.IsDesignTime || this.Site != null)
            {
                return;
            }

            this.SettingsPanel.Left = 0;

            foreach (Control control in this.SettingsPanel.PanelContainer.Controls)
            {
                // Leaves a 5 px margin on each side; a client width of 230 gives 220.
                int newWidth = this.SettingsPanel.ClientRectangle.Width - 10;
                // Example with width 220: a stored Left of 100 at scale 1 gives Left 100 and Width
                // 220 - 100 + 5 = 125. That ends at x = 225, the same right edge as untagged
                // controls (5 + 220).
                if (control.Tag != null && control.Tag.ToString() == "Right")
                {
                    if (!this.controlsLeftPositions.ContainsKey(control))
                    {
                        this.controlsLeftPositions.Add(control, control.Left);
                    }

                    control.Left = TelerikDpiHelper.ScaleInt(this.controlsLeftPositions[control], this.SettingsPanel.RootElement.DpiScaleFactor);

                    control.Width = newWidth - control.Left + 5;
                }
                else
                {
                    control.Left = 5;
                    control.Width = newWidth;
                }

                // The scrollbar width is taken off so controls do not run under the vertical
                // scrollbar.
                if (this.SettingsPanel.VerticalScrollbar.Visible)
                {
                    control.Width -= this.SettingsPanel.VerticalScrollbar.Size.Width;
                }

                control.Anchor = AnchorStyles.Top;
                RemoveLeftBorderFromLabel(control);

                // In a group box, untagged children stretch to the box width minus 10. Children
                // tagged "Right" keep their scaled stored Left and extend to 5 px from the box's
                // right edge. Children with any other tag keep their position, but every child
                // gets the label border treatment.
                RadGroupBox groupbox = control as RadGroupBox;
                if (groupbox != null)
                {
                    foreach (Control groupboxControl in groupbox.Controls)
                    {
                        if (groupboxControl.Tag == null)
                        {
                            groupboxControl.Left = 5;
                            groupboxControl.Width = groupbox.ClientRectangle.Width - 10;
                            groupboxControl.Anchor = AnchorStyles.Top;
                        }
                        else if (groupboxControl.Tag != null && groupboxControl.Tag.ToString() == "Right")
                        {
                            if (!this.controlsLeftPositions.ContainsKey(groupboxControl))
                            {
                                this.controlsLeftPositions.Add(groupboxControl, groupboxControl.Left);
                            }
                            groupboxControl.Left = TelerikDpiHelper.ScaleInt(this.controlsLeftPositions[groupboxControl], this.SettingsPanel.RootElement.DpiScaleFactor);
                            groupboxControl.Width = groupbox.ClientRectangle.Width - groupboxControl.Left - 5;
                        }
                        RemoveLeftBorderFromLabel(groupboxControl);
                    }
                }
            }


            // Repaints the panel once after all the bulk changes.
            this.SettingsPanel.Invalidate();
        }

        private void OnExampleThemeChanged()
        {
            if (ExampleThemeChanged != null)
            {
                ExampleThemeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Non-labels are ignored. A label gets a four-border box style with a left width of 0.
        /// </summary>
        private void RemoveLeftBorderFromLabel(Control label)
        {
            RadLabel lbl = label as RadLabel;
            if (lbl != null)
            {
                lbl.LabelElement.LabelBorder.BoxStyle = BorderBoxStyle.FourBorders;
                lbl.LabelElement.LabelBorder.LeftWidth = 0;
            }
        }

        /// <summary>
        /// Runs on the worker thread, which builds the overlay and then blocks in ShowDialog,
        /// running that thread's message loop until the form closes or is disposed. Every overlay
        /// control therefore belongs to the worker thread.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.waitingForm = new ShapedForm();
            this.waitingForm.TopMost = true;
            this.waitingForm.ShowInTaskbar = false;
            this.waitingForm.StartPosition = FormStartPosition.Manual;
            this.waitingLabel = new RadLabel();

            Rectangle parentRect;
            // With a MainForm open, the overlay covers that form's bounds and shows a caption
            // label. Otherwise it is a 300x300 box centered on the cursor's screen.
            var openForms = Application.OpenForms.OfType<MainForm>();
            if (openForms != null && openForms.Count() > 0)
            {
                var mainForm = openForms.FirstOrDefault();

                parentRect = mainForm.DesktopBounds;

                // A maximized form uses the working area of the screen under the mouse pointer,
                // not necessarily the screen the form is on.
                if (mainForm.WindowState == FormWindowState.Maximized)
                {
                    // get the current screen on which the form is shown
                    Screen curScreen = Screen.FromPoint(Control.MousePosition);

                    //get the current screen's full size
                    parentRect = curScreen.WorkingArea;
                }

                // Divides by the DPI scale factor; for example, a width of 1920 at scale 1.5
                // becomes 1280.
                if (mainForm.RootElement.DpiScaleFactor.Width != 1 || mainForm.RootElement.DpiScaleFactor.Height != 1)
                {
                    parentRect.Width = (int)(parentRect.Width / mainForm.RootElement.DpiScaleFactor.Width);
                    parentRect.Height = (int)(parentRect.Height / mainForm.RootElement.DpiScaleFactor.Height);
                }

                this.waitingForm.Location = parentRect.Location;
                this.waitingForm.Size = parentRect.Size;
                // At 0.7 opacity the page stays partly visible behind the overlay.
                this.waitingForm.Opacity = 0.7;

                // The caption is ControlName, or ExampleType if that is empty, followed by a
                // newline and the title. If both are empty, the caption is the title alone.
                var text = String.Empty;
                if (!String.IsNullOrEmpty(mainForm.ExampleScreen.ExampleInfo.ControlName))
                {
                    text = mainForm.ExampleScreen.ExampleInfo.ControlName + Environment.NewLine;
                }
                else if (!String.IsNullOrEmpty(mainForm.ExampleScreen.ExampleInfo.ExampleType))
                {
                    text = mainForm.ExampleScreen.ExampleInfo.ExampleType + Environment.NewLine;
                }
                text += mainForm.ExampleScreen.ExampleInfo.ExampleTitle;

                this.waitingLabel.AutoSize = false;
                this.waitingLabel.Height = this.waitingForm.Height / 3;
                this.waitingLabel.Dock = DockStyle.Top;
                this.waitingLabel.Font = MainForm.LargeFont;
                this.waitingLabel.ForeColor = MainForm.AccentColor;
                this.waitingLabel.TextAlignment = ContentAlignment.BottomCenter;
                this.waitingLabel.Text = text;
                this.waitingForm.Controls.Add(this.waitingLabel);
            }
            else
            {
                // Example: screen bounds of 1920x1080 at the origin place the box at (810, 390).
                this.waitingForm.Size = new System.Drawing.Size(300, 300);
                var curScreen = Screen.FromPoint(Cursor.Position);
                parentRect = curScreen.Bounds;
                this.waitingForm.Location = new System.Drawing.Point(parentRect.Left + (parentRect.Width - this.waitingForm.Width) / 2, parentRect.Top + (parentRect.Height - this.waitingForm.Height) / 2);
            }
            
            this.waitingBar = new RadWaitingBar();
            this.waitingBar.WaitingSpeed = 100;
            this.waitingBar.WaitingStyle = WaitingBarStyles.DotsSpinner;
            // The first indicator is configured as 8 dots of radius 7 on a circle of radius 100.
            DotsSpinnerWaitingBarIndicatorElement dotsSpinningIndicatorElement = this.waitingBar.WaitingIndicators[0] as DotsSpinnerWaitingBarIndicatorElement;
            dotsSpinningIndicatorElement.Radius = 100;
            dotsSpinningIndicatorElement.ElementCount = 8;
            dotsSpinningIndicatorElement.DotRadius = 7;
            dotsSpinningIndicatorElement.Text = "LOADING EXAMPLE";
            this.waitingBar.Dock = DockStyle.Fill;
            this.waitingBar.StartWaiting();
            this.waitingForm.Controls.Add(this.waitingBar);
            // Themes the whole overlay tree with CurrentThemeName.
            Telerik.WinControls.ThemeResolutionService.ApplyThemeToControlTree(this.waitingForm, this.CurrentThemeName);

            // Blocks the worker thread here until StopWaiting disposes the form.
            this.waitingForm.ShowDialog();

            // Reached only after the dialog has returned.
            e.Result = this.waitingBar;
        }

        /// <summary>
        /// Derived controls can use this method to start the loading screen.
        /// </summary>
        protected virtual void StartWaiting()
        {
            // BackgroundWorker throws InvalidOperationException when it is already busy, so a
            // second call while an overlay is open fails.
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// Derived controls can use this method to stop the loading screen.
        /// </summary>
        protected virtual void StopWaiting()
        {
            // Call only after the worker has created the loading controls. They belong to the
            // worker thread, so each is disposed through Invoke on that thread. The label is
            // disposed through the form, as it sits on no form when no MainForm is open.
            if (this.waitingBar.FindForm().IsHandleCreated)
            {
                this.waitingForm.Invoke(new MethodInvoker(() => this.waitingLabel.Dispose()));
                this.waitingBar.Invoke(new MethodInvoker(() => this.waitingBar.Dispose()));
                this.waitingForm.Invoke(new MethodInvoker(() => this.waitingForm.Dispose()));
            }
            // After removal, a later StartWaiting runs the worker with no DoWork handler, so no
            // overlay appears.
            this.worker.DoWork -= Worker_DoWork;
        }

        /// <summary>
        /// Override to give the example area a theme other than the application's;
        /// SetupControlsTheming reads it whenever the form gets a parent.
        /// </summary>
        protected virtual string GetExampleDefaultTheme()
        {
            return Utils.ThemeName;
        }

        /// <summary>
        /// Derived controls can use this method to wire UI event handlers.
        /// </summary>
        protected virtual void WireEvents()
        {
        }

        /// <summary>
        /// Recurses through the whole tree. Radio buttons, split buttons and labels become
        /// autosized unless tagged "NotAutoSized"; other controls are not changed, but their
        /// children are still visited.
        /// </summary>
        private void SetAutoSize(Control control)
        {

            RadControl radControl = control as RadControl;
            if (radControl != null)
            {
                if ((radControl is RadRadioButton ||
                     radControl is RadSplitButton ||
                     radControl is RadLabel) && (radControl.Tag == null || radControl.Tag.ToString() != "NotAutoSized"))
                {
                    radControl.AutoSize = true;
                }
            }

            foreach (Control childControl in control.Controls)
            {
                SetAutoSize(childControl);
            }
        }

        /// <summary>
        /// Each item shows the enum name and carries the enum value. object.Equals needs selected
        /// to be a value of the same enum type, so passing the int 1 matches nothing. With no match
        /// SelectedIndex is -1, and when several values match, the last index wins.
        /// </summary>
        public static void FillComboFromEnum(RadDropDownList combo, Type enumType, object selected)
        {
            combo.BeginUpdate();
            combo.Items.Clear();
            int i = 0;
            int selectedIndex = -1;
            foreach (object value in Enum.GetValues(enumType))
            {
                RadListDataItem item = new RadListDataItem(value.ToString(), value);
                combo.Items.Add(item);
                if (object.Equals(value, selected))
                {
                    selectedIndex = i;
                }
                i++;
            }
            combo.SelectedIndex = selectedIndex;
            combo.EndUpdate();
        }

        /// <summary>
        /// Needs a non-null Parent. Unlike CenterControl it does not clamp, so a child larger than
        /// the client area gets negative coordinates. Example: a 400x300 client area and a 100x50
        /// child give (150, 125).
        /// </summary>
        public static void CenterControlOnParent(Control child)
        {
            Rectangle rect = child.Parent.ClientRectangle;
            Size childSize = child.Size;
            var left = (rect.Width - childSize.Width) / 2;
            var top = (rect.Height - childSize.Height) / 2;
            child.Location = new Point(left, top);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.settingsPanel = new Telerik.WinControls.UI.RadScrollablePanel();
            this.optionsLabel = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).BeginInit();
            this.settingsPanel.PanelContainer.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsPanel
            // 
            this.settingsPanel.Location = new System.Drawing.Point(422, 0);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Padding = new System.Windows.Forms.Padding(0);
            // 
            // settingsPanel.PanelContainer
            // 
            this.settingsPanel.PanelContainer.Controls.Add(this.optionsLabel);
            this.settingsPanel.PanelContainer.Location = new System.Drawing.Point(0, 0);
            this.settingsPanel.PanelContainer.Size = new System.Drawing.Size(230, 164);
            this.settingsPanel.Size = new System.Drawing.Size(230, 164);
            this.settingsPanel.TabIndex = 0;
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.RadControl)(this.settingsPanel)).GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            ((Telerik.WinControls.Primitives.TextPrimitive)(((Telerik.WinControls.RadControl)(this.settingsPanel)).GetChildAt(0).GetChildAt(2))).LineLimit = false;
            // 
            // optionsLabel
            // 
            this.optionsLabel.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Bold);
            this.optionsLabel.Location = new System.Drawing.Point(4, 4);
            this.optionsLabel.Name = "optionsLabel";
            this.optionsLabel.Size = new System.Drawing.Size(70, 22);
            this.optionsLabel.TabIndex = 0;
            this.optionsLabel.Text = "OPTIONS";
            this.optionsLabel.Visible = false;
            // 
            // ExamplesForm
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.settingsPanel);
            this.Name = "ExamplesForm";
            this.Size = new System.Drawing.Size(652, 433);
            this.settingsPanel.PanelContainer.ResumeLayout(false);
            this.settingsPanel.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).EndInit();
            this.settingsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionsLabel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
