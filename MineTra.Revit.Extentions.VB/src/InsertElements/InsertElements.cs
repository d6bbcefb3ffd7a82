using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using MineTra.ElementExtentions;
using MineTra.ElementExtentions.StorageClasses;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions.BIDGUI.Forms;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Utilities;
using Placement = MineTra.Revit.Extentions.Forms.SelectedElementsInfo;

namespace MineTra.Revit.Extentions.VB.InsertElements
{
    /// <summary>
    /// Opens the insert dialog (FormElementsBidInsert) for the selected rows' elements: a family
    /// type placed at each of them with the chosen columns' values copied.
    /// </summary>
    public class InsertElements
    {
        private readonly UIApplication _uiApp;
        private readonly string _title;
        private readonly string _libraryLocation;

        public bool Modless { get; set; }
        public bool LeaveSelectedComponents { get; set; }
        public bool HideRelatedElementsTab { get; set; }
        public List<ElementInfoCS> SelectedElementsInfo { get; set; }
        public List<ParameterInfo> ParameterInfoList { get; set; }
        public List<string> SelectedColumnsNames { get; set; }
        public MODIFY2_TEST FormFrom { get; set; }
        public FormBidData FormFromBidData { get; set; }

        /// <summary>
        /// The pairs of each row's element and the instance inserted for it.
        /// </summary>
        public InsertedElementData InsertedElementData { get; } = new InsertedElementData();

        public InsertElements(UIApplication uiApp, string title, string libraryLocation)
        {
            _uiApp = uiApp;
            _title = title;
            _libraryLocation = libraryLocation;
        }

        /// <summary>
        /// Shows the dialog (modeless when Modless); closeAfterInsert false keeps it open for
        /// another insert.
        /// </summary>
        public void ElementParametersInsert(bool closeAfterInsert = true)
        {
            var form = new FormElementsBidInsert(this, _title, closeAfterInsert);
            if (Modless)
            {
                form.Show();
            }
            else
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The choices: each family type loaded in the document ("Family : Type"), then each family
        /// file (*.rfa) of the library folder whose family is not loaded (its path).
        /// </summary>
        public List<KeyValuePair<string, object>> GetChoices()
        {
            var doc = _uiApp.ActiveUIDocument.Document;
            var symbols = new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();
            var choices = symbols.Select(x => new KeyValuePair<string, object>(x.FamilyName + " : " + x.Name, x)).OrderBy(x => x.Key).ToList();
            choices.AddRange(LibraryUtilities.GetFamilyFiles(_libraryLocation)
                .Where(x => !symbols.Any(s => s.FamilyName == Path.GetFileNameWithoutExtension(x)))
                .Select(x => new KeyValuePair<string, object>(Path.GetFileName(x), x)));
            return choices;
        }

        /// <summary>
        /// In one transaction: loads the chosen family file (its first type) or takes the chosen
        /// type, places one instance at each selected element that has a location point or curve,
        /// copies the selected columns' values and records the pairs; then selects the new
        /// instances (LeaveSelectedComponents) and shows them in the calling dashboard's grid, or
        /// those of its categories in the calling modify window.
        /// </summary>
        public void Insert(object choice)
        {
            var doc = _uiApp.ActiveUIDocument.Document;
            var inserted = new List<Element>();
            using (var transaction = new Transaction(doc, _title))
            {
                transaction.Start();
                var symbol = choice as FamilySymbol ?? LoadSymbol(doc, (string)choice);
                symbol.Activate();
                foreach (var info in SelectedElementsInfo.Where(x => x.Element.Location is LocationPoint || x.Element.Location is LocationCurve))
                {
                    var instance = Place(doc, symbol, GetPlacement(info.Element));
                    CopyValues(info, instance);
                    InsertedElementData.AddItem(info.Element, instance);
                    inserted.Add(instance);
                }
                transaction.Commit();
            }
            if (LeaveSelectedComponents)
            {
                SelectionUtils.SelectElements(_uiApp.ActiveUIDocument, inserted, true);
            }
            FormFromBidData?.BidData.AddElements(inserted);
            FormFrom?.ElementBrowser.bidBrowser.AddElements(inserted.Where(x => FormFrom.ElementBrowser.SelectedCategories.Any(c => c.Id == x.Category.Id)));
        }

        private static FamilySymbol LoadSymbol(Document doc, string path)
        {
            doc.LoadFamily(path, out Family family);
            return (FamilySymbol)doc.GetElement(family.GetFamilySymbolIds().First());
        }

        /// <summary>
        /// Where an element is: its point (or its curve's middle), host, orientations and rotation.
        /// </summary>
        private static Placement GetPlacement(Element element)
        {
            var instance = element as FamilyInstance;
            var point = element.Location as LocationPoint;
            var curve = (element.Location as LocationCurve)?.Curve;
            var insertionPoint = point?.Point ?? (curve.GetEndPoint(0) + curve.GetEndPoint(1)) / 2;
            return new Placement(element.Id, insertionPoint, instance?.Host, instance?.FacingOrientation, point?.Rotation ?? 0, instance?.HandOrientation);
        }

        private static FamilyInstance Place(Document doc, FamilySymbol symbol, Placement placement)
        {
            var level = doc.GetElement(doc.GetElement(placement.Id).LevelId) as Level;
            var instance = placement.Host == null
                ? doc.Create.NewFamilyInstance(placement.InsertionPoint, symbol, level, StructuralType.NonStructural)
                : doc.Create.NewFamilyInstance(placement.InsertionPoint, symbol, placement.Host, level, StructuralType.NonStructural);
            ((LocationPoint)instance.Location).Rotate(Line.CreateBound(placement.InsertionPoint, placement.InsertionPoint + XYZ.BasisZ), placement.Rotation);
            return instance;
        }

        /// <summary>
        /// Copies the values of the selected columns' parameters to the instance's writable
        /// parameters of the same storage type.
        /// </summary>
        private void CopyValues(ElementInfoCS info, FamilyInstance instance)
        {
            foreach (var parameterInfo in ParameterInfoList.Where(x => SelectedColumnsNames.Contains(x.Name)))
            {
                var source = info.GetParameter(parameterInfo);
                var target = ElementInfoCS.FindParameter(instance, parameterInfo);
                if (source == null || target == null || target.IsReadOnly || !source.HasValue)
                {
                    continue;
                }
                switch (source.StorageType)
                {
                    case StorageType.String: target.Set(source.AsString()); break;
                    case StorageType.Integer: target.Set(source.AsInteger()); break;
                    case StorageType.Double: target.Set(source.AsDouble()); break;
                    case StorageType.ElementId: target.Set(source.AsElementId()); break;
                }
            }
        }
    }
}
