// Stand-in for the Silverlight runtime: the plug-in and its browser window, which show the screen as text.
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace System.Windows;

public static class Host
{
    internal static TextWriter Out;
    internal static readonly List<ChildWindow> Windows = new();

    // Starts the application, then shows a screen before each command until the input ends.
    public static void Run(Application app, TextReader input, TextWriter output)
    {
        Out = output;
        Windows.Clear();
        Try(app.Start);
        for (var queue = Deployment.Current.Dispatcher.Queue; ; )
        {
            while (queue.TryDequeue(out var action)) Try(action);
            Out.WriteLine("----");
            foreach (var o in Windows.Prepend<object>(app.RootVisual)) Print(o, "");
            if (input.ReadLine() is not { } command) break;
            Try(() => Do(command));
        }
        app.End();
    }

    /// <summary>
    /// As in Silverlight, exceptions from startup, from dispatched actions and from commands reach
    /// Application.UnhandledException. Here an exception that no handler marks as handled escapes
    /// Run, and no further screens are printed.
    /// </summary>
    static void Try(Action action)
    {
        try
        {
            action();
        }
        catch (Exception x)
        {
            Application.Current.Fail(x);
        }
    }

    static void Do(string command)
    {
        var all = Windows.Prepend<object>(Application.Current.RootVisual).Reverse().SelectMany(FrameworkElement.Tree).ToList();
        var edit = Regex.Match(command, "^edit (\\d+) \"(.*)\" ?(.*)$");
        if (command.StartsWith("click ") && all.OfType<ButtonBase>().FirstOrDefault(b => $"{b.Content}" == command[6..]) is { } button) button.OnClick();
        else if (command.StartsWith("go ")) all.OfType<Frame>().First().Navigate(new Uri(command[3..], UriKind.RelativeOrAbsolute));
        else if (edit.Success && all.OfType<DataGrid>().FirstOrDefault() is { } grid) grid.Edit(int.Parse(edit.Groups[1].Value), edit.Groups[2].Value, edit.Groups[3].Value);
        else if (command == "close" && Windows.Count > 0) Windows[^1].Close();
        else Out.WriteLine("Not understood: " + command);
    }

    static void Print(object o, string indent)
    {
        var text = (o as TextBlock)?.Text ?? (o as ContentControl)?.Content as string;
        var window = o is ChildWindow { Title: { } title } w ? $"({title}, {w.Width}x{w.Height})" : null;
        var state = (o as Control)?.State;
        Out.WriteLine(indent + string.Join(" ", new[] { o.GetType().Name, (o as FrameworkElement)?.Name, window, text == null ? null : $"\"{text}\"", state == null ? null : $"[{state}]" }.Where(s => s != null)));
        if (o is DataGrid grid) foreach (var row in grid.Rows()) Out.WriteLine(indent + "  " + row);
        foreach (var child in FrameworkElement.ChildrenOf(o)) Print(child, indent + "  ");
    }
}
