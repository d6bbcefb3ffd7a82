using System.Drawing;

namespace MineTra.Revit.MenuBuilder
{
    /// <summary>
    /// A drop-down button to build, with its large image.
    /// </summary>
    public class DropDownButton
    {
        public DropDownButton(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; set; }
        public Image LargeImage { get; set; }
    }
}
