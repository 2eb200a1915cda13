/*
 * Shows GPIO settings bound to a 906x PTP view model, which is set as the data context before the
 * markup loads. Each of the four click handlers places one drop-down menu under its own button and
 * opens it. None of the handlers reads or writes the view model directly.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtpGpio.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtpGpio : UserControl
    {
        public GlobalPtpGpio(GlobalPtp906xVM globalPtp906xVM)
        {
            this.DataContext = globalPtp906xVM;
            InitializeComponent();
        }

        private void GpioModeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The anchor and placement are set on every click before IsOpen, so the menu opens
            // directly beneath the button that was clicked.
            this.GpioModeMenu.PlacementTarget = GpioModeBtn;
            this.GpioModeMenu.Placement = PlacementMode.Bottom;
            this.GpioModeMenu.IsOpen = true;
        }

        private void InstanceBtn_Click(object sender, RoutedEventArgs e)
        {
            this.InstanceMenu.PlacementTarget = InstanceBtn;
            this.InstanceMenu.Placement = PlacementMode.Bottom;
            this.InstanceMenu.IsOpen = true;
        }

        private void EventTypeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.EventTypeMenu.PlacementTarget = EventTypeBtn;
            this.EventTypeMenu.Placement = PlacementMode.Bottom;
            this.EventTypeMenu.IsOpen = true;
        }

        private void DutyBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DutyMenu.PlacementTarget = DutyBtn;
            this.DutyMenu.Placement = PlacementMode.Bottom;
            this.DutyMenu.IsOpen = true;
        }
    }
}
