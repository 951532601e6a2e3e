using System;
using System.ComponentModel;
using System.Reflection;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Utils;

public static class EnumHellper
{
    /// <summary>
    /// The text of the value's Description attribute, or the value's name when it has none.
    /// </summary>
    public static string GetDescription(Enum value)
    {
        var field = value.GetType().GetField(value.ToString());
        return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
