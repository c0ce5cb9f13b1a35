namespace SeldaNex.Properties
{
    using System.Collections.Specialized;
    using System.Configuration;

    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.3.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        public StringCollection AlertListColWidth
        {
            get { return (StringCollection)this["AlertListColWidth"]; }
            set { this["AlertListColWidth"] = value; }
        }

        [UserScopedSetting]
        public StringCollection CalendarColWidth
        {
            get { return (StringCollection)this["CalendarColWidth"]; }
            set { this["CalendarColWidth"] = value; }
        }

        [UserScopedSetting]
        public StringCollection EconomicReportColWidth
        {
            get { return (StringCollection)this["EconomicReportColWidth"]; }
            set { this["EconomicReportColWidth"] = value; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://localhost:8090/ARCService.asmx")]
        public string SeldaNex_ARCwebserver_ARCService
        {
            get { return (string)this["SeldaNex_ARCwebserver_ARCService"]; }
        }
    }
}
