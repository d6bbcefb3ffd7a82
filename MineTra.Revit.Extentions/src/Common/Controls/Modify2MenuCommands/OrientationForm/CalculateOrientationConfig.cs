using MineTra.Utilities.AppDomainUtils;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// Settings of the orientation calculation, saved between runs in the application-data folder.
    /// </summary>
    public class CalculateOrientationConfig
    {
        private const string FileName = "CalculateOrientationConfig.xml";

        /// <summary>
        /// 4 (N, E, S, W) or 8 compass directions.
        /// </summary>
        public int Directions { get; set; } = 8;

        /// <summary>
        /// Takes an instance's hand orientation instead of its facing orientation.
        /// </summary>
        public bool UseHandOrientation { get; set; }

        /// <summary>
        /// Angle of north, degrees clockwise from the model's Y axis.
        /// </summary>
        public double NorthAngle { get; set; }

        /// <summary>
        /// The saved configuration, or the default one.
        /// </summary>
        public static CalculateOrientationConfig GetConfiguration()
        {
            return ApplicationData.DeserializeXml(typeof(CalculateOrientationConfig), FileName, true) as CalculateOrientationConfig ?? new CalculateOrientationConfig();
        }

        public void Save()
        {
            ApplicationData.SerializeXml(this, FileName);
        }
    }
}
