/*
 * Fills a list with every theme name in Utils.AllThemes, each shown with a strip of its colours,
 * beside a preview panel of three sample controls. Picking a theme applies it to the panel and
 * everything in it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.QuickStart.WinControls;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Telerik.Examples.WinControls.Tools.ThemeViewer
{
    /// <summary>Lists every theme with its three colours; the picked theme is applied to a few sample controls.</summary>
    public class Form1 : RadForm
    {
        private readonly RadListControl themesList = new RadListControl();
        private readonly RadPanel preview = new RadPanel();

        public Form1()
        {
            this.Text = "ThemeViewer";
            this.ClientSize = new Size(560, 420);
            this.themesList.Dock = DockStyle.Left;
            this.themesList.Width = 240;
            foreach (string theme in Utils.AllThemes)
            {
                this.themesList.Items.Add(new RadListDataItem(theme) { Image = Swatch(Utils.ThemesColors[theme]), TextImageRelation = TextImageRelation.TextBeforeImage });
            }

            this.preview.Dock = DockStyle.Fill;
            this.preview.Controls.Add(new RadLabel { Location = new Point(20, 20), Text = "Sample label" });
            this.preview.Controls.Add(new RadButton { Location = new Point(20, 50), Size = new Size(140, 30), Text = "Sample button" });
            this.preview.Controls.Add(new RadToggleButton { Location = new Point(20, 90), Size = new Size(140, 30), Text = "Toggle button" });
            // The panel is added before the list, so docking places the list on the left first and
            // the panel fills what remains.
            this.Controls.Add(this.preview);
            this.Controls.Add(this.themesList);
            // This is attached before the index is set below, so the first theme is applied as the
            // form opens.
            this.themesList.SelectedIndexChanged += (sender, e) => ThemeResolutionService.ApplyThemeToControlTree(this.preview, this.themesList.SelectedItem.Text);
            this.themesList.SelectedIndex = 0;
        }

        private static Image Swatch(System.Collections.Generic.IList<Color> colors)
        {
            // Each colour gets a 14 px square, placed side by side; for example, three colours
            // give a 42×14 image. An empty list gives a width of 0, which the Bitmap constructor
            // rejects.
            Bitmap swatch = new Bitmap(colors.Count * 14, 14);
            using (Graphics graphics = Graphics.FromImage(swatch))
            {
                for (int i = 0; i < colors.Count; i++)
                {
                    using (SolidBrush brush = new SolidBrush(colors[i]))
                    {
                        graphics.FillRectangle(brush, i * 14, 0, 14, 14);
                    }
                }
            }

            return swatch;
        }
    }
}
