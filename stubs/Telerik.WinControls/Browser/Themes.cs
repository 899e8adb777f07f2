// Stand-in for the UI control library's theme components (not served by any registry): each one,
// once created, registers its name and colours so that the name can be applied.
using System.ComponentModel;
using System.Drawing;

namespace Telerik.WinControls.Themes
{
    /// <summary>A theme component: creating it makes its name applicable.</summary>
    public partial class RadThemeComponentBase : Component
    {
        protected RadThemeComponentBase(string name, string back, string fore, string accent)
        {
            this.ThemeName = name;
            // Here a theme is only three colours parsed from HTML notation and put in the
            // registry, so applying its name changes just those colours; in the library, a theme
            // component loads a full style sheet that styles each kind of control.
            ThemeResolutionService.RegisterTheme(new Theme(name, ColorTranslator.FromHtml(back), ColorTranslator.FromHtml(fore), ColorTranslator.FromHtml(accent)));
        }

        public string ThemeName { get; private set; }
    }

    public partial class AquaTheme : RadThemeComponentBase { public AquaTheme() : base("Aqua", "#EDEDED", "#000000", "#2D89DC") { } }
    public partial class BreezeTheme : RadThemeComponentBase { public BreezeTheme() : base("Breeze", "#F4F7FC", "#000000", "#3297FE") { } }
    public partial class DesertTheme : RadThemeComponentBase { public DesertTheme() : base("Desert", "#FFFDF5", "#000000", "#EEA43F") { } }
    public partial class HighContrastBlackTheme : RadThemeComponentBase { public HighContrastBlackTheme() : base("HighContrastBlack", "#000000", "#FFFFFF", "#008000") { } }
    public partial class Office2007BlackTheme : RadThemeComponentBase { public Office2007BlackTheme() : base("Office2007Black", "#F0F1F2", "#000000", "#EEAB6B") { } }
    public partial class Office2007SilverTheme : RadThemeComponentBase { public Office2007SilverTheme() : base("Office2007Silver", "#F0F1F2", "#000000", "#EEAB6B") { } }
    public partial class Office2010BlackTheme : RadThemeComponentBase { public Office2010BlackTheme() : base("Office2010Black", "#929292", "#000000", "#F5BF41") { } }
    public partial class Office2010SilverTheme : RadThemeComponentBase { public Office2010SilverTheme() : base("Office2010Silver", "#E1E4E8", "#000000", "#F5BF41") { } }
    public partial class Office2010BlueTheme : RadThemeComponentBase { public Office2010BlueTheme() : base("Office2010Blue", "#CADDF0", "#000000", "#F5BF41") { } }
    public partial class Office2013DarkTheme : RadThemeComponentBase { public Office2013DarkTheme() : base("Office2013Dark", "#DEDEDE", "#000000", "#676767") { } }
    public partial class Office2013LightTheme : RadThemeComponentBase { public Office2013LightTheme() : base("Office2013Light", "#FFFFFF", "#000000", "#B1D6F0") { } }
    public partial class TelerikMetroTheme : RadThemeComponentBase { public TelerikMetroTheme() : base("TelerikMetro", "#FFFFFF", "#000000", "#90B808") { } }
    public partial class TelerikMetroBlueTheme : RadThemeComponentBase { public TelerikMetroBlueTheme() : base("TelerikMetroBlue", "#FFFFFF", "#000000", "#1BA1E2") { } }
    public partial class TelerikMetroTouchTheme : RadThemeComponentBase { public TelerikMetroTouchTheme() : base("TelerikMetroTouch", "#FFFFFF", "#000000", "#90B808") { } }
    public partial class VisualStudio2012DarkTheme : RadThemeComponentBase { public VisualStudio2012DarkTheme() : base("VisualStudio2012Dark", "#2D2D30", "#F1F1F1", "#3399FF") { } }
    public partial class VisualStudio2012LightTheme : RadThemeComponentBase { public VisualStudio2012LightTheme() : base("VisualStudio2012Light", "#EFEFF2", "#000000", "#3399FF") { } }
    public partial class Windows7Theme : RadThemeComponentBase { public Windows7Theme() : base("Windows7", "#FFFFFF", "#000000", "#86AEE1") { } }
    public partial class Windows8Theme : RadThemeComponentBase { public Windows8Theme() : base("Windows8", "#EFEFEF", "#000000", "#44ADDF") { } }
    public partial class MaterialTheme : RadThemeComponentBase { public MaterialTheme() : base("Material", "#FAFAFA", "#000000", "#3F51B5") { } }
    public partial class MaterialPinkTheme : RadThemeComponentBase { public MaterialPinkTheme() : base("MaterialPink", "#FAFAFA", "#000000", "#E91E63") { } }
    public partial class MaterialTealTheme : RadThemeComponentBase { public MaterialTealTheme() : base("MaterialTeal", "#FAFAFA", "#000000", "#009688") { } }
    public partial class MaterialBlueGreyTheme : RadThemeComponentBase { public MaterialBlueGreyTheme() : base("MaterialBlueGrey", "#FAFAFA", "#000000", "#607D8B") { } }
    public partial class FluentTheme : RadThemeComponentBase { public FluentTheme() : base("Fluent", "#FFFFFF", "#000000", "#009BC0") { } }
    public partial class FluentDarkTheme : RadThemeComponentBase { public FluentDarkTheme() : base("FluentDark", "#2B2B2B", "#FFFFFF", "#009BC0") { } }
    public partial class CrystalTheme : RadThemeComponentBase { public CrystalTheme() : base("Crystal", "#F0F0F0", "#000000", "#1C83FF") { } }
    public partial class CrystalDarkTheme : RadThemeComponentBase { public CrystalDarkTheme() : base("CrystalDark", "#3A3A3A", "#FFFFFF", "#1C83FF") { } }
}
