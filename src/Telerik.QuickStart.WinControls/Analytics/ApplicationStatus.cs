using System;
using System.Runtime.CompilerServices;

namespace Telerik.QuickStart.WinControls.Analytics
{
    /// <summary>
    /// Extra machine metadata exposed alongside the analytics platform info. PlatformInfoProvider
    /// fills it once when it is constructed.
    /// </summary>
    internal interface IMetaDataInfoProvider
    {
        string ControlsVersion { get; }
        string NetFrameworkVersion { get; }
        /// <summary>
        /// PlatformInfoProvider reports this in whole gigabytes, truncated.
        /// </summary>
        long Memory { get; }
        string OperatingSystem { get; }
        bool Is64Bits { get; }
        int CpuCores { get; }
        int Screens { get; }
        /// <summary>
        /// PlatformInfoProvider supplies DPI already multiplied by the system scaling factor.
        /// </summary>
        GoogleAnalytics.Dimensions Dpi { get; }
        bool IsTrial { get;  }

    }
}

namespace Telerik.QuickStart.WinControls
{
    /// <summary>
	/// Lists the possible application statuses
	/// </summary>
	public enum ApplicationStatus
    {
        /// <summary>
        /// Shows the user options window
        /// </summary>
        Home,
        /// <summary>
        /// Shows window with all available controls
        /// </summary>
        AllControls,
        /// <summary>
        /// Shows window with selected control examples available
        /// </summary>
        SelectedControl,
        /// <summary>
        /// Shows a window with selected control example
        /// </summary>
        Example,
        Search
    }

}
