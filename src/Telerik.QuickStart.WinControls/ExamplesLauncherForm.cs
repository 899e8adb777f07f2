/*
 * Shows a launcher page with a centered preview image and a launch button, and opens the matching
 * example form when the page is clicked. The constructor derives an image folder from this type's
 * namespace and loads "example.png" from it. A mouse-up on the picture box calls ShowForm, which
 * finds a type in the entry assembly by swapping "LaunchForm" for "Form1" in this type's full name
 * and shows it as an owned window. The formShow flag, cleared from FormClosed, keeps more than one
 * non-Diagram example from opening at a time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Telerik.QuickStart.WinControls
{
    public class ExamplesLauncherForm : ExamplesForm
    {
        /// <summary>
        /// The last example form created by ShowForm; it is kept after closing so CloseForm and the
        /// Form property can still reach it.
        /// </summary>
        private Form form;
        /// <summary>
        /// True from Show until the shown form raises FormClosed; only non-Diagram launches check
        /// it.
        /// </summary>
        private bool formShow = false;

        /// <summary>
        /// Draws up to two images centered on top of each other, with no background of its own.
        /// </summary>
        protected class TransperantPictureBox : System.Windows.Forms.Control
        {
            private Image buttonImage = null;
            public Image ButtonImage
            {
                get
                {
                    return buttonImage;
                }
                set
                {
                    buttonImage = value;
                    this.Invalidate();
                }
            }


            private Image exampleImage = null;
            public Image ExampleImage
            {
                get
                {
                    return exampleImage;
                }
                set
                {
                    exampleImage = value;
                    this.Invalidate();
                }
            }

            #region Methods

            /// <summary>
            /// Order matters: the example preview is drawn first and the button image last, so the
            /// button sits on top of the preview.
            /// </summary>
            protected override void OnPaint(PaintEventArgs pe)
            {
                if (this.ExampleImage != null)
                {
                    PaintCenteredImage(pe.Graphics, this.ExampleImage);
                }

                if (this.ButtonImage != null)
                {
                    PaintCenteredImage(pe.Graphics, this.ButtonImage);
                }
            }

            /// <summary>
            /// DrawImage(Image, PointF) draws at the image's physical size, so the DPI ratio is
            /// used to predict the drawn size before centering. Example: a 150 px wide image at 72
            /// dpi on a 96 dpi screen draws 200 px wide, so in a 285 px control X = (285 - 200) / 2
            /// = 42.5.
            /// </summary>
            private void PaintCenteredImage(Graphics graphics, Image image)
            {
                SizeF scale = new SizeF(graphics.DpiX / image.HorizontalResolution, graphics.DpiY / image.VerticalResolution);
                PointF location = PointF.Empty;
                location.X = (this.Size.Width - image.Size.Width * scale.Width) / 2;
                location.Y = (this.Size.Height - image.Size.Height * scale.Height) / 2;
                graphics.DrawImage(image, location);
            }

            #endregion
        }
        protected TransperantPictureBox pictureBoxLaunchExample;

        public ExamplesLauncherForm()
        {
            this.InitializeComponent();
            this.pictureBoxLaunchExample.MouseUp += new MouseEventHandler(buttonLaunch_MouseUp);

            // Segments 0 to 2 are skipped as the common prefix and the last one is the class name.
            // For "A.B.C.Grid.Sorting.LaunchForm" the folder becomes "Grid\Sorting"; with three or
            // four segments the loop adds nothing and the folder is the working path itself.
            string[] names = this.GetType().FullName.Split('.');
            int count = names.Length;

            if (count < 3)
            {
                return;
            }

            string name = "";

            for (int i = 3; i < names.Length - 1; i++)
            {
                name = System.IO.Path.Combine(name, names[i]);
            }

            string path = System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, Utils.WorkingPath), name);
            string imagePath = System.IO.Path.Combine(path, "example.png");

            if (System.IO.File.Exists(imagePath))
            {
                Image image = Image.FromFile(imagePath);

                // Filling the page centers the preview and button on the whole form rather than
                // the designer's 285x190 box.
                this.pictureBoxLaunchExample.Dock = DockStyle.Fill;
                this.pictureBoxLaunchExample.ExampleImage = image;
            }
        }

        #region Methods
        protected Form Form
        {
            get
            {
                return form;
            }
        }

        private void buttonLaunch_MouseUp(object sender, MouseEventArgs e)
        {
            this.ShowForm();
        }

        /// <summary>
        /// With "A.B.C.Diagram.X.LaunchForm", segment count-3 is "Diagram" and the form is built
        /// through its (string themeName) constructor; this path skips the formShow check, so every
        /// click creates another form. Other forms get the theme through
        /// ExternalProcessForm.ThemeName or, failing that, ISupportThemeName.ApplyTheme.
        /// </summary>
        protected virtual void ShowForm()
        {
            string[] names = this.GetType().FullName.Split('.');
            int count = names.Length;

            Type formType = null;

            string formname = this.GetType().FullName.Replace("LaunchForm", "Form1");
            formType = Utils.EntryAssembly.GetType(formname);

            if (formType == null)
            {
                return;
            }

            if (names[count - 3] == "Diagram")
            {
                ConstructorInfo info = formType.GetConstructor(new Type[] { typeof(string) });
                if (info != null)
                {
                    form = Activator.CreateInstance(formType, CurrentThemeName) as Form;
                }
                else
                {
                    System.Diagnostics.Debug.Fail("Example form must have constructor with themeName param Form1(string themeName)");
                }
            }
            else
            {
                if (this.formShow)
                {
                    return;
                }
                form = Activator.CreateInstance(formType) as Form;
                ExternalProcessForm epForm = form as ExternalProcessForm;

                if (epForm != null)
                {
                    epForm.ThemeName = CurrentThemeName;
                }
                else
                {
                    ISupportThemeName supportTheme = form as ISupportThemeName;
                    if (supportTheme != null)
                    {
                        supportTheme.ApplyTheme(CurrentThemeName);
                    }
                }
            }
            form.StartPosition = FormStartPosition.CenterScreen;
            form.FormClosed += new FormClosedEventHandler(form_FormClosed);
            this.formShow = true;
            form.Show(this);
        }

        /// <summary>
        /// An ExternalProcessForm is ended through CloseProcess; any other form is closed only
        /// while still visible.
        /// </summary>
        internal protected virtual void CloseForm()
        {
            ExternalProcessForm f = this.form as ExternalProcessForm;

            if (f != null)
            {
                f.CloseProcess();
            }
            else if ((form != null) && (form.Visible))
            {
                form.Close();
            }
        }

        /// <summary>
        /// Unsubscribing avoids a repeat handler on a form object that ShowForm may subscribe
        /// again; resetting the flag lets the next click open a new form.
        /// </summary>
        void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((Form)sender).FormClosed -= new FormClosedEventHandler(form_FormClosed);
            this.formShow = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the preview loaded from disk is disposed here; the button image comes from the
            // resources.
            if (disposing && this.pictureBoxLaunchExample.ExampleImage != null)
            {
                this.pictureBoxLaunchExample.ExampleImage.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The picture box is moved to the front first and settingsPanel after it, so settingsPanel
        /// ends up topmost over the preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxLaunchExample = new TransperantPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLaunchExample
            // 
            this.pictureBoxLaunchExample.ButtonImage = global::Telerik.QuickStart.WinControls.Properties.Resources.launch_btn;
            this.pictureBoxLaunchExample.Location = new System.Drawing.Point(248, 99);
            this.pictureBoxLaunchExample.Name = "pictureBoxLaunchExample";
            this.pictureBoxLaunchExample.Size = new System.Drawing.Size(285, 190);
            this.pictureBoxLaunchExample.TabIndex = 4;
            this.pictureBoxLaunchExample.TabStop = false;
            // 
            // ExamplesLaucherForm
            // 
            this.Controls.Add(this.pictureBoxLaunchExample);
            this.Name = "ExamplesLaucherForm";
            this.Size = new System.Drawing.Size(1438, 1000);
            this.Controls.SetChildIndex(this.pictureBoxLaunchExample, 0);
            this.Controls.SetChildIndex(this.settingsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
