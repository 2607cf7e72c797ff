/*
 * Displays the quick start guide window defined in XAML; its close menu item simply closes it.
 */
using System.Windows;




namespace Trade_Lanlerix_VPN
{
    /// <summary>
    /// Interaction logic for QuickStartGuideFTS.xaml
    /// </summary>

    public partial class QuickStartGuideFTS : Window
    {
        public QuickStartGuideFTS()
        {
            InitializeComponent();

        }

        private void opt_close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }

}
