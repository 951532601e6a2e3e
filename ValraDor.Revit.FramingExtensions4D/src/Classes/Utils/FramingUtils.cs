using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Localized strings of the framing extensions, looked up like SmartBrowserMui.GetString.
    /// </summary>
    public static class FramingLocalizationUtils
    {
        /// <param name="mlCode">Unique multilanguage code of string.</param>
        /// <param name="defaultValue">Default value (system message, not localized).</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetString(string mlCode, string defaultValue = "")
        {
            return Tallenex.Mui.Localization.GetString(
              System.Reflection.Assembly.GetExecutingAssembly(),
              mlCode,
              defaultValue,
              null,
              false,
              false);
        }
    }

    /// <summary>
    /// Image file names whose language variants are named in the string tables: the file name is
    /// its own code, and without a translation the name stays.
    /// </summary>
    public static class LocalizedFileNameProvider
    {
        public static string GetLocalizedFileName(string fileName) => FramingLocalizationUtils.GetString(fileName, fileName);
    }

    public static class ObjectCopier
    {
        /// <summary>A deep copy through XML serialization: only what XmlSerializer writes is copied.</summary>
        public static T CloneXML<T>(T source)
        {
            if (source == null)
                return default;

            var serializer = new XmlSerializer(typeof(T));
            using var stream = new MemoryStream();
            serializer.Serialize(stream, source);
            stream.Position = 0;
            return (T)serializer.Deserialize(stream);
        }
    }

    public static class FramingParameterUtils
    {
        /// <summary>Writes the text to the element's parameter of that name, if it has a writable text parameter so named.</summary>
        public static void SetParameterValue(Element element, string parameterName, string value)
        {
            Parameter parameter = element?.LookupParameter(parameterName);
            if (parameter is { IsReadOnly: false, StorageType: StorageType.String })
                parameter.Set(value ?? "");
        }
    }
}
