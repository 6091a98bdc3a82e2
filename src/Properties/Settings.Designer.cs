namespace SelroTro.ModulBazowy.Properties
{
    using System.Configuration;

    /// <summary>
    /// Ustawienia biblioteki; plik .config programu może je zmienić
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Adres usługi sieciowej WSModuly
        /// </summary>
        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://localhost:50500/WSModuly.asmx")]
        public string ModulBazowy_WSModulyRef_WSModuly
        {
            get { return (string)this["ModulBazowy_WSModulyRef_WSModuly"]; }
        }
    }
}
