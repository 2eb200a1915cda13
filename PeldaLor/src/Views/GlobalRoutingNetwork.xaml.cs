/*
 * Code-behind for a routing network list that binds to a GlobalRoutingNetworkVM and keeps each
 * row's IP type flags in step with its type combo box.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;

/// <summary>
/// This is the interaction logic for GlobalRoutingNetwork.xaml
/// </summary>
namespace PeldaLor.Views
{
    public partial class GlobalRoutingNetwork : UserControl
    {
        public GlobalRoutingNetworkVM globalRoutingNetworkVM;

        public GlobalRoutingNetwork(GlobalRoutingNetworkVM globalRoutingNetworkVM)
        {
            this.globalRoutingNetworkVM = globalRoutingNetworkVM;
            this.DataContext = this.globalRoutingNetworkVM;
            InitializeComponent();
        }

        /// <summary>
        /// Writes to the row selected in RoutingNetworkList rather than to the combo's own row.
        /// Selecting IPv6 gives IsIPv4 false and IsIPv6 true, and any text other than IPv4 or IPv6
        /// leaves both flags false.
        /// </summary>
        private void IPTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            // A null selection skips the update entirely.
            if (comboBox.SelectedItem != null)
            {
                EntryRoutingNetVM vm = (EntryRoutingNetVM)RoutingNetworkList.SelectedItem;
                vm.IsIPv4 = (comboBox.SelectedItem.ToString() == "IPv4") ? true : false;
                vm.IsIPv6 = (comboBox.SelectedItem.ToString() == "IPv6") ? true : false;
            }
        }
    }
}
