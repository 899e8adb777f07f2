namespace ad5758_8ch.Properties
{
    /// <summary>
    /// User settings: the port list position and each channel's quick-setup position.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int COMPort
        {
            get { return (int)this["COMPort"]; }
            set { this["COMPort"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CfgFileCh0
        {
            get { return (int)this["CfgFileCh0"]; }
            set { this["CfgFileCh0"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CfgFileCh1
        {
            get { return (int)this["CfgFileCh1"]; }
            set { this["CfgFileCh1"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CfgFileCh2
        {
            get { return (int)this["CfgFileCh2"]; }
            set { this["CfgFileCh2"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CfgFileCh3
        {
            get { return (int)this["CfgFileCh3"]; }
            set { this["CfgFileCh3"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CfgFileCh4
        {
            get { return (int)this["CfgFileCh4"]; }
            set { this["CfgFileCh4"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CfgFileCh5
        {
            get { return (int)this["CfgFileCh5"]; }
            set { this["CfgFileCh5"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CfgFileCh6
        {
            get { return (int)this["CfgFileCh6"]; }
            set { this["CfgFileCh6"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CfgFileCh7
        {
            get { return (int)this["CfgFileCh7"]; }
            set { this["CfgFileCh7"] = value; }
        }
    }
}
