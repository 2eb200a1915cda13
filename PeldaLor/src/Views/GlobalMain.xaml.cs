/*
 * Hosts the global-settings page, which shows one sub-page at a time in a content area chosen by
 * the side buttons. The constructor builds one view model per sub-page and keeps it in a public
 * field. Each button click then creates a fresh view over that same view model, so values entered
 * on a page survive switching away and back. The register page button is shown only when the saved
 * interface is binary, and both the constructor and LayoutRefresh open on the VLAN page.
 */
using PeldaLor.ViewModels;

using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    public partial class GlobalMain
    {
        public GlobalVlanVM globalVlanVM;
        public GlobalAclVM globalAclVM;
        public GlobalLutVM globalLutVM;
        public GlobalMirrorVM globalMirrorVM;
        public GlobalPtpVM globalPtpVM;
        public GlobalQosVM globalQosVM;
        public GlobalOpVM globalOpVM;
        public GlobalSrpVM globalSrpVM;
        public GlobalMiscVM globalMiscVM;
        public GlobalRegVM globalRegVM;
        public GlobalRoutingVM globalRoutingVM;

        public GlobalMain()
        {
            // The DataContext is set before InitializeComponent, so the controls it creates bind
            // to GlobalMainVM from the start.
            this.DataContext = new GlobalMainVM();
            InitializeComponent();
            // Each sub-page view model is created once here, and the click handlers below reuse
            // these instances rather than making new ones.
            globalVlanVM = new GlobalVlanVM();
            globalAclVM = new GlobalAclVM();
            globalLutVM = new GlobalLutVM();
            globalMirrorVM = new GlobalMirrorVM();
            globalPtpVM = new GlobalPtpVM();
            globalQosVM = new GlobalQosVM();
            globalOpVM = new GlobalOpVM();
            globalSrpVM = new GlobalSrpVM();
            globalMiscVM = new GlobalMiscVM();
            globalRegVM = new GlobalRegVM();
            // The register button is reachable only over the binary interface. Hidden keeps the
            // button's layout space, so the other buttons do not shift when it disappears.
            if(ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
            {
                reg.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                reg.Visibility = System.Windows.Visibility.Hidden;
            }
            GlobalContentControl.Content = new GlobalVlan(globalVlanVM);
        }

        private void GlbVlanBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalVlan(globalVlanVM);
        }

        private void GlbACLBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // updateFltrAvbl runs on the shared ACL view model before the view is built, so the
            // new view is created over the refreshed state.
            globalAclVM.updateFltrAvbl();
            GlobalContentControl.Content = new GlobalAcl(globalAclVM);
        }

        private void GlbQosBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalQos(globalQosVM);
        }

        /// <summary>
        /// Shows the same GlobalQos view and view model as GlbQosBtn_Click, so both buttons edit
        /// one shared QoS state.
        /// </summary>
        private void GlbQos906xBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalQos(globalQosVM);
        }

        private void GlbLutBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalLut(globalLutVM);
        }

        private void GlbMirrorBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalMirror(globalMirrorVM);
        }

        private void GlbPtpBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalPtp(globalPtpVM);
        }

        private void GlbSrpBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalSrp(globalSrpVM);
        }

        private void GlbRouting906xBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalRouting(globalRoutingVM);
        }

        private void GlbSleepWakeupBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalOp(globalOpVM);
        }

        private void GlbSleepWakeup906xBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void GlbMiscBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalMisc(globalMiscVM);
        }

        private void GlbRegBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GlobalContentControl.Content = new GlobalReg(globalRegVM);
        }

        private void GlbPcieBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // GlobalPcie is built without a view model, so nothing held in this class carries over
            // between visits to that page.
            GlobalContentControl.Content = new GlobalPcie();
        }

        private void GlbMisc906xBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void GlbSRPBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void Glb8021xBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void GlbCBSBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void GlbWASBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Re-reads ToolConfig.SavedIF so the register button follows the current interface, then
        /// returns to the VLAN page. The existing view models are kept, so values entered on other
        /// pages remain.
        /// </summary>
        public void LayoutRefresh()
        {
            if(ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
            {
                reg.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                reg.Visibility = System.Windows.Visibility.Hidden;
            }
            GlobalContentControl.Content = new GlobalVlan(globalVlanVM);
        }

    }
}
