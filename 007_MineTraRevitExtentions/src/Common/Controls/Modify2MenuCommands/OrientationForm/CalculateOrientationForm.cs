using System;
using System.Windows;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// WPF dialog editing a CalculateOrientationConfig (its DataContext). Placeholder until the
    /// modify-window job lands.
    /// </summary>
    public class CalculateOrientationForm : Window
    {
        public CalculateOrientationForm()
        {
            throw new NotSupportedException();
        }
    }
}
