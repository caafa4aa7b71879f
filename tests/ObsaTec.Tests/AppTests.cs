using System.IO;
using System.Linq;
using System.Windows;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObsaTec.Tests;

// Each test starts the app as its Main does and reads the screens that the host prints.
public class AppTests
{
    static string[] Run(params string[] commands)
    {
        var output = new StringWriter();
        Host.Run(new App(), new StringReader(string.Join("\n", commands)), output);
        return output.ToString().Split("----\n")[1..];
    }

    static string[][] Rows(string screen) => screen.Split('\n').Where(l => l.Contains(" | ")).Skip(1).Select(l => l.Trim().Split(" | ")).ToArray();

    [Fact]
    public void StartShowsHomeWithItsLinkActive() => Assert.Contains("""
            StackPanel LinksPanel
              HyperlinkButton "Home" [ActiveLink]
              HyperlinkButton "Core" [InactiveLink]
              HyperlinkButton "SDK" [InactiveLink]
              HyperlinkButton "Toolkit" [InactiveLink]
              HyperlinkButton "About" [InactiveLink]
              HyperlinkButton "site.example"
            Frame ContentFrame
              Home
                TextBlock "Home"
        """, Run()[0]);

    [Fact]
    public void LinksShowTheirPageAndMoveTheHighlight()
    {
        var screens = Run("click Core", "click About", "go ");
        Assert.Contains("\"Core\" [ActiveLink]", screens[1]);
        Assert.Contains("About\n        TextBlock", screens[2]);
        Assert.Contains("\"Core\" [InactiveLink]", screens[2]);
        Assert.Contains("\"About\" [ActiveLink]", screens[2]);
        // The empty address maps to Home as well, so its link lights up.
        Assert.Contains("\"Home\" [ActiveLink]", screens[3]);
    }

    [Fact]
    public void BadAddressIsReportedInTheErrorWindow()
    {
        var screens = Run("go /Nope", "close");
        Assert.Contains("\nErrorWindow \"Page not found: /Views/Nope.xaml   at System.Windows.Controls.Frame.Navigate", screens[1]);
        Assert.DoesNotContain("ErrorWindow", screens[2]);
    }

    [Fact]
    public void ErrorWindowButtonsSetTheResultAndClose()
    {
        var windows = new[] { new ErrorWindow(), new ErrorWindow() };
        foreach (var w in windows) Deployment.Current.Dispatcher.BeginInvoke(w.Show);
        var screens = Run("click OK", "click Cancel");
        Assert.True(windows[1].DialogResult);
        Assert.Contains("ErrorWindow", screens[1]);
        Assert.False(windows[0].DialogResult);
        Assert.DoesNotContain("ErrorWindow", screens[2]);
    }

    [Fact]
    public void OutsideLinkOpensTheSiteInANewWindow() =>
        Assert.EndsWith("\nBrowser: opens http://site.example in window _blank\n", Run("click site.example")[0]);
