// Stand-in for the UI control library's control base, themes and helpers (not served by any
// registry), on plain Windows Forms. Only the members the example browser (Telerik.QuickStart.WinControls and its spy window) calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    /// <summary>A control that lays out, paints and hit-tests its element tree.</summary>
    public partial class RadControl : Control, ISupportInitialize
    {
        private string themeName = string.Empty;
        private bool explicitBack;
        private bool explicitFore;
        private ComponentElementTree elementTree;

        public RadControl()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.elementTree = new ComponentElementTree(this, new RootRadElement());
            this.CreateChildItems(this.RootElement);
        }

        /// <summary>The licence status of the control library: this stand-in is a trial.</summary>
        public static bool IsTrial
        {
            get { return true; }
        }

        protected virtual void CreateChildItems(RadElement parent) { }

        protected override Size DefaultSize
        {
            get { return new Size(200, 100); }
        }

        /// <summary>Docked children keep clear of the padding, where the control paints its own parts.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Size client = this.ClientSize;
                return new Rectangle(this.Padding.Left, this.Padding.Top, Math.Max(0, client.Width - this.Padding.Horizontal), Math.Max(0, client.Height - this.Padding.Vertical));
            }
        }

        public RootRadElement RootElement
        {
            get { return this.elementTree.RootElement; }
        }

        public ComponentElementTree ElementTree
        {
            get { return this.elementTree; }
        }

        public RadElement GetChildAt(int index)
        {
            return this.RootElement.Children[index];
        }

        public bool Focusable
        {
            get { return this.GetStyle(ControlStyles.Selectable); }
            set { this.SetStyle(ControlStyles.Selectable, value); }
        }

        public virtual string ThemeName
        {
            get { return this.themeName; }
            set
            {
                this.themeName = value ?? string.Empty;
                this.ApplyThemeColors(ThemeResolutionService.GetTheme(this.themeName));
                this.Invalidate();
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { this.explicitBack = true; base.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { this.explicitFore = true; base.ForeColor = value; }
        }

        /// <summary>Whether the theme's background is painted; labels and buttons stay see-through.</summary>
        protected virtual bool ThemeFillsBackground
        {
            get { return false; }
        }

        /// <summary>Colours the control from the theme unless the program set them itself.</summary>
        protected virtual void ApplyThemeColors(Theme theme)
        {
            if (theme == null) return;
            if (!this.explicitFore) base.ForeColor = theme.ForeColor;
            if (!this.explicitBack) base.BackColor = this.ThemeFillsBackground ? theme.BackColor : Color.Transparent;
        }

        /// <summary>
        /// Empty in this stub, so nothing is held back between BeginInit and EndInit; the library's
        /// RadControl defers layout while it initialises and resumes it in EndInit.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }

        public override Size GetPreferredSize(Size proposedSize)
        {
            using (Graphics g = this.CreateGraphics())
            {
                return this.RootElement.GetDesiredSize(g, proposedSize.Width <= 1 ? int.MaxValue / 2 : proposedSize.Width);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.ElementTree.InLayout = true;
            try
            {
                this.UpdateElements();
                this.RootElement.Arrange(e.Graphics, this.ClientRectangle);
                this.RootElement.Paint(e.Graphics);
            }
            finally
            {
                this.ElementTree.InLayout = false;
            }
        }

        /// <summary>Brings the elements up to date with the control's state just before they are painted.</summary>
        protected virtual void UpdateElements() { }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            RadElement element = this.ElementTree.GetElementAtPoint(e.Location);
            if (element != null) element.OnElementClick(e);
            base.OnMouseClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            RadElement element = this.ElementTree.GetElementAtPoint(e.Location);
            if (element != null) element.OnElementMouseWheel(e);
            base.OnMouseWheel(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (this.AutoSize && this.Parent != null) this.Parent.PerformLayout(this, "Text");
            this.Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.Invalidate();
        }
    }

    /// <summary>The colours one theme name stands for.</summary>
    public partial class Theme
    {
        public Theme(string name, Color backColor, Color foreColor, Color accentColor)
        {
            this.ThemeName = name;
            this.BackColor = backColor;
            this.ForeColor = foreColor;
            this.AccentColor = accentColor;
        }

        public string ThemeName { get; private set; }
        public Color BackColor { get; private set; }
        public Color ForeColor { get; private set; }
        public Color AccentColor { get; private set; }

        public bool IsDark
        {
            get { return this.BackColor.GetBrightness() < 0.4f; }
        }
    }

    /// <summary>Registered themes, applied to control trees by name.</summary>
    public static partial class ThemeResolutionService
    {
        private static readonly Dictionary<string, Theme> themes = new Dictionary<string, Theme>(StringComparer.OrdinalIgnoreCase)
        {
            { "ControlDefault", new Theme("ControlDefault", SystemColors.Control, SystemColors.ControlText, Color.FromArgb(13, 54, 131)) },
        };

        public static void RegisterTheme(Theme theme)
        {
            themes[theme.ThemeName] = theme;
        }

        public static Theme GetTheme(string themeName)
        {
            Theme theme;
            return themeName != null && themes.TryGetValue(themeName, out theme) ? theme : null;
        }

        /// <summary>The glyph fonts the library ships are not here: glyphs draw through GlyphText in a plain font.</summary>
        public static FontFamily GetCustomFont(string fontName)
        {
            // The fontName argument is ignored, so every name, registered or not, gives the
            // generic sans-serif family. The library instead returns the glyph font registered
            // under that name.
            return FontFamily.GenericSansSerif;
        }

        /// <summary>Gives every RadControl and RadForm in the tree the theme.</summary>
        public static void ApplyThemeToControlTree(Control control, string themeName)
        {
            if (control == null) return;
            RadControl radControl = control as RadControl;
            if (radControl != null) radControl.ThemeName = themeName;
            RadForm form = control as RadForm;
            if (form != null) form.ThemeName = themeName;
            IThemedControl themed = control as IThemedControl;
            if (themed != null) themed.ThemeName = themeName;
            foreach (Control child in control.Controls) ApplyThemeToControlTree(child, themeName);
        }

        /// <summary>The library's glyph-font code points drawn as the matching plain Unicode symbols.</summary>
        public static string GlyphText(string text)
        {
            if (string.IsNullOrEmpty(text)) return text ?? string.Empty;
            return text.Replace('\uE016', '\u25C0').Replace('\uE014', '\u25B6').Replace('\uF0C9', '\u2630').Replace('\uF015', '\u2302');
        }
    }

    public static partial class TelerikHelper
    {
        public static bool IsDarkTheme(string themeName)
        {
            Theme theme = ThemeResolutionService.GetTheme(themeName);
            return theme != null && theme.IsDark;
        }

        public static bool IsWindows8OrLower
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version < new Version(6, 3); }
        }
    }

    public static partial class TelerikDpiHelper
    {
        public static int ScaleInt(int value, SizeF scaleFactor)
        {
            return (int)Math.Round(value * scaleFactor.Width);
        }
    }

    /// <summary>Machine facts: installed memory and screen DPI.</summary>
    public static partial class NativeMethods
    {
        /// <summary>Installed memory in kilobytes, read from /proc/meminfo where the Windows call is absent.</summary>
        public static bool GetPhysicallyInstalledSystemMemory(out long totalMemoryInKilobytes)
        {
            totalMemoryInKilobytes = 0;
            string line = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
            totalMemoryInKilobytes = long.Parse(new string(line.Where(char.IsDigit).ToArray()));
            return true;
        }

        public static void GetTotalPhysicalMemory(ref ulong totalMemory)
        {
            long kb;
            GetPhysicallyInstalledSystemMemory(out kb);
            totalMemory = (ulong)kb * 1024;
        }

        public static Point GetSystemDpi()
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                return new Point((int)g.DpiX, (int)g.DpiY);
            }
        }

        public static float GetSystemDpiScaling()
        {
            // This stub always returns 1, so no DPI scaling is reported at any screen setting; the
            // library works the factor out from the system DPI.
            return 1f;
        }
    }

    /// <summary>A key combination; a control holding it is clicked when the keys are pressed in its form.</summary>
    public partial class RadShortcut
    {
        public RadShortcut(Keys modifiers, params Keys[] keys)
        {
            this.Modifiers = modifiers;
            this.KeyMappings = keys;
        }

        public Keys Modifiers { get; private set; }
        public Keys[] KeyMappings { get; private set; }

        public bool IsMatch(Keys keyData)
        {
            return (keyData & Keys.Modifiers) == this.Modifiers && this.KeyMappings.Contains(keyData & Keys.KeyCode);
        }
    }

    public partial class ShortcutEventArgs : EventArgs
    {
        public ShortcutEventArgs(Keys keyData)
        {
            this.KeyData = keyData;
        }

        public Keys KeyData { get; private set; }
        public bool Handled { get; set; }
    }

    public interface IShortcutProvider
    {
        void OnShortcut(ShortcutEventArgs e);
    }

    /// <summary>Offers the key presses of a form to the shortcut holders on it.</summary>
    internal static class ShortcutDispatcher
    {
        private static readonly List<IShortcutProvider> providers = new List<IShortcutProvider>();

        internal static void Register(IShortcutProvider provider)
        {
            if (!providers.Contains(provider)) providers.Add(provider);
        }

        /// <summary>True when a holder on the form handled the keys.</summary>
        internal static bool Dispatch(Form form, Keys keyData)
        {
            ShortcutEventArgs e = new ShortcutEventArgs(keyData);
            foreach (IShortcutProvider provider in providers.ToList())
            {
                RadElement element = provider as RadElement;
                Control owner = element != null ? element.ShortcutOwner : null;
                if (owner == null || owner.IsDisposed || owner.FindForm() != form) continue;
                provider.OnShortcut(e);
                if (e.Handled) return true;
            }
            return false;
        }
    }

    public partial class RadShortcutCollection : System.Collections.ObjectModel.Collection<RadShortcut>
    {
        private readonly IShortcutProvider owner;

        internal RadShortcutCollection(IShortcutProvider owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RadShortcut item)
        {
            base.InsertItem(index, item);
            ShortcutDispatcher.Register(this.owner);
        }
    }

    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }

    /// <summary>A message box that remembers the theme it was last asked for.</summary>
    public partial class RadMessageBox
    {
        private static readonly RadMessageBox instance = new RadMessageBox();

        public static RadMessageBox Instance
        {
            get { return instance; }
        }

        public string ThemeName { get; set; }

        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK, RadMessageIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, RadMessageIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            MessageBoxIcon boxIcon = icon == RadMessageIcon.Error ? MessageBoxIcon.Error
                : icon == RadMessageIcon.Question ? MessageBoxIcon.Question
                : icon == RadMessageIcon.Exclamation ? MessageBoxIcon.Exclamation
                : icon == RadMessageIcon.Info ? MessageBoxIcon.Information : MessageBoxIcon.None;
            // The ThemeName set on Instance plays no part here. This stub shows a plain Windows
            // Forms message box, where the library draws its own themed dialog.
            return MessageBox.Show(text, caption, buttons, boxIcon);
        }
    }
}

namespace Telerik.WinControls.Analytics
{
    /// <summary>Receives the usage events a program reports.</summary>
    public interface ITraceMonitor
    {
        void TrackAtomicFeature(string feature);
        void TrackError(string feature, Exception exception);
        void TrackFeatureCancel(string feature);
        void TrackFeatureStart(string feature);
        void TrackFeatureEnd(string feature);
        void TrackScreenView(string screenView);
        void TrackValue(string feature, long value);
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.UI.Data
{
    public partial class PositionChangingCancelEventArgs : CancelEventArgs
    {
        public PositionChangingCancelEventArgs(int position)
        {
            this.Position = position;
        }

        public int Position { get; private set; }
    }

    public delegate void PositionChangingEventHandler(object sender, PositionChangingCancelEventArgs e);
}

// Namespaces the project's usings name; they hold nothing the browser calls.
namespace Telerik.WinControls.Design { internal static class NamespaceHolder { } }
namespace Telerik.WinControls.Elements { internal static class NamespaceHolder { } }
namespace Telerik.WinControls.UI.SpellChecking.Commands { internal static class NamespaceHolder { } }

namespace Telerik.WinControls
{
    /// <summary>The library's own images; the logo is a blank placeholder of the logo's size.</summary>
    public static partial class ResFinder
    {
        private static Image winFormsLogoWithText;

        public static Image WinFormsLogoWithText
        {
            get
            {
                if (winFormsLogoWithText == null)
                {
                    winFormsLogoWithText = new Bitmap(220, 40);
                }
                return winFormsLogoWithText;
            }
        }
    }
}
