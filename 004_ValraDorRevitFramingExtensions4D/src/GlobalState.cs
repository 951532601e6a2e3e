using Autodesk.Revit.DB.Structure;
using ValraDor.CommonControls.UI;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;

namespace ValraDor.Revit.FramingExtensions4D
{
    /// <summary>
    /// State of the running framing tool, set when the tool starts: the kind of host it frames and
    /// the material it frames with.
    /// </summary>
    public static class GLOBAL_STATE
    {
        public static FrameHostType FRAME_HOST_TYPE = FrameHostType.WallFrame;

        public static StructuralMaterialType MATERIAL = StructuralMaterialType.Wood;

        /// <summary>The host kinds under the names the image code compares them by.</summary>
        public static class FrameHostTypes
        {
            public const FrameHostType VERTICAL_FRAME = FrameHostType.WallFrame;
        }

        public static bool IsSteelTool() => MATERIAL == StructuralMaterialType.Steel;

        public static bool IsConcreteTool() => MATERIAL == StructuralMaterialType.Concrete || MATERIAL == StructuralMaterialType.PrecastConcrete;

        public static bool IsRoof() => FRAME_HOST_TYPE == FrameHostType.RoofFrame;

        /// <summary>The host's name as captions start with it, e.g. "Floor" in "Floor Framing".</summary>
        public static string GetFrameHostString() => FRAME_HOST_TYPE switch
        {
            FrameHostType.FloorFrame => Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionFloor", "Floor"),
            FrameHostType.RoofFrame => Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionRoof", "Roof"),
            _ => Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionWall", "Wall")
        };
    }

    /// <summary>User settings of the framing tools.</summary>
    public static class GLOBAL_SETTINGS
    {
        /// <summary>Shows every node of the configuration trees, whatever the host and tool.</summary>
        public static bool OPEN_ALL_TREE;

        public static UserProficiencyLevel UserProficiencySmartDimensions = UserProficiencyLevel.Senior;
    }

    /// <summary>Where elements lie in a view, seen from the view's direction.</summary>
    public enum DimensionElementsInViewPosition
    {
        Front,
        Back,
        Sides
    }
}

namespace ValraDor.Revit.FramingExtensions4D.Annotations
{
    /// <summary>Marks a method that raises PropertyChanged for the property named by its argument.</summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : System.Attribute
    {
    }
}

namespace ValraDor.Revit.FramingExtensions4D.FramingJoins
{
    /// <summary>How a frame member ends at a join, by the members it meets along each axis.</summary>
    public enum FrameEndType
    {
        _0Y2X
    }
}

namespace ValraDor.Revit.FramingExtensions4D.Frame.Layers
{
    /// <summary>What a layer of a host type is framed or covered with.</summary>
    public enum FrameLayerType
    {
        Frame,
        SecondaryFrame,
        Nailer,
        Siding,
        VerticalSiding,
        WoodLog,
        Batting,
        Paneling,
        Sheathing
    }

    public static class FrameLayerTypeUtils
    {
        public static bool IsSheathing(FrameLayerType layerType) => layerType == FrameLayerType.Sheathing;
    }
}

namespace SplitExtentions
{
    /// <summary>Special layout of a part layer: how its parts are split.</summary>
    public class SplitSettings
    {
    }
}
