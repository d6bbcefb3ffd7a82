using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace MineTra.Revit.MenuBuilder
{
    /// <summary>
    /// A ribbon panel to build: its id, its title and the commands it starts with. MenuCreator.Create
    /// fills CreatedPanel.
    /// </summary>
    public class Panel
    {
        public Panel(string panelId, string panelName)
        {
            Id = panelId;
            Name = panelName;
        }

        public string Id { get; }
        public string Name { get; }
        /// <summary>
        /// Added as push buttons by MenuCreator.Create, in order.
        /// </summary>
        public List<Command> Commands { get; } = new List<Command>();
        public RibbonPanel CreatedPanel { get; internal set; }
    }
}
