// Stand-in for the maker's add-in API (namespace Ac.AppApi: docked menu): called members only.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ac.AppApi.Models.Menu
{
    /// <summary>
    /// The docked menu of one add-in: groups of items, shown in the order they were added.
    /// </summary>
    [Serializable]
    public class DocableMenu
    {
        public List<DocableMenuGroup> MenuGroups { get; } = new List<DocableMenuGroup>();
    }

    /// <summary>
    /// A titled group of docked menu items.
    /// </summary>
    [Serializable]
    public class DocableMenuGroup
    {
        public DocableMenuGroupDefinition Definition { get; } = new DocableMenuGroupDefinition();
        public List<DockableMenuItem> MenuItems { get; } = new List<DockableMenuItem>();
    }

    /// <summary>
    /// The title of a docked menu group.
    /// </summary>
    [Serializable]
    public class DocableMenuGroupDefinition
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// One docked menu entry: the command class in an assembly, its text and images.
    /// </summary>
    [Serializable]
    public class DockableMenuItem
    {
        public DockableMenuItem(string name, string text, string assemblyPath, string className)
        {
            Name = name;
            Text = text;
            AssemblyPath = assemblyPath;
            ClassName = className;
        }

        public DockableMenuItem(string name, string text, string assemblyPath, string className, Bitmap image)
            : this(name, text, assemblyPath, className)
        {
            Image = image;
        }

        public string Name { get; }
        public string Text { get; set; }
        public string AssemblyPath { get; }
        public string ClassName { get; }
        public string LongDescription { get; set; }
        /// <summary>
        /// Small image.
        /// </summary>
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
    }
}
