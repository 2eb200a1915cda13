/*
 * Shows PTP settings for a 906x PTP view model, which is used only as the data context. Its four
 * click handlers follow the same pattern: each one points a named menu at its button, places the
 * menu below the button and opens it. All value changes go through the bound view model and not
 * through this code.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtpInstance1.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtpInstance1 : UserControl
    {
        public GlobalPtpInstance1(GlobalPtp906xVM globalPtp906xVM)
        {
            // The data context is assigned before InitializeComponent, so bindings in the markup
            // meet a ready view model when they are first built.
            this.DataContext = globalPtp906xVM;
            InitializeComponent();
        }

        private void PtpModeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Setting PlacementTarget and Placement before IsOpen makes the menu drop down from
            // this button.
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
