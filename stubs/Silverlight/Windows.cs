// Stand-in for the Silverlight runtime: the application, its XAML loader and the elements.
using System.Globalization;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows;

public class Application
{
    internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    public Application() => Current = this;

    public static Application Current { get; private set; }
    public UIElement RootVisual { get; set; }
    public event EventHandler<StartupEventArgs> Startup;
    public event EventHandler Exit;
    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

    internal void Start() => Startup?.Invoke(this, new StartupEventArgs());
    internal void End() => Exit?.Invoke(this, EventArgs.Empty);

    internal void Fail(Exception exception)
    {
        var e = new ApplicationUnhandledExceptionEventArgs(exception);
        UnhandledException?.Invoke(this, e);
        if (!e.Handled) throw exception;
    }

    // Applies the XAML resource "/Assembly;component/Path" onto the component.
    public static void LoadComponent(object component, Uri resourceLocator)
    {
        var parts = resourceLocator.OriginalString.Split(";component/");
        using var xaml = Assembly.Load(parts[0][1..]).GetManifestResourceStream(parts[1]);
        Apply(component, XElement.Load(xaml), component);
    }

    static void Apply(object target, XElement element, object component)
    {
        var type = target.GetType();
        foreach (var a in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
        {
            var property = type.GetProperty(a.Name.LocalName);
            if (a.Name == X + "Name") ((FrameworkElement)target).Name = a.Value;
            else if (a.Name.Namespace != XNamespace.None) { }
            else if (type.GetEvent(a.Name.LocalName) is { } e) e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, a.Value));
            else if (a.Value == "{Binding}") ((FrameworkElement)target).Bindings.Add(property);
            else property.SetValue(target, property.PropertyType == typeof(Uri) ? new Uri(a.Value, UriKind.RelativeOrAbsolute) : Convert.ChangeType(a.Value, property.PropertyType, CultureInfo.InvariantCulture));
        }
        foreach (var child in element.Elements())
        {
            if (child.Name.LocalName.Split('.') is [_, var name]) type.GetProperty(name).SetValue(target, Create(child.Elements().Single(), component));
            else if (target is Panel p) p.Children.Add((UIElement)Create(child, component));
            else if (target is UriMapper m) m.UriMappings.Add((UriMapping)Create(child, component));
            else ((ContentControl)target).Content = Create(child, component);
        }
    }

    static object Create(XElement element, object component)
    {
        var o = Activator.CreateInstance(typeof(Application).Assembly.GetTypes().Single(t => t.Name == element.Name.LocalName));
        Apply(o, element, component);
        return o;
    }
}

public class StartupEventArgs : EventArgs { }

public class ApplicationUnhandledExceptionEventArgs(Exception exception) : EventArgs
{
    public Exception ExceptionObject => exception;
    public bool Handled { get; set; }
}

public class Deployment
{
    public static Deployment Current { get; } = new();
    public Dispatcher Dispatcher { get; } = new();
}

public class UIElement { }

public class FrameworkElement : UIElement
{
    internal readonly List<PropertyInfo> Bindings = new();

    public string Name { get; set; }
    public double Width { get; set; }
    public double Height { get; set; }

    /// <summary>
    /// In this stub DataContext can only be set. Setting it writes the value straight into every
    /// "{Binding}" property in the subtree as it stands at that moment. Silverlight keeps
    /// DataContext readable and passes it on to elements added later.
    /// </summary>
    public object DataContext
    {
        set
        {
            foreach (var e in Tree(this).OfType<FrameworkElement>()) e.Bindings.ForEach(p => p.SetValue(e, value));
        }
    }

    public object FindName(string name) => Tree(this).OfType<FrameworkElement>().FirstOrDefault(e => e.Name == name);

    internal static IEnumerable<object> ChildrenOf(object o) => o switch
    {
        Panel p => p.Children,
        ContentControl { Content: UIElement c } => [c],
        _ => []
    };

    internal static IEnumerable<object> Tree(object o) => ChildrenOf(o).SelectMany(Tree).Prepend(o);
}

public class RoutedEventArgs : EventArgs { }

public static class VisualStateManager
{
    /// <summary>
    /// Returns nothing and only records the state name. Silverlight's GoToState returns a bool and
    /// runs the storyboards of the control template's visual states.
    /// </summary>
    public static void GoToState(Control control, string stateName, bool useTransitions) => control.State = stateName;
}
