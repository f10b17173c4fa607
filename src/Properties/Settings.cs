/*
 * Stores the folder of the last Excel import as a user-scoped setting. One synchronized instance
 * of ApplicationSettingsBase is shared, and a value reaches disk only when Save runs, which
 * Program does when its form closes.
 */
using System.Configuration;

namespace TALVANEX.XH.IgE.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The folder of the last Excel import.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string InitExcelPath
        {
            get { return (string)this["InitExcelPath"]; }
            set { this["InitExcelPath"] = value; }
        }
    }
}
