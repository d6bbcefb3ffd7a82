using System.IO;
using Autodesk.Revit.DB;

namespace MineTra.IFCExtentions {
    /// <summary>
    /// Class with extension mod for export
    /// </summary>
    public static class ExportExtention {
        /// <summary>
        /// Modified function for IFC export
        /// </summary>
        /// <param name="document">Autodesk.Revit.DB.Document</param>
        /// <param name="options">Autodesk.Revit.DB.IFCExportOptions</param>
        /// <param name="exportFolder">Export folder</param>
        /// <param name="exportName">Export file name</param>
        /// <returns>Export status(true\false)</returns>
        public static bool ExportIfc(this Autodesk.Revit.DB.Document document, IFCExportOptions options, string exportFolder = "", string exportName = "") {
            try {
                // All four inputs must be present; a blank folder or name or a null document or
                // options returns false without calling Export.
                if(!string.IsNullOrWhiteSpace(exportFolder) &&
                    !string.IsNullOrWhiteSpace(exportName) &&
                    options != null && document != null) {
                    // The Revit result is returned as is. Any exception from the export is caught
                    // below and also reported as false, so callers cannot tell a failure from bad
                    // input.
                    return document.Export(exportFolder, exportName, options);
                }

            }
            catch {
                return false;
            }
            return false;
        }
        /// <summary>
        /// Export IFC with project file folder as export folder and project file name as export file name
        /// </summary>
        /// <param name="document">Autodesk.Revit.DB.Document</param>
        /// <param name="options">Autodesk.Revit.DB.IFCExportOptions</param>
        /// <returns>Export status(true\false)</returns>
        public static bool ExportIfcToSamFolderAsDocument(this Autodesk.Revit.DB.Document document, IFCExportOptions options) {
            try {
                // A document that was never saved has an empty PathName and no folder to export
                // beside, so it returns false.
                if(document != null && !string.IsNullOrWhiteSpace(document.PathName)) {
                    var exportFolder = Path.GetDirectoryName(document.PathName);
                    // The extension is dropped, so "Project.rvt" gives the export name "Project".
                    var exportFileName = Path.GetFileNameWithoutExtension(document.PathName);
                    return ExportIfc(document, options, exportFolder, exportFileName);
                }      
                
            }
            catch {
                return false;
            }
            return false;
        }       
    }

}
