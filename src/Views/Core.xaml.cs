using System.Windows.Navigation;
using System.Windows.Controls;

namespace ObsaTec.Views
{
    public partial class Core : Page
    {
        /// <summary>
        /// Code-behind for a page whose content and layout come entirely from its XAML.
        /// </summary>
        public Core()
        {
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
