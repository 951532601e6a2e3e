using System.Reflection;

namespace ValraDor.Utilities
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Copies every public readable and writable instance property of TBase from source to
        /// target; the properties that only TDerived declares keep their values.
        /// </summary>
        public static TDerived CopyBaseClassValuesToDerivedClass<TBase, TDerived>(this TBase source, TDerived target) where TDerived : TBase
        {
            foreach (var property in typeof(TBase).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(target, property.GetValue(source));
                }
            }
            return target;
        }
    }
}
