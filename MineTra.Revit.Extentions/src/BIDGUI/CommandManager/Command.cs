using System;

namespace MineTra.Revit.Extentions.BIDGUI.CommandManager
{
    /// <summary>
    /// A grid command: its key (also the name of its menu item), the handler run on execution and
    /// an optional check of whether it is available now (null: always).
    /// </summary>
    public class Command
    {
        public string Key { get; }
        public EventHandler Handler { get; }
        public Func<bool> IsAvailable { get; }

        public Command(string key, EventHandler handler, Func<bool> isAvailable)
        {
            Key = key;
            Handler = handler;
            IsAvailable = isAvailable;
        }
    }
}
