/*
 * Builds the menu definition for hosts that show the add-in in a dockable menu instead of the
 * ribbon. The result has two groups. The first holds the manage-data item, which launches
 * CommandManageBimDataModless with the BID image, then the modify-only-selected, quantities and
 * totals items. The second group, titled Help, holds the help and About commands. The class
 * derives from MarshalByRefObject and is marked serializable, so a host can call it across
 * application domain boundaries.
 */
using MineTra.BimTree.Commands;
using MineTra.BimTree.Properties;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.BimTree.Menu
{
    using System;
    using System.Reflection;
    using Ac.Mui;
    using Ac.AppApi.Controllers.Interfaces;
    using Ac.AppApi.Models.Menu;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using MineTra.Utilities.AppDomainUtils;
    using MineTra.BimTree.Commands;
    using Resources = MineTra.BimTree.Properties.Resources;

    [Serializable]
    public class DocableAppLauncher : MarshalByRefObject, IDocableMenuCreator
    {
        /// <summary>
        /// Used only when app is under Docable menu
        /// </summary>
        public DocableAppLauncher()
        { }

        /// <summary>
        /// Sets the language first so every label lookup below uses it.
        /// </summary>
        public DocableMenu CreateDocableAplicationMenus(UIApplication uiApp)
        {
            Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
            var codeBase = Assembly.GetExecutingAssembly().Location;

            var docableMenu = new DocableMenu();
            var docableMenuGroup = new DocableMenuGroup();
            docableMenu.MenuGroups.Add(docableMenuGroup);
            // Name and class name are the command type's full name, and the item points at this
            // assembly's file so the host can load that class.
            var commandItem = new DockableMenuItem(
                        typeof(CommandManageBimDataModless).FullName,
                        CurrentComponent.Component.DisplayName,
                        codeBase, typeof(CommandManageBimDataModless).FullName);
            commandItem.LongDescription = Localization.GetString("CommandModifyElementsManyModless");
            commandItem.LargeImage = Resources.BID;

            var command1 = new DockableMenuItem(
                        typeof(CommandAnalyseQuantities).FullName,
                        Localization.GetString("CommandAnalyseQuantities"),
                        codeBase, typeof(CommandAnalyseQuantities).FullName, Resources.totals);
            var command2 = new DockableMenuItem(typeof(CommandAnalyseTotals).FullName,
                        Localization.GetString("CommandAnalyseTotals"),
                        codeBase, typeof(CommandAnalyseTotals).FullName, Resources.totals);
            var command3 = new DockableMenuItem(
                        typeof(CommandModifyOnlySelected).FullName,
                        Localization.GetString("CommandModifyOnlySelectedDock"),
                        codeBase, typeof(CommandModifyOnlySelected).FullName, Resources.bid16);
            var commandHelp = new DockableMenuItem(
                typeof(cEHelp).FullName,
                Localization.GetString("commandGettingStarted"),
                codeBase, typeof(cEHelp).FullName, Resources.icon_16x16_Help);

            var commandAbout = new DockableMenuItem(
                typeof(commandAbout).FullName,
                Localization.GetString("commandAbout"),
                codeBase, typeof(commandAbout).FullName, Resources.icon_16x16_about1);

            // The group title reuses the main command's description key, with a literal text as
            // the second argument.
            docableMenuGroup.Definition.Text = Localization.GetString("CommandModifyElementsManyModless", "Manage BIM Data");
            docableMenuGroup.MenuItems.Add(commandItem);
            // The three commands follow the main item in the same order as the ribbon's stacked
            // slot.
            docableMenuGroup.MenuItems.Add(command3);
            docableMenuGroup.MenuItems.Add(command1);
            docableMenuGroup.MenuItems.Add(command2);

            // Help and About sit in their own group, which has no counterpart in either ribbon
            // branch.
            var docableMenuGroup2 = new DocableMenuGroup();
            docableMenu.MenuGroups.Add(docableMenuGroup2);
            docableMenuGroup2.Definition.Text = Localization.GetString("labelHelp", "Help");
            docableMenuGroup2.MenuItems.Add(commandHelp);
            docableMenuGroup2.MenuItems.Add(commandAbout);

            return docableMenu;
        }

    }
}
