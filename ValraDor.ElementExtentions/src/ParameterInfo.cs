using Autodesk.Revit.DB;

namespace ValraDor.ElementExtentions;

/// <summary>
/// One Revit parameter by display name and storage type; Virtual marks a placeholder entry that is not
/// a real parameter.
/// </summary>
public class ParameterInfo
{
    public ParameterInfo(string name, StorageType storageType)
    {
        Name = name;
        StorageType = storageType;
    }

    public string Name { get; set; }
    public StorageType StorageType { get; set; }
    public string Uid { get; set; }
    public bool Virtual { get; set; }
}
