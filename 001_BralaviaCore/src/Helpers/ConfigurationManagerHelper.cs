/*
 * Edits the appSettings XML file beside the entry assembly, then makes ConfigurationManager reread
 * its appSettings section. Update changes the value of one existing key. Refresh appends keys that
 * are missing and never touches existing ones. Both log entry and exit, and both catch any
 * exception, log it and return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Helpers
{
    public sealed class ConfigurationManagerHelper
    {
        private readonly ILogger _logger;

        public ConfigurationManagerHelper(ILogger logger)
        {
            _logger = logger;
        }

        public bool Update(string key, string value)
        {
            var result = true;
            _logger?.Debug($"Enter ConfigurationManagerHelper.Update - [key => {key}]");
            try
            {
                var filePath = Path.Combine(LocationHelper.CurrentPath, "appSettings.config");
                var doc = new XmlDocument();
                // The file name is fixed here; only Refresh accepts another name.
                doc.Load(filePath);

                // doc["appSettings"] is the root element when it has that name; the filter
                // collects every add element whose key attribute equals the key exactly.
                var nodes = doc["appSettings"].SelectNodes("add").Cast<XmlNode>().Where(n => n.Attributes?["key"]?.Value == key).ToList();
                // Exactly one match is needed. With no match or with duplicates nothing changes
                // and the result is false, but the file is still saved.
                if (nodes.Count == 1)
                {
                    // modify existing item
                    nodes[0].Attributes["value"].Value = value;
                    _logger?.Debug($"Enter ConfigurationManagerHelper.Update - change key '{key}' to value '{value}'");
                }
                else
                {
                    result = false;
                }
                doc.Save(filePath);

                // RefreshSection drops the cached appSettings section, so the next read of
                // ConfigurationManager.AppSettings loads the edited file again.
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception ex)
            {
                _logger?.Exception(ex);
                result = false;
            }

            _logger?.Debug($"Leave ConfigurationManagerHelper.Update - [result:{result}]");
            return result;
        }

        public bool Refresh(Dictionary<string, string> settingsToWrite, string appSettingsFileName)
        {
            var result = true;
            _logger?.Debug($"Enter ConfigurationManagerHelper.Refresh - [settingsToWrite => count:{settingsToWrite.Count}]");
            // An empty dictionary skips all file access and returns true.
            if (settingsToWrite.Count > 0)
            {
                try
                {
                    _logger?.Message($"Add pending settings on Configuration - Count:[{settingsToWrite.Count}]");
                    var filePath = Path.Combine(LocationHelper.CurrentPath, appSettingsFileName);
                    var doc = new XmlDocument();
                    doc.Load(filePath);

                    foreach (var setting in settingsToWrite)
                    {
                        _logger?.Message($"Add pending setting on Configuration => ([{setting.Key}]:[{setting.Value}])");
                        // The first appSettings element anywhere in the document is used, and it
                        // is looked up again for each setting.
                        var node = doc.GetElementsByTagName("appSettings").Item(0);
                        // Keys already present keep their value and only absent keys get a new add
                        // element, so calling again with the same keys adds nothing twice.
                        if (!node.SelectNodes("add").Cast<XmlNode>().Any(n => n.Attributes?["key"]?.Value == setting.Key))
                        {
                            var item = doc.CreateElement(string.Empty, "add", string.Empty);
                            item.SetAttribute("key", setting.Key);
                            item.SetAttribute("value", setting.Value);
                            node.AppendChild(item);
                        }
                    }

                    doc.Save(filePath);

                    ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
                catch (Exception ex)
                {
                    _logger?.Exception(ex);
                    result = false;
                }
            }
            _logger?.Debug($"Leave ConfigurationManagerHelper.Refresh - [result:{result}]");

            return result;
        }

        public bool Refresh(Dictionary<string, string> settingsToWrite)
        {
            return Refresh(settingsToWrite, "appSettings.config");
        }
    }
}
