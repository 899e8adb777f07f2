namespace Telerik.QuickStart.WinControls.Properties
{

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Telerik.QuickStart.WinControls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static global::System.Drawing.Bitmap cover_sheet
        {
            get
            {
                object obj = ResourceManager.GetObject("cover_sheet", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap launch_btn
        {
            get
            {
                object obj = ResourceManager.GetObject("launch_btn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap list_beta
        {
            get
            {
                object obj = ResourceManager.GetObject("list_beta", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap list_ctp
        {
            get
            {
                object obj = ResourceManager.GetObject("list_ctp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap list_new
        {
            get
            {
                object obj = ResourceManager.GetObject("list_new", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap list_updated
        {
            get
            {
                object obj = ResourceManager.GetObject("list_updated", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap nav_panel_vertical
        {
            get
            {
                object obj = ResourceManager.GetObject("nav_panel_vertical", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap nav_panel_vertical_dark
        {
            get
            {
                object obj = ResourceManager.GetObject("nav_panel_vertical_dark", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap new_theme_hover
        {
            get
            {
                object obj = ResourceManager.GetObject("new_theme_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap new_theme_normal
        {
            get
            {
                object obj = ResourceManager.GetObject("new_theme_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap strip_horizontal_1366_px_dark
        {
            get
            {
                object obj = ResourceManager.GetObject("strip_horizontal_1366_px_dark", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap strip_horizontal_1366_px_light
        {
            get
            {
                object obj = ResourceManager.GetObject("strip_horizontal_1366_px_light", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap strip_horizontal_dark
        {
            get
            {
                object obj = ResourceManager.GetObject("strip_horizontal_dark", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap strip_horizontal_light
        {
            get
            {
                object obj = ResourceManager.GetObject("strip_horizontal_light", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap touch_icon_white
        {
            get
            {
                object obj = ResourceManager.GetObject("touch_icon_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
