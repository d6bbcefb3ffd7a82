using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.Revit.Extentions.Utilities;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// Quantities of all model instances per category, family and type, with their nesting level
    /// and whether the library offers each family, in the analysis window.
    /// </summary>
    public class AnalyzeQuantities
    {
        private readonly UIApplication _uiApp;
        private readonly string _title;

        public AnalyzeQuantities(UIApplication uiApp, string transactionName)
        {
            _uiApp = uiApp;
            _title = transactionName;
        }

        /// <summary>
        /// The names of the family files (*.rfa) in the library folder and its subfolders.
        /// </summary>
        public HashSet<string> LibraryFamilies { get; private set; } = new HashSet<string>();

        /// <summary>
        /// Reads which family files the library folder offers (none when it is missing).
        /// </summary>
        public void CheckLegendElements(string libraryLocation)
        {
            LibraryFamilies = new HashSet<string>(LibraryUtilities.GetFamilyFiles(libraryLocation).Select(Path.GetFileNameWithoutExtension), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Opens the analysis window over the model's instances; Cancelled when there are none.
        /// </summary>
        public Result InformationDetailing()
        {
            var instances = new FilteredElementCollector(_uiApp.ActiveUIDocument.Document).WhereElementIsNotElementType()
                .Where(x => x.Category?.CategoryType == CategoryType.Model && x.GetTypeId() != ElementId.InvalidElementId).ToList();
            if (instances.Count == 0)
            {
                return Result.Cancelled;
            }
            var names = new List<string> { "Category", "Family", "Type" };
            var browser = new ElementBrowserAQ1 { LibraryFamilies = LibraryFamilies, DefaultParameterNames = names, DefaultGroupingNames = names };
            FormAnalyseQuantities1.Open(_uiApp, instances, browser, null, null, _title);
            return Result.Succeeded;
        }
    }
}
