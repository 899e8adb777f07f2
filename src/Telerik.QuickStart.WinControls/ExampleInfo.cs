using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace Telerik.QuickStart.WinControls
{
    /// <summary>
    /// Describes one example. The file lists, description and form type are resolved from disk or
    /// the entry assembly on first use and then cached.
    /// </summary>
    public class ExampleInfo
    {
        #region Fields

        /// <summary>
        /// Entries are matched as substrings of the lowercased file name. Any name containing
        /// "program", or "resource" (for example Resources.Designer.cs), is left out.
        /// </summary>
        private static List<string> excludeList = new List<string>(new string[] { "program", "resource", "assemblyinfo", "settings.designer", "application.designer" });
        private string exampleTitle;
        private string[] exampleFiles;
        private string[] exampleFilesVB;
        private string sourceFilesPath;
        private string description;
        private string path;
        private string controlPath;
        private string exampleTypeName;
        private string category;
        private string controlName;
        private string xmlControlName;
        private Type formType;
        private Control exampleForm;
        private string controlCategory;
        private bool skipControlScreen;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the file paths of the example source files to be excluded from the example source viewer.
        /// </summary>
        public static List<string> ExcludeList
        {
            get
            {
                return excludeList;
            }
        }

        /// <summary>
        /// Gets or sets the title of the example.
        /// </summary>
        public string ExampleTitle
        {
            get { return exampleTitle; }
            set
            {
                exampleTitle = value;
            }
        }

        public string ControlName
        {
            get { return this.controlName; }
            set { this.controlName = value; }
        }

        public string XmlControlName
        {
            get { return this.xmlControlName; }
            set { this.xmlControlName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the example type, used when creating the example's form.
        /// </summary>
        public string ExampleTypeName
        {
            get { return this.exampleTypeName; }
            set { this.exampleTypeName = value; }
        }

        public string ControlCategory
        {
            get { return this.controlCategory; }
            set { this.controlCategory = value; }
        }

        public bool SkipControlScreen
        {
            get { return this.skipControlScreen; }
            set { this.skipControlScreen = value; }
        }

        /// <summary>
        /// ExampleTypeName must be set when ControlPath is empty. With the paths in the comments
        /// below, the result is "AddEdit" or "DataControls" respectively.
        /// </summary>
        public string ExampleType
        {
            get
            {
                if (!string.IsNullOrEmpty(this.ControlPath))
                {
                    //ControlPath looks like "DataControls/GridView/AddEdit"
                    return this.ControlPath.Split('/').Last();
                }

                //ControlPath is not specified, use the ExampleTypeName instead, looks like "DataControls/GridView/AddEdit/CascadingValues"
                return this.ExampleTypeName.Split('/').First();
            }
        }

        /// <summary>
        /// Gets or sets the property path of the source files.
        /// </summary>
        /// <value>The property path of the source files.</value>
        public string SourceFilesPath
        {
            get { return this.sourceFilesPath; }
            set
            {
                this.sourceFilesPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        public string Category
        {
            get { return this.category; }
            set { this.category = value; }
        }

        /// <summary>
        /// Gets or sets the path to the example.
        /// </summary>
        public string ExamplePath
        {
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// Gets or sets the path to the example.
        /// </summary>
        public string ControlPath
        {
            get { return this.controlPath; }
            set { this.controlPath = value; }
        }

        /// <summary>
        /// Gets the full file paths to the example files.
        /// </summary>
        public string[] ExampleFiles
        {
            get
            {
                if (this.exampleFiles == null)
                {
                    this.exampleFiles = this.GetExampleFiles("*.cs");
                }

                return this.exampleFiles;
            }
        }

        public string[] ExampleFilesVB
        {
            get
            {
                if (this.exampleFilesVB == null)
                {
                    this.exampleFilesVB = this.GetExampleFiles("*.vb");
                }

                return this.exampleFilesVB;
            }
        }

        /// <summary>
        /// Gets the description of the Example from the Description.htm file that should be
        /// contained within the example's directory.
        /// </summary>
        public string Description
        {
            get
            {
                // Only a non-empty description is cached. A missing or empty file is looked up
                // again on every read. Description.html takes precedence over Description.htm.
                if (string.IsNullOrEmpty(this.description))
                {
                    string path = this.GetFilePath("Description.html");

                    if (path == null)
                    {
                        path = this.GetFilePath("Description.htm");
                    }

                    if (path != null)
                    {
                        using (StreamReader reader = new StreamReader(path, System.Text.Encoding.Default, true))
                        {
                            this.description = reader.ReadToEnd();
                        }
                    }
                }

                if (this.description == null)
                {
                    return string.Empty;
                }

                return this.description;
            }
        }

        /// <summary>
        /// Gets the form of the example.
        /// </summary>
        public Type FormType
        {
            get
            {
                if (this.formType == null)
                {
                    // Assembly.GetType returns null for an unknown name, which drives the
                    // fallbacks. For example, with ExampleTypeName "Grid/Filtering" and
                    // ControlName "GridView", the lookups are
                    // Telerik.Examples.WinControls.Grid.Filtering.LaunchForm, then
                    // ...Grid.Filtering.Form1, then ...GridView.Filtering.Form1. A null result is
                    // not cached, so all three lookups repeat on each read.
                    string formFullTypeName = "Telerik.Examples.WinControls." + this.ExampleTypeName.Replace("/", ".") + ".LaunchForm";
                    this.formType = Utils.EntryAssembly.GetType(formFullTypeName);

                    if (this.formType != null)
                    {
                        return this.formType;
                    }

                    // If there is no LaunchForm, then the example's main form would be Form1
                    formFullTypeName = "Telerik.Examples.WinControls." + this.ExampleTypeName.Replace("/", ".") + ".Form1";
                    this.formType = Utils.EntryAssembly.GetType(formFullTypeName);

                    // If example type is unique, try adding the control name since it is part of the namespace
                    if (this.formType == null)
                    {
                        string[] tempNames = this.ExampleTypeName.Split('/');
                        tempNames[0] = this.ControlName ?? "";

                        formFullTypeName = "Telerik.Examples.WinControls." + string.Join(".", tempNames) + ".Form1";
                        this.formType = Utils.EntryAssembly.GetType(formFullTypeName);
                    }
                }

                return this.formType;
            }
        }

        /// <summary>
        /// Gets the example form.
        /// </summary>
        public Control Form
        {
            get
            {
                try
                {
                    if (this.exampleForm != null)
                    {
                        return this.exampleForm;
                    }

                    // Reading FormType resolves the type on first use. Form returns null only when
                    // no example type is found.
                    if (this.FormType == null)
                    {
                        return null;
                    }

                    // A form with a constructor taking one string receives Utils.ThemeName. Any
                    // other form is created through its parameterless constructor.
                    ConstructorInfo constructor = this.formType.GetConstructor(new Type[] { typeof(string) });
                    if (constructor != null)
                    {
                        this.exampleForm = Activator.CreateInstance(this.formType, Utils.ThemeName) as Control;
                    }
                    else
                    {
                        this.exampleForm = Activator.CreateInstance(this.FormType) as Control;
                    }
                    // The handler clears the cached form once it is disposed, so the next read
                    // creates a fresh instance.
                    this.exampleForm.Disposed += this.ExampleForm_Disposed;

                    return this.exampleForm;
                }
                catch (Exception exc)
                {
                    while (exc.InnerException != null) exc = exc.InnerException;
                    // Activator wraps constructor failures in TargetInvocationException, so the
                    // innermost exception is the one logged and shown. The bare throw still
                    // rethrows the exception that was originally caught.
                    if (ApplicationStatesManager.Instance.MainForm != null)
                    {
                        ApplicationStatesManager.Instance.MainForm.LogException(exc, exc.Message);
                        ApplicationStatesManager.Instance.MainForm.ApplicationStop();
                    }

                    MessageBox.Show(exc.ToString());
                    throw;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets an array of filtered files with the specific extensions.
        /// </summary>
        /// <returns></returns>
        public string[] GetExampleFiles(string fileMask)
        {
            string filePath = string.Empty;

            // check and set if there is specified path.
            bool hasSourceFilesPath = !string.IsNullOrEmpty(this.SourceFilesPath);

            if (hasSourceFilesPath)
            {
                // Each fallback replacement is applied only while the directory is still missing,
                // in this order: shorten \..\..\..\ to \..\..\, drop \ExamplesProjects\, then
                // change RadControls\Examples\ to RadControls\ExamplesProjects\. If none exists,
                // Directory.GetFiles throws DirectoryNotFoundException.
                filePath = Path.Combine(Application.StartupPath, Utils.WorkingPath, SourceFilesPath);
                if (!Directory.Exists(filePath))
                {
                    filePath = filePath.Replace(@"\..\..\..\", @"\..\..\");
                }

            }
            else
            {
                filePath = Path.Combine(Application.StartupPath, Utils.WorkingPath, ExampleTypeName);
            }

            // Look for file paths to ALL files. 
            if (!Directory.Exists(filePath))
            {
                filePath = filePath.Replace(@"\ExamplesProjects\", @"\");
            }

            if (!Directory.Exists(filePath))
            {
                filePath = filePath.Replace(@"RadControls\Examples\", @"RadControls\ExamplesProjects\");
            }


            // take all files from the directory
            string[] allFiles = Directory.GetFiles(filePath, fileMask, SearchOption.AllDirectories);

            // if files are less than two, possibly source location is updated and should look in another directory
            if (allFiles.Length < 2 & hasSourceFilesPath)
            {
                // This rewrites SourceFilesPath itself. Later calls, including the VB list and
                // GetSourceFilePath, use the \Projects\ path. The retry skips the fallbacks above.
                SourceFilesPath = SourceFilesPath.Replace(@"\ExamplesProjects\", @"\Projects\");
                filePath = Path.Combine(Application.StartupPath, Utils.WorkingPath, SourceFilesPath);
                allFiles = Directory.GetFiles(filePath, fileMask, SearchOption.AllDirectories);
            }

            // create new list out of file paths
            List<string> filteredFiles = new List<string>();

            // populate new array from narrowed down file paths
            for (int i = 0; i < allFiles.Length; i++)
            {
                bool isExcluded = false;
                foreach (string fileName in ExampleInfo.ExcludeList)
                {
                    if (Path.GetFileName(allFiles[i]).ToLower().Contains(fileName))
                    {
                        isExcluded = true;
                        break;
                    }
                }

                if (!isExcluded)
                {
                    filteredFiles.Add(allFiles[i]);
                }
            }

            // Names are compared with the extension changed to .cs and the directory dropped, so
            // the C# and VB lists sort alike. For example, Form1.Designer.vb compares as
            // Form1.Designer.cs.
            filteredFiles.Sort(delegate(string firstFile, string secondFile)
            {
                string file1 = Path.GetFileName(Path.ChangeExtension(firstFile, ".cs"));
                string file2 = Path.GetFileName(Path.ChangeExtension(secondFile, ".cs"));
                return file1.CompareTo(file2);
            });

            return filteredFiles.ToArray();
        }

        /// <summary>
        /// Gets the path of a specified example file.
        /// </summary>
        public string GetFilePath(string fileName)
        {
            // ExamplePath is preferred over ExampleTypeName. The second attempt replaces the first
            // ExampleTypeName segment with ControlName, so "Grid/Filtering" with ControlName
            // "GridView" becomes "GridView/Filtering". Returns null when neither file exists.
            string examplePath = string.Empty;

            //Try to get the path from the Path element
            if (!string.IsNullOrEmpty(this.ExamplePath))
            {
                examplePath = GetExamplePath(this.ExamplePath);
            }
            else if (!string.IsNullOrEmpty(this.ExampleTypeName))
            {
                examplePath = GetExamplePath(this.ExampleTypeName);
            }

            string fullPath = Path.Combine(examplePath, fileName);

            if (File.Exists(fullPath))
            {
                return fullPath;
            }

            //If we reach this place, there is no such file, try to use its category/control name - then concatenate with document name
            string[] tempNames = this.ExampleTypeName.Split('/');
            tempNames[0] = this.ControlName ?? "";

            string containsControl = string.Join("/", tempNames);

            examplePath = GetExamplePath(containsControl);

            fullPath = Path.Combine(examplePath, fileName);
            if (File.Exists(fullPath))
            {
                return fullPath;
            }

            return null;
        }

        /// <summary>
        /// Gets the source path of a specified example file.
        /// </summary>
        public string GetSourceFilePath(string fileName)
        {
            string examplePath = string.Empty;

            // Uses the same directory fallbacks as GetExampleFiles, except the RadControls swap
            // and the \Projects\ retry. Returns null if the file is absent.
            if (!string.IsNullOrEmpty(this.SourceFilesPath))
            {
                examplePath = Path.Combine(Application.StartupPath, Utils.WorkingPath, SourceFilesPath);

                if (!Directory.Exists(examplePath))
                {
                    examplePath = examplePath.Replace(@"\..\..\..\", @"\..\..\");
                }

                if (!Directory.Exists(examplePath))
                {
                    examplePath = examplePath.Replace(@"\ExamplesProjects\", @"\");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.ExampleTypeName))
                {
                    examplePath = Path.Combine(Application.StartupPath, Utils.WorkingPath, ExampleTypeName);
                }
            }

            string fullPath = Path.Combine(examplePath, fileName);
            if (File.Exists(fullPath))
            {
                return fullPath;
            }
            return null;
        }

        private string GetExamplePath(string exampleType)
        {
            return Path.Combine(Application.StartupPath, Utils.WorkingPath, exampleType);
        }

        #endregion

        #region Events

        private void ExampleForm_Disposed(object sender, EventArgs e)
        {
            // Unsubscribing and clearing the field lets Form build a new instance after the old
            // one is closed.
            this.exampleForm.Disposed -= this.ExampleForm_Disposed;
            this.exampleForm = null;
        }

        #endregion
    }
}
