using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Ac.WpfControls
{
    /// <summary>
    /// A text box for a whole number between Minimum and Maximum; the Up and Down keys and the
    /// mouse wheel change it by Increment.
    /// </summary>
    public class IntegerUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(int), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((IntegerUpDown)d).ShowValue(), (d, v) => ((IntegerUpDown)d).Clamp((int)v)));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(nameof(Minimum), typeof(int), typeof(IntegerUpDown), new PropertyMetadata(int.MinValue));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(nameof(Maximum), typeof(int), typeof(IntegerUpDown), new PropertyMetadata(int.MaxValue));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(nameof(Increment), typeof(int), typeof(IntegerUpDown), new PropertyMetadata(1));

        public IntegerUpDown()
        {
            ShowValue();
        }

        public int Value { get => (int)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public int Minimum { get => (int)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public int Maximum { get => (int)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public int Increment { get => (int)GetValue(IncrementProperty); set => SetValue(IncrementProperty, value); }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Step(e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            Step(Math.Sign(e.Delta));
            e.Handled = true;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out int value))
                Value = value;
            ShowValue();
            base.OnLostFocus(e);
        }

        private void Step(int direction)
        {
            Value = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, (long)Value + (long)direction * Increment));
        }

        private int Clamp(int value)
        {
            return Math.Max(Minimum, Math.Min(Maximum, value));
        }

        private void ShowValue()
        {
            Text = Value.ToString(CultureInfo.CurrentCulture);
        }
    }
}
