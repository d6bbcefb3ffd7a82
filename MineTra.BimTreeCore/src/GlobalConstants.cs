namespace MineTra.BimTreeCore
{
    /// <summary>
    /// Names shared by the tree's menus and commands.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Key of the insert-elements command and name of its menu item.
        /// </summary>
        public const string menuItemInsertElements = "menuItemInsertElements";
    }
}
