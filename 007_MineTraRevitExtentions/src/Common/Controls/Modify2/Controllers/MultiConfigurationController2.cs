using System.Collections.Generic;
using System.Linq;
using MineTra.ElementExtentions;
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
            configuration.Parameters = browser.SelectedParametersInfoList.ToList();
            configuration.Grouping = browser.groupingParameters.Values.ToList();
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
            browser.SetParameters(browser.MatchParameters(Active.Parameters), browser.MatchParameters(Active.Grouping));
        }

        private void Save()
        {
            ApplicationData.SerializeXml(_settings, _fileName);
        }
    }
}
