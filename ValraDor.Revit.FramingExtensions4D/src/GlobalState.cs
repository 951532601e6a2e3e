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
