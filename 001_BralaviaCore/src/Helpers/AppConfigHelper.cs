/*
 * Reads typed settings from a NameValueCollection and falls back to a default the caller gives
 * when a key is missing or won't parse. Each such key is recorded with its default in
 * SettingsToWrite. That dictionary has the shape ConfigurationManagerHelper.Refresh takes, and
 * Refresh appends the keys the file doesn't have yet.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Bralavia.Core.Helpers
{
    public sealed class AppConfigHelper
    {
        /// <summary>
        /// Keyed by setting name; the first default recorded for a name stays, and later calls with
        /// the same name leave it unchanged.
        /// </summary>
        public Dictionary<string, string> SettingsToWrite { get; set; }

        private readonly NameValueCollection _appSettings;

        public AppConfigHelper(NameValueCollection appSettings)
        {
            _appSettings = appSettings;
            SettingsToWrite = new Dictionary<string, string>();
        }

        private void AddSetting(string name, string value)
        {
            if (!SettingsToWrite.ContainsKey(name))
            {
                SettingsToWrite.Add(name, value);
            }
        }

        public string GetString(string name, string defaultValue)
        {
            var value = _appSettings[name];

            if (value == null)
            {
                AddSetting(name, defaultValue ?? "");
            }

            if (value == null)
            {
                value = defaultValue ?? "";
            }

            return value;
        }

        public bool GetBoolean(string name, bool defaultValue)
        {
            // A missing key and any text other than true or false (in any case) both fail
            // TryParse, so both fall back to the default, which is recorded as "True" or "False".
            if (!bool.TryParse(_appSettings[name], out var value))
            {
                AddSetting(name, defaultValue.ToString());
                value = defaultValue;
            }

            return value;
        }

        public int GetInteger(string name, int defaultValue, int minValue, int maxValue)
        {
            if (!int.TryParse(_appSettings[name], out var value))
            {
                AddSetting(name, defaultValue.ToString());
                value = defaultValue;
            }

            // Clamps into minValue..maxValue: with min 1 and max 10, a stored 0 gives 1 and 15
            // gives 10. A default outside the range is clamped too, but SettingsToWrite keeps its
            // unclamped text.
            value = value <= minValue ? minValue : value;
            value = value >= maxValue ? maxValue : value;

            return value;
        }

        public long GetLong(string name, long defaultValue, long minValue, long maxValue)
        {
            if (!long.TryParse(_appSettings[name], out var value))
            {
                AddSetting(name, defaultValue.ToString());
                value = defaultValue;
            }

            value = value <= minValue ? minValue : value;
            value = value >= maxValue ? maxValue : value;

            return value;
        }
    }
}
