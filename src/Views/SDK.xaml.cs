using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Data;

namespace ObsaTec.Views
{
    public partial class SDK : Page
    {
        public SDK()
        {
            InitializeComponent();
            
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // A new view over freshly generated data is built on every visit, so ratings change
            // each time.
            PagedCollectionView pcv = new PagedCollectionView(new MockData());
            // Grouping by exact Rating value; people who share a seed share a group.
            pcv.GroupDescriptions.Add(new PropertyGroupDescription("Rating"));

            // Set on LayoutRoot so every bound control on the page shares one view and its paging.
            LayoutRoot.DataContext = pcv;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Shows a bare default ChildWindow with no content.
            ChildWindow window = new ChildWindow();
            window.Width = 200;
            window.Height = 150;
            window.Title = "Child window style";
            
            window.Show();
        }
    }
}
