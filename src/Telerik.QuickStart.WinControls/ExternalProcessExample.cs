using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Telerik.QuickStart.WinControls
{
    public class ExternalProcessExample : ExamplesForm
    {
        #region DllImports

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        public static List<int> ActiveProcesses = new List<int>();

        public ExternalProcessExample() : base()
        {
            InitializeComponent();
        }

        public virtual void RunProcess()
        {
            string exePath = this.GetExecutablePath();

            // Example: \..\..\Grid\bin\Grid.exe becomes \..\..\ExamplesProjects\Grid\bin\Grid.exe;
            // a path that already holds the segment, or lacks \..\..\, is left as it is.
            if (!exePath.Contains("\\ExamplesProjects\\"))
            {
                exePath = exePath.Replace("\\..\\..\\", "\\..\\..\\ExamplesProjects\\");
            }
            
            // The relative path has to begin with a backslash, because Path.GetDirectoryName
            // returns the folder without a trailing separator.
            string exeFullPath = Path.GetDirectoryName(Application.ExecutablePath) + exePath;
            

            // Check for http://
            if (this.GetExecutablePath().Contains("http://"))
            {
                Process.Start(this.GetExecutablePath());
            }
            // If this is a local file
            else
            {
                // Matching is by file name only, so any running process with that name counts as
                // the example being open and no new copy is started.
                Process[] procListing = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exeFullPath));

                if (procListing.Length == 0)
                {
                    // Check for execution
                    if (File.Exists(exeFullPath))
                    {
                        ProcessStartInfo procInfo = new ProcessStartInfo(exeFullPath);
                        procInfo.WorkingDirectory = Path.GetDirectoryName(exeFullPath);
                        Process.Start(procInfo);
                    }
                    else
                    {
                        // Fallback that undoes the ExamplesProjects insertion and looks for the
                        // executable at its plain relative location.
                        exePath = exePath.Replace("\\..\\..\\ExamplesProjects\\", "\\..\\..\\");
                        exeFullPath = Path.GetDirectoryName(Application.ExecutablePath) + exePath;
                        if (File.Exists(exeFullPath))
                        {
                            ProcessStartInfo procInfo = new ProcessStartInfo(exeFullPath);
                            procInfo.WorkingDirectory = Path.GetDirectoryName(exeFullPath);
                            Process.Start(procInfo);
                        }
                        else
                        {
                            RadMessageBox.Show("Could not locate executable!", "Error!", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                    }
                }
                // Else, it's already active
                else
                    SetForegroundWindow(procListing[0].MainWindowHandle);
            }
        }

        /// <summary>
        /// Overridden to give the example's path relative to the application directory, starting
        /// with a backslash, or a URL.
        /// </summary>
        protected virtual string GetExecutablePath()
        {
            return string.Empty;
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // ExternalProcessExample
            // 
            this.Name = "ExternalProcessExample";
            this.Size = new System.Drawing.Size(1242, 745);
            this.Controls.SetChildIndex(this.settingsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
