/*
 * Launches an external example program as soon as the form loads and then closes the form on every
 * branch, so the form acts only as a trigger. OnLoad opens a URL directly. A path containing ERP
 * first has to pass the registry check in IsTargetFrameworkSupported. Unless a same-named process
 * runs and CanOpenMultipleInstances is false, OnLoad starts the executable, trying the plain path
 * before one moved under ExamplesProjects. The started process is kept so CloseProcess can kill it
 * later, and ThemeName reaches Diagram examples as their argument.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Telerik.QuickStart.WinControls
{
    public class ExternalProcessForm : System.Windows.Forms.Form
    {
        #region DllImports

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        private const string MissingNetMessage = ".NET Framework 4.5 could not be detected. Please install .NET Framework 4.5 or higher and try again";
        private const string NetFrameworkKeyName = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";
        private const string NetFrameworkValueName = "Release";
        /// <summary>
        /// Lowest Release value under the v4 Full registry key that IsTargetFrameworkSupported
        /// accepts.
        /// </summary>
        private const int MinNetFrameworkRelease = 378389;

        private string themeName;
        
        /// <summary>
        /// Set only when this form starts a process itself; it stays null for URLs and for an
        /// already running copy, leaving CloseProcess nothing to kill.
        /// </summary>
        private Process activeProcess;

        private System.ComponentModel.IContainer components = null;

        public ExternalProcessForm()
        {
            InitializeComponent();
        }

        protected virtual string GetExecutablePath()
        {
            return string.Empty;
        }   
        
        /// <summary>
        /// When true, a new process is started even if one with the same name is already running.
        /// </summary>
        protected virtual bool CanOpenMultipleInstances
        {
            get
            {
                return false;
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

		protected override void OnLoad(EventArgs e)
		{
            string exePath = this.GetExecutablePath();

            // Check for http://
            if (exePath.Contains("http://"))
            {
                Process.Start(exePath);
                this.Close();
            }
            // If this is a local file
            else
            {
                string exeFullPath = Path.GetDirectoryName(Application.ExecutablePath) + exePath;

                // Only paths containing ERP are gated on the installed framework; on failure the
                // message is shown and nothing is launched.
                if(exePath.Contains("ERP"))
                {
                    if(!IsTargetFrameworkSupported())
                    {
                        RadMessageBox.Show(MissingNetMessage);
                        this.Close();
                        return;
                    }
                }

                Process[] procListing = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exeFullPath));	
        
                // Process lookup is by file name only, so Grid.exe matches any running process
                // named Grid.
                if (procListing.Length == 0 || this.CanOpenMultipleInstances)
                {
                    // Check for execution
                    if (File.Exists(exeFullPath))
                    {
                        ProcessStartInfo procInfo = new ProcessStartInfo(exeFullPath);
                        procInfo.WorkingDirectory = Path.GetDirectoryName(exeFullPath);
                        procInfo.Arguments = this.GetExternalProcessArguments(exePath);

                        // Diagram examples start through the shell in a Bin40 folder four levels
                        // up: for C:\Q\Examples\Diagram\bin\Release\D.exe, GetFullPath resolves
                        // the working directory to C:\Q\Bin40.
                        if (exePath.Contains("Diagram"))
                        {
                            string binFolder = Path.Combine(Path.GetDirectoryName(exeFullPath), @"..\..\..\..\Bin40");
                            procInfo.UseShellExecute = true;
                            procInfo.WorkingDirectory = Path.GetFullPath(binFolder);
                        }

                        this.activeProcess = Process.Start(procInfo);
                        this.Close();
                    }
                    else
                    {
                        // Second attempt: for example, \..\..\Grid\Grid.exe becomes
                        // \..\..\ExamplesProjects\Grid\Grid.exe.
                        if (!exePath.Contains("\\ExamplesProjects\\"))
                        {
                            exePath = exePath.Replace("\\..\\..\\", "\\..\\..\\ExamplesProjects\\");
                        }

                        exeFullPath = Path.GetDirectoryName(Application.ExecutablePath) + exePath;

                        // Check for execution
                        if (File.Exists(exeFullPath))
                        {
                            ProcessStartInfo procInfo = new ProcessStartInfo(exeFullPath);
                            // This attempt sets UseShellExecute to false and applies no
                            // Diagram-specific working directory.
                            procInfo.UseShellExecute = false;
                            procInfo.WorkingDirectory = Path.GetDirectoryName(exeFullPath);
                            procInfo.Arguments = this.GetExternalProcessArguments(exePath);
                            this.activeProcess = Process.Start(procInfo);
                            this.Close();
                        }
                        else
                        {
                            RadMessageBox.Show("Could not locate executable!", "Error!", MessageBoxButtons.OK, RadMessageIcon.Error);
                            this.Close();
                        }
                    }
                }
                // Else, it's already active
                else
                {
                    // An existing copy is brought to the front instead, and activeProcess is not
                    // set, so CloseProcess leaves it running.
                    SetForegroundWindow(procListing[0].MainWindowHandle);
                    this.Close();
                }
            }            
		}

        /// <summary>
        /// Diagram executables receive the current ThemeName as their whole argument string; every
        /// other path gets none.
        /// </summary>
        protected virtual string GetExternalProcessArguments(string excutablePath)
        {
            if (excutablePath.Contains("Diagram"))
            {
                return this.ThemeName;
            }
            return string.Empty;
        }

        /// <summary>
        /// True only when the Release value exists, parses as an integer and is at least
        /// MinNetFrameworkRelease; a missing key, missing value or unparsable value gives false.
        /// </summary>
        private bool IsTargetFrameworkSupported()
        {
            using (RegistryKey localMachineRegistryView = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, ""))
            using (RegistryKey ndpKey = localMachineRegistryView.OpenSubKey(NetFrameworkKeyName))
            {
                if (ndpKey == null)
                {
                    return false;
                }

                object value = ndpKey.GetValue(NetFrameworkValueName);
                if (value == null)
                {
                    return false;
                }

                int netFrameworkRelease;

                if (int.TryParse(value.ToString(), out netFrameworkRelease))
                {
                    return netFrameworkRelease >= MinNetFrameworkRelease;
                }
            }

            return false;
        }

        /// <summary>
        /// Kills the process this form started if it is still running, ignores any exception from
        /// the check or kill, and clears the reference in every case.
        /// </summary>
        protected internal void CloseProcess()
        {
            try
            {
                if (this.activeProcess != null && !this.activeProcess.HasExited)
                {
                    this.activeProcess.Kill();
                }
            }
            catch (Exception)
            {
            }

            this.activeProcess = null;
        }
        
        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ExternalProcessForm";
        }

        #endregion
    }
}
