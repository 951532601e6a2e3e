using ValraDor.Common.ValueProviders.Implementations;
using ValraDor.Common.ValueProviders.Interfaces;
using ValraDor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;

namespace ValraDor.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

/// <summary>
/// Measures an element by a rule: one dimension along its location line, between the references
/// of its two ends, in the view given to MeasureElement or else in the provided view.
/// </summary>
public class ElementMeasurerGeneric
{
	private readonly IProvider<View> _viewProvider;

	/// <summary>
	/// Measures in the view that is active now.
	/// </summary>
	public ElementMeasurerGeneric(UIDocument uiDoc)
		: this(uiDoc, new QuickProvider<View>(uiDoc.ActiveView))
	{
	}

	public ElementMeasurerGeneric(UIDocument uiDoc, IProvider<View> viewProvider)
	{
		_viewProvider = viewProvider;
		Dimensioner = new Dimensioner(uiDoc.Document);
	}

	public Dimensioner Dimensioner { get; }

	/// <summary>
	/// An element without a straight location line gives no dimension.
	/// </summary>
	public IList<Dimension> MeasureElement(Element element, ElementMeasureRule rule, View view)
	{
		var dimensions = new List<Dimension>();
		if (element.Location is LocationCurve { Curve: Line line })
		{
			var references = new ReferenceArray();
			references.Append(line.GetEndPointReference(0));
			references.Append(line.GetEndPointReference(1));
			dimensions.Add(Dimensioner.Create(view ?? _viewProvider.Provide(), line, references, rule));
		}
		return dimensions;
	}
}

/// <summary>
/// Creates dimensions of one dimension type.
/// </summary>
public class Dimensioner
{
	private readonly Document _doc;

	public Dimensioner(Document doc)
	{
		_doc = doc;
	}

	/// <summary>
	/// When unset, the rule's dimension type is used.
	/// </summary>
	public DimensionType DimensionType { get; set; }

	public Dimension Create(View view, Line line, ReferenceArray references, ElementMeasureRule rule) =>
		_doc.Create.NewDimension(view, line, references, DimensionType ?? rule.DimensionType);
}
