using System;
using System.Windows.Forms;

namespace Telerik.QuickStart.WinControls
{
    /// <summary>
    /// Class that is used to determine the currently set theme for RadForm example forms
    /// </summary>
    public class ExamplesRadForm : Telerik.WinControls.UI.RadForm
    {
        private System.ComponentModel.IContainer components = null;


        public ExamplesRadForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WireEvents();
            // A form that implements ISupportThemeName is left to apply its own theme. Every other
            // form gets the default theme, and only after base loading and event wiring have run.
            if (!(this is ISupportThemeName))
            {
                Telerik.WinControls.ThemeResolutionService.ApplyThemeToControlTree(this, this.GetExampleDefaultTheme());
            }
        }

        /// <summary>
        /// Subclasses override this to use a theme other than the one in Utils.ThemeName.
        /// </summary>
        protected virtual string GetExampleDefaultTheme()
        {
            return Utils.ThemeName;
        }

        /// <summary>
        /// Hook for subclasses. It runs before the theme is applied.
        /// </summary>
        protected virtual void WireEvents()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ExamplesRadForm";
        }

        #endregion
    }
}
