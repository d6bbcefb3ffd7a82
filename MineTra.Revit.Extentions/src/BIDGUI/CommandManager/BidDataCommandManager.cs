using System;
using System.Collections.Generic;

namespace MineTra.Revit.Extentions.BIDGUI.CommandManager
{
    /// <summary>
    /// The commands of a grid, run by their key.
    /// </summary>
    public class BidDataCommandManager
    {
        public List<Command> Commands { get; } = new List<Command>();

        /// <summary>
        /// Runs the command keyed key when it is available.
        /// </summary>
        public void Execute(string key, object sender, EventArgs e)
        {
            var command = Commands.Find(x => x.Key == key);
            if (command.IsAvailable == null || command.IsAvailable())
            {
                command.Handler(sender, e);
            }
        }
    }
}
