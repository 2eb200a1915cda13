/*
 * Shows PTP settings bound to a 906x PTP view model supplied by the caller. The control keeps no
 * reference to the view model other than its data context. Each of the four click handlers anchors
 * one menu below its button and opens it.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtpInstance0.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtpInstance0 : UserControl
    {
        public GlobalPtpInstance0(GlobalPtp906xVM globalPtp906xVM)
        {
            // The view model is reachable here only through DataContext, so any later code that
            // needs it must read it back from there.
            this.DataContext = globalPtp906xVM;
            InitializeComponent();
        }

        private void PtpModeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The target and placement are set again on each click before the menu opens, so the
            // menu always appears under this button.
            this.PtpModeMenu.PlacementTarget = PtpModeBtn;
            this.PtpModeMenu.Placement = PlacementMode.Bottom;
            this.PtpModeMenu.IsOpen = true;
        }

        private void SyncItvBtn_Click(object sender, RoutedEventArgs e)
        {
            this.SyncItvMenu.PlacementTarget = SyncItvBtn;
            this.SyncItvMenu.Placement = PlacementMode.Bottom;
            this.SyncItvMenu.IsOpen = true;
        }

        private void SyncGenModeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.SyncGenModeMenu.PlacementTarget = SyncGenModeBtn;
            this.SyncGenModeMenu.Placement = PlacementMode.Bottom;
            this.SyncGenModeMenu.IsOpen = true;
        }

        private void PdelayItvBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PdelayItvMenu.PlacementTarget = PdelayItvBtn;
            this.PdelayItvMenu.Placement = PlacementMode.Bottom;
            this.PdelayItvMenu.IsOpen = true;
        }
    }
}
