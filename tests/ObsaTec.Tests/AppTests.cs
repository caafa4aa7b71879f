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
