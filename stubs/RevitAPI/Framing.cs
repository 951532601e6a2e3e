// Stand-in for the Revit API types of framing and dimensioning: views and dimensions, host types with their
// compound structure, parts, trusses and the structural material enum. Revit is the host program and is not
// rebuilt; these are plain in-memory objects that a test or the example fills.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>Stand-in only: the id of the element's type, as a loaded model holds it.</summary>
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;

        public ElementId GetTypeId() => TypeId;

        public Location Location { get; set; }
    }

    public partial class ElementType
    {
        public string FamilyName { get; set; } = "";

        /// <summary>The types of the same class and family in the model, this one included.</summary>
        public ICollection<ElementId> GetSimilarTypes() => Document.Elements.OfType<ElementType>()
            .Where(t => t.GetType() == GetType() && t.FamilyName == FamilyName).Select(t => t.Id).ToList();

        /// <summary>The stand-in renders no previews, so every type answers as one without a preview.</summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) => null;
    }

    public partial class Document
    {
        public Creation.Document Create => new(this);
    }

    public abstract partial class Curve
    {
        public Reference GetEndPointReference(int index) => new(GetEndPoint(index));
    }

    public abstract class Location
    {
    }

    public class LocationCurve : Location
    {
        public Curve Curve { get; set; }
    }

    public class Reference
    {
        internal Reference(XYZ globalPoint)
        {
            GlobalPoint = globalPoint;
        }

        public XYZ GlobalPoint { get; }
    }

    public class ReferenceArray : IEnumerable<Reference>
    {
        private readonly List<Reference> _references = new();

        public int Size => _references.Count;
        public void Append(Reference reference) => _references.Add(reference);
        public IEnumerator<Reference> GetEnumerator() => _references.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class View : Element
    {
    }

    public class DimensionType : ElementType
    {
    }

    public class Dimension : Element
    {
        public View View { get; internal set; }
        public Curve Curve { get; internal set; }
        public ReferenceArray References { get; internal set; }
        public DimensionType DimensionType { get; set; }
    }

    public class IndependentTag : Element
    {
    }

    public class HostObject : Element
    {
    }

    public class CompoundStructureLayer
    {
        public double Width { get; set; }
    }

    public class CompoundStructure
    {
        private IList<CompoundStructureLayer> _layers;

        public static CompoundStructure CreateSimpleCompoundStructure(IList<CompoundStructureLayer> layers) => new() { _layers = layers.ToList() };

        public IList<CompoundStructureLayer> GetLayers() => _layers.ToList();
    }

    public class HostObjAttributes : ElementType
    {
        private CompoundStructure _structure;

        public CompoundStructure GetCompoundStructure() => _structure;
        public void SetCompoundStructure(CompoundStructure structure) => _structure = structure;
    }

    public enum WallKind
    {
        Unknown = -1,
        Basic = 0,
        Curtain = 1,
        Stacked = 2
    }

    public class WallType : HostObjAttributes
    {
        public WallKind Kind { get; set; }
    }

    public class Part : Element
    {
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralMaterialType
    {
        Undefined = 0,
        Steel = 1,
        Concrete = 2,
        Wood = 3,
        Other = 4,
        PrecastConcrete = 5,
        Generic = 6,
        Aluminum = 7
    }

    public class Truss : Element
    {
    }
}

namespace Autodesk.Revit.Creation
{
    /// <summary>Creates elements in a document, as Revit's Document.Create does.</summary>
    public class Document
    {
        private readonly DB.Document _document;

        internal Document(DB.Document document)
        {
            _document = document;
        }

        public DB.Dimension NewDimension(DB.View view, DB.Line line, DB.ReferenceArray references, DB.DimensionType dimensionType) =>
            _document.Add(new DB.Dimension { View = view, Curve = line, References = references, DimensionType = dimensionType });
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public DB.View ActiveView { get; set; }
    }
}
