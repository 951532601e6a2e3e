/*
 * Holds one mark entry as six settable strings (current and new mark, plus current, previous,
 * calculated and previous calculated sort ids) and renders all six in one labelled line of text.
 */
using System;

namespace ValraDor.Revit.Extentions.Common.Controls.SortMarkClasses.Controllers;

public class SortMarkViewItem
{
    public string CurrentMark { get; set; }
    public string NewMark { get; set; }

    public string SortMarkId { get; set; }
    public string LastSortMarkId { get; set; }

    public string CalculatedSortMarkId { get; set; }
    public string LastCalculatedSortMarkId { get; set; }

    public override string ToString()
    {
        // Any property left null appears as empty text after its label, because string
        // interpolation formats null as empty.
        return $"CurrentMark : {CurrentMark}, New Mark : {NewMark}, Sort Mark Id : {SortMarkId}, Last Sort Mark Id : {LastSortMarkId}, Calculated Index : {CalculatedSortMarkId}, Last Calculated Index : {LastCalculatedSortMarkId}";
    }
}
