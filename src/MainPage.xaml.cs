/*
 * Hosts the navigation frame and keeps the link buttons' visual states in step with the current
 * page. The link whose mapped target matches the frame's location is marked active and all others
 * inactive. A separate handler opens an external site in a new browser window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Browser;

namespace ObsaTec
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        private void ContentFrame_Navigated(object sender, NavigationEventArgs e)
        {
            foreach (UIElement child in LinksPanel.Children)
            {
                HyperlinkButton hb = child as HyperlinkButton;
                // Children that are not HyperlinkButtons, or that have no NavigateUri, are left
                // untouched.
                if (hb != null && hb.NavigateUri != null)
                {
                    // Both URIs go through the UriMapper so that a short link and its full page
                    // path compare equal as strings.
                    if (ContentFrame.UriMapper.MapUri(e.Uri).ToString().Equals(
                        ContentFrame.UriMapper.MapUri(hb.NavigateUri).ToString()))
                    {
                        VisualStateManager.GoToState(hb, "ActiveLink", true);
                    }
                    else
                    {
                        VisualStateManager.GoToState(hb, "InactiveLink", true);
                    }
                }
            }
        }

        // Executes if the user navigates to a page that cannot be found.
        private void ContentFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
        }


        //method for opening the external websites
        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            HtmlPage.Window.Navigate(new Uri("http://site.example"), "_blank");
        }
    }
}
