// Stand-in for the Silverlight runtime: the controls that the views and their code use.
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace System.Windows.Controls;

public class Control : FrameworkElement
{
    internal string State;
}

public class ContentControl : Control
{
    public object Content { get; set; }
}

public class UserControl : ContentControl { }

public class Page : UserControl
{
    protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }
}

public class Panel : FrameworkElement
{
    public List<UIElement> Children { get; } = new();
}

public class Grid : Panel { }

public class StackPanel : Panel { }

public class TextBlock : FrameworkElement
{
    public string Text { get; set; }
}

public class ButtonBase : ContentControl
{
    public event EventHandler<RoutedEventArgs> Click;

    internal virtual void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
}

public class Button : ButtonBase { }

public class HyperlinkButton : ButtonBase
{
    public Uri NavigateUri { get; set; }
    public string TargetName { get; set; }

    internal override void OnClick()
    {
        base.OnClick();
        // The stub navigates whenever NavigateUri is set, and it always does so through the Frame
        // that FindName finds by TargetName under the root visual. Silverlight's HyperlinkButton
        // instead sends an absolute address with a target such as _blank to the browser.
        if (NavigateUri != null) ((Frame)((FrameworkElement)Application.Current.RootVisual).FindName(TargetName)).Navigate(NavigateUri);
    }
}

public class ChildWindow : ContentControl
{
    public string Title { get; set; }

    public bool? DialogResult
    {
        get;
        set
        {
            field = value;
            Close();
        }
    }

    public void Show() => Host.Windows.Add(this);

    public void Close() => Host.Windows.Remove(this);
}

public class Frame : ContentControl
{
    public UriMapper UriMapper { get; set; }
    public event EventHandler<NavigationEventArgs> Navigated;
    public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

    /// <summary>
    /// In this stub Source can only be set, and the navigation runs later from the dispatcher
    /// queue. Silverlight's Frame.Source can also be read.
    /// </summary>
    public Uri Source
    {
        set => Deployment.Current.Dispatcher.BeginInvoke(() => Navigate(value));
    }

    internal void Navigate(Uri source)
    {
        var path = (UriMapper?.MapUri(source) ?? source).OriginalString.TrimStart('/');
        var assembly = Application.Current.GetType().Assembly;
        using var xaml = assembly.GetManifestResourceStream(path);
        if (xaml == null)
        {
            var failed = new NavigationFailedEventArgs(new ArgumentException($"Page not found: /{path}"));
            NavigationFailed?.Invoke(this, failed);
            if (!failed.Handled) throw failed.Exception;
            return;
        }
        var page = (Page)Activator.CreateInstance(assembly.GetType((string)XElement.Load(xaml).Attribute(Application.X + "Class")));
        var e = new NavigationEventArgs(source);
        Content = page;
        Navigated?.Invoke(this, e);
        page.OnNavigatedTo(e);
    }
}

public class DataGrid : Control
{
    readonly Dictionary<(object, string), string> errors = new();

    public IEnumerable ItemsSource { get; set; }

    static IEnumerable<(string Header, PropertyInfo Property)> Columns(object item) =>
        from p in item.GetType().GetProperties()
        let display = p.GetCustomAttribute<DisplayAttribute>()
        where display?.GetAutoGenerateField() != false
        select (display?.GetName() ?? p.Name, p);

    // A grouped view's items come group by group; a header starts each group.
    internal IEnumerable<string> Rows()
    {
        var (row, group) = (0, "");
        foreach (var i in ItemsSource ?? Array.Empty<object>())
        {
            if (row == 0) yield return "# | " + string.Join(" | ", Columns(i).Select(c => c.Header));
            if ((ItemsSource as PagedCollectionView)?.GroupOf(i) is { } key && key != group) yield return group = key;
            yield return ++row + " | " + string.Join(" | ", Columns(i).Select(c => c.Property.GetValue(i) + (errors.TryGetValue((i, c.Header), out var error) ? $" [{error}]" : "")));
        }
    }

    internal void Edit(int row, string column, string value)
    {
        var item = ItemsSource.Cast<object>().ElementAt(row - 1);
        var property = Columns(item).Single(c => c.Header == column).Property;
        try
        {
            property.SetValue(item, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            errors.Remove((item, column));
        }
        catch (TargetInvocationException x) when (x.InnerException is ValidationException v)
        {
            errors[(item, column)] = v.Message;
        }
    }
}
