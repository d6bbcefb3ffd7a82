namespace MineTra.StorageClasses
{
    /// <summary>
    /// A named text value (a row-filter entry or a parameter flag such as "Total").
    /// </summary>
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public KeyValue()
        {
        }

        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            return Key + "=" + Value;
        }
    }
}
