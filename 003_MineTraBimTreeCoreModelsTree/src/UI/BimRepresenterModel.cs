using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MineTra.BimTreeCore.Models.Tree;
using MineTra.BimTreeCore.Persistance;
using MineTra.Common.Excecutors.Interfaces;
using MineTra.Common.ObjSrvcExecutors;
using MineTra.ElementExtentions;
using Prism.Events;

namespace MineTra.BimTreeCore.UI.Model
{
    /// <summary>
    /// The tree window's model: the initial elements of the current categories grouped by category,
    /// family and type; checked nodes select their elements in Revit.
    /// </summary>
    public class BimRepresenterModel
    {
        private List<TreeNodeVM> _rootNodes;

        public BimRepresenterModel(DocumentContainer documentContainer, IActionExecutor executor, IEventAggregator eventAggregator, IBimTreeSettingRepositoryFactory settingRepositoryFactory)
        {
            DocumentContainer = documentContainer;
            Executor = executor;
            EventAggregator = eventAggregator;
            SettingRepositoryFactory = settingRepositoryFactory;
        }

        public DocumentContainer DocumentContainer { get; }
        public IActionExecutor Executor { get; }
        public IEventAggregator EventAggregator { get; }
        public IBimTreeSettingRepositoryFactory SettingRepositoryFactory { get; }

        public List<Category> AvailableCategories { get; set; }
        public List<Category> CurrentCategories { get; set; }
        public List<Element> InitialElements { get; set; }

        /// <summary>
        /// The window that shows this model.
        /// </summary>
        public object ParentView { get; set; }

        public List<TreeNodeVM> RootNodes => _rootNodes ??= BuildTree();

        /// <summary>
        /// One root per current category, then family, then type; the type nodes hold the elements.
        /// </summary>
        public List<TreeNodeVM> BuildTree()
        {
            var categoryIds = new HashSet<ElementId>((CurrentCategories ?? new List<Category>()).Select(x => x.Id));
            var infos = ElementInfoCS.GetElementInfos((InitialElements ?? new List<Element>())
                .Where(x => x.Category != null && categoryIds.Contains(x.Category.Id)));
            var roots = new List<TreeNodeVM>();
            foreach (var byCategory in infos.GroupBy(x => x.CategoryName))
            {
                var categoryNode = new TreeNodeVM(byCategory.Key);
                foreach (var byFamily in byCategory.GroupBy(x => x.FamilyName))
                {
                    var familyNode = categoryNode.AddChild(new TreeNodeVM(byFamily.Key));
                    foreach (var byType in byFamily.GroupBy(x => x.TypeName))
                    {
                        familyNode.AddChild(new TreeNodeVM(byType.Key)).Elements.AddRange(byType.Select(x => x.Element));
                    }
                }
                roots.Add(categoryNode);
            }
            return roots;
        }

        /// <summary>
        /// The elements of the checked nodes.
        /// </summary>
        public List<Element> GetCheckedElements()
        {
            return RootNodes.SelectMany(x => x.GetCheckedTreeNodes(true)).SelectMany(x => x.GetTreeNodes()).SelectMany(x => x.Elements).ToList();
        }

        /// <summary>
        /// Replaces the Revit selection with the elements of the checked nodes.
        /// </summary>
        public void SelectCheckedElements()
        {
            SelectionExecutor.SelectElements(Executor, GetCheckedElements());
        }
    }
}
