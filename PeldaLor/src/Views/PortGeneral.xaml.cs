/*
 * A WPF user control whose view model is supplied by the caller and used as its data context. Most
 * of its code opens drop-down menus: each of eight click handlers attaches a named menu to its own
 * button, places it below that button and then opens it. The buttons and menus are declared in the
 * markup that pairs with this class.
 */
using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// PortGeneral.xaml 的交互逻辑
    /// </summary>
    public partial class PortGeneral : UserControl
    {
        public PortGeneral(PortGeneralVM portGeneralVM)
        {
            // The data context is set before InitializeComponent, so bindings created while the
            // markup loads can resolve against the view model from the start.
            DataContext = portGeneralVM;
            InitializeComponent();
        }

        private void LdoVoltageBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Target and placement are assigned before IsOpen because the menu works out its
            // position when it opens. With Bottom, the menu's top edge meets the button's lower
            // edge, and their left edges line up.
            LdoVoltageMenu.PlacementTarget = LdoVoltageBtn;
            LdoVoltageMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            LdoVoltageMenu.IsOpen = true;
        }

        /// <summary>
        /// Same anchor, place, open order as the LDO voltage handler, here for the C0 port
        /// interface menu.
        /// </summary>
        private void C0PortIfBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            C0PortIfMenu.PlacementTarget = C0PortIfBtn;
            C0PortIfMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            C0PortIfMenu.IsOpen = true;
        }

        /// <summary>
        /// Each menu is tied only to its own button, so opening this one does not move any other
        /// menu.
        /// </summary>
        private void E0PortIfBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            E0PortIfMenu.PlacementTarget = E0PortIfBtn;
            E0PortIfMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            E0PortIfMenu.IsOpen = true;
        }

        private void E1PortIfBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            E1PortIfMenu.PlacementTarget = E1PortIfBtn;
            E1PortIfMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            E1PortIfMenu.IsOpen = true;
        }

        /// <summary>
        /// The RGMII TX and RX delay handlers differ only in which menu and button they use.
        /// </summary>
        private void RgmiiTxDelayBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RgmiiTxDelayMenu.PlacementTarget = RgmiiTxDelayBtn;
            RgmiiTxDelayMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RgmiiTxDelayMenu.IsOpen = true;
        }

        private void RgmiiRxDelayBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RgmiiRxDelayMenu.PlacementTarget = RgmiiRxDelayBtn;
            RgmiiRxDelayMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RgmiiRxDelayMenu.IsOpen = true;
        }

        /// <summary>
        /// The SGMII combo and external port handlers use the same steps, so a new menu button can
        /// copy this pattern.
        /// </summary>
        private void SgmiiComboPortCfgBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SgmiiComboPortCfgMenu.PlacementTarget = SgmiiComboPortCfgBtn;
            SgmiiComboPortCfgMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SgmiiComboPortCfgMenu.IsOpen = true;
        }

        private void SgmiiExternalPortCfgBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SgmiiExternalPortCfgMenu.PlacementTarget = SgmiiExternalPortCfgBtn;
            SgmiiExternalPortCfgMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SgmiiExternalPortCfgMenu.IsOpen = true;
        }

        private void ExecuteBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void SaveBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void GetModeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }
    }
}
