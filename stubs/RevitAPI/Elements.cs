// Stand-in for the elements, parameters and documents of the Revit API (the host program, not rebuilt).
// Documents, elements and their parameters are plain in-memory objects that a test or the example fills.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum StorageType
    {
        None = 0,
        Integer = 1,
        Double = 2,
        String = 3,
        ElementId = 4
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        PROJECT_NUMBER,
        ALL_MODEL_MARK,
        DPART_LAYER_INDEX
    }

    public class ElementId : IEquatable<ElementId>
    {
        public ElementId(long id)
        {
            Value = id;
        }

        public ElementId(BuiltInParameter parameterId) : this((long)parameterId) { }

        public static ElementId InvalidElementId => new(-1);

        public long Value { get; }

        public bool Equals(ElementId other) => other is not null && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Definition
    {
        public string Name { get; set; }
    }

    /// <summary>One parameter value of an element; the value is stored as given.</summary>
    public class Parameter
    {
        private object _value;

        public Parameter(string name, StorageType storageType, BuiltInParameter builtIn = BuiltInParameter.INVALID)
        {
            Definition = new Definition { Name = name };
            StorageType = storageType;
            BuiltInParameter = builtIn;
        }

        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public BuiltInParameter BuiltInParameter { get; }
        public bool IsReadOnly { get; set; }

        public string AsString() => _value as string;
        public double AsDouble() => _value is double d ? d : _value is int i ? i : 0;
        public string AsValueString() => _value?.ToString();

        public bool Set(string value) => SetValue(value);
        public bool Set(double value) => SetValue(value);
        public bool Set(int value) => SetValue(value);
        public bool Set(ElementId value) => SetValue(value);

        /// <summary>
        /// The stub stores a value of any type whatever the StorageType, and a read-only parameter
        /// just gives false. Revit throws InvalidOperationException for a read-only parameter and
        /// does not accept a value of the wrong storage type.
        /// </summary>
        private bool SetValue(object value)
        {
            if (IsReadOnly)
            {
                return false;
            }
            _value = value;
            return true;
        }
    }

    public partial class Element
    {
        private readonly List<Parameter> _parameters = new();

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId { get; } = Guid.NewGuid().ToString();
        public Document Document { get; internal set; }
        public virtual string Name { get; set; } = "";

        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            _parameters.FirstOrDefault(p => p.BuiltInParameter == parameterId && parameterId != BuiltInParameter.INVALID);

        public Parameter LookupParameter(string name) => _parameters.FirstOrDefault(p => p.Definition.Name == name);

        /// <summary>
        /// The stub ignores options and always returns the same stored GeometryStandIn. Revit
        /// computes the element's geometry for the given options.
        /// </summary>
        public GeometryElement get_Geometry(Options options) => GeometryStandIn;

        /// <summary>Stand-in only: the element's geometry, as Revit would compute it from the model.</summary>
        public GeometryElement GeometryStandIn { get; set; } = new();

        /// <summary>Stand-in only: gives the element a parameter, as a loaded model would have it.</summary>
        public Parameter AddParameter(Parameter parameter)
        {
            _parameters.Add(parameter);
            return parameter;
        }
    }

    public partial class ElementType : Element
    {
    }

    public class FamilySymbol : ElementType
    {
    }

    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol { get; set; }
    }

    public class ProjectInfo : Element
    {
    }

    public partial class Document
    {
        private readonly List<Element> _elements = new();
        private long _nextId = 1;

        public Document()
        {
            ProjectInformation = Add(new ProjectInfo());
        }

        public ApplicationServices.Application Application { get; } = new();
        public ProjectInfo ProjectInformation { get; }
        public string Title { get; set; } = "";

        public Element GetElement(ElementId id) => _elements.FirstOrDefault(e => e.Id == id);
        public Element GetElement(string uniqueId) => _elements.FirstOrDefault(e => e.UniqueId == uniqueId);

        /// <summary>Stand-in only: places an element into the model, as Revit does when one is created.</summary>
        public T Add<T>(T element) where T : Element
        {
            element.Id = new ElementId(_nextId++);
            element.Document = this;
            _elements.Add(element);
            return element;
        }

        /// <summary>Stand-in only: the elements of the model, for the collectors.</summary>
        public IEnumerable<Element> Elements => _elements;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        /// <summary>Revit's shortest allowed curve length, in feet (about 0.78 mm).</summary>
        internal const double ShortCurveToleranceValue = 0.00256026455729167;

        public double ShortCurveTolerance => ShortCurveToleranceValue;
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public partial class UIDocument
    {
        public UIDocument(Autodesk.Revit.DB.Document document)
        {
            Document = document;
        }

        public Autodesk.Revit.DB.Document Document { get; }
    }

    public class UIApplication
    {
        public UIDocument ActiveUIDocument { get; set; }
    }
}
