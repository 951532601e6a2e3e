/*
 * Holds a named frame configuration with its name, an optional display name, a guid string, a
 * configuration type and a structural material type. It also has a static factory for a
 * placeholder of type NONE. The display name falls back to the name, and it is the only property
 * here that XML serialization skips.
 */
using System;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using ValraDor.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.DB;
using System.Windows;
using System.Xml.Serialization;
using Autodesk.Revit.DB.Structure;
using System.Windows.Interop;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class FrameConfigurationBase
    {
        private string _name = null;
        private string _displayName = null;
        private string _guid = null;
        private Config.ConfigurationType _ct;

        public Config.ConfigurationType Ct
        {
            get => _ct;
            set => _ct = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// A blank or whitespace-only value returns Name instead. Because this property is not
        /// serialized, a deserialized instance shows Name until a display name is set.
        /// </summary>
        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_displayName)) return Name;
                return _displayName;
            }
            set => _displayName = value;
        }

        public string Guid
        {
            get => _guid;
            set => _guid = value;
        }

        /// <summary>
        /// Stays Wood unless the constructor casts its integer argument to another value.
        /// </summary>
        public StructuralMaterialType StrMaterialType = StructuralMaterialType.Wood;

        public FrameConfigurationBase()
        {
        }

        public FrameConfigurationBase(string name, string guid, Config.ConfigurationType configurationType, int structuralMaterialType, string displayName = null)
        {
            _name = name;
            _guid = guid;
            Ct = configurationType;
            try
            {
                StrMaterialType = (StructuralMaterialType)structuralMaterialType;
            }
            catch
            {
            }

            _displayName = displayName;
        }

        /// <summary>
        /// Placeholder entry with its name from GetNoneString, guid "-1", type NONE and material
        /// integer 0.
        /// </summary>
        public static FrameConfigurationBase GetNone()
        {
            return new FrameConfigurationBase(GetNoneString(), "-1", Config.ConfigurationType.NONE, 0);
        }

        public static string GetNoneString()
        {
            return EnumHellper.GetDescription(Config.ConfigurationType.NONE);
        }
    }
}
