using System.Collections.Generic;

namespace MineTra.Revit.Extentions.BIDGUI.CommandManager
{
    /// <summary>
    /// The commands of a grid.
    /// </summary>
    public class BidDataCommandManager
    {
        public List<Command> Commands { get; } = new List<Command>();
    }
}
