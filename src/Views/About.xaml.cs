using System.Windows.Navigation;
using System.Windows.Controls;

namespace ObsaTec.Views
{
    public partial class About : Page
    {
        /// <summary>
        /// Code-behind for a page whose content and layout come entirely from its XAML.
        /// </summary>
        public About()
        {
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
