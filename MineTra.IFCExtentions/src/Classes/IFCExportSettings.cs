/*
 * Holds the user's IFC export options, raises change notifications so a WPF view can bind to them,
 * and stores them as XML in the application-data folder. OpenConfig loads the options and
 * SaveConfig writes them back. The Browse and BrowseFolder commands let the user pick a mapping
 * file or an output folder. ExportDocToIfc then builds an IFCExportOptions from these values and
 * exports the host document. When ExportLinked is set, it also exports each linked model by
 * opening it in turn, using a helper .rvt file so that no document is active when it gets closed.
 */
using MineTra.Utilities;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions.Utilities;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using MineTra.Wpf.Extensions.Base;
using System.Windows.Forms;
using Ac.Mui;
using MineTra.Revit.Extentions;
using MessageBox = System.Windows.MessageBox;
using AppDomainUtils = MineTra.Utilities.AppDomainUtils;
using Localization = Ac.Mui.Localization;

namespace MineTra.IFCExtentions.Classes
{
    /// <summary>
    /// Each public read/write property is part of the saved XML, and each setter raises
    /// PropertyChanged with a hand-written name string, so renaming a property means updating that
    /// string as well.
    /// </summary>
    public class IFCExportSettings : INotifyPropertyChanged
    {
        #region Private fields
        /// <summary>
        /// Chooses the route in ExportFileToIfc: when true, files go to IfcSaveFolder; when false,
        /// the document's own export extension is used.
        /// </summary>
        private bool _saveToDefaultLocation;
        private string _ifcSaveFolder = string.Empty;
        private string _familyMappingFile;
        private IfcVersionWrap _ifcVersion = IfcVersionWrap.IFC2x3;
        /// <summary>
        /// Linked models are exported by default unless a saved config turns this off.
        /// </summary>
        private bool _exportLinked = true;
        private bool _currentViewOnly;
        private int _filterViewId = -1;
        private bool _exportBaseQuantities;
        private IfcSpaceBoundaryLevel _ifcSpaceBoundaryLevel = IfcSpaceBoundaryLevel.Leve1;
        private bool _wallAndColumnSplitting;
        [XmlIgnore]
        private static string ConfigFileName = "IFCExporterSettings.xml";
        #endregion

        #region Public n Custom
        public bool SaveToDefaultLocation
        {
            get => _saveToDefaultLocation;
            set
            {
                _saveToDefaultLocation = value;
                OnPropertyChanged("SaveToDefaultLocation");
            }
        }
        public string IfcSaveFolder
        {
            get => _ifcSaveFolder;
            set
            {
                _ifcSaveFolder = value;
                OnPropertyChanged("IfcSaveFolder");
            }
        }
        public string FamilyMappingFile
        {
            get => _familyMappingFile;
            set
            {
                _familyMappingFile = value;
                OnPropertyChanged("FamilyMappingFile");
            }
        }
        public IfcVersionWrap IfcVersion
        {
            get => _ifcVersion;
            set
            {
                _ifcVersion = value;
                OnPropertyChanged("IfcVersion");
            }
        }
        public bool ExportLinked
        {
            get => _exportLinked;
            set
            {
                _exportLinked = value;
                OnPropertyChanged("ExportLinked");
            }
        }
        public bool CurrentViewOnly
        {
            get => _currentViewOnly;
            set
            {
                _currentViewOnly = value;
                OnPropertyChanged("CurrentViewOnly");
            }
        }
        public int FilterViewId
        {
            get => _filterViewId;
            set
            {
                _filterViewId = value;
                OnPropertyChanged("FilterViewId");
            }
        }
        public bool ExportBaseQuantities
        {
            get => _exportBaseQuantities;
            set
            {
                _exportBaseQuantities = value;
                OnPropertyChanged("ExportBaseQuantities");
            }
        }
        public IfcSpaceBoundaryLevel IFCSpaceBoundaryLevel
        {
            get => _ifcSpaceBoundaryLevel;
            set
            {
                _ifcSpaceBoundaryLevel = value;
                OnPropertyChanged("IFCSpaceBoundaryLevel");
            }
        }
        public bool WallAndColumnSplitting
        {
            get => _wallAndColumnSplitting;
            set
            {
                _wallAndColumnSplitting = value;
                OnPropertyChanged("WallAndColumnSplitting");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber that detaches between the
            // null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public IFCExportSettings() { }

        /// <summary>
        /// A missing or empty result is replaced by a default instance. If DeserializeXml throws,
        /// the exception is swallowed and null is returned, so callers must handle null.
        /// </summary>
        public static IFCExportSettings OpenConfig()
        {
            IFCExportSettings deserialized = null;
            try
            {
                deserialized = AppDomainUtils.ApplicationData.DeserializeXml(typeof(IFCExportSettings), ConfigFileName) as IFCExportSettings;
                if (deserialized == null)
                {
                    deserialized = new IFCExportSettings();
                }
            }
            catch { }
            return deserialized;
        }

        public void SaveConfig()
        {
            try
            {
                // Serializes the public properties; commands are excluded by XmlIgnore. Any I/O or
                // serialization failure is swallowed, so a failed save goes unreported.
                AppDomainUtils.ApplicationData.SerializeXml(this, ConfigFileName);
            }
            catch { }
        }

        /// <summary>
        /// XmlSerializer cannot serialize an interface-typed member, so the command needs
        /// XmlIgnore. It is created on first read and reused afterwards.
        /// </summary>
        [XmlIgnore]
        public ICommand Browse
        {
            get
            {
                if (_browse == null)
                {
                    _browse = new RelayCommandWithRS(param => BrowseForFamilyMappingFile());
                }
                return _browse;
            }
            set => _browse = value;
        }

        [XmlIgnore]
        public ICommand BrowseFolder
        {
            get
            {
                if (_browseFolder == null)
                {
                    _browseFolder = new RelayCommandWithRS(param => BrowseForFolder());
                }
                return _browseFolder;
            }
            set => _browseFolder = value;
        }

        private void BrowseForFolder()
        {
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                // The folder is kept only when the user confirms and the path exists. On cancel or
                // an empty selection, the previous IfcSaveFolder stays unchanged.
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK
                     && !string.IsNullOrEmpty(folderBrowserDialog.SelectedPath)
                     && Directory.Exists(folderBrowserDialog.SelectedPath))
                {
                    IfcSaveFolder = folderBrowserDialog.SelectedPath;
                }
            }
            catch { }
        }

        public void BrowseForFamilyMappingFile()
        {
            try
            {
                // The current mapping file is passed as the starting value. The result is kept
                // only if the file exists, so cancelling or picking a missing path leaves the
                // setting as it was.
                string filePath = Revit.Extentions.Utilities.BrowseUtilities.BrowseForFilePath(FamilyMappingFile, "TXT files (*.txt)|*.txt", false, true, "");
                if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {
                    FamilyMappingFile = filePath;
                }
            }
            catch { }
        }

        [XmlIgnore]
        private ICommand _browse;
        [XmlIgnore]
        private ICommand _browseFolder;

        #endregion

        #region Export to IFC
        public void ExportDocToIfc(DocumentContainer docHolder, string libraryLocation)
        {
            try
            {
                IFCExportOptions ieo = new IFCExportOptions();
                ieo.ExportBaseQuantities = ExportBaseQuantities;
                // A saved mapping path that no longer exists on disk is ignored, and the option is
                // left untouched rather than failing the export.
                if (!string.IsNullOrWhiteSpace(FamilyMappingFile) && File.Exists(FamilyMappingFile))
                {
                    ieo.FamilyMappingFile = FamilyMappingFile;
                }
                ieo.FileVersion = IfcVersion;
                // The enum's numeric value is passed straight through, so its underlying values
                // must match what SpaceBoundaryLevel accepts.
                ieo.SpaceBoundaryLevel = (int)IFCSpaceBoundaryLevel;
                ieo.WallAndColumnSplitting = WallAndColumnSplitting;
                if (CurrentViewOnly)
                {
                    // The filter comes from the active view at export time, not from the stored
                    // FilterViewId property.
                    ieo.FilterViewId = docHolder.ActiveUiDocument.ActiveView.Id;
                }
                ProgressUtilities.ShowProgress(Localization.GetString("CommandExportIFC"), true);
                ProgressUtilities.SetComment(string.Format(Localization.GetString("messageExportingDocument"),
                    Path.GetFileName(docHolder.CurrentProjectDocument.PathName)));
                docHolder.StartTransaction(Localization.GetString("CommandExportIFC"));
                // The outcome is only shown in the progress comment. A failed host export does not
                // stop the linked-model export below.
                if (ExportFileToIfc(docHolder, ieo))
                {
                    ProgressUtilities.SetComment(Localization.GetString("messageSuccessfullyExported"));
                }
                else
                {
                    ProgressUtilities.SetComment(Localization.GetString("messageFailedToExport"));
                }
                docHolder.CommitTransaction();
                if (ExportLinked)
                {
                    IList<Document> linkedDocuments = DocumentUtils.GetLinkedDocuments(docHolder.CurrentProjectDocument);
                    if (linkedDocuments != null && linkedDocuments.Count > 0)
                    {
                        // The helper lives in application data. On the first run, or after the
                        // file was deleted at the end of a previous run, it is copied from
                        // libraryLocation.
                        string tmpFilePath = AppDomainUtils.ApplicationData.GetFilePath("IfcExportHelpTmpFile.rvt");
                        if (!File.Exists(tmpFilePath))
                        {
                            string helpTmpDocPath = Path.Combine(libraryLocation, "IfcExportHelpTmpFile.rvt");
                            if (File.Exists(helpTmpDocPath))
                            {
                                InputOutputUtilities.CopyFile(helpTmpDocPath, tmpFilePath);
                            }
                            else
                            {
                                MessageBox.Show(string.Format(Localization.GetString("messageTmpFileNotFound"), helpTmpDocPath),
                                    Localization.GetString("CommandExportIFC"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                ProgressUtilities.Hide();
                                // Returning early skips the final Hide call, so the progress
                                // window is hidden here; the host export has already been
                                // committed.
                                return;
                            }
                        }
                        // Checked again because the copy above may have failed without throwing.
                        if (!File.Exists(tmpFilePath))
                        {
                            MessageBox.Show(string.Format(Localization.GetString("messageTmpFileNotFound"), tmpFilePath),
                                    Localization.GetString("CommandExportIFC"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            ProgressUtilities.Hide();
                            return;
                        }
                        Document currentDoc = docHolder.CurrentProjectDocument;
                        // The path is captured while the host is open, because the host is closed
                        // below and later reopened from this path.
                        string currentDocPath = docHolder.CurrentProjectDocument.PathName;
                        Document tmpDocument = docHolder.ActiveUiDocument.Application.OpenAndActivateDocument(tmpFilePath).Document;
                        // Only links with a non-empty path that exists on disk are exported; any
                        // others are skipped without a message.
                        List<string> documentSources = linkedDocuments.Where(dc =>
                        !string.IsNullOrEmpty(dc.PathName) && File.Exists(dc.PathName)).Select(dc => dc.PathName).ToList();
                        // Closed with saving, so unsaved host changes are kept. The host is
                        // reopened later from currentDocPath.
                        currentDoc.Close(true);
                        foreach (string docPath in documentSources)
                        {
                            ProgressUtilities.SetComment(string.Format(Localization.GetString("messageExportingDocument"), Path.GetFileName(docPath)));
                            // Each link is activated before the previous document is closed,
                            // because the active document cannot be closed. With links A and B:
                            // open A, close the helper; open B, close A. After the loop,
                            // tmpDocument holds B.
                            UIDocument openedUIDoc = docHolder.ActiveUiDocument.Application.OpenAndActivateDocument(docPath);
                            tmpDocument.Close(false);
                            tmpDocument = null;
                            tmpDocument = openedUIDoc.Document;
                            // ExportFileToIfc reads docHolder.CurrentProjectDocument, so this step
                            // depends on it referring to the link that was just activated.
                            docHolder.StartTransaction(Localization.GetString("CommandExportIFC"));
                            if (CurrentViewOnly)
                            {
                                // The same options object is reused for every document, so the
                                // filter is reset for each link. A link without a usable active
                                // view gets InvalidElementId instead of aborting the loop.
                                try
                                {
                                    ieo.FilterViewId = docHolder.ActiveUiDocument.ActiveView.Id;
                                }
                                catch
                                {
                                    ieo.FilterViewId = ElementId.InvalidElementId;
                                }
                            }
                            if (ExportFileToIfc(docHolder, ieo))
                            {
                                ProgressUtilities.SetComment(Localization.GetString("messageSuccessfullyExported"));
                            }
                            else
                            {
                                ProgressUtilities.SetComment(Localization.GetString("messageFailedToExport"));
                            }
                            docHolder.CommitTransaction();
                        }
                        // The helper is reopened so that the last linked model, if any, is no
                        // longer active and can be closed without saving, then the host is reopened
                        // so that the helper can be closed and its file deleted.
                        UIDocument openedTmpUIDoc = docHolder.ActiveUiDocument.Application.OpenAndActivateDocument(tmpFilePath);
                        // With no exported links, tmpDocument is still the helper that was opened
                        // above and is now active again, so it must not be closed here. Otherwise
                        // it is the last link, which is closed without saving.
                        if (documentSources.Count > 0)
                            tmpDocument.Close(false);
                        tmpDocument = openedTmpUIDoc.Document;
                        // The host is activated first so the helper is no longer active and can be
                        // closed. Its file is then deleted, so the next run copies a fresh helper
                        // from the library.
                        docHolder.ActiveUiDocument.Application.OpenAndActivateDocument(currentDocPath);
                        tmpDocument.Close();
                        InputOutputUtilities.DeleteFile(tmpFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // The docHolder transaction is committed and the progress window hidden before the
                // error text, taken from ex.Message, is shown.
                docHolder.CommitTransaction();
                ProgressUtilities.Hide();
                MessageBox.Show(string.Format(Localization.GetString("messageUnexpectedError"), ex.Message), Localization.GetString("CommandExportIFC"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Reached after a normal run and after the catch block; the early returns above hide
            // the progress window themselves.
            ProgressUtilities.Hide();
        }

        /// <summary>
        /// Returns the export result instead of throwing on failure, so ExportDocToIfc can report
        /// it and carry on with the next document.
        /// </summary>
        private bool ExportFileToIfc(DocumentContainer docHolder, IFCExportOptions exportOptions)
        {
            if (!SaveToDefaultLocation)
            {
                return docHolder.CurrentProjectDocument.ExportIfcToSamFolderAsDocument(exportOptions);
            }
            else
            {
                // The output name is taken from the document path without its extension, for
                // example "Models\\Site.rvt" gives "Site", and the file is written into
                // IfcSaveFolder.
                string fileName = Path.GetFileNameWithoutExtension(docHolder.CurrentProjectDocument.PathName);
                return docHolder.CurrentProjectDocument.ExportIfc(exportOptions, IfcSaveFolder, fileName);
            }
        }
        #endregion
    }
}
