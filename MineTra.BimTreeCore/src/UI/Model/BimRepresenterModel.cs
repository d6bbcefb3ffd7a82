using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// The tree window's model: the initial elements of the current categories grouped by the
    /// document's saved grouping (category, family, type by default); checked nodes select their
    /// elements in Revit.
    /// </summary>
    public class BimRepresenterModel : INotifyPropertyChanged
    {
        private static readonly Dictionary<string, Func<ElementInfoCS, string>> GroupingKeys = new Dictionary<string, Func<ElementInfoCS, string>>
        {
            ["Category"] = x => x.CategoryName,
            ["Family"] = x => x.FamilyName,
            ["Type"] = x => x.TypeName,
            ["Level"] = x => x.LevelName
        };

        private readonly BimTreeSettingRepository _settingRepository;
        private readonly BimTreeSettings _settings;
        private TreeNodeVM _root;

        public BimRepresenterModel(DocumentContainer documentContainer, IActionExecutor executor, IEventAggregator eventAggregator, IBimTreeSettingRepositoryFactory settingRepositoryFactory)
        {
            Executor = executor;
            _settingRepository = settingRepositoryFactory.Create(documentContainer.CurrentProjectDocument);
            _settings = _settingRepository.Load();
        }

        public IActionExecutor Executor { get; }

        public List<Category> AvailableCategories { get; set; }
        public List<Category> CurrentCategories { get; set; }
        public List<Element> InitialElements { get; set; }

        /// <summary>
        /// The window that shows this model.
        /// </summary>
        public object ParentView { get; set; }

        public string[] GroupingOptions { get; } = { "Category, Family, Type", "Category, Type", "Category, Level, Family, Type", "Level, Category, Family, Type" };

        /// <summary>
        /// The grouping levels, comma-separated; a new value is saved for the document and rebuilds
        /// the tree.
        /// </summary>
        public string Grouping
        {
            get => _settings.Grouping;
            set
            {
                _settings.Grouping = value;
                _settingRepository.Save(_settings);
                _root = null;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RootNodes)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<TreeNodeVM> RootNodes => Root.TreeNodes;

        private TreeNodeVM Root => _root ??= BuildTree();

        /// <summary>
        /// A root over one node per value of the first grouping level, nested by the next levels;
        /// the last level's nodes hold the elements.
        /// </summary>
        public TreeNodeVM BuildTree()
        {
            var categoryIds = new HashSet<ElementId>(CurrentCategories.Select(x => x.Id));
            var infos = ElementInfoCS.GetElementInfos(InitialElements.Where(x => x.Category != null && categoryIds.Contains(x.Category.Id)));
            var root = new TreeNodeVM("");
            AddNodes(root, infos, Grouping.Split(',').Select(x => GroupingKeys[x.Trim()]).ToList(), 0);
            return root;
        }

        private static void AddNodes(TreeNodeVM parent, IEnumerable<ElementInfoCS> infos, List<Func<ElementInfoCS, string>> keys, int level)
        {
            foreach (var group in infos.GroupBy(keys[level]))
            {
                var node = parent.AddChild(new TreeNodeVM(group.Key));
                if (level + 1 < keys.Count)
                {
                    AddNodes(node, group, keys, level + 1);
                }
                else
                {
                    node.Elements.AddRange(group.Select(x => x.Element));
                }
            }
        }

        /// <summary>
        /// The elements of the checked nodes.
        /// </summary>
        public List<Element> GetCheckedElements()
        {
            return Root.GetCheckedTreeNodes(true).SelectMany(x => x.GetTreeNodes()).SelectMany(x => x.Elements).ToList();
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
