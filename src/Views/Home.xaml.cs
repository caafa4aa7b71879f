using System.Windows.Controls;
using System.Windows.Navigation;
                    
namespace ObsaTec.Views
{
    public partial class Home : Page
    {
        /// <summary>
        /// Code-behind for the page whose content and layout come entirely from its XAML.
        /// </summary>
        public Home()
        {
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
