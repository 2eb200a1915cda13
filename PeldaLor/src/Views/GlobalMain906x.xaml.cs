/*
 * Hosts a global-settings page where one GlobalContentControl shows one feature view at a time.
 * The constructor sets the page's data context, creates the feature view models once and stores
 * them in fields. It then shows or hides buttons by ToolConfig.SavedIF and opens on the VLAN view.
 * Each button handler builds a new view around its stored view model, so the view is rebuilt on
 * every click but its state carries over. LayoutRefresh repeats the button layout and the VLAN
 * start for callers when the device or interface changes.
 */
using MahApps.Metro.Controls;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;


namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalMain906x.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalMain906x : UserControl
    {
        /// <summary>
        /// View models that the click handlers pass to newly built views. The same instance is
        /// handed over on every click, so values kept in a view model are still there after
        /// switching away and back. The fields are public, so code outside this page can reach
        /// them.
        /// </summary>
        public GlobalVlan906xVM globalVlan906xVM;
        public GlobalAcl906xVM globalAcl906xVM;
        public GlobalLut906xVM globalLut906xVM;
        public GlobalMirror906xVM globalMirror906xVM;
        public GlobalQos906xVM globalQos906xVM;
        public GlobalRoutingNetworkVM globalRoutingNetwork906xVM;
        public GlobalRoutingVM globalRoutingVM;
        public GlobalMisc906xVM globalMisc906xVM;

        public GlobalRegVM globalRegVM;
        public GlobalStackingVM globalStackingVM;
        public GlobalPhyMasterVM globalPhyMasterVM;
        public GlobalPtp9075VM globalPtp9075VM;
        public GlobalSleepVM globalSleepVM;
        public GlobalOtpVM globalOtpVM;
        public GlobalFlowControlVM globalFlowControlVM;
        public GlobalgPtpVM globalgPtpVM;
        public GlobalFrerVM globalFrerVM;
        public GlobalPsfpVM globalPsfpVM;
        public GlobalIgmpVM globalIgmpVM;



        public GlobalMain906x()
        {
      
            // DataContext is assigned before InitializeComponent, so bindings declared in the XAML
            // resolve against GlobalMain906xVM as soon as they are created.
            DataContext = new GlobalMain906xVM();
            InitializeComponent();

            //啟動遷入頁面就建立一般功能VM

            globalVlan906xVM = new GlobalVlan906xVM();
            globalAcl906xVM = new GlobalAcl906xVM();
            globalLut906xVM = new GlobalLut906xVM();
            globalMirror906xVM = new GlobalMirror906xVM();
            globalQos906xVM = new GlobalQos906xVM();
            globalMisc906xVM = new GlobalMisc906xVM();
            globalRegVM = new GlobalRegVM();
            globalRoutingVM = new GlobalRoutingVM();
            globalRoutingNetwork906xVM = new GlobalRoutingNetworkVM();
            globalPhyMasterVM = new GlobalPhyMasterVM();
            globalPtp9075VM = new GlobalPtp9075VM();
            globalSleepVM = new GlobalSleepVM();
            globalOtpVM = new GlobalOtpVM();
            globalFlowControlVM = new GlobalFlowControlVM();
            globalgPtpVM = new GlobalgPtpVM();
            globalFrerVM = new GlobalFrerVM();
            globalPsfpVM = new GlobalPsfpVM();
            globalIgmpVM = new GlobalIgmpVM();

            // In non-BINARY mode, the misc, PHY-master, PSFP and FRER buttons are shown, while
            // register and routing are hidden. In BINARY mode, register, PTP and routing are
            // shown, misc is hidden and PHY-master is collapsed. Hidden keeps the button's layout
            // slot empty, while Collapsed removes the slot so the neighbouring buttons close up.
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                misc_906X.Visibility = Visibility.Visible;
                reg.Visibility = Visibility.Hidden;
                ptp_9075.Visibility = Visibility.Collapsed;
                routing.Visibility = Visibility.Hidden;
                phy_master.Visibility = Visibility.Visible;
                gPtp_9075.Visibility = Visibility.Hidden;
                // The later assignment is the one that takes effect, so in this branch the gPTP
                // button ends up collapsed rather than hidden.
                gPtp_9075.Visibility = Visibility.Collapsed;

                PSFP.Visibility = Visibility.Visible;
                FRER.Visibility = Visibility.Visible;
            }
            else
            {
                misc_906X.Visibility = Visibility.Hidden;
                reg.Visibility = Visibility.Visible;
                ptp_9075.Visibility = Visibility.Visible;
                routing.Visibility = Visibility.Visible;
                phy_master.Visibility = Visibility.Collapsed;
                gPtp_9075.Visibility = Visibility.Hidden;
            }

            // Starts on the VLAN view, the same view that LayoutRefresh returns to.
            GlobalContentControl.Content = new GlobalVlan(globalVlan906xVM);

        }



        /// <summary>
        /// Each handler swaps in a new view instance and drops the previous one, while the matching
        /// view model stays in its field for the next click.
        /// </summary>
        private void GlbNetRouteBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalRoutingNetwork(globalRoutingNetwork906xVM);
        }

        private void GlbVlan906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalVlan(globalVlan906xVM);
        }

        private void GlbACL906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalAcl906x(globalAcl906xVM);
        }

        private void GlbQos906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalQos(globalQos906xVM);
        }

        private void GlbLut906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalLut906x(globalLut906xVM);
        }

        private void GlbMirror906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalMirror906x(globalMirror906xVM);
        }

        private void GlbRouting906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalRouting(globalRoutingVM);
        }

        private void GlbReg906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalReg(globalRegVM);
        }

        /// <summary>
        /// Leaves the current view in place when clicked.
        /// </summary>
        private void GlbSleepWakeup906xBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void GlbOtp906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalOtp(globalOtpVM);
        }

        private void GlbPcieBtn_Click(object sender, RoutedEventArgs e)
        {
            // Built without a view model from this page, so nothing held here is passed to it.
            GlobalContentControl.Content = new GlobalPcie();
        }

        private void GlbPsfpBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalPSFP(globalPsfpVM);
        }

        private void GlbFrerBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalFRER(globalFrerVM);
        }

        private void GlbMisc906xBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalMisc906x(globalMisc906xVM);
        }

        private void GlbPhyMasterBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalPhyMaster(globalPhyMasterVM);
        }
        private void GlbSleepBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalSleep(globalSleepVM);
        }

        private void GlbSRPBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Glb8021xBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void GlbCBSBtn_Click(object sender, RoutedEventArgs e)
        { 
        }

        private void GlbWASBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        //裝置改變 or Mirco 改變
        //裝置由LUA轉成BINARY 會做此Refresh頁面
        public void LayoutRefresh()
        {
            // Resets to the VLAN view before reapplying the button layout. This branch logic
            // matches the constructor except that PSFP and FRER visibility are left as they were.
            GlobalContentControl.Content = new GlobalVlan(globalVlan906xVM);

            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                misc_906X.Visibility = Visibility.Visible;
                reg.Visibility = Visibility.Hidden;
                ptp_9075.Visibility = Visibility.Collapsed;
                routing.Visibility = Visibility.Hidden;
                phy_master.Visibility = Visibility.Visible;
                gPtp_9075.Visibility = Visibility.Hidden;
                gPtp_9075.Visibility = Visibility.Collapsed;
            }
            else
            {
                misc_906X.Visibility = Visibility.Hidden;
                reg.Visibility = Visibility.Visible;
                ptp_9075.Visibility = Visibility.Visible;
                routing.Visibility = Visibility.Visible;
                phy_master.Visibility = Visibility.Collapsed;
                gPtp_9075.Visibility = Visibility.Hidden;
            }
        }

        private void Ptp_9075_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalPtp9075(globalPtp9075VM);
        }

        private void gPtp_Click(object sender, RoutedEventArgs e)
        {
            // The view is held in a local so that Refresh can be called on it after it has been
            // set as the shown content.
            GlobalgPTP globalGptp = new GlobalgPTP(globalgPtpVM);
            GlobalContentControl.Content = globalGptp;
            globalGptp.Refresh();
        }

        private void Attack_prevention_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalAttackPrevention();
        }

        private void Flow_Ctrl_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalFlowControl(globalFlowControlVM);
        }

        private void IGMP_Click(object sender, RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalIgmp(globalIgmpVM);
        }
    }

}
