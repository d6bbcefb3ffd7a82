namespace MineTra.BimCore.Enums
{
    /// <summary>
    /// Where a parameter's value comes from.
    /// </summary>
    public enum ParameterSource
    {
        Instance,
        Type,
        /// <summary>Calculated by the add-in rather than read from Revit.</summary>
        SpecialParameter
    }
}
