/*
 * Shows a yes/no question and stores the answer in the current user's roaming config.xml; each
 * button handler writes the file first and then sets DialogResult, which closes the dialog when it
 * is shown modally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;

namespace Telerik.QuickStart.WinControls.Analytics
{
    /// <summary>
    /// Asks whether anonymous usage data may be sent, and writes the answer ("Yes" or "No") into
    /// the EnableAnalytics element of config.xml, where MainForm reads it back. Closing the dialog
    /// without an answer leaves the file as it was.
    /// </summary>
    public class AnalyticsDialog : RadForm
    {
        private Label questionLabel;
        private RadButton yesButton;
        private RadButton noButton;

        public AnalyticsDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Per-user path under the roaming application data folder, built on every read.
        /// </summary>
        internal static string ConfigFileName
        {
            get
            {
                string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return Path.Combine(Path.Combine(appDataFolder, "Telerik\\WinForms\\Examples\\Analytics"), "config.xml");
            }
        }

        private void SaveAnswer(string answer)
        {
            string fullPath = ConfigFileName;
            // Creates the nested folders on first save; it does nothing when they already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // An existing file is loaded so its other elements survive the save; otherwise the
            // document starts as an empty config root.
            if (File.Exists(fullPath))
            {
                xmlDoc.Load(fullPath);
            }
            else
            {
                xmlDoc.LoadXml("<config></config>");
            }

            // The indexer yields null when no EnableAnalytics element exists, and one is then
            // appended under the root; only the first match is updated.
            XmlNode enable = xmlDoc.GetElementsByTagName("EnableAnalytics")[0];
            if (enable == null)
            {
                enable = xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("EnableAnalytics"));
            }

            enable.InnerText = answer;
            xmlDoc.Save(fullPath);
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            this.SaveAnswer("Yes");
            this.DialogResult = DialogResult.Yes;
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            this.SaveAnswer("No");
            this.DialogResult = DialogResult.No;
        }

        private void InitializeComponent()
        {
            this.questionLabel = new Label();
            this.yesButton = new RadButton();
            this.noButton = new RadButton();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            this.questionLabel.Location = new Point(16, 16);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new Size(408, 80);
            this.questionLabel.Text = "Help us improve the examples: may the application send anonymous usage data " +
                "(the screens and examples you open, and facts about this machine)? You can change your answer later " +
                "through \"Product improvement program\" on the Home screen.";
            // 
            // yesButton
            // 
            this.yesButton.Location = new Point(200, 110);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new Size(110, 30);
            this.yesButton.Text = "Yes, I agree";
            this.yesButton.Click += new EventHandler(this.YesButton_Click);
            // 
            // noButton
            // 
            this.noButton.Location = new Point(316, 110);
            this.noButton.Name = "noButton";
            this.noButton.Size = new Size(110, 30);
            this.noButton.Text = "No, thanks";
            this.noButton.Click += new EventHandler(this.NoButton_Click);
            // 
            // AnalyticsDialog
            // 
            this.ClientSize = new Size(440, 156);
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.noButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalyticsDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Product improvement program";
            this.ResumeLayout(false);
        }
    }
}
