/*
 * Bundles a list of CNC elements with one shared tf value and its text form; the constructor
 * stores all three, exposed as public mutable fields.
 */
using System.Collections.Generic;
using ValraDor.ElementExtentions.StorageClasses.CNC;

namespace ValraDor.CncUtils.HowickV2;

public class CncElementsGroupedByTf<T> where T : CNCElement
{
    public CncElementsGroupedByTf(
        List<T> cncElements,
        double tf,
        string tfTextRepresentation)
    {
        // The list reference is kept rather than copied, so later changes the caller makes to it
        // show up here.
        CncElements = cncElements;
        Tf = tf;
        TfTextRepresentation = tfTextRepresentation;
    }
    public List<T> CncElements;
    public double Tf;

    public string TfTextRepresentation;
}
