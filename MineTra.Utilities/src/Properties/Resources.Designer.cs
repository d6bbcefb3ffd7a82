namespace MineTra.Utilities.Properties
{
    /// <summary>
    /// Strongly-typed access to the strings of Resources.resx (the default application-data
    /// folder names).
    /// </summary>
    internal class Resources
    {
        private static readonly System.Resources.ResourceManager ResourceManager =
            new System.Resources.ResourceManager("MineTra.Utilities.Properties.Resources", typeof(Resources).Assembly);

        internal static string ApplicationData_ProductE1 => ResourceManager.GetString("ApplicationData_ProductE1");

        internal static string ApplicationData_SubProductE1 => ResourceManager.GetString("ApplicationData_SubProductE1");
    }
}
