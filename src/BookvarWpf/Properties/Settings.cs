/*
 * Typed accessors over the .NET application settings store. User-scoped values cover publishing
 * (site address, credentials and default list) and the last update check. Application-scoped,
 * read-only values cover the update feed address and the check interval in days.
 */
using System;
using System.Configuration;

namespace BookvarWpf.Properties
{
    /// <summary>
    /// The program's settings: the SharePoint site to publish to, and the update check.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized makes the one shared instance thread-safe. Default returns it, so values
        /// changed through it are the ones Save writes.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("127.0.0.1:8082")]
        public string SiteAddress
        {
            get { return (string)this["SiteAddress"]; }
            set { this["SiteAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Username
        {
            get { return (string)this["Username"]; }
            set { this["Username"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Domain
        {
            get { return (string)this["Domain"]; }
            set { this["Domain"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Maps")]
        public string DefaultMOSSList
        {
            get { return (string)this["DefaultMOSSList"]; }
            set { this["DefaultMOSSList"] = value; }
        }

        /// <summary>
        /// Application-scoped settings have no setter here and cannot be saved per user; they come
        /// from the application's configuration file or the default.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8084/feed.xml")]
        public string UpdateFeedAddress
        {
            get { return (string)this["UpdateFeedAddress"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("7")]
        public int UpdateCheckIntervalDays
        {
            get { return (int)this["UpdateCheckIntervalDays"]; }
        }

        /// <summary>
        /// Program writes this after each update run and passes it to the update service on the
        /// next start.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public DateTime LastUpdateCheck
        {
            get { return (DateTime)this["LastUpdateCheck"]; }
            set { this["LastUpdateCheck"] = value; }
        }
    }
}
