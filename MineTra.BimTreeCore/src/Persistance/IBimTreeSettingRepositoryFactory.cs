using Autodesk.Revit.DB;

namespace MineTra.BimTreeCore.Persistance
{
    /// <summary>
    /// Creates the repositories that keep the tree's settings.
    /// </summary>
    public interface IBimTreeSettingRepositoryFactory
    {
        BimTreeSettingRepository Create(Document document);
    }
}
