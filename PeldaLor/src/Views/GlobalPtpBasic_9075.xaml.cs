/*
 * Code-behind for a PTP settings view that binds to the GlobalPtp9075VM it is given and adjusts
 * itself to the chip model stored in ToolConfig.Savedchip. The constructor makes the view model
 * the DataContext, builds the XAML tree, and then collapses the per-slave port controls that the
 * selected chip model is not meant to show. Each button click handler opens a drop-down menu
 * defined in the XAML directly under its button. Chips not named in the checks keep the port
 * visibility defined in the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtpBasic_9075.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtpBasic_9075 : UserControl
    {
        public GlobalPtpBasic_9075(GlobalPtp9075VM globalPtp9075VM)
        {
            // The DataContext is set before InitializeComponent, so bindings in the XAML resolve
            // against this view model as soon as the tree is built.
            DataContext = globalPtp9075VM;
            // The named port controls only exist after this call, so the chip checks below must
            // come after it.
            InitializeComponent();
            // For these three 9072 variants, ports 12 to 14 are hidden in each of the three slave
            // rows, slave0 to slave2.
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV2 ||
                ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV3 ||
                ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AVA)
            {
                // Collapsed, unlike Hidden, also frees the control's layout space, so the
                // remaining ports close up with no gaps.
                this.slave0slaveport12.Visibility = Visibility.Collapsed;
                this.slave0slaveport13.Visibility = Visibility.Collapsed;
                this.slave0slaveport14.Visibility = Visibility.Collapsed;
                this.slave1slaveport12.Visibility = Visibility.Collapsed;
                this.slave1slaveport13.Visibility = Visibility.Collapsed;
                this.slave1slaveport14.Visibility = Visibility.Collapsed;
                this.slave2slaveport12.Visibility = Visibility.Collapsed;
                this.slave2slaveport13.Visibility = Visibility.Collapsed;
                this.slave2slaveport14.Visibility = Visibility.Collapsed;
            }

            // The 9068 variants hide ports 0 to 3 and 12 to 14 in every slave row.
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 ||
                ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 ||
                ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA)
            {
                this.slave0slaveport0.Visibility = Visibility.Collapsed;
                this.slave0slaveport1.Visibility = Visibility.Collapsed;
                this.slave0slaveport2.Visibility = Visibility.Collapsed;
                this.slave0slaveport3.Visibility = Visibility.Collapsed;
                this.slave0slaveport12.Visibility = Visibility.Collapsed;
                this.slave0slaveport13.Visibility = Visibility.Collapsed;
                this.slave0slaveport14.Visibility = Visibility.Collapsed;
                this.slave1slaveport0.Visibility = Visibility.Collapsed;
                this.slave1slaveport1.Visibility = Visibility.Collapsed;
                this.slave1slaveport2.Visibility = Visibility.Collapsed;
                this.slave1slaveport3.Visibility = Visibility.Collapsed;
                this.slave1slaveport12.Visibility = Visibility.Collapsed;
                this.slave1slaveport13.Visibility = Visibility.Collapsed;
                this.slave1slaveport14.Visibility = Visibility.Collapsed;
                this.slave2slaveport0.Visibility = Visibility.Collapsed;
                this.slave2slaveport1.Visibility = Visibility.Collapsed;
                this.slave2slaveport2.Visibility = Visibility.Collapsed;
                this.slave2slaveport3.Visibility = Visibility.Collapsed;
                this.slave2slaveport12.Visibility = Visibility.Collapsed;
                this.slave2slaveport13.Visibility = Visibility.Collapsed;
                this.slave2slaveport14.Visibility = Visibility.Collapsed;
            }
            // Only the AVA variant of the 9054 is checked here, and only port 10 is hidden in each
            // slave row.
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
            {
                this.slave0slaveport10.Visibility = Visibility.Collapsed;
                this.slave1slaveport10.Visibility = Visibility.Collapsed;
                this.slave2slaveport10.Visibility = Visibility.Collapsed;
            }
        }

        private void EnableBtn_Click(object sender, RoutedEventArgs e)
        {
            // PlacementTarget and Placement are set again on every click, so the menu always opens
            // directly below the Enable button.
            this.EnableMenu.PlacementTarget = this.EnableBtn;
            this.EnableMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.EnableMenu.IsOpen = true;
        }

        /// <summary>
        /// This handler anchors ModeMenu to the control named ModeBtn.
        /// </summary>
        private void PtpModeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.ModeMenu.PlacementTarget = this.ModeBtn;
            this.ModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.ModeMenu.IsOpen = true;
        }

        /// <summary>
        /// Each slave button has its own menu, Slave0Menu to Slave2Menu, and they all open the same
        /// way, below the button that was clicked.
        /// </summary>
        private void Slave0Btn_Click(object sender, RoutedEventArgs e)
        {
            this.Slave0Menu.PlacementTarget = this.Slave0Btn;
            this.Slave0Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.Slave0Menu.IsOpen = true;
        }

        private void Slave1Btn_Click(object sender, RoutedEventArgs e)
        {
            this.Slave1Menu.PlacementTarget = this.Slave1Btn;
            this.Slave1Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.Slave1Menu.IsOpen = true;
        }

        private void Slave2Btn_Click(object sender, RoutedEventArgs e)
        {
            this.Slave2Menu.PlacementTarget = this.Slave2Btn;
            this.Slave2Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.Slave2Menu.IsOpen = true;
        }
    }
}
