// Stand-in for the Silverlight plug-in: the application, its start, its XAML loader and its events. It draws nothing.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // The plug-in's start: initParams is the value of <param name="initParams">, "key=value,key2=value2".
        public void Start(string initParams)
        {
            StartupEventArgs e = new StartupEventArgs();
            foreach (string pair in (initParams ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] t = pair.Split('=', 2);
                e.InitParams[t[0].Trim()] = t.Length > 1 ? t[1].Trim() : "";
            }
            Startup?.Invoke(this, e);
        }

        // Runs a handler for a click or a slider move: its exception goes to UnhandledException, and on unless Handled.
        internal static void Run(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception ex)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = ex };
                Current.UnhandledException?.Invoke(Current, e);
                if (!e.Handled)
                {
                    throw;
                }
            }
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            using (var stream = component.GetType().Assembly.GetManifestResourceStream(path.Substring(path.IndexOf(";component/") + 11)))
            {
                Load(component, component, XElement.Load(stream));
            }
        }

        static void Load(object component, object element, XElement xaml)
        {
            string name = (string)xaml.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml"));
            if (name != null)
            {
                ((FrameworkElement)element).Name = name;
                ((FrameworkElement)component).Names[name] = element;
            }
            // Values starting with '{' (markup extensions such as Binding) are skipped. Only
            // string, object and double properties are set. Silverlight's XAML parser handles both
            // cases.
            foreach (XAttribute a in xaml.Attributes().Where(a => a.Name.Namespace == XNamespace.None && !a.Value.StartsWith("{")))
            {
                EventInfo ev = element.GetType().GetEvent(a.Name.LocalName);
                PropertyInfo p = element.GetType().GetProperty(a.Name.LocalName);
                if (ev != null)
                {
                    ev.AddEventHandler(element, Delegate.CreateDelegate(ev.EventHandlerType, component, a.Value));
                }
                else if (p != null && (p.PropertyType == typeof(string) || p.PropertyType == typeof(object) || p.PropertyType == typeof(double)))
                {
                    p.SetValue(element, p.PropertyType == typeof(double) ? double.Parse(a.Value, CultureInfo.InvariantCulture) : a.Value);
                }
            }
            // Property elements, whose names contain a dot, are skipped entirely.
            foreach (XElement xChild in xaml.Elements().Where(x => !x.Name.LocalName.Contains('.')))
            {
                // Child types are found by simple name among this assembly's types only.
                // Silverlight resolves them through the element's XML namespace.
                UIElement child = (UIElement)Activator.CreateInstance(typeof(UIElement).Assembly.GetTypes().First(t => t.Name == xChild.Name.LocalName));
                Load(component, child, xChild);
                if (element is Panel panel)
                {
                    panel.Children.Add(child);
                }
                else
                {
                    ((UserControl)element).Content = child;
                }
            }
        }
    }

    public class StartupEventArgs : EventArgs
    {
        public IDictionary<string, string> InitParams { get; } = new Dictionary<string, string>();
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> Names = new Dictionary<string, object>();
        public string Name { get; set; }
        public object DataContext { get; set; }

        public object FindName(string name)
        {
            // Only a component loaded through LoadComponent holds names, so on any other element
            // this gives null. Silverlight searches the element's namescope.
            return Names.GetValueOrDefault(name);
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>
        /// The action runs at once on the caller's thread and nothing is returned. Silverlight
        /// queues it on the UI thread and returns a DispatcherOperation.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            a();
        }
    }
}

namespace System.Windows.Ink
{
    internal class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Storyboard
    {
    }
}
