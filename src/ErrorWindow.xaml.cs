/*
 * Code-behind for a modal child dialog whose two buttons close it with a true or false result.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObsaTec
{
    public partial class ErrorWindow : ChildWindow
    {
        public ErrorWindow()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult also closes the ChildWindow.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
