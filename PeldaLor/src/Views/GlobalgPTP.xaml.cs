/*
 * Shows the global gPTP settings bound to a view model and opens a set of drop-down menus from
 * their buttons. Each click handler anchors one menu to its own button, places it below that
 * button and opens it. Refresh copies the per-port PTP enable flags for the currently selected
 * switch unit from the tool configuration into a new collection on the view model.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for GlobalgPTP.xaml
    /// </summary>
    public partial class GlobalgPTP : UserControl
    {
        /// <summary>
        /// Kept so that Refresh can replace its port status collection.
        /// </summary>
        private GlobalgPtpVM globalgPtpVM;

        public GlobalgPTP(GlobalgPtpVM globalgPtpVM)
        {
            this.globalgPtpVM = globalgPtpVM;
            this.DataContext = globalgPtpVM;
            InitializeComponent();
        }
        private void gPtpGlobalBtn_Click(object sender, RoutedEventArgs e)
        {
            // The other menu handlers repeat this pattern, each with its own menu and button pair.
            gPtpGlobalMenu.PlacementTarget = gPtpGlobal_Btn;
            gPtpGlobalMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            gPtpGlobalMenu.IsOpen = true;
        }

        private void GrandMasterBtn_Click(object sender, RoutedEventArgs e)
        {
            GrandMasterMenu.PlacementTarget = GrandMaster_Btn;
            GrandMasterMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            GrandMasterMenu.IsOpen = true;
        }

        private void AutomotiveEnableBtn_Click(object sender, RoutedEventArgs e)
        {
            AutomotiveEnableMenu.PlacementTarget = AutomotiveEnable_Btn;
            AutomotiveEnableMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            AutomotiveEnableMenu.IsOpen = true;
        }

        private void PPSenableBtn_Click(object sender, RoutedEventArgs e)
        {
            PPSenableMenu.PlacementTarget = PPSenable_Btn;
            PPSenableMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            PPSenableMenu.IsOpen = true;
        }

        private void SlavePortIDBtn_Click(object sender, RoutedEventArgs e)
        {
            SlavePortIDMenu.PlacementTarget = SlavePortID_Btn;
            SlavePortIDMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SlavePortIDMenu.IsOpen = true;
        }

        private void SignalTimerIntBtn_Click(object sender, RoutedEventArgs e)
        {
            SignalTimerIntMenu.PlacementTarget = SignalTimerInt_Btn;
            SignalTimerIntMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SignalTimerIntMenu.IsOpen = true;
        }

        private void OperLogSyncIntBtn_Click(object sender, RoutedEventArgs e)
        {
            OperLogSyncIntMenu.PlacementTarget = OperLogSyncInt_Btn;
            OperLogSyncIntMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            OperLogSyncIntMenu.IsOpen = true;
        }

        /// <summary>
        /// Picks one of four per-port lists by switch unit number 0 to 3; any other number leaves
        /// PortEnableStatus as it was. The flags are copied into a new ObservableCollection, so
        /// changes to that collection do not reach the configuration list, and changes to the list
        /// do not reach the collection.
        /// </summary>
        public void Refresh()
        {
            // For example, unit 2 loads PerPortPtp_S2, while unit 0 uses the list without a
            // suffix.
            switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    globalgPtpVM.PortEnableStatus = new ObservableCollection<bool>(PeldaLor.Utilities.ToolConfig.PerPortPtp);
                    break;
                case 1:
                    globalgPtpVM.PortEnableStatus = new ObservableCollection<bool>(PeldaLor.Utilities.ToolConfig.PerPortPtp_S1);
                    break;
                case 2:
                    globalgPtpVM.PortEnableStatus = new ObservableCollection<bool>(PeldaLor.Utilities.ToolConfig.PerPortPtp_S2);
                    break;
                case 3:
                    globalgPtpVM.PortEnableStatus = new ObservableCollection<bool>(PeldaLor.Utilities.ToolConfig.PerPortPtp_S3);
                    break;
            }
        }
    }
}
