namespace ValraDor.ElementExtentions.StorageClasses;

/// <summary>
/// One key/value entry stored on an element.
/// </summary>
public class KeyValue
{
    public string Key { get; set; }

    public string Value { get; set; }
}
