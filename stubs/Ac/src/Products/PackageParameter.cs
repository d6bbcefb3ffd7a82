// Stand-in for the maker's product framework (namespace Ac.Products: product definition and installation): called members only.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Ac.Products
{
    /// <summary>
    /// A named value of a package or component definition.
    /// </summary>
    public class PackageParameter
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Parameters of a package or component.
    /// </summary>
    public class PackageParameterCollection : List<PackageParameter>
    {
        /// <summary>
        /// The value of the first parameter with the key, or null when there is none.
        /// </summary>
        public string GetValue(string key)
        {
            return Find(x => string.Equals(x.Key, key, StringComparison.Ordinal))?.Value;
        }

        internal void Read(XElement parameters)
        {
            if (parameters == null)
                return;
            foreach (var element in parameters.Elements("Parameter"))
                Add(new PackageParameter { Key = (string)element.Attribute("Key"), Value = (string)element.Attribute("Value") ?? element.Value });
        }
    }
}
