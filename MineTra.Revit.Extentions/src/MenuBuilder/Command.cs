using System.Drawing;
using Autodesk.Revit.UI;

namespace MineTra.Revit.MenuBuilder
{
    /// <summary>
    /// A command button to build: the class it starts and its texts and bitmaps. CreatedButton, the
    /// ribbon button made from it, stays null: nothing adds commands to a panel.
    /// </summary>
    public class Command
    {
        public Command(string name, string text, string assemblyPath, string className, Bitmap image)
        {
            Name = name;
            Text = text;
            AssemblyPath = assemblyPath;
            ClassName = className;
            LargeImage = image;
        }

        public string Name { get; }
        public string Text { get; set; }
        public string AssemblyPath { get; }
        public string ClassName { get; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        public Bitmap LargeImage { get; set; }
        public Bitmap ToolTipImage { get; set; }
        public PushButton CreatedButton { get; }
    }
}
