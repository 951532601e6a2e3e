using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using ValraDor.Revit.FramingExtensions4D.Frame.Layers;

namespace Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes
{
    /// <summary>A layer of a host type (wall, floor or roof type) and the configuration it is framed or covered with.</summary>
    public class HostTypeLayerLink
    {
        public string HostTypeName { get; set; }

        public int LayerIndex { get; set; }

        public FrameLayerType LayerType { get; set; }

        public string ConfigurationName { get; set; }

        public string ConfigurationGuid { get; set; }
    }

    /// <summary>
    /// The links of a document's host type layers to configurations, with the sheathing and part
    /// configurations they can link to. Kept as XML in a text parameter of the project information.
    /// </summary>
    public class FrameHostTypesMegaConfig
    {
        public const string StorageParameterName = "ValraDor Frame Host Type Links";

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(FrameHostTypesMegaConfig));
        private Document _document;

        public List<FrameConfigurationBase> SheathingConfigs { get; set; } = new List<FrameConfigurationBase>();

        public List<FrameConfigurationBase> PanelingConfigs { get; set; } = new List<FrameConfigurationBase>();

        public List<HostTypeLayerLink> LayerLinks { get; set; } = new List<HostTypeLayerLink>();

        /// <summary>The links stored in the document; none when it stores none.</summary>
        public static FrameHostTypesMegaConfig GetAllLinkInfo(Document document)
        {
            string xml = document.ProjectInformation?.LookupParameter(StorageParameterName)?.AsString();
            var config = string.IsNullOrEmpty(xml) ? new FrameHostTypesMegaConfig() : (FrameHostTypesMegaConfig)Serializer.Deserialize(new StringReader(xml));
            config._document = document;
            return config;
        }

        /// <summary>Writes the links back to the document.</summary>
        public void Persist()
        {
            var writer = new StringWriter();
            Serializer.Serialize(writer, this);
            FramingParameterUtils.SetParameterValue(_document.ProjectInformation, StorageParameterName, writer.ToString());
        }

        public void AddNewSheathingConfig(FrameConfigurationBase config) => SheathingConfigs.Add(config);

        public void AddNewPanelingConfig(FrameConfigurationBase config) => PanelingConfigs.Add(config);

        public void RenameSheathingConfig(string id, string name) => Rename(SheathingConfigs, id, name);

        public void RenamePanelingConfig(string id, string name) => Rename(PanelingConfigs, id, name);

        public void DeleteSheathingConfig(string id) => Delete(SheathingConfigs, id);

        public void DeletePanelingConfig(string id) => Delete(PanelingConfigs, id);

        private void Rename(List<FrameConfigurationBase> configs, string id, string name)
        {
            configs.FindAll(x => x.Guid == id).ForEach(x => x.Name = x.DisplayName = name);
            LayerLinks.FindAll(x => x.ConfigurationGuid == id).ForEach(x => x.ConfigurationName = name);
        }

        /// <summary>The layers linked to the deleted configuration are left with none.</summary>
        private void Delete(List<FrameConfigurationBase> configs, string id)
        {
            configs.RemoveAll(x => x.Guid == id);
            LayerLinks.FindAll(x => x.ConfigurationGuid == id).ForEach(x =>
            {
                x.ConfigurationGuid = null;
                x.ConfigurationName = FrameConfigurationBase.GetNoneString();
            });
        }
    }
}
