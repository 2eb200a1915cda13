/*
 * Edits global unicast routing entries through a GlobalRoutingVM supplied by the caller. The
 * switch unit selected in ToolConfig, numbered 0 to 3, decides which flags apply. Its firewall
 * flag decides whether the source IP, source port and destination port boxes can be edited. The
 * select-all button toggles that unit's check flag. Each row's firewall combo box writes its
 * ON/OFF choice into that row's view model.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using PeldaLor.Utilities;

namespace PeldaLor.Views.Dialogs
{
    public partial class GlobalUnicastRoute : Window
    {
        public GlobalRoutingVM globalRoutingVM;

        /// <summary>
        /// The caller's view model is set as DataContext before InitializeComponent, so changes
        /// made here show up in the caller's own object.
        /// </summary>
        public GlobalUnicastRoute(GlobalRoutingVM globalRoutingVM, bool inputIsHostContent)
        {
            this.globalRoutingVM = globalRoutingVM;
            this.DataContext = this.globalRoutingVM;

            this.InitializeComponent();
            
            bool isFirewall = false;
            // A unit number outside 0 to 3 matches no case and leaves isFirewall false, which
            // makes the three boxes read-only.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    isFirewall = ToolConfig.RoutingFirewall;
                    break;
                case 1:
                    isFirewall = ToolConfig.RoutingFirewall_S1;
                    break;
                case 2:
                    isFirewall = ToolConfig.RoutingFirewall_S2;
                    break;
                case 3:
                    isFirewall = ToolConfig.RoutingFirewall_S3;
                    break;
            }
            // With the firewall off, the source IP and both ports are shown but cannot be edited.
            if (isFirewall == false)
            {
                this.Sip.IsReadOnly = true;
                this.Sport.IsReadOnly = true;
                this.Dport.IsReadOnly = true;
            }
            else
            {
                this.Sip.IsReadOnly = false;
                this.Sport.IsReadOnly = false;
                this.Dport.IsReadOnly = false;
            }
        }

        /// <summary>
        /// Sets the firewall of the row the changed combo box stands in, which is its DataContext,
        /// whether or not the grid has a row selected.
        /// </summary>
        private void FirewallSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox.SelectedItem != null && comboBox.DataContext is EntrySpecialUnicastVM entrySpecialUnicastVM)
            {
                // Only the text "ON" sets the firewall on; any other selected item turns it off.
                entrySpecialUnicastVM.UcFirewall = (comboBox.SelectedItem.ToString() == "ON" ? true : false);
            }
        }

        private void Select_all_Click(object sender, RoutedEventArgs e)
        {
            // The button text holds the toggle state: "Select all" sets the current unit's flag to
            // true and changes the text to "Deselect all", and the other branch does the reverse.
            // For a unit outside 0 to 3 only the text changes.
            if(this.select_all.Content.ToString() == "Select all")
            {
                this.select_all.Content = "Deselect all";
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.IsUniCheck = true;
                        break;
                    case 1:
                        ToolConfig.IsUniCheck_S1 = true;
                        break;
                    case 2:
                        ToolConfig.IsUniCheck_S2 = true;
                        break;
                    case 3:
                        ToolConfig.IsUniCheck_S3 = true;
                        break;
                }
            }
            else
            {
                this.select_all.Content = "Select all";
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.IsUniCheck = false;
                        break;
                    case 1:
                        ToolConfig.IsUniCheck_S1 = false;
                        break;
                    case 2:
                        ToolConfig.IsUniCheck_S2 = false;
                        break;
                    case 3:
                        ToolConfig.IsUniCheck_S3 = false;
                        break;
                }
            }
        }
    }
}
