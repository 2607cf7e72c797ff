using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using System.Security.Cryptography;
using AutoUpdater;
using System.Xml.Serialization;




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
