using System.Collections.Generic;

namespace ValraDor.ElementExtentions.StorageClasses.CNC;

/// <summary>
/// One member sent to a CNC machine.
/// </summary>
public class CNCElement
{
}

/// <summary>
/// The CNC members of one frame.
/// </summary>
public class CNCElementCollection : List<CNCElement>
{
}
