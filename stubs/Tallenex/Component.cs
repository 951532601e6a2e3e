// Stand-in for the vendor's Tallenex.Products library, which cannot be had: a product component and its
// key/value parameters.
using System.Collections.Generic;

namespace Tallenex.Products
{
    public class ComponentParameter
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class Component
    {
        public List<ComponentParameter> Parameters { get; set; } = new();
    }
}
