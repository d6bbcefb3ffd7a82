using MineTra.Utilities.AppDomainUtils;

namespace MineTra.BimTreeCore.Persistance
{
    /// <summary>
    /// The tree's settings: the levels its elements are grouped by, in order (Category, Family,
    /// Type, Level).
    /// </summary>
    public class BimTreeSettings
    {
        public string Grouping { get; set; } = "Category, Family, Type";
    }

    /// <summary>
    /// Loads and saves the tree's settings in an XML file of the application-data folder.
    /// </summary>
    public class BimTreeSettingRepository
    {
        public BimTreeSettingRepository(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        /// <summary>
        /// The saved settings, else the defaults.
        /// </summary>
        public BimTreeSettings Load()
        {
            return ApplicationData.DeserializeXml(typeof(BimTreeSettings), FileName, true) as BimTreeSettings ?? new BimTreeSettings();
        }

        public void Save(BimTreeSettings settings)
        {
            ApplicationData.SerializeXml(settings, FileName);
        }
    }
}
