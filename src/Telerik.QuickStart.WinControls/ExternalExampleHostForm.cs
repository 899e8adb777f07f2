/*
 * Hosts an example form taken from a separate executable inside this form instead of a window of
 * its own. The constructor points the AppDomain "DataDirectory" value at a DataSources folder when
 * one holds Nwind.mdb. OnLoad builds the executable path from the subclass's GetExecutablePath
 * and, if the first path fails, retries with an "ExamplesProjects" folder inserted. ExractForm
 * loads that assembly, picks the entry form type by the configured name or by this class's own
 * name, creates it, strips its window chrome, embeds it as a docked child and applies the current
 * theme to it and all its Rad controls. Subclasses supply the path, entry point and example name
 * through the virtual members.
 */
using Telerik.WinControls.UI;
using System.Windows.Forms;
using System;
using System.Reflection;
using System.IO;
using Telerik.WinControls;
using System.Threading;
using System.Drawing;
using Size = System.Drawing.Size;

namespace Telerik.QuickStart.WinControls
{
    public class ExternalExampleHostForm : ExamplesForm
    {
        private string themeName;
        private Assembly executable;
        private ConstructorInfo ctor;

        public ExternalExampleHostForm()
        {
            // Paths are resolved from the calling assembly's folder, not the process start folder.
            // Both folders are checked in turn, so when each holds Nwind.mdb the child
            // "..\DataSources" folder wins because it is set last; ADO.NET connection strings
            // resolve |DataDirectory| from this value.
            string path = System.Reflection.Assembly.GetCallingAssembly().Location;
            string directoryName = System.IO.Path.GetDirectoryName(path);
            string parentDataSourcelocation = System.IO.Path.GetFullPath(Path.Combine(directoryName, "..\\..\\Examples\\DataSources"));
            string fileName = "Nwind.mdb";

            if (File.Exists(Path.Combine(parentDataSourcelocation, fileName)))
            {
                System.AppDomain.CurrentDomain.SetData("DataDirectory", parentDataSourcelocation);
            }

            string childDataSourceLocation = System.IO.Path.GetFullPath(Path.Combine(directoryName, "..\\DataSources"));
            if (File.Exists(Path.Combine(childDataSourceLocation, fileName)))
            {
                System.AppDomain.CurrentDomain.SetData("DataDirectory", childDataSourceLocation);
            }
        }

        /// <summary>
        /// Passed to the example form's (string) constructor when that constructor exists and this
        /// value is not empty.
        /// </summary>
        public virtual string ExampleName
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual string ThemeName
        {
            get
            {
                return this.themeName;
            }
            set
            {
                this.themeName = value;
            }
        }

        protected virtual bool CanOpenMultipleInstances
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The result is appended straight to the launcher's folder with no separator, so it has to
        /// start with a backslash, such as "\..\..\Grid\bin\Grid.exe".
        /// </summary>
        protected virtual string GetExecutablePath()
        {
            return string.Empty;
        }

        /// <summary>
        /// A full type name of the form to host; when empty, ExractForm looks for an exported type
        /// whose simple name equals this class's simple name.
        /// </summary>
        protected virtual string GetEntryPointAsString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Example: a path containing "Diagram" with theme "Office" yields "Office"; every other
        /// path yields an empty string.
        /// </summary>
        protected virtual string GetExternalProcessArguments(string excutablePath)
        {
            if (excutablePath.Contains("Diagram"))
            {
                return ThemeName;
            }
            return string.Empty;
        }

        // Events
        protected override void OnLoad(EventArgs e)
        {
            string exePath = GetExecutablePath();
            string path = string.Format("{0}{1}", System.IO.Path.GetDirectoryName(Application.ExecutablePath), exePath);
            if ((File.Exists(path) && ExractForm(path)))
            {
                return;
            }

            // Example: "\..\..\Grid\bin\Grid.exe" becomes
            // "\..\..\ExamplesProjects\Grid\bin\Grid.exe"; a path that already holds
            // "\ExamplesProjects\" is retried unchanged.
            if (!exePath.Contains("\\ExamplesProjects\\"))
            {
                exePath = exePath.Replace("\\..\\..\\", "\\..\\..\\ExamplesProjects\\");
            }
            path = string.Format("{0}{1}", System.IO.Path.GetDirectoryName(Application.ExecutablePath), exePath);
            if (!ExractForm(path))
            {
                RadMessageBox.Show("Could not locate executable!\n" + path, "Error!", MessageBoxButtons.OK, RadMessageIcon.Error);        
            }
        }

        /// <summary>
        /// Returns false only when the file is missing; once the file exists it returns true even
        /// when no entry type matches or an exception was shown, so OnLoad does not retry in those
        /// cases.
        /// </summary>
        private bool ExractForm(string fullPath)
        {
            if (!File.Exists(fullPath))
            {
                return false;
            }
            try
            {
                this.executable = Assembly.LoadFile(fullPath);
                string[] names = this.GetType().FullName.Split('.');
                int nameCount = names.Length;

                string entryPointName = GetEntryPointAsString();
                Type formType = null;
                if (string.IsNullOrEmpty(entryPointName))
                {
                    // Matches on the last segment of this host's full name, so host
                    // "A.B.Sorting.GridForm" picks the first exported type named "GridForm" from
                    // any namespace.
                    foreach (var type in this.executable.GetExportedTypes())
                    {
                        if (type.Name == names[nameCount - 1])
                        {
                            entryPointName = type.FullName;
                            formType = type;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(entryPointName))
                {
                    this.StartWaiting();

                    foreach (var type in this.executable.GetExportedTypes())
                    {
                        if (type.FullName == entryPointName)
                        {
                            formType = type;
                            break;
                        }
                    }

                    Form newForm = null;
                    this.ctor = formType.GetConstructor(new Type[] { typeof(string) });

                    if ((this.ctor != null) && (!string.IsNullOrEmpty(this.ExampleName)))
                    {
                        newForm = this.executable.CreateInstance(entryPointName, false, BindingFlags.CreateInstance, null, new string[] { this.ExampleName }, Thread.CurrentThread.CurrentCulture, null) as Form;
                    }
                    else
                    {
                        newForm = this.executable.CreateInstance(entryPointName) as Form;
                    }
                    RadForm radForm = newForm as RadForm;
                    if (radForm != null)
                    {
                        radForm.FormElement.TitleBar.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                        radForm.FormBorderStyle = FormBorderStyle.None;
                        radForm.ThemeName = this.themeName;
                    }

                    RadRibbonForm radRibbonForm = newForm as RadRibbonForm;
                    if (radRibbonForm != null)
                    {
                        newForm.Size = new Size(1400, 720);
                        radRibbonForm.FormBorderStyle = FormBorderStyle.None;
                        radRibbonForm.FormElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
                        radRibbonForm.ThemeName = this.themeName;
                        radRibbonForm.RibbonBar.RibbonBarElement.RibbonCaption.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                        // hide the quick access toolbar
                        radRibbonForm.RibbonBar.RibbonBarElement.Children[0].Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    }

                    // A Form must stop being top-level before it can be added to another control's
                    // Controls collection, or WinForms rejects the add.
                    newForm.TopLevel = false;
                    newForm.Location = Point.Empty;
                    this.Controls.Add(newForm);
                    newForm.Show();
                    // Runs after Show so the child controls created while loading also receive the
                    // host's theme.
                    this.ApplyThemeRecursively(newForm.Controls);

                    // These ribbon caption settings are made after Show, once the embedded form is
                    // visible.
                    if (radRibbonForm != null)
                    {
                        radRibbonForm.RibbonBar.RibbonBarElement.RibbonCaption.SystemButtons.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
                        radRibbonForm.RibbonBar.RibbonBarElement.RibbonCaption.CanManageOwnerForm = false;
                    }
                    newForm.Dock = DockStyle.Fill;
                    // On Windows 8 or lower the embedded form is scaled by the parent's DPI
                    // factor, for example 1.5 at 144 dpi; a factor of exactly (1, 1) leaves it
                    // untouched.
                    if (TelerikHelper.IsWindows8OrLower)
                    {
                        RadControl parent = this.Parent as RadControl;
                        if (parent != null)
                        {
                            if (parent.RootElement.DpiScaleFactor != new System.Drawing.SizeF(1,1))
                            {
                                newForm.Scale(parent.RootElement.DpiScaleFactor);                         
                            }
                        }
                    }
                    this.StopWaiting();
                }
            }
            catch (Exception exc)
            {
                RadMessageBox.Show(exc.Message + "\n" + exc.StackTrace, "Message", MessageBoxButtons.OK);
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The count checks stop before any missing level, so nothing is closed unless a
            // control exists at Controls[1].Controls[0].Controls[0]; that control is then cast to
            // Form and closed.
            if (this.Controls.Count > 1 && this.Controls[1].Controls.Count > 0 && this.Controls[1].Controls[0].Controls.Count > 0)
            {
                ((Form)this.Controls[1].Controls[0].Controls[0]).Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Depth-first: non-Rad controls are not themed themselves but are still searched, so Rad
        /// controls nested inside plain panels also get ThemeName.
        /// </summary>
        private void ApplyThemeRecursively(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RadControl radControl = control as RadControl;
                if (radControl != null)
                {
                    radControl.ThemeName = this.ThemeName;
                }
                this.ApplyThemeRecursively(control.Controls);
            }
        }
    }
}
