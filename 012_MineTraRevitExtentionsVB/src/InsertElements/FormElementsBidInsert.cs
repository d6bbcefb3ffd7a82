using System;
using System.Windows.Forms;

namespace MineTra.Revit.Extentions.VB.InsertElements
{
    /// <summary>
    /// The insert dialog. Placeholder until the BIM dashboard job lands.
    /// </summary>
    public class FormElementsBidInsert : Form
    {
        public FormElementsBidInsert()
        {
            throw new NotSupportedException();
        }
    }
}
