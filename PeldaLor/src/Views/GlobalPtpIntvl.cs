/*
 * Shows PTP interval settings bound to the shared PTP view model. Each of the three click handlers
 * opens one menu positioned directly below its own button.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtpIntvl.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtpIntvl : UserControl
    {
        public GlobalPtpIntvl(GlobalPtpVM globalPtpVM)
        {
            this.DataContext = globalPtpVM;
            InitializeComponent();
        }

        private void PtpAnnBtn_Click(object sender, RoutedEventArgs e)
        {
            // The menu is anchored to the button on each click before it is opened, so it drops
            // down under that button.
            this.PtpAnnMenu.PlacementTarget = PtpAnnBtn;
            this.PtpAnnMenu.Placement = PlacementMode.Bottom;
            this.PtpAnnMenu.IsOpen = true;
        }

        private void PtpPdRBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpPdRMenu.PlacementTarget = PtpPdRBtn;
            this.PtpPdRMenu.Placement = PlacementMode.Bottom;
            this.PtpPdRMenu.IsOpen = true;
        }

        private void PtpSyncBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpSyncMenu.PlacementTarget = PtpSyncBtn;
            this.PtpSyncMenu.Placement = PlacementMode.Bottom;
            this.PtpSyncMenu.IsOpen = true;
        }
    }
}
