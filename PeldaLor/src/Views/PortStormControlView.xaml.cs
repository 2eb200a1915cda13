/*
 * Code-behind for a WPF control that edits storm-control settings for a port through a
 * PortStormControlVM, which the constructor makes the DataContext. All the remaining methods are
 * click handlers. Each one anchors one named menu directly below its button and opens it: a
 * multicast-type menu, enable menus for broadcast, multicast and unicast traffic, and a
 * data-rate-type menu for each of those three kinds. Choices made in the menus reach the view
 * model through the bindings in the markup, not through this code.
 */
using PeldaLor.ViewModels;
using PeldaLor.Utilities;
using System.Windows.Controls;
using static PeldaLor.Utilities.ToolConfig;
using System.Windows;

namespace PeldaLor.Views
{
    /// <summary>
    /// PortStormControl.xaml 的交互逻辑
    /// </summary>
    public partial class PortStormControl : UserControl
    {
        /// <summary>
        /// The view model becomes the DataContext before InitializeComponent, so every element
        /// built from the XAML inherits it for its bindings.
        /// </summary>
        public PortStormControl(PortStormControlVM portStormControlVM, PortIndex inputPortNum)
        {
            this.DataContext = portStormControlVM;
            InitializeComponent();
        }
        /// <summary>
        /// Pairs MulticastTypeBtn with the MulticastType menu; target and placement are set before
        /// IsOpen so the menu opens already positioned below the button.
        /// </summary>
        public void MulticastTypeBtn_Click(object sender, RoutedEventArgs e)
        {
            MulticastType.PlacementTarget = MulticastTypeBtn;
            MulticastType.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            MulticastType.IsOpen = true;
        }
        /// <summary>
        /// The three enable handlers pair each XEnableBtn with an XEnableType menu, one for each
        /// traffic kind: broadcast, multicast and unicast.
        /// </summary>
        public void BroadcastEnableBtn_Click(object sender, RoutedEventArgs e)
        {
            BroadcastEnableType.PlacementTarget = BroadcastEnableBtn;
            BroadcastEnableType.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            BroadcastEnableType.IsOpen = true;
        }
        public void MulticastEnableBtn_Click(object sender, RoutedEventArgs e)
        {
            MulticastEnableType.PlacementTarget = MulticastEnableBtn;
            MulticastEnableType.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            MulticastEnableType.IsOpen = true;
        }
        public void UnicastEnableBtn_Click(object sender, RoutedEventArgs e)
        {
            UnicastEnableType.PlacementTarget = UnicastEnableBtn;
            UnicastEnableType.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            UnicastEnableType.IsOpen = true;
        }

        /// <summary>
        /// The data-rate handlers use the Bc, Mc and Uc prefixes, and their menus end in Menu
        /// rather than Type, so the names must match the markup exactly.
        /// </summary>
        public void BcDataRateTypeBtn_Click(object sender, RoutedEventArgs e)
        {
            BcDataRateTypeMenu.PlacementTarget = BcDataRateTypeBtn;
            BcDataRateTypeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            BcDataRateTypeMenu.IsOpen = true;
        }
        public void McDataRateTypeBtn_Click(object sender, RoutedEventArgs e)
        {
            McDataRateTypeMenu.PlacementTarget = McDataRateTypeBtn;
            McDataRateTypeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            McDataRateTypeMenu.IsOpen = true;
        }
        public void UcDataRateTypeBtn_Click(object sender, RoutedEventArgs e)
        {
            UcDataRateTypeMenu.PlacementTarget = UcDataRateTypeBtn;
            UcDataRateTypeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            UcDataRateTypeMenu.IsOpen = true;
        }
    }
}
