/*
 * Pairs a segment line, its id, its beam and a stud type, all handed to the base class, with a gap
 * and an optional join view-model item.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;
using ValraDor.Revit.FramingExtensions4D.Classes.Mark;

using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
  public class ElementToSplitInfo : LineBeamAndSegmentUID
  {
    public ItemInJoinVm CustomItemRepresentingBeam { get; set; }

    public double Gap { get; set; }
    /// <summary>
    /// Without explicit arguments, the stud type is StudType.INVALID and the join item is null; the
    /// gap is stored unchecked.
    /// </summary>
    public ElementToSplitInfo(Line segmentLine, string segmentUid, FamilyInstance segmentBeam, double gap, StudType typeOStud = StudType.INVALID, ItemInJoinVm item = null) : base(segmentLine, segmentUid, segmentBeam, typeOStud)
    {
      CustomItemRepresentingBeam = item;
      Gap = gap;
    }
  }
}
