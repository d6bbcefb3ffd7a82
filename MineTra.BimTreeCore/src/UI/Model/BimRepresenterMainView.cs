using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Localization = Ac.Mui.Localization;
using MineTra.BimTreeCore.Models.Tree;

namespace MineTra.BimTreeCore.UI.Model
{
    /// <summary>
    /// The modeless tree window: the grouping choice, a checkable tree of the model's nodes and a
    /// button that selects the checked elements in Revit. The class itself does not derive from a WPF type, so a class
    /// that merely holds it in a field loads where WPF is absent; it converts to its Window.
    /// </summary>
    public class BimRepresenterMainView
    {
        private readonly Window _window;

        public BimRepresenterMainView(BimRepresenterModel model)
        {
            var checkBox = new FrameworkElementFactory(typeof(CheckBox));
            checkBox.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(TreeNodeVM.IsChecked)) { Mode = BindingMode.TwoWay });
            checkBox.SetBinding(ContentControl.ContentProperty, new Binding(nameof(TreeNodeVM.Name)));
            var treeView = new TreeView
            {
                ItemTemplate = new HierarchicalDataTemplate(typeof(TreeNodeVM))
                {
                    ItemsSource = new Binding(nameof(TreeNodeVM.TreeNodes)),
                    VisualTree = checkBox
                }
            };
            treeView.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(BimRepresenterModel.RootNodes)));
            var grouping = new ComboBox { ItemsSource = model.GroupingOptions, Margin = new Thickness(4) };
            grouping.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(BimRepresenterModel.Grouping)) { Mode = BindingMode.TwoWay });
            var selectButton = new Button { Content = Localization.GetString("labelSelect"), Margin = new Thickness(4) };
            selectButton.Click += (sender, args) => model.SelectCheckedElements();

            var panel = new DockPanel();
            DockPanel.SetDock(grouping, Dock.Top);
            DockPanel.SetDock(selectButton, Dock.Bottom);
            panel.Children.Add(grouping);
            panel.Children.Add(selectButton);
            panel.Children.Add(treeView);
            _window = new Window { Title = Localization.GetString("CommandBIMTree"), Width = 400, Height = 600, DataContext = model, Content = panel };
        }

        public event EventHandler Closed
        {
            add { _window.Closed += value; }
            remove { _window.Closed -= value; }
        }

        public void Show()
        {
            _window.Show();
        }

        /// <summary>
        /// Restores the window if minimized and brings it to the front.
        /// </summary>
        public void BringIntoView()
        {
            if (_window.WindowState == WindowState.Minimized)
            {
                _window.WindowState = WindowState.Normal;
            }
            _window.Activate();
        }

        public static implicit operator Window(BimRepresenterMainView view)
        {
            return view?._window;
        }
    }
}
