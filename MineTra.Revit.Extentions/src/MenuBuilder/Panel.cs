using Autodesk.Revit.UI;

namespace MineTra.Revit.MenuBuilder
{
    /// <summary>
    /// A ribbon panel to build, by its title (the id is not kept). MenuCreator.Create fills
    /// CreatedPanel.
    /// </summary>
    public class Panel
    {
        public Panel(string panelId, string panelName)
        {
            Name = panelName;
        }

        public string Name { get; }
        public RibbonPanel CreatedPanel { get; internal set; }
    }
}
