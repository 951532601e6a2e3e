/*
 * Pairs a Revit element with a KeyValue from the storage classes, so both travel together as one
 * object.
 */
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    public class ElementAndKeyValue
    {

        public Element Element;
        public ElementExtentions.StorageClasses.KeyValue KeyValue;


        /// <summary>
        /// Stores both references as given, nulls included; callers can still reassign either
        /// public field later.
        /// </summary>
        public ElementAndKeyValue(Element element, ElementExtentions.StorageClasses.KeyValue keyValue)
        {
            Element = element;
            KeyValue = keyValue;
        }
    }
}
