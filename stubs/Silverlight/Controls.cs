// Stand-in for the Silverlight plug-in: the controls, shapes and brushes that the application uses. It draws nothing.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event RoutedEventHandler Click;

        // A user's click.
        public void OnClick()
        {
            // OnClick is public here so that a click can be simulated. In Silverlight,
            // ButtonBase.OnClick is protected.
            Application.Run(() => Click?.Invoke(this, new RoutedEventArgs()));
        }
    }

    public class Slider : FrameworkElement
    {
        private double m_value;
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 1.0d;
        public event RoutedPropertyChangedEventHandler<double> ValueChanged;

        public double Value
        {
            get { return m_value; }
            set
            {
                double old = m_value;
                m_value = Math.Clamp(value, Minimum, Maximum);
                if (m_value != old)
                {
                    // These event args carry no OldValue or NewValue, unlike Silverlight's, so a
                    // handler can only read the slider's Value.
                    Application.Run(() => ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<double>()));
                }
            }
        }
    }

    public class DataGrid : FrameworkElement
    {
        private IEnumerable m_itemsSource;
        public IList SelectedItems { get; } = new List<object>();

        public IEnumerable ItemsSource
        {
            get { return m_itemsSource; }
            set
            {
                m_itemsSource = value;
                SelectedItems.Clear();
            }
        }
    }
}

namespace System.Windows.Shapes
{
    public class Ellipse : FrameworkElement
    {
        public System.Windows.Media.Brush Fill { get; set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }
}
