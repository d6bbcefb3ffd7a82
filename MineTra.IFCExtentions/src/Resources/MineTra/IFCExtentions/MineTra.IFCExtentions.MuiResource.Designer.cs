namespace MineTra.IFCExtentions.Resources.MineTra.IFCExtentions {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ресурсов ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Ac_IFCExtentions_MuiResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Ac_IFCExtentions_MuiResource() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MineTra.IFCExtentions.Resources.MineTra.IFCExtentions.MineTra.IFCExtentions.MuiRes" +
                            "ource", typeof(Ac_IFCExtentions_MuiResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Browse....
        /// </summary>
        internal static string buttonBrowse {
            get {
                return ResourceManager.GetString("buttonBrowse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Cancel.
        /// </summary>
        internal static string buttonCancel {
            get {
                return ResourceManager.GetString("buttonCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  OK.
        /// </summary>
        internal static string buttonOK {
            get {
                return ResourceManager.GetString("buttonOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экспортировать IFC.
        /// </summary>
        internal static string CommandExportIFC {
            get {
                return ResourceManager.GetString("CommandExportIFC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Export family mapping file.
        /// </summary>
        internal static string groupBoxExportFamilyMappingFile {
            get {
                return ResourceManager.GetString("groupBoxExportFamilyMappingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Export Options.
        /// </summary>
        internal static string groupBoxExportOptions {
            get {
                return ResourceManager.GetString("groupBoxExportOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  IFC File Save Options.
        /// </summary>
        internal static string groupBoxIfcFileSaveOptions {
            get {
                return ResourceManager.GetString("groupBoxIfcFileSaveOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Directory.
        /// </summary>
        internal static string labelDirectory {
            get {
                return ResourceManager.GetString("labelDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экпортировать связные файлы как связные файлы.
        /// </summary>
        internal static string labelExportLinkedFiles {
            get {
                return ResourceManager.GetString("labelExportLinkedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  File.
        /// </summary>
        internal static string labelFile {
            get {
                return ResourceManager.GetString("labelFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Default IFC 4 Reference View.
        /// </summary>
        internal static string labelIFCVersionDefault {
            get {
                return ResourceManager.GetString("labelIFCVersionDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IFC 2x2.
        /// </summary>
        internal static string labelIFCVersionIFC2x2 {
            get {
                return ResourceManager.GetString("labelIFCVersionIFC2x2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IFC 2x3.
        /// </summary>
        internal static string labelIFCVersionIFC2x3 {
            get {
                return ResourceManager.GetString("labelIFCVersionIFC2x3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IFC 2x3 Coordination View 2.0.
        /// </summary>
        internal static string labelIFCVersionIFC2x3CV2 {
            get {
                return ResourceManager.GetString("labelIFCVersionIFC2x3CV2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IFC 4 Reference View.
        /// </summary>
        internal static string labelIFCVersionIFC4 {
            get {
                return ResourceManager.GetString("labelIFCVersionIFC4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IFC Building Coordination Authority.
        /// </summary>
        internal static string labelIFCVersionIFCBCA {
            get {
                return ResourceManager.GetString("labelIFCVersionIFCBCA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IFCCOBie2.4DesignDevelopment.
        /// </summary>
        internal static string labelIFCVersionIFCCOBIE {
            get {
                return ResourceManager.GetString("labelIFCVersionIFCCOBIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Space boundary level.
        /// </summary>
        internal static string labelSpaceBoundaryLevel {
            get {
                return ResourceManager.GetString("labelSpaceBoundaryLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  1st.
        /// </summary>
        internal static string labelSpaceBoundaryLevelLeve1 {
            get {
                return ResourceManager.GetString("labelSpaceBoundaryLevelLeve1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  2nd.
        /// </summary>
        internal static string labelSpaceBoundaryLevelLeve2 {
            get {
                return ResourceManager.GetString("labelSpaceBoundaryLevelLeve2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  None.
        /// </summary>
        internal static string labelSpaceBoundaryLevelNone {
            get {
                return ResourceManager.GetString("labelSpaceBoundaryLevelNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Exporting documents, please wait....
        /// </summary>
        internal static string messageExportingDocument {
            get {
                return ResourceManager.GetString("messageExportingDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Failed to export to related ifc files.
        /// </summary>
        internal static string messageFailedToExport {
            get {
                return ResourceManager.GetString("messageFailedToExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пожалуйста определите каталог для выгрузки .
        /// </summary>
        internal static string messagePleaseDefineSaveDirectory {
            get {
                return ResourceManager.GetString("messagePleaseDefineSaveDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Please save current project file in revit project folder and call function again.
        /// </summary>
        internal static string messagePleaseSaveCurrentProjectFileAndCallFunctionAgain {
            get {
                return ResourceManager.GetString("messagePleaseSaveCurrentProjectFileAndCallFunctionAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Export is successfully completed.
        /// </summary>
        internal static string messageSuccessfullyExported {
            get {
                return ResourceManager.GetString("messageSuccessfullyExported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  File for check is not found.
        /// </summary>
        internal static string messageTmpFileNotFound {
            get {
                return ResourceManager.GetString("messageTmpFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Unexpected error.
        /// </summary>
        internal static string messageUnexpectedError {
            get {
                return ResourceManager.GetString("messageUnexpectedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экпортировать в точно такой же каталог как файл проекта Revit.
        /// </summary>
        internal static string radioButtomDefault {
            get {
                return ResourceManager.GetString("radioButtomDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Same as project.
        /// </summary>
        internal static string radioButtomSameAsProject {
            get {
                return ResourceManager.GetString("radioButtomSameAsProject", resourceCulture);
            }
        }
    }
}
