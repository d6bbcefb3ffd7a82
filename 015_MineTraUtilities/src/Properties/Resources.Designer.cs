namespace MineTra.Utilities.Properties
{
    /// <summary>
    /// Strongly-typed access to the strings of Resources.resx (the default application-data
    /// folder names).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("MineTra.Utilities.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string ApplicationData_ProductE1 => ResourceManager.GetString("ApplicationData_ProductE1", Culture);

        internal static string ApplicationData_SubProductE1 => ResourceManager.GetString("ApplicationData_SubProductE1", Culture);
    }
}
