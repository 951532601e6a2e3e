using Autodesk.Revit.DB;
using ValraDor.BimCore.Enums;

namespace ValraDor.BimCore.Models.Parameters
{
    /// <summary>
    /// One entry of a parameter picker: id, caption, where the value comes from, storage type and
    /// whether it is read-only.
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
