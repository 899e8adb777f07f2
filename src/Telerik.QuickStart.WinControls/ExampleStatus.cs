using System.Windows.Forms;

namespace Telerik.QuickStart.WinControls
{
    /// <summary>
	/// Lists the possible example statuses
	/// </summary>
	public enum ExampleStatus
    {
        /// <summary>
        /// No special feauture
        /// </summary>
        Normal,

        /// <summary>
        /// The control example is new
        /// </summary>
        New,

        /// <summary>
        /// The control example is updated
        /// </summary>
        Updated,

        /// <summary>
        /// The control example is feature for beta
        /// </summary>
        Beta,

        /// <summary>
        /// The control example is feature for CTP
        /// </summary>
        Ctp
    }
}
