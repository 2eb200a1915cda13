/*
 * Code-behind for a routing settings panel. The constructor binds the panel to a GlobalRoutingVM
 * and copies the firewall, TTL and L2 flags for the selected unit from ToolConfig into the
 * toggles, labels and routing enable button. Every ToolConfig read or write picks its field by
 * ToolConfig.SelectedSwitchUnit: units 0 to 3 map to the unsuffixed, _S1, _S2 and _S3 fields, and
 * any other value matches no case and touches nothing. The toggle click handlers write the new
 * state back to ToolConfig and relabel. The button handlers open modal editing dialogs that share
 * the same view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;


/// <summary>
/// This is the interaction logic for GlobalRoutingHost.xaml
/// </summary>
namespace PeldaLor.Views
{
    public partial class GlobalRoutingHost : UserControl
    {
        /// <summary>
        /// This is the same view model the constructor assigns to DataContext; TTL_Click reads its
        /// RoutingInterfaceList through this field.
        /// </summary>
        public GlobalRoutingVM globalRoutingVM;

        public GlobalRoutingHost(GlobalRoutingVM globalRoutingVM)
        {
            this.globalRoutingVM = globalRoutingVM;
            // DataContext is set before InitializeComponent so the XAML bindings find the view
            // model as they are created.
            this.DataContext = this.globalRoutingVM;
            InitializeComponent();
            // Loads the toggles from the selected unit's stored values; for a unit outside 0 to 3
            // they keep whatever state the XAML gives them.
            switch(ToolConfig.SelectedSwitchUnit){
                case 0:
                    FirewallToggle.IsChecked = ToolConfig.RoutingFirewall;
                    McTTL_toggle.IsChecked = ToolConfig.TTL;
                    break;
                case 1:
                    FirewallToggle.IsChecked = ToolConfig.RoutingFirewall_S1;
                    McTTL_toggle.IsChecked = ToolConfig.TTL_S1;
                    break;
                case 2:
                    FirewallToggle.IsChecked = ToolConfig.RoutingFirewall_S2;
                    McTTL_toggle.IsChecked = ToolConfig.TTL_S2;
                    break;
                case 3:
                    FirewallToggle.IsChecked = ToolConfig.RoutingFirewall_S3;
                    McTTL_toggle.IsChecked = ToolConfig.TTL_S3;
                    break;
            }
            // The labels follow the toggles, and a null IsChecked counts as off, so the label then
            // reads Off.
            if (FirewallToggle.IsChecked == true)
                FirewallLbl.Content = "On";
            else
                FirewallLbl.Content = "Off";
            if (McTTL_toggle.IsChecked == true)
                TTL_lbl.Content = "Enable";
            else
                TTL_lbl.Content = "Disable";
            // Both flags start false, so a unit outside 0 to 3 takes the else branch and leaves
            // the routing button enabled.
            bool isIgmp=false, isCust=false;
            switch(ToolConfig.SelectedSwitchUnit){
                case 0:
                    isIgmp = ToolConfig.IsIgmp;
                    isCust = ToolConfig.IsCustomize;
                    break;
                case 1:
                    isIgmp = ToolConfig.IsIgmp_S1;
                    isCust = ToolConfig.IsCustomize_S1;
                    break;
                case 2:
                    isIgmp = ToolConfig.IsIgmp_S2;
                    isCust = ToolConfig.IsCustomize_S2;
                    break;
                case 3:
                    isIgmp = ToolConfig.IsIgmp_S3;
                    isCust = ToolConfig.IsCustomize_S3;
                    break;
            }
            // When the unit has IGMP set, the routing enable button is greyed and disabled and a
            // note is shown, with its text chosen by the customize flag: isIgmp true with isCust
            // false gives the Default Drop note, and isCust true gives the Customized note.
            if (isIgmp)
            {
                RoutingEnable.Background = Brushes.Gray;
                RoutingEnable.IsEnabled = false;
                IGMP_Routing_Note.Visibility = System.Windows.Visibility.Visible;
                if (!isCust)
                    IGMP_Routing_Note.Content = "Notes: Because of L2 Default Drop enabled this feature can’t be configured.";
                else
                    IGMP_Routing_Note.Content = "Notes: Because of L2 Customized enabled this feature can’t be configured.";
            }
            else
            {
                RoutingEnable.Background = Brushes.White;
                RoutingEnable.IsEnabled = true; ;
                // Hidden rather than Collapsed keeps the note's layout space reserved when it is
                // not shown.
                IGMP_Routing_Note.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Each dialog handler casts DataContext back to GlobalRoutingVM, so it relies on the
        /// constructor having set it, and ShowDialog blocks until the user closes the window.
        /// </summary>
        private void RoutingInterface_Click(object sender, RoutedEventArgs e)
        {
            GlobalRoutingVM vm = (GlobalRoutingVM)this.DataContext;
            RoutingIfConfig window = new RoutingIfConfig(vm, true);
            window.ShowDialog();
        }

        /// <summary>
        /// Same pattern as RoutingInterface_Click, opening the static route dialog on the shared
        /// view model.
        /// </summary>
        private void RoutingStatic_Click(object sender, RoutedEventArgs e)
        {
            GlobalRoutingVM vm = (GlobalRoutingVM)this.DataContext;
            RoutingStaticRoute window = new RoutingStaticRoute(vm, true);
            window.ShowDialog();
        }

        private void RoutingMulti_Click(object sender, RoutedEventArgs e)
        {
            GlobalRoutingVM vm = (GlobalRoutingVM)this.DataContext;
            RoutingMulticastRoute window = new RoutingMulticastRoute(vm, true);
            window.ShowDialog();
        }

        private void SpecUni_Click(object sender, RoutedEventArgs e)
        {
            GlobalRoutingVM vm = (GlobalRoutingVM)this.DataContext;
            GlobalUnicastRoute window = new GlobalUnicastRoute(vm, true);
            window.ShowDialog();
        }

        private void NetRoute_Click(object sender, RoutedEventArgs e)
        {
            GlobalRoutingVM vm = (GlobalRoutingVM)this.DataContext;
            RoutingNetRoute window = new RoutingNetRoute(vm, true);
            window.ShowDialog();
        }

        /// <summary>
        /// This runs after WPF has flipped the toggle, so IsChecked already holds the new state.
        /// Turning the firewall off also clears the unit's Dontcare flag, while turning it on
        /// leaves Dontcare unchanged.
        /// </summary>
        private void FirewallSwitch_Click(object sender, RoutedEventArgs e)
        {
            // Only an explicit false takes this branch; a null IsChecked falls through to the On
            // branch.
            if (FirewallToggle.IsChecked == false)
            {
                FirewallLbl.Content = "Off";
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.RoutingFirewall = false;
                        ToolConfig.Dontcare = false;
                        break;
                    case 1:
                        ToolConfig.RoutingFirewall_S1 = false;
                        ToolConfig.Dontcare_S1 = false;
                        break;
                    case 2:
                        ToolConfig.RoutingFirewall_S2 = false;
                        ToolConfig.Dontcare_S2 = false;
                        break;
                    case 3:
                        ToolConfig.RoutingFirewall_S3 = false;
                        ToolConfig.Dontcare_S3 = false;
                        break;
                }
            }
            else
            {
                FirewallLbl.Content = "On";
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.RoutingFirewall = true;
                        break;
                    case 1:
                        ToolConfig.RoutingFirewall_S1 = true;
                        break;
                    case 2:
                        ToolConfig.RoutingFirewall_S2 = true;
                        break;
                    case 3:
                        ToolConfig.RoutingFirewall_S3 = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Enabling TTL is refused while the view model has no routing interfaces: a message is
        /// shown and the stored flag and toggle are forced back to false. For example, with
        /// SelectedSwitchUnit 2 and an empty list, TTL_S2 becomes false and the toggle unchecks.
        /// </summary>
        private void TTL_Click(object sender, RoutedEventArgs e)
        {
            if (McTTL_toggle.IsChecked == true)
            {
                if (globalRoutingVM.RoutingInterfaceList.Count == 0)
                {
                    MessageBox.Show("TTL setting is disabled in filter mode.");
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.TTL = false;
                            // Reassigning IsChecked from ToolConfig undoes the click on screen,
                            // because the user's check has already been applied to the toggle.
                            McTTL_toggle.IsChecked = ToolConfig.TTL;
                            break;
                        case 1:
                            ToolConfig.TTL_S1 = false;
                            McTTL_toggle.IsChecked = ToolConfig.TTL_S1;
                            break;
                        case 2:
                            ToolConfig.TTL_S2 = false;
                            McTTL_toggle.IsChecked = ToolConfig.TTL_S2;
                            break;
                        case 3:
                            ToolConfig.TTL_S3 = false;
                            McTTL_toggle.IsChecked = ToolConfig.TTL_S3;
                            break;
                    }
                    TTL_lbl.Content = "Disable";
                }
                else
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.TTL = true;
                            break;
                        case 1:
                            ToolConfig.TTL_S1 = true;
                            break;
                        case 2:
                            ToolConfig.TTL_S2 = true;
                            break;
                        case 3:
                            ToolConfig.TTL_S3 = true;
                            break;
                    }
                    TTL_lbl.Content = "Enable";
                }
            }
            else
            {
                // Turning TTL off needs no interface check and always succeeds for units 0 to 3.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.TTL = false;
                        break;
                    case 1:
                        ToolConfig.TTL_S1 = false;
                        break;
                    case 2:
                        ToolConfig.TTL_S2 = false;
                        break;
                    case 3:
                        ToolConfig.TTL_S3 = false;
                        break;
                }
                TTL_lbl.Content = "Disable";
            }
        }

        /// <summary>
        /// Opens the extension context menu anchored directly below ACLExtensionBtn.
        /// </summary>
        public void ACLExtension_Click(object sender, RoutedEventArgs e)
        {
            ACLExtensionMenu.PlacementTarget = ACLExtensionBtn;
            ACLExtensionMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ACLExtensionMenu.IsOpen = true;
        }

        /// <summary>
        /// The ACL extension button is disabled while the downgrade checkbox is checked; unchecked
        /// or indeterminate re-enables it.
        /// </summary>
        private void Downgrade_L2_check_Click(object sender, RoutedEventArgs e)
        {
            if (downgrade_L2_check.IsChecked == true)
                ACLExtensionBtn.IsEnabled = false;
            else
                ACLExtensionBtn.IsEnabled = true;
        }
    }
}
