/*
 * Keeps a list of pairs that link a Revit element to an element inserted for it. Pairs are added
 * from two elements or as a ready item, and removed by the inserted element's UniqueId.
 */
using Autodesk.Revit.DB;

using System.Collections.Generic;

namespace MineTra.ElementExtentions.StorageClasses
{
    public class InsertedElementData

    {
        public List<InsertedElementDataItem> Items;

        public InsertedElementData()
        {

            Items = new List<InsertedElementDataItem>();

        }

        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement)
        {
            var item = new InsertedElementDataItem();
            item.RelatedElement = RelatedElement;
            item.InsertedElement = InsertedElement;
            AddItem(item);
            return item;

        }
        public void AddItem(InsertedElementDataItem item)
        {
            // Items is public and may have been set to null, so the list is recreated before
            // adding.
            if (Items == null)
            {
                Items = new List<InsertedElementDataItem>();
            }
            Items.Add(item);

        }

        public void Delete(Element Inserted)
        {
            if (Items != null)
            {
                foreach (InsertedElementDataItem tInsertedItem in Items)
                {
                    // Only the first item whose inserted element has the same UniqueId is removed.
                    if (tInsertedItem.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        Items.Remove(tInsertedItem);
                        // Returning right after Remove stops the enumeration over the changed
                        // list.
                        return;
                    }
                }
            }


        }
    }



}
