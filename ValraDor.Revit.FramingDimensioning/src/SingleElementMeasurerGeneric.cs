/*
 * Measures one element per call by building a new ElementMeasurerGeneric, giving it the dimension
 * type named by the rule, then passing it the element, rule and view held from construction.
 */
using ValraDor.ElementExtentions;
using ValraDor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using ValraDor.Revit.FramingDimensioning.DataAccess.Repositories;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace ValraDor.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

public class SingleElementMeasurerGeneric : IElementMeasurer<Element>
{
	private DocumentContainer _docH;

	private ElementMeasureRule _measurementRule;

	private DimensionTypesRepository _dimensionTypeProvider;

	private View _view;

	public SingleElementMeasurerGeneric(DocumentContainer docH, ElementMeasureRule rule, DimensionTypesRepository dimensionTypeProvider, View view)
	{
		_docH = docH;
		_measurementRule = rule;
		_dimensionTypeProvider = dimensionTypeProvider;
		_view = view;
	}

	public IEnumerable<Dimension> Measure(Element item)
	{
		// Stays null when item is null, so callers get null rather than an empty sequence.
		IList<Dimension> result = null;
		if (item != null)
		{
			ElementMeasurerGeneric elementMeasurerGeneric = null;
			// With a view, the measurer gets a provider wrapping it; without one, only the UI
			// document is passed.
			if (_view != null)
			{
				elementMeasurerGeneric = new ElementMeasurerGeneric(_docH.UiDoc, new global::ValraDor.Common.ValueProviders.Implementations.QuickProvider<View>(_view));
			}
			else
			{
				elementMeasurerGeneric = new ElementMeasurerGeneric(_docH.UiDoc);
			}
			// Set before MeasureElement runs, using the type looked up by the rule's dimension
			// type id.
			elementMeasurerGeneric.Dimensioner.DimensionType = _dimensionTypeProvider.GetDimensionType(_measurementRule.DimensionType.Id);
			result = elementMeasurerGeneric.MeasureElement(item, _measurementRule, _view);
		}
		return result;
	}
}
