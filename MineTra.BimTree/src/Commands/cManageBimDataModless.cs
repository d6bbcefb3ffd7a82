/*
 * Opens the BIM tree management window as one modeless instance per session. Start(UIApplication)
 * stores the application and runs CoreNew with this command, returning CoreNew's result. The
 * parameterless Start either brings an already open window forward or builds a new one. To build
 * it, it takes the initial elements and categories, wires a model with an action executor, an
 * event aggregator and a settings repository factory, and shows the window with Revit as owner.
 * The static window field is the shared state: it is cleared when the window closes or when setup
 * throws, so a later call can open a fresh window.
 */
using Autodesk.Revit.Attributes;

namespace MineTra.BimTree.Commands
{
    using System;
    using System.Linq;
    using System.Windows;
    using MineTra.BimCore.Data;
    using MineTra.BimTreeCore.Persistance;
    using MineTra.BimTreeCore.Services.ElementsFilters;
    using MineTra.BimTreeCore.Services.InitialElementsAndCategoryProviders;
    using ModalContentPresenter;
    using MineTra.Common.Command;
    using ElementExtentions;
    using Ac.AppApi.Controllers.Interfaces;
    using MineTra.BimTreeCore.Models;
    using MineTra.BimTreeCore.UI.Model;
    using MineTra.Common.Excecutors.Implementations;
    using MineTra.Common.Excecutors.Interfaces;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Prism.Events;
    using MineTra.Common.UI;
    using MineTra.BimTree.Commands;
    using MineTra.LoggingUtility.ExceptionHandlingForms;

    [Transaction(TransactionMode.Manual)]
    public class cManageBimDataModless : ICommandStart, IExternalCommand, ISmartRevitAppWithResult
    {
        /// <summary>
        /// The single open window, or null when none is open; static so that every invocation of
        /// the command sees the same instance.
        /// </summary>
        private static BimRepresenterMainView _win;
        public UIApplication UiApp { get; set; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return this.Start(commandData.Application);
        }

        /// <summary>
        /// The application must be stored before CoreNew runs, because the parameterless Start
        /// reads UiApp rather than taking it as an argument.
        /// </summary>
        public Result Start(UIApplication UiApp)
        {
            this.UiApp = UiApp;
            var core = new CoreNew();
            core.Start(this);
            return core.Result;
        }


        public Result Start()
        {
            try
            {
                // A repeated invocation while the window is open creates nothing new and returns
                // Succeeded after bringing the existing window into view.
                if (_win != null)
                {
                    _win.BringIntoView();
                    return Result.Succeeded;
                }
                var hack = new ModalContentPresenterHack();

                var docContainer = new DocumentContainer(UiApp, false, true);
                var initialElementsAndCategory = new FromSelectionOrPromptToSelectWithGrouping().Provide(docContainer);
                // A null provider result, or a category list with zero entries, cancels the
                // command. A null Categories makes the comparison null == 0, which is false, so
                // that case continues.
                if (initialElementsAndCategory == null || initialElementsAndCategory.Categories?.Count() == 0)
                    return Result.Cancelled;

                var executor = new ActionExecutor(UiApp);
                // One aggregator per window; the same instance goes to the settings repository
                // factory and to the model.
                IEventAggregator eventAggregator = new EventAggregator();
                IBimTreeSettingRepositoryFactory bimTreeSettingRepositoryFactory = new BimTreeSettingRepositoryFactory(eventAggregator);

                var bimRepresenterModel = new BimRepresenterModel(docContainer, 
                    executor, eventAggregator, bimTreeSettingRepositoryFactory)
                {
                    AvailableCategories = initialElementsAndCategory?.AvailableCategories,
                    CurrentCategories = initialElementsAndCategory?.Categories?.ToList(),
                    InitialElements = initialElementsAndCategory?.Elements,
                };
                
                _win = new BimRepresenterMainView(bimRepresenterModel);
                // The back-reference can only be set after the view exists, and the view is built
                // from the model.
                bimRepresenterModel.ParentView = _win; 
                // Clearing the static field on close is what lets the next invocation open a new
                // window instead of bringing a closed one into view.
                _win.Closed += (sender, args) => { _win = null; };
                new ModlessWindowDocumentChangingHelper(_win, UiApp);

                
                WindowStateSettingsHelper.SetWindowStatePersister("BimTreeWindowSettings.xml", _win);
                WindowHelpCommand.SetWindowHelpCommand(_win, cEHelp.GetHelpURL());
                RevitOwnerWindowHandler.SetOwner(_win);

                // Show rather than ShowDialog: the command returns at once and the window stays
                // open alongside Revit.
                _win.Show();
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // A window that failed to open must not block the next run.
                _win = null;
                // After the error is shown, control falls through to return Failed.
                ExceptionHandler.Show(ex);
            }
            
            return Result.Failed;
        }
        /// <summary>
        /// Returns true for any application state and category set.
        /// </summary>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return true;
        }
    }
}
