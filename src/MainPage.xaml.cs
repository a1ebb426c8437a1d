/*
 * Code-behind for the page that App shows at startup; its constructor loads the XAML-defined
 * controls, and it holds handlers for a button click and a data-loaded event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using EditingWithRowDetails.Web;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace EditingWithRowDetails {
    public partial class MainPage : UserControl {
        public MainPage() {
            InitializeComponent();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e) {
        }

        private void domainDataSource1_LoadedData(object sender, LoadedDataEventArgs e) {

        }
    }
}
