/*
 * Builds the add-in's ribbon panel in Revit. Create picks the tab name from the component
 * parameter, falling back to the package parameter, and takes the panel id and name from the
 * current component. CreateRibbon then sets the language, runs a version check when started from
 * Revit, and adds the buttons. Two static flags steer it: one enables the version check, and the
 * other chooses between a single button for cManageBimDataModless and the full layout of
 * Core-based commands. The main button's large image gets an update badge when an update is
 * required.
 */
using MineTra.BimTree.Commands;
using MineTra.BimTree.Properties;
using MineTra.Revit.Extentions.AppVerCheckUtils;
using MineTra.Utilities;
using Autodesk.Revit.UI;

namespace MineTra.BimTree.Menu
{
    using System.Reflection;
    using MineTra.Revit.MenuBuilder;
    using Resources = MineTra.BimTree.Properties.Resources;
    using MineTra.Utilities.AppDomainUtils;
    using Ac.Mui;
    using System.Windows.Media;


    internal class CreateMenu
    {
        /// <summary>
        /// Set by StartUp before Create. Only when it is true does CreateRibbon query for updates
        /// and replace commandUpdate.UpdateUrl.
        /// </summary>
        public static bool InitializedFromRevitStartUp = false;
        /// <summary>
        /// Defaults to false, so CreateRibbon takes the full-layout branch unless this is set.
        /// </summary>
        public static bool CreateNewMenuWpf = false;
        public static void Create(UIControlledApplication application)
        {
            // A null, empty or whitespace component value falls back to the package's
            // RibbonTabName.
            var ribbonTabName = !string.IsNullOrWhiteSpace(CurrentComponent.Component.Parameters.GetValue("RibbonTabName"))
                ? CurrentComponent.Component.Parameters.GetValue("RibbonTabName")
                : CurrentPackage.Package.Parameters.GetValue("RibbonTabName");
            CreateRibbon(application, ribbonTabName, CurrentComponent.Component.Definition.Id, CurrentComponent.Component.DisplayName);
        }
        public static void CreateRibbon(UIControlledApplication application, string ribbonTabName, string panelId, string panelName)
        {
            Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
            // Every button points at this assembly's file path so Revit can load the command class
            // named on it.
            var codeBase = Assembly.GetExecutingAssembly().Location;
            var panel = new Panel(panelId, panelName);

            bool update = false;
            if (InitializedFromRevitStartUp)
            {
                string updateUrl = "";
                var appShortName = "";
                // If reading AppShortName throws, the name stays empty and the version check still
                // runs.
                try
                {
                    appShortName = CurrentComponent.Component.Parameters.GetValue("AppShortName");
                }
                catch
                { }

                // updateUrl is filled through ref. It is copied into commandUpdate.UpdateUrl
                // whether or not an update is required.
                update = VersionCheck.IsUpdateRequiredForCurrentBuild(appShortName, ref updateUrl, CurrentPackage.Package.Definition.Id, CurrentPackage.Package.VersionMinor, CurrentPackage.Package.Definition.VersionMajor, CurrentPackage.Package.VersionBuild);
                commandUpdate.UpdateUrl = updateUrl;

            }



            if (CreateNewMenuWpf)
            {
                // Must run first in both branches, because the buttons below are added to
                // panel.CreatedPanel.
                MenuCreator.Create(application, panel, ribbonTabName);

                // Any exception while adding the button is swallowed, leaving the panel without
                // it.
                try
                {
                    var PushButtonManageBimDataModless = new PushButtonData(
                    typeof(cManageBimDataModless).FullName,
                    CurrentComponent.Component.DisplayName,
                    codeBase, typeof(cManageBimDataModless).FullName)
                    {
                        LongDescription = Localization.GetString("CommandModifyElementsManyModless")
                    };
                    PushButtonManageBimDataModless.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, cEHelp.GetHelpURL()));
                    SetBitmapForBidPushData(PushButtonManageBimDataModless, update);
                    panel.CreatedPanel.AddItem(PushButtonManageBimDataModless);

                }
                catch
                { }
            }
            else
            {
                MenuCreator.Create(application, panel, ribbonTabName);

                // Any exception here is swallowed, so the panel keeps only the items added before
                // the failure.
                try
                {
                    // The button name and the class it launches are the same full type name; the
                    // label is the component's display name.
                    var manageBimDataButton = new PushButtonData(
                        typeof(CommandManageBimDataModless).FullName,
                        CurrentComponent.Component.DisplayName,
                        codeBase, typeof(CommandManageBimDataModless).FullName)
                    {
                        LongDescription = Localization.GetString("CommandModifyElementsManyModless")
                    };
                    manageBimDataButton.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, cEHelp.GetHelpURL()));
                    SetBitmapForBidPushData(manageBimDataButton, update);
                    panel.CreatedPanel.AddItem(manageBimDataButton);
                    // Separates the large main button from the stacked commands after it.
                    panel.CreatedPanel.AddSeparator();

                    var command1 = new Command(
                        typeof(CommandAnalyseQuantities).FullName,
                        Localization.GetString("CommandAnalyseQuantities"),
                        codeBase, typeof(CommandAnalyseQuantities).FullName, Resources.totals);
                    var command2 = new Command(typeof(CommandAnalyseTotals).FullName,
                        Localization.GetString("CommandAnalyseTotals"),
                        codeBase, typeof(CommandAnalyseTotals).FullName, Resources.totals);
                    var command3 = new Command(
                        typeof(CommandModifyOnlySelected).FullName,
                        Localization.GetString("CommandModifyOnlySelected"),
                        codeBase, typeof(CommandModifyOnlySelected).FullName, Properties.Resources.bid16);
                    // The three commands share one stacked slot in this order:
                    // modify-only-selected, quantities, totals.
                    panel.CreatedPanel.AddStackedItems(
                        GetDataFromCreatedMenuItem(command3),
                        GetDataFromCreatedMenuItem(command1),
                        GetDataFromCreatedMenuItem(command2));
                }
                catch
                { }
            }

        }

        /// <summary>
        /// Converts a MenuBuilder Command into Revit button data. If the command already has a
        /// created button, its images and long description are copied. Otherwise they are converted
        /// from the command's own bitmaps, and in that case both Image and LargeImage come from
        /// LargeImage.
        /// </summary>
        private static PushButtonData GetDataFromCreatedMenuItem(Command command)
        {
            var result = new PushButtonData(command.Name, command.Text,
                command.AssemblyPath, command.ClassName)
            {
                ToolTip = command.ToolTip ?? string.Empty,
            };
            if (command.CreatedButton != null)
            {
                result.Image = command.CreatedButton.Image;
                result.LargeImage = command.CreatedButton.LargeImage;
                result.ToolTipImage = command.CreatedButton.ToolTipImage;
                result.LongDescription = command.CreatedButton.LongDescription;
            }
            else
            {
                result.Image = command.LargeImage.BitmapToImageSource();
                result.LargeImage = command.LargeImage.BitmapToImageSource();
                result.ToolTipImage = command.ToolTipImage.BitmapToImageSource();
                result.LongDescription = command.LongDescription;

            }
            // Every stacked button links its contextual help to the same help address.
            result.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, cEHelp.GetHelpURL()));
            return result;
        }
        /// <summary>
        /// Sets both images to the BID resource. When update is true, the large image is replaced
        /// by a copy with the update badge added; if that fails, the plain image set above stays.
        /// </summary>
        private static void SetBitmapForBidPushData(PushButtonData mainButton, bool update)
        {
            mainButton.Image = Resources.BID.BitmapToImageSource();
            mainButton.LargeImage = Resources.BID.BitmapToImageSource();

            if (update)
            {
                try
                {
                    // A local variable is needed because AddUpdateImage takes the image by ref and
                    // may replace it.
                    var img = (System.Drawing.Image)(Resources.BID);
                    ImageUtils.AddUpdateImage(ref img, Resources.RecommendedUpdate32);
                    mainButton.LargeImage = new System.Drawing.Bitmap(img).BitmapToImageSource();
                }
                catch { }
            }

        }

    }

}
