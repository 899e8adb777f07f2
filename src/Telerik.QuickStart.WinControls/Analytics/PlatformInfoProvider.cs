/*
 * Gathers a one-time snapshot of the machine and runtime for analytics reporting: screen size, UI
 * culture, OS name, framework version, memory, CPU cores, screen count, DPI and trial state. The
 * constructor fills every value through InitializeWindow, and each getter returns the stored
 * value. The setters are private, and nothing in the class refreshes the values after
 * construction. Framework detection reads the registry twice: GetNetVersion builds a version
 * string from the NDP subkeys, then replaces it with the 4.5-or-later text from
 * Get45PlusFromRegistry when that text is non-empty.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;

namespace Telerik.QuickStart.WinControls.Analytics
{
    /// <summary>
    /// Implements both the analytics platform interface and the metadata interface from one set of
    /// stored values, so both views of an instance report the same numbers.
    /// </summary>
    public class PlatformInfoProvider : GoogleAnalytics.IPlatformInfoProvider, IMetaDataInfoProvider
    {
        private string anonymousClientId;
        private int? screenColors;
        private GoogleAnalytics.Dimensions? screenResolution;
        private string userAgent;
        private string userLanguage;
        private GoogleAnalytics.Dimensions? viewPortResolution;

        private string controlsVersion;
        private string netFrameworkVersion;
        private int cpuCores;
        private bool is64Bits;
        private string operatingSystem;
        private long memory;
        private GoogleAnalytics.Dimensions dpi;
        /// <summary>
        /// Public fields backing Screens and IsTrial; assigning them directly bypasses the private
        /// setters.
        /// </summary>
        public int numberOfScreens;
        public bool isTrial;


        public PlatformInfoProvider()
        {
            this.InitializeWindow();
        }

        public string AnonymousClientId
        {
            get { return anonymousClientId; }
            private set { anonymousClientId = value; }
        }

        public int? ScreenColors
        {
            get { return screenColors; }
            private set { screenColors = value; }
        }

        public GoogleAnalytics.Dimensions? ScreenResolution
        {
            get { return screenResolution; }
            // Handlers run only when this private setter assigns. The assignment in the
            // constructor happens before any caller can subscribe, so subscribers never receive
            // that first value as an event.
            private set
            {
                screenResolution = value;
                if (ScreenResolutionChanged != null)
                {
                    ScreenResolutionChanged(this, EventArgs.Empty);
                }
            }
        }

        public string UserAgent
        {
            get { return userAgent; }
            private set { userAgent = value; }
        }

        public string UserLanguage
        {
            get { return userLanguage; }
            private set { userLanguage = value; }
        }

        public GoogleAnalytics.Dimensions? ViewPortResolution
        {
            get { return viewPortResolution; }
            private set
            {
                viewPortResolution = value;
                if (ViewPortResolutionChanged != null)
                {
                    ViewPortResolutionChanged(this, EventArgs.Empty);
                }
            }
        }

        public string ControlsVersion
        {
            get { return controlsVersion; }
            private set { controlsVersion = value; }
        }

        public string NetFrameworkVersion
        {
            get { return netFrameworkVersion; }
            private set { netFrameworkVersion = value; }
        }

        public bool Is64Bits
        {
            get { return is64Bits; }
            private set { is64Bits = value; }
        }

        public string OperatingSystem
        {
            get { return operatingSystem; }
            private set { operatingSystem = value; }
        }

        public int CpuCores
        {
            get { return cpuCores; }
            private set { cpuCores = value; }
        }

        public long Memory
        {
            get { return memory; }
            private set { memory = value; }
        }

        public int Screens
        {
            get { return numberOfScreens; }
            private set { numberOfScreens = value; }
        }

        public GoogleAnalytics.Dimensions Dpi
        {
            get { return dpi; }
            private set { dpi = value; }
        }

        public bool IsTrial
        {
            get { return isTrial; }
            private set { isTrial = value; }
        }


        public event EventHandler ScreenResolutionChanged;
        public event EventHandler ViewPortResolutionChanged;

        public void OnTracking()
        {
        }

        /// <summary>
        /// Runs each getter once, in the order shown; none of them depends on another's result.
        /// AnonymousClientId is a fresh GUID, so every new instance reports a different id.
        /// </summary>
        private void InitializeWindow()
        {
            this.AnonymousClientId = Guid.NewGuid().ToString();

            this.ScreenResolution = this.GetScreenResolution();

            this.UserAgent = this.GetUserAgent();

            this.UserLanguage = this.GetUserLanguage();

            this.ControlsVersion = this.GetControlsVersion();

            this.NetFrameworkVersion = this.GetNetVersion();

            this.Memory = this.GetIntalledMemory();

            this.OperatingSystem = this.GetOperatingSystem();

            this.Is64Bits = this.GetOsArchitecture();

            this.CpuCores = this.GetNumberOfOProcessors();

            this.Screens = this.GetNumberOfScreens();

            this.Dpi = this.GetSystemDpi();

            this.IsTrial = this.GetIsTrial();
        }

        /// <summary>
        /// Reads the Release value from the 32-bit registry view of HKLM. It returns an empty
        /// string when the key or the value is absent, and GetNetVersion then keeps its older
        /// version string.
        /// </summary>
        private static string Get45PlusFromRegistry()
        {
            using (Microsoft.Win32.RegistryKey ndpKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                if ((ndpKey != null) && ndpKey.GetValue("Release") != null)
                {
                    return ".NET Framework Version: " + CheckFor45PlusVersion((int)ndpKey.GetValue("Release"));
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        // Checking the version using >= will enable forward compatibility, however
        // you should always compile your code on newer versions of the framework to
        // ensure your application works the same accross any benefits of newer framework versions.
        private static string CheckFor45PlusVersion(int releaseKey)
        {
            // Thresholds are tested from highest to lowest and the first match wins, so 394802
            // returns 4.6.2 and 400000 also returns 4.6.2.
            if (releaseKey >= 461308)
            {
                return "4.7.1 or later";
            }
            if (releaseKey >= 460798)
            {
                return "4.7";
            }
            if (releaseKey >= 394802)
            {
                return "4.6.2";
            }
            if (releaseKey >= 394254)
            {
                return "4.6.1";
            }
            if (releaseKey >= 393295)
            {
                return "4.6";
            }
            if (releaseKey >= 379893)
            {
                return "4.5.2";
            }
            if (releaseKey >= 378675)
            {
                return "4.5.1";
            }
            if (releaseKey >= 378389)
            {
                return "4.5";
            }
            // This line should never execute. A non-null release key should mean
            // that 4.5 or later is installed.
            return ".NET Framework Version 4.5 or later is not detected";
        }

        private bool GetIsTrial()
        {
            return Telerik.WinControls.RadControl.IsTrial;
        }

        private int GetNumberOfScreens()
        {
            return Screen.AllScreens.Length;
        }

        /// <summary>
        /// Reports whether the operating system is 64-bit, regardless of the bitness of the current
        /// process.
        /// </summary>
        private bool GetOsArchitecture()
        {
            return Environment.Is64BitOperatingSystem;
        }

        private int GetNumberOfOProcessors()
        {
            return Environment.ProcessorCount;
        }

        /// <summary>
        /// Maps the OS build number through descending thresholds; for example, build 9600 gives
        /// Windows 8.1. Any build below 2410 falls through to the full OSVersion string.
        /// </summary>
        private string GetOperatingSystem()
        {
            int version = Environment.OSVersion.Version.Build;
            if (version >= 10240)
            {
                return "Windows 10";
            }
            else if (version >= 9600)
            {
                return "Windows 8.1";
            }
            else if (version >= 9200)
            {
                return "Windows 8";
            }
            else if (version >= 7600)
            {
                return "Windows 7";
            }
            else if (version >= 6000)
            {
                return "Windows Vista";
            }
            else if (version >= 2410)
            {
                return "Windows XP";
            }

            return Environment.OSVersion.ToString();
        }

        /// <summary>
        /// Returns whole gigabytes, truncated. The first call reports kilobytes, so dividing by
        /// 1024 twice gives GB: 16777216 KB becomes 16. If that call throws, the fallback reports
        /// bytes and divides three times.
        /// </summary>
        private long GetIntalledMemory()
        {
            try
            {
                long memKb = 0;
                Telerik.WinControls.NativeMethods.GetPhysicallyInstalledSystemMemory(out memKb);
                return memKb / 1024 / 1024;
            }
            catch (Exception)
            {
                ulong memoryBytes = 0;
                Telerik.WinControls.NativeMethods.GetTotalPhysicalMemory(ref memoryBytes);
                return (long)memoryBytes / 1024 / 1024 / 1024;
            }
        }

        private string GetNetVersion()
        {
            string netVersion = string.Empty;

            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");
            string[] sNames = regKey.GetSubKeyNames();
            // Takes the last subkey name, drops its first character and parses the rest with the
            // invariant culture, so the decimal point is read the same way on every locale; a name
            // such as v4 parses to 4. SP defaults to 0 when the value is absent.
            double Version = Convert.ToDouble(sNames[sNames.Length - 1].Remove(0, 1), CultureInfo.InvariantCulture);
            int SP = Convert.ToInt32(regKey.OpenSubKey(sNames[sNames.Length - 1]).GetValue("SP", 0));

            netVersion = string.Format(".NET Framework Version:{0} Service Pack{1}", Version, SP);

            // A non-empty 4.5-or-later result replaces the string built above entirely.
            string getNet45PlusVersion = Get45PlusFromRegistry();
            if (!string.IsNullOrEmpty(getNet45PlusVersion))
            {
                netVersion = getNet45PlusVersion;
            }

            return netVersion;
        }

        private GoogleAnalytics.Dimensions GetSystemDpi()
        {
            Point dpi = Telerik.WinControls.NativeMethods.GetSystemDpi();
            float dpiScaling = Telerik.WinControls.NativeMethods.GetSystemDpiScaling();
            // Multiplies the reported DPI by the scaling factor and truncates to int; 96 at a 1.25
            // factor becomes 120.
            Point scaledDpi = new Point((int)(dpi.X * dpiScaling), (int)(dpi.Y * dpiScaling));
            return new GoogleAnalytics.Dimensions(scaledDpi.X, scaledDpi.Y);
        }

        private string GetControlsVersion()
        {
            // Version of the assembly that contains RadControl, not the version of this assembly.
            return Assembly.GetAssembly(typeof(RadControl)).GetName().Version.ToString();
        }

        private GoogleAnalytics.Dimensions? GetScreenResolution()
        {
            // Only the primary screen's bounds are used; other monitors are counted by
            // GetNumberOfScreens but not measured.
            return new GoogleAnalytics.Dimensions(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        private string GetUserAgent()
        {
            // The user agent is just the OS version string, the same value GetOperatingSystem
            // falls back to for old builds.
            return System.Environment.OSVersion.ToString();
        }

        private string GetUserLanguage()
        {
            // Name of the current UI culture, which may differ from the culture used for
            // formatting.
            return CultureInfo.CurrentUICulture.Name;
        }
    }

}
