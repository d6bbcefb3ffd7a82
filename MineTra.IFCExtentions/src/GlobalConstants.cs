/*
 * Supplies the IFC export versions a caller can choose from, ordered alphabetically by their
 * localized display labels.
 */
using Ac.Mui;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace MineTra.IFCExtentions {
    /// <summary>
    /// Класс со сонстантами
    /// </summary>
    public class GlobalConstants {
        /// <summary>
        /// Each call rebuilds the list from the current localized labels. The labels serve as
        /// dictionary keys, so two versions whose labels translate to the same text make the
        /// initializer throw ArgumentException. Only the versions are returned, sorted by label
        /// text.
        /// </summary>
        public static List<IFCVersion> IFCVersions() => new Dictionary<string, IFCVersion>() {
                { Localization.GetString("labelIFCVersionDefault"), IFCVersion.Default }
                , {Localization.GetString("labelIFCVersionIFCBCA"), IFCVersion.IFCBCA }
                , {Localization.GetString("labelIFCVersionIFC2x2"), IFCVersion.IFC2x2 }
                , {Localization.GetString("labelIFCVersionIFC2x3"), IFCVersion.IFC2x3 }
                , {Localization.GetString("labelIFCVersionIFCCOBIE"), IFCVersion.IFCCOBIE }
                , {Localization.GetString("labelIFCVersionIFC2x3CV2"), IFCVersion.IFC2x3CV2 }
                , {Localization.GetString("labelIFCVersionIFC4"), IFCVersion.IFC4 }

            }.OrderBy(x => x.Key).ToDictionary(k => k.Key, v => v.Value).Values.ToList();
    }
}
