/*
 * Gives typed access to the user's stored preferences. Each property reads and writes one
 * string-keyed entry through the ApplicationSettingsBase indexer, and casts the stored object back
 * to int or bool. Values are user-scoped, so each user keeps their own. Until a value has been
 * stored for the user, the attribute's default text is converted and returned. Changed values are
 * written out only when the base class's Save is called. Callers reach one shared instance through
 * Default; RecommendedFeedsDialog, for example, reads ArticlesToFetch from it.
 */
using System.Configuration;

namespace Crayfish.Properties
{
    /// <summary>
    /// The user's preferences, kept per user by the framework's settings provider. Defaults are
    /// those of the designer code of PreferencesDialog and MainWindow.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The one shared instance, built when the class is first used. Synchronized wraps it so
        /// that reads and writes from several threads are serialized.
        /// </summary>
        private static Settings m_Default = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every caller goes through this property, so all of them see the same values and the same
        /// unsaved changes.
        /// </summary>
        public static Settings Default
        {
            get { return m_Default; }
        }

        /// <summary>
        /// The key string in each getter and setter must match the property name exactly, or the
        /// base class fails to find the setting. The cast must match the property type.
        /// RecommendedFeedsDialog passes this value as the max of every feed it adds.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("25")]
        public int ArticlesToFetch
        {
            get { return (int)this["ArticlesToFetch"]; }
            set { this["ArticlesToFetch"] = value; }
        }

        /// <summary>
        /// Like the other defaults, "5" is text, converted to int the first time the setting is
        /// read without a stored value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("5")]
        public int FeedRefreshInterval
        {
            get { return (int)this["FeedRefreshInterval"]; }
            set { this["FeedRefreshInterval"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SaveWindowPosition
        {
            get { return (bool)this["SaveWindowPosition"]; }
            set { this["SaveWindowPosition"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RememberLastExportPath
        {
            get { return (bool)this["RememberLastExportPath"]; }
            set { this["RememberLastExportPath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RememberAddedFeedUrls
        {
            get { return (bool)this["RememberAddedFeedUrls"]; }
            set { this["RememberAddedFeedUrls"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RefreshFeedsOnStartup
        {
            get { return (bool)this["RefreshFeedsOnStartup"]; }
            set { this["RefreshFeedsOnStartup"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NewArticleNotification
        {
            get { return (bool)this["NewArticleNotification"]; }
            set { this["NewArticleNotification"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MinimizeToTray
        {
            get { return (bool)this["MinimizeToTray"]; }
            set { this["MinimizeToTray"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool StartOnLogin
        {
            get { return (bool)this["StartOnLogin"]; }
            set { this["StartOnLogin"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SpokenNotifications
        {
            get { return (bool)this["SpokenNotifications"]; }
            set { this["SpokenNotifications"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ActivateScripts
        {
            get { return (bool)this["ActivateScripts"]; }
            set { this["ActivateScripts"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool InternalReaderEnabled
        {
            get { return (bool)this["InternalReaderEnabled"]; }
            set { this["InternalReaderEnabled"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowArticleLines
        {
            get { return (bool)this["ShowArticleLines"]; }
            set { this["ShowArticleLines"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DisableTooltips
        {
            get { return (bool)this["DisableTooltips"]; }
            set { this["DisableTooltips"] = value; }
        }

        /// <summary>
        /// The width of the feed tree, 400 by default. It is stored apart from the window size, so
        /// the two are restored separately.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("400")]
        public int FeedTreeWidth
        {
            get { return (int)this["FeedTreeWidth"]; }
            set { this["FeedTreeWidth"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowSummaryOnArticleTooltip
        {
            get { return (bool)this["ShowSummaryOnArticleTooltip"]; }
            set { this["ShowSummaryOnArticleTooltip"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool HideReadItems
        {
            get { return (bool)this["HideReadItems"]; }
            set { this["HideReadItems"] = value; }
        }

        /// <summary>
        /// LocationX and LocationY, with WindowWidth and WindowHeight below, are kept as four
        /// separate integers. The default window is 998 by 600, placed at 100,100.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("100")]
        public int LocationX
        {
            get { return (int)this["LocationX"]; }
            set { this["LocationX"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int LocationY
        {
            get { return (int)this["LocationY"]; }
            set { this["LocationY"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("998")]
        public int WindowWidth
        {
            get { return (int)this["WindowWidth"]; }
            set { this["WindowWidth"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("600")]
        public int WindowHeight
        {
            get { return (int)this["WindowHeight"]; }
            set { this["WindowHeight"] = value; }
        }
    }
}
