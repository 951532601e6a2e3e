using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace ValraDor.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

/// <summary>
/// Measures one item and gives the dimensions it created.
/// </summary>
public interface IElementMeasurer<T>
{
	IEnumerable<Dimension> Measure(T item);
}
