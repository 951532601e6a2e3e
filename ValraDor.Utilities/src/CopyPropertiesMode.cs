/*
 * Names three ways of matching properties when copying: by name, by match attribute, or both.
 */
namespace ValraDor.Utilities
{
    public enum CopyPropertiesMode
    {
        PropertyName,
        PropertyMatchAttribute,
        PropertyNameAndMathAttribute
    }
}
