namespace MineTra.Wpf.Extensions.Enums
{
    /// <summary>
    /// One enum value with its display text, for binding as an items source.
    /// </summary>
    public class EnumerationMember
    {
        public object Value { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
