using System;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// Settings of the orientation calculation, saved between runs. Placeholder until the
    /// modify-window job lands.
    /// </summary>
    public class CalculateOrientationConfig
    {
        /// <summary>
        /// The saved configuration, or the default one.
        /// </summary>
        public static CalculateOrientationConfig GetConfiguration()
        {
            throw new NotSupportedException();
        }
    }
}
