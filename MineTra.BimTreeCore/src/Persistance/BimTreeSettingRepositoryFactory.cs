using Autodesk.Revit.DB;
using Prism.Events;

namespace MineTra.BimTreeCore.Persistance
{
    /// <summary>
    /// Creates the tree's setting repositories, one settings file per document.
    /// </summary>
    public class BimTreeSettingRepositoryFactory : IBimTreeSettingRepositoryFactory
    {
        public BimTreeSettingRepositoryFactory(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        public IEventAggregator EventAggregator { get; }

        public BimTreeSettingRepository Create(Document document)
        {
            // The file name comes from the title only, so two documents with the same title in
            // different folders share one settings file.
            return new BimTreeSettingRepository("BimTreeSettings_" + document.Title + ".xml");
        }
    }
}
