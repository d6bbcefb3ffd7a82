// Stand-in for the maker's product framework (namespace Ac.Products: product definition and installation): called members only.
using System;
using System.Collections.Generic;

namespace Ac.Products
{
    /// <summary>
    /// A component (one application) of a package.
    /// </summary>
    public class Component
    {
        public ComponentDefinition Definition { get; } = new ComponentDefinition();
        public string DisplayName { get; set; }
        public PackageParameterCollection Parameters { get; } = new PackageParameterCollection();
    }

    /// <summary>
    /// Identity of a component.
    /// </summary>
    public class ComponentDefinition
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// The components of a package.
    /// </summary>
    public class ComponentCollection : List<Component>
    {
        /// <summary>
        /// The component with the id (case-insensitive), or null.
        /// </summary>
        public Component GetComponent(string id)
        {
            return Find(x => string.Equals(x.Definition.Id, id, StringComparison.OrdinalIgnoreCase));
        }
    }
}
