/*
 * Runs the BimTree commands inside Revit. StartProtected reads uiApp, action and TransactionName,
 * so they must be set before Start, which hands StartProtected to the licence validation.
 * StartProtected sets up analytics, culture and the modeless task executor, opens a transaction on
 * the active document and dispatches on action to one command method. The transaction is committed
 * only if Result is Succeeded and it is still started; otherwise it is rolled back. It is then
 * disposed, and progress, survey and analytics are finalized. AnalyzeParameters,
 * InsertElementsExternal, InitializeGA and DefaultInitialGrouping are static and use none of this
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MineTra.DataAnalytics.GoogleAnalytics;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;
using MineTra.Global;
using MineTra.IFCExtentions;
using MineTra.IFCExtentions.Forms;
using MineTra.Revit.Extentions;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls;
using MineTra.Revit.Extentions.BID;
using MineTra.Revit.Extentions.BID.AnalyzeQuantities;
using MineTra.Revit.Extentions.BIDGUI.Forms;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Revit.Extentions.VB;
using MineTra.Revit.Extentions.VB.InsertElements;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.BimTree.Controllers;
using MineTra.ProgressBar;
using MineTra.Survey.BusinessLogic;
using MineTra.Utilities;
using MineTra.Utilities.AppDomainUtils;
using Exception = System.Exception;
using TransactionStatus = Autodesk.Revit.DB.TransactionStatus;

namespace MineTra.BimTree;

internal class Core
{
    public List<ElementInfoCS> SelecteElementsInfo;
    public List<ParameterInfo> ParameterInfoList;
    public List<string> SelectedColumnsNames;
    public MODIFY2_TEST FormFrom;

    /// <summary>
    /// Set to Failed at the start of StartProtected and replaced by the chosen command's outcome;
    /// it decides whether the transaction commits.
    /// </summary>
    public Result Result;
    public string TransactionName;

    private Document _doc;
    private UIDocument _uidoc;

    /// <summary>
    /// Every command reaches the active document through this.
    /// </summary>
    public UIApplication uiApp;

    public string message;

    public ElementSet elements;

    /// <summary>
    /// Chooses both the command in the switch and which queue receives modeless tasks.
    /// </summary>
    public string action;
    public string actionParam;

    /// <summary>
    /// Created on each StartProtected run. AnalyseTotals and the IFC export roll it back
    /// themselves, so its status is checked before commit.
    /// </summary>
    private Transaction _transaction;

    private bool _enableMultipleCategories;

    /// <summary>
    /// Checks the legend elements and runs the information detailing analysis.
    /// </summary>
    /// <returns>The result of the data analysis.</returns>
    private Result AnalyseQuantities()
    {
        // The library location depends on the document's display unit system and the installed
        // library location. The checker inspects legend elements against it before
        // InformationDetailing gives the result.
        AnalyzeQuantities checker = new(uiApp, TransactionName);
        checker.CheckLegendElements(LibraryUtilities.GetLibraryLocation(_doc.DisplayUnitSystem, LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation)));
        return checker.InformationDetailing();
    }

    /// <summary>
    /// Performs the analysis of total values.
    /// </summary>
    /// <returns>The result of the analysis.</returns>
    private Result AnalyseTotals()
    {
        // Discards the transaction StartProtected opened, so its later status check neither
        // commits nor rolls back again.
        _transaction.RollBack();
        // This code delay is here because if not after the
        // "roll back" the enumeration of category does
        // not provide any element.
        System.Threading.Thread.Sleep(100);

        // With the transaction already rolled back, a Succeeded result here commits nothing.
        return AnalyzeParameters(uiApp, TransactionName);
    }

    /// <summary>
    /// Insert the selected elements.
    /// </summary>
    /// <param name="uiApp">The UIApp need to to the insertions</param>
    public static void InsertElementsExternal(List<ElementInfoCS> selecteElementsInfoIn, List<ParameterInfo> parameterInfoListIn, List<string> selectedColumnsNamesIn, MODIFY2_TEST formFromIn, UIApplication uiApp)
    {
        // Get an already open form if any
        // to avoid opening several of them at same time
        var fo = FormUtilities.GetFormOpen(nameof(FormElementsBidInsert));
        // Only brings the existing form forward; the passed lists are not applied to it.
        if (fo != null)
        {
            FormUtilities.ActivateForm(fo);
            return;
        }

        string libraryLocation = LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation));

        // Opens the insert form modeless with the caller's element, parameter and column lists,
        // hiding the related elements tab and keeping the selected components.
        new InsertElements(uiApp, Ac.Mui.Localization.GetString("CommandInsertElements"), libraryLocation)
        {
            Modless = true,
            LeaveSelectedComponents = true,
            SelectedElementsInfo = selecteElementsInfoIn,
            HideRelatedElementsTab = true,
            ParameterInfoList = parameterInfoListIn,
            SelectedColumnsNames = selectedColumnsNamesIn,
            FormFrom = formFromIn
        }.ElementParametersInsert();
    }

    /// <summary>
    /// Attached in CommandModifyElementsManyModless, so closing the modify form also closes any
    /// open insert form.
    /// </summary>
    private void modifyFormModless_FormClosing(object sender, FormClosingEventArgs e)
    {
        FormUtilities.CloseForm(nameof(FormElementsBidInsert));
    }

    /// <summary>
    /// Starts this task.
    /// </summary>
    public void Start()
    {
        Licensing.LicencingValidation.StartIfValid(StartProtected, Licensing.Licenses.CheckForBimTreeLicense);
    }

    /// <summary>
    /// Starts this task the protected version with the license validation.
    /// </summary>
    public void StartProtected()
    {
        // InitializeGA returns at once when a tracker already exists, so repeated runs keep the
        // first one.
        InitializeGA(uiApp);
        // The culture is reset before the language is read, with "en" as the fallback. English
        // decimal formatting is then applied on top.
        Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
        Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
        Ac.Mui.Utils.Culture.SetEnglishDecimalNumberFormat();

        // The two dashboard actions send modeless tasks to the BidDataShowManger queue; every
        // other action uses the Runner queue.
        if (action == "CommandManageBimDataModless" || action == "CommandModifyOnlySelected")
        {
            Common.Excecutors.AppDomainBasedStatic.TaskExecutor.SetModellesTaskExecutor(BidDataShowManger.EnqueueTask, "MineTra.Revit.Extentions.Modeless_Task_Executor");
        }
        else
        {
            Common.Excecutors.AppDomainBasedStatic.TaskExecutor.SetModellesTaskExecutor(Runner.EnqueueTask, "MineTra.Revit.Extentions.Modeless_Task_Executor");
        }

        ConfigAppDomain.InitAppDomain(Ac.Mui.Localization.Language, Properties.Resources.ApplicationData_ProductE1, Properties.Resources.ApplicationData_SubProductE1, Commands.cEHelp.GetHelpURL(), CurrentComponent.Component.DisplayName);
        ConfigAppDomain.SetComponentName(CurrentComponent.Component.DisplayName);

        Result = Result.Failed;

        // This return comes before the transaction exists, so nothing is rolled back or disposed.
        // The progress, survey and analytics steps at the end are skipped too.
        if (GlobalErrorHandler.HaveGlobalErrors())
        {
            return;
        }

        _doc = uiApp.ActiveUIDocument.Document;
        _uidoc = new UIDocument(_doc);
        _transaction = new Transaction(uiApp.ActiveUIDocument.Document);
        _transaction.Start(TransactionName);

        string libraryLocation = LibraryUtilities.GetLibraryLocation(_doc.DisplayUnitSystem, LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation));

        try
        {
            // An unmatched action runs nothing, so Result stays Failed and the transaction is
            // rolled back below.
            switch (action)
            {
                case "CommandManageBimDataModless":
                    // ejecutar una tarea de forma modeless
                    Ga4Helper.SendSuccessEventToGa("BimTreeCmd");
                    Result = CommandManageBimDataModless(libraryLocation, false);
                    break;
                case "CommandModifyElementsManyModless":
                    Ga4Helper.SendSuccessEventToGa("ModifyElementsManyModlessCmd");
                    Result = CommandModifyElementsManyModless(libraryLocation);
                    break;
                case "CommandModifyOnlySelected":
                    Ga4Helper.SendSuccessEventToGa("BimTreeForSelectedElementsCmd");
                    Result = CommandManageBimDataModless(libraryLocation, true);
                    break;
                case "CommandAnalyseQuantities":
                    Ga4Helper.SendSuccessEventToGa("AnalyseQuantitiesCmd");
                    Result = AnalyseQuantities();
                    break;
                case "CommandAnalyseTotals":
                    Ga4Helper.SendSuccessEventToGa("AnalyseTotalsCmd");
                    Result = AnalyseTotals();
                    break;
                case "CommandExportIFC":
                    // Rolled back before the export dialog opens, so the status check skips commit
                    // even though ExportIFC reports Succeeded.
                    _transaction.RollBack();
                    Ga4Helper.SendSuccessEventToGa("ExportIFCCmd");
                    Result = ExportIFC(libraryLocation);
                    break;
            }

            // Example: after AnalyseTotals the status is no longer Started, so this block is
            // skipped. For a modify command that returned Cancelled, the transaction is rolled
            // back here.
            if (_transaction.GetStatus() == TransactionStatus.Started)
            {
                if (Result == Result.Succeeded)
                {
                    _transaction.Commit();
                }
                else
                {
                    _transaction.RollBack();
                }
            }
        }
        catch (Exception ex)
        {
            // The command may already have ended the transaction, so rollback is only tried while
            // it is still started.
            if (_transaction.GetStatus() == TransactionStatus.Started)
            {
                _transaction.RollBack();
            }

            MessageBox.Show(ex.ToString(), ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        // Reached after success and after a handled exception alike, since the catch does not
        // rethrow.
        _transaction.Dispose();
        // Progress is hidden even if a command left it showing. The survey is then set up and the
        // queued analytics events are sent.
        Progress.HideCancelButton();
        Progress.Hide();
        SurveyHelper.InitializeSurvey();
        Ga4Helper.SendEvents();
    }

    /// <summary>
    /// Works on the current selection. If nothing is selected, it asks for categories and selects
    /// all their elements first. It returns Cancelled on cancel or on an empty choice; an
    /// exception is shown and returns Failed.
    /// </summary>
    public static Result AnalyzeParameters(UIApplication uiApp, string transactionName)
    {
        try
        {
            string firstCatgoryName = "";
            // A non-empty selection is used as it is, and no category prompt appears.
            var selectedCategories = SelectionUtils.GetSelectedCategories(uiApp.ActiveUIDocument);
            if (selectedCategories.Count == 0)
            {
                ModifyElementsCategories fselCategories = new(new DocumentContainer(uiApp))
                {
                    MultiSelect = true
                };

                var result = fselCategories.PromptSelectCategory();
                // The categories are read before checking whether the dialog was confirmed.
                selectedCategories = fselCategories.SelectedCategories;
                if (result)
                {
                    // The current selection is replaced by every element of each chosen category,
                    // and the analysis then works on that selection.
                    SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);

                    foreach (var selectedCategory in selectedCategories)
                    {
                        SelectionUtils.SelectElementsByCategory(uiApp.ActiveUIDocument, selectedCategory, false);
                    }
                }
                else
                {
                    return Result.Cancelled;
                }
            }

            // Catches a confirmed dialog with no category chosen.
            if (selectedCategories.Count == 0)
            {
                return Result.Cancelled;
            }

            AnalyseQuantities1 analisys = new()
            {
                selectedParametersFilePreffix = "spap_",
                groupingFilePreffix = "groupingap_",
            };

            BimTreeMenuControllerAnalyseTotals menuController = new();
            // Example: a single category named Walls gives spap_Walls.xml and
            // groupingap_spap_Walls.xml. Two or more categories share the fixed _Default files
            // below.
            if (selectedCategories.Count == 1)
            {
                firstCatgoryName = selectedCategories[0].Name;
                menuController.groupingFileName = analisys.groupingFilePreffix + analisys.selectedParametersFilePreffix + firstCatgoryName + ".xml";
                menuController.selectedParametersFileName = analisys.selectedParametersFilePreffix + firstCatgoryName + ".xml";
            }
            else
            {
                menuController.groupingFileName = "groupingap_spap__Default.xml";
                menuController.selectedParametersFileName = "spap__Default.xml";
            }

            analisys.FormController = menuController;
            MultiConfigurationController2 multiController = new("BID_APMC01");
            // The sort and filter settings live under a sub-key of the multi-configuration key.
            SortFilterController2 sortFilterController = new("BID_APMC01\\_SFS");
            multiController.SortFilterController = sortFilterController;
            analisys.FormMultiConfigurationController = multiController;
            analisys.Proceed(uiApp, transactionName);
            Progress.Hide();
            return Result.Succeeded;
        }
        catch (Exception ex)
        {
            // Any exception hides progress and is shown with the component name as title; the
            // method then falls through to Failed.
            Progress.Hide();
            MessageBox.Show(ex.ToString(), ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        return Result.Failed;
    }

    private Result CommandModifyElementsManyModless(string libraryPath, bool onlySelected = false)
    {
        // If the modify form is already open, it is brought forward and Cancelled is returned, so
        // StartProtected rolls back its transaction.
        var fo = FormUtilities.GetFormOpen(nameof(MODIFY2_TEST));
        if (fo != null)
        {
            FormUtilities.ActivateForm(fo);
            return Result.Cancelled;
        }

        ProgressUtilities.ShowProgressByMlCode("messageReadingProject", true, false);
        // Multi-category support follows ElementBrowserModify2.AllowMultiCategory, and schedule
        // columns are checked.
        Runner runner = new(uiApp, TransactionName)
        {
            enableMultipleCategories = ElementBrowserModify2.AllowMultiCategory,
            CheckForScheduleColumns = true
        };

        BimTreeMenuController menuController = new()
        {
            UseTransaction = true, 
            initSortMark = true
        };

        runner.HideProgress = false;

        // This result decides commit or rollback in StartProtected.
        Result result = runner.ModifyElementsModless(menuController, libraryPath, null, onlySelected);

        // The close handler is attached only when the runner created a form, so the insert form
        // closes with it.
        if (runner.modifyFormBimTreeModless != null) runner.modifyFormBimTreeModless.FormClosing += modifyFormModless_FormClosing;

        ProgressUtilities.Hide();
        return result;
    }

    public static void InitializeGA(UIApplication uiApp)
    {
        try
        {
            // Only the first call configures tracking; later calls return here.
            if (Ga4Helper.GetGa() != null)
            {
                return;
            }

            // The Revit login user id serves as the client id. The Revit version, installed
            // package name and package minor version are sent with it.
            var clientId = uiApp.Application.LoginUserId;
            var gA4StreamIdentifier = "YOUR_GA4_MEASUREMENT_ID";
            var gA4ApiSecret = "YOUR_GA4_API_SECRET";
            var revitVer = uiApp.Application.VersionNumber;
            var appVersion = CurrentPackage.InstalledPackage.Name;
            var associatedCompanyVersion = CurrentPackage.Package.VersionMinor.ToString();
            // Any exception in setup, including reading the package data, is swallowed, so
            // tracking problems do not stop the command.
            Ga4Helper.InitializeGA4Tracking(clientId, gA4StreamIdentifier, gA4ApiSecret, revitVer, appVersion, associatedCompanyVersion);
        }
        catch
        {
            // ignored
        }
    }

    private Result ExportIFC(string libraryLocation)
    {
        var wpfExportSettings = new WPFExportSettings
        {
            DocHolder = new DocumentContainer(uiApp),
            LibraryLocation = libraryLocation
        };
        // The dialog is modal and its outcome is ignored; Succeeded is returned in every case.
        wpfExportSettings.ShowDialog();
        return Result.Succeeded;
    }

    private Result CommandManageBimDataModless(string libraryLocation, bool onlySelected)
    {
        // Stays Cancelled when the form cannot be initialised.
        var result = Result.Cancelled;

        // With onlySelected and an empty selection, the user is told and the method returns before
        // any progress window appears.
        if (onlySelected && SelectionUtils.IsSelectionEmpy(uiApp))
        {
            MessageBoxUtilities.ShowMessage("messageSelectionIsEmpty", MessageBoxIcon.Information);
            return Result.Cancelled;
        }

        ProgressUtilities.ShowProgressByMlCode("messageReadingProject", true, false);
        // The dashboard starts grouped by Level, Family and Type.
        BidDataShowManger formBimTree = new(uiApp)
        {
            FormDefaultGrouping = DefaultInitialGrouping(),
            FormDialogType = FormDialogType.Dashboard,
            PredefinedCommandsController = new BimTreeCommandsController_Elements()
        };

        // The form is shown only if initialisation, over the project or only the selection,
        // returns true.
        if (formBimTree.InitBidDataForm(libraryLocation, onlySelected))
        {
            result = formBimTree.ShowBidData();
        }

        ProgressUtilities.Hide();
        return result;
    }

    /// <summary>
    /// Return a default grouping to not select levels paramers that are
    /// iusually empty.
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, List<string>> DefaultInitialGrouping()
    {
        // A new dictionary is built on each call, so callers may change it freely. It holds one
        // group, Common, with three parameters in order.
        Dictionary<string, List<string>> groupingParametersList = new()
        {
            {"Common", []}
        };

        groupingParametersList["Common"].Add("Level");
        groupingParametersList["Common"].Add("Family");
        groupingParametersList["Common"].Add("Type");
        return groupingParametersList;
    }
}
