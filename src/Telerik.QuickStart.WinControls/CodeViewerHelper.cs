using System.IO;
using System.Text;

namespace Telerik.QuickStart.WinControls
{
    /// <summary>
    /// Renders a source file as HTML for the code view: &lt; and &gt; escaped, spaces as &amp;nbsp;,
    /// tabs as four of them, and each line ended by &lt;BR&gt;, the form the copy code turns back into text.
    /// </summary>
    public static class CodeViewerHelper
    {
        public static string RenderFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return string.Empty;
            }

            StringBuilder html = new StringBuilder("<DIV style=\"font-family: Consolas, monospace; font-size: 10pt;\">");
            foreach (string line in File.ReadAllLines(path))
            {
                html.Append(line.Replace("\t", "    ").Replace("<", "&lt;").Replace(">", "&gt;").Replace(" ", "&nbsp;"));
                html.Append("<BR>");
            }

            return html.Append("</DIV>").ToString();
        }
    }
}
