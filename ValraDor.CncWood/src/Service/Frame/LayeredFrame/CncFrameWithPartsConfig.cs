/*
 * Two holder classes carry data with no logic of their own. The first groups a WallAndFrames
 * object, its host attributes and its compound-structure layer list, each set only by the
 * constructor. The second pairs an ICncFrame with a string-keyed map of FrameAnalyzerConfiguration
 * and a list of elements that have none.
 */
using Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes;
using ValraDor.CncWood.ExporterConfiguration;
using ValraDor.Revit.FramingExtensions4D.Classes;
using ValraDor.Revit.FramingExtensions4D.Classes.Selection;
using Autodesk.Revit.DB;
using FrameBase.Base.InitialData.Layering;
using System.Collections.Generic;

namespace ValraDor.CncWood.Service.Frame.LayeredFrame
{
    public class WallAndFramesInitialData
    {
        public WallAndFrames Frame { get; private set; }

        public HostObjectAttrbutesAndLayerInfo FrameHostConfig { get; private set; }

        public List<CompoundStructureExtensions.Classes.CompoundStructureLayerInfo> Layers { get; private set; }

        /// <summary>
        /// References are stored as given; null arguments are not checked.
        /// </summary>
        public WallAndFramesInitialData(WallAndFrames frame, HostObjectAttrbutesAndLayerInfo frameHostConfig, List<CompoundStructureExtensions.Classes.CompoundStructureLayerInfo> layers)
        {
            Frame = frame;
            FrameHostConfig = frameHostConfig;
            Layers = layers;
        }
    }

    public class CncFrameWithPartsConfig
    {
        public ICncFrame Frame { get; private set; }
        /// <summary>
        /// Starts empty, and the public setter lets callers replace the whole map.
        /// </summary>
        public Dictionary<string, FrameAnalyzerConfiguration> PartsWithConfigs { get; set; } = new Dictionary<string, FrameAnalyzerConfiguration>();

        /// <summary>
        /// Starts empty, and the constructor never fills it.
        /// </summary>
        public List<Element> PartsWithoutConfig = new List<Element>();


        public CncFrameWithPartsConfig(ICncFrame frame)
        {
            Frame = frame;
        }
    }
}
