/*
 * Shows PTP interval settings bound to the GlobalPtp9075VM supplied by the host page, and opens
 * the sync-mode and delay-mode drop-down menus below their buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPTP9075_Interval.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtp9075_Interval : UserControl
    {
        public GlobalPtp9075_Interval(ViewModels.GlobalPtp9075VM globalPtp9075VM)
        {
            // DataContext is assigned before InitializeComponent, so the XAML bindings see the
            // view model from the start.
            this.DataContext = globalPtp9075VM;
            InitializeComponent();
        }

        private void SyncModeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The target and placement are set before IsOpen so the menu opens below its button;
            // the delay-mode menu does the same.
            SyncModeMenu.PlacementTarget = this.SyncModeBtn;
            SyncModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SyncModeMenu.IsOpen = true;
        }
        private void DelayModeBtn_Click(object sender, RoutedEventArgs e)
        {
            DelayModeMenu.PlacementTarget = this.DelayModeBtn;
            DelayModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            DelayModeMenu.IsOpen = true;
        }
    }
}
