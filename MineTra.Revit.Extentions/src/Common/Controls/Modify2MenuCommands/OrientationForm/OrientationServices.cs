using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// Computes element orientations as compass directions and writes them to a text parameter.
    /// </summary>
    public static class OrientationServices
    {
        private static readonly string[] Directions = { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };

        /// <summary>
        /// True when every element is a point-placed family instance, whose facing gives its orientation.
        /// </summary>
        public static bool SetWriteOrientationMenu(List<Element> elements, UIApplication uiApp)
        {
            return elements.Count > 0 && elements.All(e => e is FamilyInstance && e.Location is LocationPoint);
        }

        /// <summary>
        /// Writes the compass direction of the element (an instance's facing or hand orientation,
        /// else its location line) into its parameter parameterName.
        /// </summary>
        public static void CalculateElementOrientation(Element element, CalculateOrientationConfig config, string parameterName)
        {
            var instance = element as FamilyInstance;
            var curve = (element.Location as LocationCurve)?.Curve;
            var direction = instance != null && element.Location is LocationPoint
                ? (config.UseHandOrientation ? instance.HandOrientation : instance.FacingOrientation)
                : curve?.GetEndPoint(1) - curve?.GetEndPoint(0);
            if (direction == null)
            {
                return;
            }
            int count = config.Directions == 4 ? 4 : 8;
            double angle = Math.Atan2(direction.X, direction.Y) * 180 / Math.PI - config.NorthAngle;
            int sector = ((int)Math.Round(angle * count / 360) % count + count) % count;
            element.LookupParameter(parameterName)?.Set(Directions[sector * 8 / count]);
        }
    }
}
