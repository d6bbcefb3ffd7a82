using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// Computes element orientations and writes them to a text parameter. Placeholder until the
    /// modify-window job lands.
    /// </summary>
    public static class OrientationServices
    {
        /// <summary>
        /// True when writing an orientation makes sense for these elements.
        /// </summary>
        public static bool SetWriteOrientationMenu(List<Element> elements, UIApplication uiApp)
        {
            throw new NotSupportedException();
        }

        public static void CalculateElementOrientation(Element element, CalculateOrientationConfig config, string parameterName)
        {
            throw new NotSupportedException();
        }
    }
}
