/*
 * Static helpers shared by the demo application. ThemesColors lazily builds, on first read, a map
 * from theme name to three colors parsed from hex strings. AllThemes returns the same 27 names in
 * another order, as a new list on each call. ImageFromResource loads an embedded image as a
 * standalone bitmap. WorkingPath and EntryAssembly give the folder above the executable and a
 * cached, replaceable entry assembly. The shared state is two static fields. themesColors is
 * public, so any caller can swap the map, and entryAssembly can be set through its property.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;

namespace Telerik.QuickStart.WinControls
{
	public class Utils
	{
		private static Assembly entryAssembly;
        /// <summary>
        /// This public field backs ThemesColors. While it is null, the next read rebuilds the map.
        /// Any non-null value assigned from outside is returned unchanged.
        /// </summary>
        public static IDictionary<string, IList<Color>> themesColors;

        public static string ThemeName
        { 
            get
            {
                // Always the same name regardless of any theme applied at run time. It is one of
                // the keys in ThemesColors and the first entry of AllThemes.
                return "Fluent";
            }
        }

        public static IDictionary<string, IList<Color>> ThemesColors
        {
            get
            {
                if (themesColors == null)
                {
                    themesColors = new Dictionary<string, IList<Color>>();

                    // Each theme gets exactly three colors, in the order written. Dictionary.Add
                    // throws on a repeated name, so every theme name must appear only once.
                    themesColors.Add("Crystal", CreateColorListByHEX("#FF1C83FF", "#FFCDCDCD", "#FF0060CF"));
                    themesColors.Add("CrystalDark", CreateColorListByHEX("#FF1C83FF", "#FF3A3A3A", "#FF0060CF"));
                    themesColors.Add("Fluent", CreateColorListByHEX("#009BC0", "#E8EAEB", "#15DAFF"));
                    themesColors.Add("FluentDark", CreateColorListByHEX("#009BC0", "#333333", "#15DAFF"));
                    themesColors.Add("Office2013Dark", CreateColorListByHEX("#676767", "#B1D6F0", "#F3F3F3"));
                    themesColors.Add("Office2013Light", CreateColorListByHEX("#F0F0F0", "#B1D6F0", "#FFFFFF"));
                    themesColors.Add("Windows8", CreateColorListByHEX("#FFFFFF", "#44ADDF", "#D6D6D6"));
                    themesColors.Add("VisualStudio2012Dark", CreateColorListByHEX("#252526", "#3399FF", "#F1F1F1"));
                    themesColors.Add("VisualStudio2012Light", CreateColorListByHEX("#FFFFFF", "#3399FF", "#D8D8DD"));
                    themesColors.Add("TelerikMetro", CreateColorListByHEX("#A7AE84", "#90B808", "#FFFFFF"));
                    themesColors.Add("TelerikMetroBlue", CreateColorListByHEX("#83BADE", "#1BA1E2", "#FFFFFF"));
                    themesColors.Add("TelerikMetroTouch", CreateColorListByHEX("#A7AE84", "#90B808", "#FFFFFF"));
                    themesColors.Add("Office2010Black", CreateColorListByHEX("#929292", "#F5BF41", "#5C5C5C"));
                    themesColors.Add("Office2010Silver", CreateColorListByHEX("#4B4E61", "#F5BF41", "#E1E4E8"));
                    themesColors.Add("Office2010Blue", CreateColorListByHEX("#4677B3", "#F5BF41", "#CADDF0"));
                    themesColors.Add("ControlDefault", CreateColorListByHEX("#0D3683", "#FFD67E", "#D5E5FB"));
                    themesColors.Add("Aqua", CreateColorListByHEX("#8B8B8B", "#EDEDED", "#2D89DC"));
                    themesColors.Add("Breeze", CreateColorListByHEX("#4B4C4D", "#3297FE", "#D3E7FC"));
                    themesColors.Add("Desert", CreateColorListByHEX("#DDDDD0", "#EEA43F", "#49B7C5"));
                    themesColors.Add("HighContrastBlack", CreateColorListByHEX("#000000", "#008000", "#800080"));
                    themesColors.Add("Office2007Black", CreateColorListByHEX("#686868", "#EEAB6B", "#CACACA"));
                    themesColors.Add("Office2007Silver", CreateColorListByHEX("#DCE0E7", "#EEAB6B", "#CACACA"));
                    themesColors.Add("Windows7", CreateColorListByHEX("#FFFFFF", "#86AEE1", "#D5D5D5"));
                    themesColors.Add("Material", CreateColorListByHEX("#3F51B5", "#E0E0E0", "#FF9100"));
                    themesColors.Add("MaterialPink", CreateColorListByHEX("#E91E63", "#E0E0E0", "#448AFF"));
                    themesColors.Add("MaterialTeal", CreateColorListByHEX("#009688", "#E0E0E0", "#FF5252"));
                    themesColors.Add("MaterialBlueGrey", CreateColorListByHEX("#607D8B", "#E0E0E0", "#69F0AE"));
                }
                return themesColors;
            }
        }

        /// <summary>
        /// Parses each string with ColorTranslator.FromHtml and keeps the argument order. No
        /// arguments give an empty list, and a malformed string throws from FromHtml.
        /// </summary>
        private static IList<Color> CreateColorListByHEX(params string[] colorStrings)
        {
            List<Color> colors = new List<Color>();
            foreach (string item in colorStrings)
            {
                colors.Add(ColorTranslator.FromHtml(item));
            }
            return colors;
        }

        public static List<string> AllThemes
        {
            // A new list is built on each read, so callers may change it without affecting anyone
            // else. The order here, starting with Fluent, differs from ThemesColors.
            get { return new List<string>() { "Fluent", "FluentDark", "Crystal", "CrystalDark", "Office2013Dark", "Office2013Light", "Windows8", "VisualStudio2012Dark", "VisualStudio2012Light",
                "TelerikMetro", "TelerikMetroBlue", "TelerikMetroTouch", "Office2010Black", "Office2010Silver", "Office2010Blue", "ControlDefault", "Aqua", "Breeze",
                "Desert", "HighContrastBlack", "Office2007Black", "Office2007Silver", "Windows7", "Material", "MaterialPink", "MaterialTeal", "MaterialBlueGrey" }; }
        }

		/// <summary>
		/// The name is looked up in the assembly that contains Utils, not the entry assembly, and
		/// an unknown name returns null. The image is copied into a new Bitmap because
		/// Image.FromStream needs its stream to stay open for the image's lifetime. The copy lets
		/// both the stream and the temporary image be disposed here.
		/// </summary>
		public static Image ImageFromResource(string resourceName)
		{
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
				if (stream != null)
					using (Image image = Image.FromStream(stream))
						return new Bitmap(image);

			return null;
		}

		public static string WorkingPath
		{
			get
			{
				// Points to the parent of the executable's folder. The ".." is left unresolved and
				// the trailing separator stays.
				return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "..") + Path.DirectorySeparatorChar;
			}
		}

		/// <summary>
		/// The first non-null result of GetEntryAssembly is cached. The setter can replace it, and
		/// setting null makes the next read query GetEntryAssembly again.
		/// </summary>
		public static Assembly EntryAssembly
		{
			get
			{
				if (entryAssembly == null)
					entryAssembly = Assembly.GetEntryAssembly();
				return entryAssembly;
			}
			set
			{
				entryAssembly = value;
			}
		}
	}
}
