/*
 * Reads and writes string values under HKEY_CURRENT_USER\Software\Crayfish. Every access opens the
 * key and closes it again, so nothing is held between calls. Booleans are stored as "True" or
 * "False". The trial start is stored as a round-trip date string.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace Crayfish
{
    /// <summary>
    /// Keeps the per-user choices that are not in Settings, and the licence state, under
    /// HKEY_CURRENT_USER\Software\Crayfish.
    /// </summary>
    public class RegistryManager
    {
        private const string KEY_PATH = @"Software\Crayfish";

        /// <summary>
        /// path is the data folder; the values themselves live in the registry.
        /// </summary>
        public RegistryManager(string path)
        {
        }

        public bool ShowRemoveFeedConfirmation
        {
            // Falls back to "True" when the key or the value is missing. Convert.ToBoolean ignores
            // case, so "true" and "TRUE" also read as true.
            get { return Convert.ToBoolean(GetValue("ShowRemoveFeedConfirmation", "True")); }
        }

        public void SetShowRemoveFeedConfirm(bool value)
        {
            SetValue("ShowRemoveFeedConfirmation", value.ToString());
        }

        public bool ShowRecommendedFeedsOnStartUp
        {
            get { return Convert.ToBoolean(GetValue("ShowRecommendedFeedsOnStartUp", "True")); }
        }

        public void SetShowRecommendedFeedsOnStartUp(bool value)
        {
            SetValue("ShowRecommendedFeedsOnStartUp", value.ToString());
        }

        /// <summary>
        /// When the trial began, or null before the first start.
        /// </summary>
        public DateTime? TrialStart
        {
            get
            {
                string value = GetValue("TrialStart", null);
                if (value == null)
                {
                    return null;
                }
                // RoundtripKind keeps the Kind of the stored time, so a time saved as UTC reads
                // back as UTC.
                return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            set
            {
                // Only a non-null value can be stored here, because Value throws on null.
                SetValue("TrialStart", value.Value.ToString("o", CultureInfo.InvariantCulture));
            }
        }

        public string LicenceCode
        {
            get { return GetValue("LicenceCode", null); }
            set { SetValue("LicenceCode", value); }
        }

        private string GetValue(string name, string defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY_PATH))
            {
                // When the key does not exist yet, the default is returned. The cast expects the
                // value to be stored as a string.
                return key == null ? defaultValue : (string)key.GetValue(name, defaultValue);
            }
        }

        private void SetValue(string name, string value)
        {
            // CreateSubKey opens the key, or creates it if absent, and with it write access.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY_PATH))
            {
                key.SetValue(name, value);
            }
        }
    }
}
