using Autodesk.Revit.DB;
using MineTra.BimCore.Enums;

namespace MineTra.BimCore.Models.Parameters
{
    /// <summary>
    /// A parameter offered in a parameter list, identified by its Uid.
    /// </summary>
    public class ParamInfo
    {
        public ParamInfo()
        {
        }

        public ParamInfo(string uid, string name)
        {
            Uid = uid;
            Name = name;
        }

        public string Uid { get; set; }
        public string Name { get; set; }
        public ParameterSource Source { get; set; }
        public StorageType ParamStorageType { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
