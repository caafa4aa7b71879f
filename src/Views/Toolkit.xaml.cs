using System.Windows.Controls;
using System.Windows.Navigation;

namespace ObsaTec.Views
{
    public partial class Toolkit : Page
    {
        /// <summary>
        /// Code-behind for a page whose content and layout come entirely from its XAML.
        /// </summary>
        public Toolkit()
        {
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
