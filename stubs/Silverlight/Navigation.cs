// Stand-in for the Silverlight runtime: navigation addresses, their mapping and the frame's events.
using System.Text.RegularExpressions;

namespace System.Windows.Navigation;

public class NavigationEventArgs(Uri uri) : EventArgs
{
    public Uri Uri => uri;
}

public class NavigationFailedEventArgs(Exception exception) : EventArgs
{
    public Exception Exception => exception;
    public bool Handled { get; set; }
}

public class UriMapper
{
    public List<UriMapping> UriMappings { get; } = new();

    public Uri MapUri(Uri uri) => UriMappings.Select(m => m.Map(uri)).FirstOrDefault(u => u != null) ?? uri;
}

// Uri is a pattern whose {name} parts match one path segment each; MappedUri takes them back in.
public class UriMapping
{
    public Uri Uri { get; set; }
    public Uri MappedUri { get; set; }

    internal Uri Map(Uri uri)
    {
        var match = Regex.Match(uri.OriginalString, "^" + Regex.Replace(Regex.Escape(Uri.OriginalString), @"\\\{(\w+)}", "(?<$1>[^/]+)") + "$");
        return match.Success ? new Uri(Regex.Replace(MappedUri.OriginalString, @"\{(\w+)}", m => match.Groups[m.Groups[1].Value].Value), UriKind.Relative) : null;
    }
}
