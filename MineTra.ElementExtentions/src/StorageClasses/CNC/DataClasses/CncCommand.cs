namespace MineTra.ElementExtentions.StorageClasses.CNC.DataClasses
{
    /// <summary>
    /// The machining operation of a CNC command; None is the default.
    /// </summary>
    public enum CncCommand
    {
        None,
        Cut,
        Drill,
        Notch,
        Slot,
        Mark
    }
}
