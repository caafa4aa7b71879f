// Stand-in for the Silverlight runtime: the browser window, which prints where it goes.
namespace System.Windows.Browser;

public static class HtmlPage
{
    public static HtmlWindow Window { get; } = new();
}

public class HtmlWindow
{
    public void Navigate(Uri navigateToUri, string target) => Host.Out.WriteLine($"Browser: opens {navigateToUri.OriginalString} in window {target}");
}
