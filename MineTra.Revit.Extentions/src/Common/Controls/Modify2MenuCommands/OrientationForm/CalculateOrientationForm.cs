using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Localization = Ac.Mui.Localization;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// WPF dialog editing the CalculateOrientationConfig of its DataContext; OK saves it.
    /// </summary>
    public class CalculateOrientationForm : Window
    {
        public CalculateOrientationForm()
        {
            Width = 300;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Only 4 and 8 can be picked. A bound value other than these leaves the box with no
            // selection.
            var directions = new ComboBox { ItemsSource = new[] { 4, 8 } };
            // The binding has no Source, so it resolves against the DataContext. The form edits
            // whatever config the caller sets there.
            directions.SetBinding(Selector.SelectedItemProperty, nameof(CalculateOrientationConfig.Directions));
            var hand = new CheckBox { Content = Localization.GetString("labelUseHandOrientation", "Use hand orientation"), Margin = new Thickness(0, 8, 0, 0) };
            hand.SetBinding(ToggleButton.IsCheckedProperty, nameof(CalculateOrientationConfig.UseHandOrientation));
            var north = new TextBox();
            // Text that cannot be converted fails the binding and leaves NorthAngle at its
            // previous value.
            north.SetBinding(TextBox.TextProperty, nameof(CalculateOrientationConfig.NorthAngle));
            var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(0, 10, 0, 0) };
            ok.Click += (s, e) =>
            {
                (DataContext as CalculateOrientationConfig)?.Save();
                // Setting DialogResult closes a window opened with ShowDialog.
                DialogResult = true;
            };
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new Label { Content = Localization.GetString("labelCompassDirections", "Compass directions") });
            panel.Children.Add(directions);
            panel.Children.Add(hand);
            panel.Children.Add(new Label { Content = Localization.GetString("labelNorthAngle", "North angle (degrees)") });
            panel.Children.Add(north);
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
