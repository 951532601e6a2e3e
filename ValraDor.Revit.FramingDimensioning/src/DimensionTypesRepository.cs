using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingDimensioning.DataAccess.Repositories;

/// <summary>
/// Finds the dimension types of a document.
/// </summary>
public class DimensionTypesRepository
{
	private readonly Document _doc;

	public DimensionTypesRepository(Document doc)
	{
		_doc = doc;
	}

	/// <summary>
	/// Null when the id names no dimension type of the document.
	/// </summary>
	public DimensionType GetDimensionType(ElementId id) => _doc.GetElement(id) as DimensionType;
}
