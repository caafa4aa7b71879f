/*
 * Runs the whole app through the text host: each test builds a new App, hands Host.Run its
 * commands and checks the screens that come back. The host prints a screen before reading each
 * command and once more when the commands run out, so n commands give n + 1 screens, and screen k
 * shows the state after command k. Tests must not run in parallel, because the host's writer and
 * window list, Application.Current and the dispatcher queue are static and shared by every run.
 */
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
        // Dropping the first piece discards whatever was written before the first separator. Text
        // written while a command runs, such as the browser line, lands at the end of the screen
        // before it.
        return output.ToString().Split("----\n")[1..];
    }

    /// <summary>
    /// Keeps only the grid's data rows, each as an array of cells: [0] is the row number, [1] the
    /// first name and [4] the rating. Skip(1) drops the single header line, and the group header
    /// lines fall out because they contain no " | ".
    /// </summary>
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
        // Run clears the window list before the dispatcher queue runs, so both queued Show calls
        // survive it, with windows[1] added last. Do searches the topmost window first, so OK
        // reaches windows[1] and Cancel then reaches windows[0].
        var screens = Run("click OK", "click Cancel");
        Assert.True(windows[1].DialogResult);
        Assert.Contains("ErrorWindow", screens[1]);
        Assert.False(windows[0].DialogResult);
        Assert.DoesNotContain("ErrorWindow", screens[2]);
    }

    [Fact]
    public void OutsideLinkOpensTheSiteInANewWindow() =>
        Assert.EndsWith("\nBrowser: opens http://site.example in window _blank\n", Run("click site.example")[0]);

    [Fact]
    public void SdkGridShowsThePeopleGroupedByRatingWithNewNumbersEachVisit()
    {
        var screens = Run("click SDK", "click Home", "click SDK");
        var rows = Rows(screens[1]);
        var ratings = rows.Select(r => r[4]).ToList();
        Assert.Contains("DataGrid\n            # | First name | Completed tasks | Active tasks | Rating\n", screens[1]);
        Assert.Equal(Enumerable.Range(1, 20).Select(n => $"{n}"), rows.Select(r => r[0]));
        Assert.Equal(new MockData().Select(p => p.Name).Order(), rows.Select(r => r[1]).Order());
        // The view orders its groups by the first appearance of each rating, so the distinct
        // ratings taken in row order match the list of group headers.
        Assert.Equal(ratings.Distinct(), screens[1].Split("Rating: ").Skip(1).Select(g => g[..g.IndexOf('\n')]));
        Assert.NotEqual(ratings, Rows(screens[3]).Select(r => r[4]));
    }

    [Fact]
    public void EditingANameTakesValidNamesAndRefusesOthers()
    {
        var screens = Run("click SDK", "edit 1 \"First name\" Maria", "edit 2 \"First name\" R2D2", "edit 3 \"First name\" ", "edit 2 \"First name\" Ann");
        var names = Rows(screens[1]).Select(r => r[1]).ToArray();
        Assert.Equal("Maria", Rows(screens[2])[0][1]);
        // A refused edit keeps the old value in the cell and shows the validation message in
        // brackets beside it.
        Assert.Equal(names[1] + " [Numbers and special characters are not allowed in the name.]", Rows(screens[3])[1][1]);
        Assert.Equal(names[2] + " [Enter name!]", Rows(screens[4])[2][1]);
        Assert.Equal("Ann", Rows(screens[5])[1][1]);
    }

    [Fact]
    public void SdkButtonOpensTheChildWindow()
    {
        var screens = Run("click SDK", "click Child window", "close");
        // Windows are printed after the root visual, so the open child window is the last line of
        // the screen.
        Assert.EndsWith("\nChildWindow (Child window style, 200x150)\n", screens[2]);
        Assert.DoesNotContain("ChildWindow", screens[3]);
    }
}
