using System.Drawing;

namespace MineTra.Revit.MenuBuilder
{
    /// <summary>
    /// A drop-down button's large image.
    /// </summary>
    public class DropDownButton
    {
        public Image LargeImage { get; set; }
    }
}
