using System.Collections.Generic;

namespace MineTra.StorageClasses
{
    /// <summary>
    /// Key/value entries looked up by key; the first entry with a key wins.
    /// </summary>
    public class KeyValueList : List<KeyValue>
    {
        /// <summary>
        /// The value stored under the key, or null when there is none.
        /// </summary>
        public string GetItemValue(string key)
        {
            return Find(x => x.Key == key)?.Value;
        }

        /// <summary>
        /// True only when the key's value reads as a boolean true ("True", "true").
        /// </summary>
        public bool GetItemValueAsBoolean(string key)
        {
            return bool.TryParse(GetItemValue(key), out bool value) && value;
        }

        /// <summary>
        /// Replaces the key's value, or adds the key.
        /// </summary>
        public void SetItemValue(string key, string value)
        {
            var item = Find(x => x.Key == key);
            if (item == null)
            {
                Add(new KeyValue(key, value));
            }
            else
            {
                item.Value = value;
            }
        }
    }
}
