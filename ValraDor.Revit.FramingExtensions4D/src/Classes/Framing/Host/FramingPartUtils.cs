/*
 * Resolves which layer of a framing host's parent compound structure a part belongs to, returning
 * null when no layer matches.
 */
using Autodesk.Revit.DB;
using ValraDor.CompoundStructureExtensions.Classes;
using ValraDor.CompoundStructureExtensions.Utilities;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using System.Linq;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Host
{
    public static class FramingPartUtils
    {
        public static CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost)
        {
            return GetPartLayer(frameHost, (Part)frameHost.DirectFrameHost);
        }

        public static CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost, Part part)
        {
            try
            {
                // Binds all of the parent host's layers to a one-part list, ordered by the host's
                // BottomToTop setting.
                var bindDataList =
                    HostObjectProfileUtilities.BindLayersWithParts(
                        HostObjectProfileUtilities.GetAllLayers(frameHost.ParentHost), new() { part }, frameHost.Fv.BottomToTop);

                if (bindDataList != null && bindDataList.Any())
                {
                    // Takes the layer from the first binding whose part list is non-empty.
                    return bindDataList.Find(x => x.Item2.Any()).Item1;
                }
            }
            catch
            {
            }

            return null;
        }
    }
}
