using System;
using Autodesk.Revit.UI;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// Quantities of all model instances per category, family and type, and whether the library
    /// offers each family. Placeholder until the analyse-quantities job lands.
    /// </summary>
    public class AnalyzeQuantities
    {
        public AnalyzeQuantities(UIApplication uiApp, string transactionName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads which family files the library folder offers.
        /// </summary>
        public void CheckLegendElements(string libraryLocation)
        {
            throw new NotSupportedException();
        }

        public Result InformationDetailing()
        {
            throw new NotSupportedException();
        }
    }
}
