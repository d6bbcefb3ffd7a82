/*
 * Returns a Revit document's elements matching a type fixed at construction, handing that type and
 * the document to CollectorUtils on every Provide call.
 */
using MineTra.Common.ValueProviders.Interfaces;
using MineTra.ElementUtils;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace MineTra.BimCore.Services.ElementProviders
{
    public class ElementsProviderOfType: IValueProvider<Document, List<Element>>
    {
        private Type _type;

        public ElementsProviderOfType(Type type)
        {
            _type = type;
        }

        public List<Element> Provide(Document doc)
        {
            // The document is queried afresh on each call, and no result is cached here.
            return CollectorUtils.GetElementsOfCategoryClass(doc, _type);
        }
    }
}
