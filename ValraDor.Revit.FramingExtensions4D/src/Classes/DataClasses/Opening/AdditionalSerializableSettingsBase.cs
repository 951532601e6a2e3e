using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Opening;

/// <summary>
/// Settings kept by key, each value saved as its own XML text, so that settings of any type
/// travel in one serializable bag.
/// </summary>
public class AdditionalSerializableSettingsBase
{
    public List<SerializedSetting> SerializedSettings { get; set; } = new();

    /// <summary>
    /// Replaces the value of a key that is already there.
    /// </summary>
    public void SetSerializedSetting<T>(string key, T value)
    {
        using var writer = new StringWriter();
        new XmlSerializer(typeof(T)).Serialize(writer, value);
        var setting = SerializedSettings.Find(s => s.Key == key);
        if (setting == null)
        {
            SerializedSettings.Add(setting = new SerializedSetting { Key = key });
        }
        setting.Value = writer.ToString();
    }
}

public class SerializedSetting
{
    public string Key { get; set; }

    public string Value { get; set; }
}
