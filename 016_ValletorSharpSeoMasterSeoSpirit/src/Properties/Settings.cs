namespace Valletor.SharpSeoMaster.SeoSpirit.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // Mono writes a setting still at its default as an empty value: each is set to what it reads before a save.
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoRun
        {
            get { return ((bool)(this["AutoRun"])); }
            set { this["AutoRun"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaiduAccountValid
        {
            get { return ((bool)(this["BaiduAccountValid"])); }
            set { this["BaiduAccountValid"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaiduCookie
        {
            get { return ((string)(this["BaiduCookie"])); }
            set { this["BaiduCookie"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaiduLogonName
        {
            get { return ((string)(this["BaiduLogonName"])); }
            set { this["BaiduLogonName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaiduLogonPassword
        {
            get { return ((string)(this["BaiduLogonPassword"])); }
            set { this["BaiduLogonPassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableTamperproof
        {
            get { return ((bool)(this["EnableTamperproof"])); }
            set { this["EnableTamperproof"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableVIP
        {
            get { return ((bool)(this["EnableVIP"])); }
            set { this["EnableVIP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FlashOnChange
        {
            get { return ((bool)(this["FlashOnChange"])); }
            set { this["FlashOnChange"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime InstallDateTime
        {
            get { return ((global::System.DateTime)(this["InstallDateTime"])); }
            set { this["InstallDateTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IntelliChartDisplay
        {
            get { return ((bool)(this["IntelliChartDisplay"])); }
            set { this["IntelliChartDisplay"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsLogSend
        {
            get { return ((bool)(this["IsLogSend"])); }
            set { this["IsLogSend"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsRegister
        {
            get { return ((bool)(this["IsRegister"])); }
            set { this["IsRegister"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime LastTamperproofDateTime
        {
            get { return ((global::System.DateTime)(this["LastTamperproofDateTime"])); }
            set { this["LastTamperproofDateTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime LastUpdateDateTime
        {
            get { return ((global::System.DateTime)(this["LastUpdateDateTime"])); }
            set { this["LastUpdateDateTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime LogTime
        {
            get { return ((global::System.DateTime)(this["LogTime"])); }
            set { this["LogTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public string MainFormState
        {
            get { return ((string)(this["MainFormState"])); }
            set { this["MainFormState"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime Overtime
        {
            get { return ((global::System.DateTime)(this["Overtime"])); }
            set { this["Overtime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PopupOnChange
        {
            get { return ((bool)(this["PopupOnChange"])); }
            set { this["PopupOnChange"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Generic.List<global::Valletor.ValmeTro.Measure.SiteInfo> SiteList
        {
            get { return ((global::System.Collections.Generic.List<global::Valletor.ValmeTro.Measure.SiteInfo>)(this["SiteList"])); }
            set { this["SiteList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoftName
        {
            get { return ((string)(this["SoftName"])); }
            set { this["SoftName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Style
        {
            get { return ((string)(this["Style"])); }
            set { this["Style"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TriedCount
        {
            get { return ((int)(this["TriedCount"])); }
            set { this["TriedCount"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UpgradeUrl
        {
            get { return ((string)(this["UpgradeUrl"])); }
            set { this["UpgradeUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("about:blank")]
        public string StartPageUrl
        {
            get { return ((string)(this["StartPageUrl"])); }
            set { this["StartPageUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("about:blank")]
        public string BaiduAnalysisUrl
        {
            get { return ((string)(this["BaiduAnalysisUrl"])); }
            set { this["BaiduAnalysisUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("about:blank")]
        public string BaiduBfbUrl
        {
            get { return ((string)(this["BaiduBfbUrl"])); }
            set { this["BaiduBfbUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TamperproofServiceUrl
        {
            get { return ((string)(this["TamperproofServiceUrl"])); }
            set { this["TamperproofServiceUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int MeasureInterval
        {
            get { return ((int)(this["MeasureInterval"])); }
            set { this["MeasureInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public string MeasureRefreshThreshold
        {
            get { return ((string)(this["MeasureRefreshThreshold"])); }
            set { this["MeasureRefreshThreshold"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GoogleCookie
        {
            get { return ((string)(this["GoogleCookie"])); }
            set { this["GoogleCookie"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableDebug
        {
            get { return ((bool)(this["EnableDebug"])); }
            set { this["EnableDebug"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsRefreshMeasureOnStart
        {
            get { return ((bool)(this["IsRefreshMeasureOnStart"])); }
            set { this["IsRefreshMeasureOnStart"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableMessureAutoRefresh
        {
            get { return ((bool)(this["EnableMessureAutoRefresh"])); }
            set { this["EnableMessureAutoRefresh"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MeasureThreadMax
        {
            get { return ((int)(this["MeasureThreadMax"])); }
            set { this["MeasureThreadMax"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection DebugPageIds
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["DebugPageIds"])); }
            set { this["DebugPageIds"] = value; }
        }
    }
}
