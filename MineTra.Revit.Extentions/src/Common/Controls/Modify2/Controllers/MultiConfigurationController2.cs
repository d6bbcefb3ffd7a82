using System.Collections.Generic;
using System.Linq;
using MineTra.ElementExtentions;
using MineTra.StorageClasses;
using MineTra.Utilities.AppDomainUtils;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Named configurations of a window (columns, grouping and "Total" flags, the UID that links
    /// a schedule) and the active one, saved in a settings file named after its key.
    /// </summary>
    public class MultiConfigurationController2
    {
        private readonly string _fileName;
        private readonly Settings _settings;

        public class Configuration
        {
            public string Name;
            public string UID = "";
            public List<ParameterInfo> Parameters = new List<ParameterInfo>();
            public List<ParameterInfo> Grouping = new List<ParameterInfo>();
        }

        public class Settings
        {
            public string Active = "";
            public List<Configuration> Configurations = new List<Configuration>();
        }

        public MultiConfigurationController2(string configKey)
        {
            _fileName = configKey + ".xml";
            _settings = ApplicationData.DeserializeXml(typeof(Settings), _fileName, true) as Settings ?? new Settings();
        }

        public SortFilterController2 SortFilterController { get; set; }

        private Configuration Active => _settings.Configurations.Find(x => x.Name == _settings.Active);

        public List<string> GetConfigurationNames()
        {
            return _settings.Configurations.Select(x => x.Name).ToList();
        }

        public string GetActiveConfigurationName()
        {
            return Active?.Name ?? "";
        }

        public string GetActiveConfigurationUID()
        {
            return Active?.UID ?? "";
        }

        public void SetConfigurationUID(string guid)
        {
            Active.UID = guid;
            Save();
        }

        /// <summary>
        /// Stores the browser's choice under the name (keeping that configuration's UID) and makes it active.
        /// </summary>
        public void SaveConfiguration(string name, ElementBrowserModify2 browser)
        {
            var configuration = _settings.Configurations.Find(x => x.Name == name);
            if (configuration == null)
            {
                _settings.Configurations.Add(configuration = new Configuration { Name = name });
            }
            configuration.Parameters = Copy(browser.SelectedParametersInfoList);
            configuration.Grouping = Copy(browser.groupingParameters.Values);
            _settings.Active = name;
            Save();
        }

        /// <summary>
        /// Makes the configuration active and applies its choice to the browser.
        /// </summary>
        public void ActivateConfiguration(string name, ElementBrowserModify2 browser)
        {
            _settings.Active = name;
            Save();
            browser.SetParameters(browser.MatchParameters(Copy(Active.Parameters)), browser.MatchParameters(Copy(Active.Grouping)));
        }

        /// <summary>
        /// Copies of the parameters and their flags: a configuration shares none with the browser,
        /// so it changes only when it is saved.
        /// </summary>
        private static List<ParameterInfo> Copy(IEnumerable<ParameterInfo> parameters)
        {
            return parameters.Select(x =>
            {
                var copy = new ParameterInfo(x.Name, x.StorageType) { ParameterId = x.ParameterId, GroupName = x.GroupName, IsInstance = x.IsInstance, Virtual = x.Virtual, Uid = x.Uid };
                copy.KeyValueList.AddRange(x.KeyValueList.Select(k => new KeyValue(k.Key, k.Value)));
                return copy;
            }).ToList();
        }

        private void Save()
        {
            ApplicationData.SerializeXml(_settings, _fileName);
        }
    }
}
