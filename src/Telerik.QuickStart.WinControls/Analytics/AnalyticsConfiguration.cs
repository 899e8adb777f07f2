using System;
using System.IO;
using System.Xml;

namespace CheckDisableAnalytics
{
    /// <summary>
    /// The machine-wide analytics switch: a config.xml in the common application data folder, in
    /// the same form as the user's, whose EnableAnalytics answer "No" turns analytics off for
    /// every user. No such file leaves the choice to each user.
    /// </summary>
    public static class AnalyticsConfiguration
    {
        public static bool IsAnalyticsGloballyDisabled()
        {
            string commonFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string fullPath = Path.Combine(Path.Combine(commonFolder, "Telerik\\WinForms\\Examples\\Analytics"), "config.xml");
            if (!File.Exists(fullPath))
            {
                return false;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fullPath);
            XmlNodeList nodes = xmlDoc.GetElementsByTagName("EnableAnalytics");
            return nodes.Count > 0 && nodes[0].InnerText == "No";
        }
    }
}
