namespace ValraDor.Revit.FramingExtensions4D.Annotations
{
    /// <summary>Marks a method that raises PropertyChanged for the property named by its argument.</summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : System.Attribute
    {
    }
}
