/*
 * A WPF control for the global mirror settings that binds to the view model it is given, hides the
 * port rows the selected chip does not have, and opens drop-down menus from its buttons. The
 * constructor keeps the view model, makes it the DataContext, builds the XAML, then reads the chip
 * choice in ToolConfig.Savedchip once. The chip is not checked again afterwards, so port
 * visibility matches the chip chosen when the control was made. Each click handler anchors one
 * named menu below its button and opens it.
 */
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using PeldaLor.Models;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using static PeldaLor.Utilities.ToolConfig;
using static PeldaLor.Utilities.ToolConfig.Chip;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalMirrorFunction.xaml 的交互逻辑
    /// </summary>
    public partial class GlobalMirrorFunction : UserControl
    {
        /// <summary>
        /// The same view model instance that becomes the DataContext, kept in a public field.
        /// </summary>
        public GlobalMirror906xVM globalMirror906xVM;

        public GlobalMirrorFunction(GlobalMirror906xVM globalMirror906xVM)
        {
            this.globalMirror906xVM = globalMirror906xVM;
            // The DataContext is set before InitializeComponent, so the XAML bindings see the view
            // model as soon as the elements are built.
            this.DataContext = globalMirror906xVM;
            // This must run before the visibility code below, because the named elements are only
            // assigned here.
            InitializeComponent();
            // For 9075AV2, 9075AV3 and 9075AVA nothing is hidden, and all ports 0 to 14 stay shown.
            // Ports 4 to 9 and 11 are never hidden for any chip.
            if (Savedchip != NORVOLIO9075AV2 && Savedchip != NORVOLIO9075AV3 && Savedchip != NORVOLIO9075AVA)
            {
                // 9054AVA keeps ports 12 to 14 and loses only port 10 (the else branch). Every
                // other chip not listed above loses 12 to 14. For example, 9068BA also loses 0 to
                // 3, leaving ports 4 to 11.
                if (Savedchip != NORVOLIO9054AVA)
                {
                    // Hidden rather than Collapsed keeps each element's layout space, so the
                    // remaining ports stay in their places.
                    label_MirrorRx12.Visibility = Visibility.Hidden;
                    label_MirrorRx13.Visibility = Visibility.Hidden;
                    label_MirrorRx14.Visibility = Visibility.Hidden;
                    label_MirrorTx12.Visibility = Visibility.Hidden;
                    label_MirrorTx13.Visibility = Visibility.Hidden;
                    label_MirrorTx14.Visibility = Visibility.Hidden;
                    MirrorRx12.Visibility = Visibility.Hidden;
                    MirrorRx13.Visibility = Visibility.Hidden;
                    MirrorRx14.Visibility = Visibility.Hidden;
                    MirrorTx12.Visibility = Visibility.Hidden;
                    MirrorTx13.Visibility = Visibility.Hidden;
                    MirrorTx14.Visibility = Visibility.Hidden;

                    // The port list has receive entries only, so there are no transmit entries to
                    // hide here.
                    MirrorRxPort12.Visibility = Visibility.Hidden;
                    MirrorRxPort13.Visibility = Visibility.Hidden;
                    MirrorRxPort14.Visibility = Visibility.Hidden;
                    // The 9068 chips (AV2, AV3, AVA and BA) also lose ports 0 to 3, as on the
                    // session 2 page.
                    if (Savedchip == NORVOLIO9068AV2 || Savedchip == NORVOLIO9068AV3 || Savedchip == NORVOLIO9068AVA || Savedchip == NORVOLIO9068BA)
                    {
                        label_MirrorRx0.Visibility = Visibility.Hidden;
                        label_MirrorRx1.Visibility = Visibility.Hidden;
                        label_MirrorRx2.Visibility = Visibility.Hidden;
                        label_MirrorRx3.Visibility = Visibility.Hidden;
                        label_MirrorTx0.Visibility = Visibility.Hidden;
                        label_MirrorTx1.Visibility = Visibility.Hidden;
                        label_MirrorTx2.Visibility = Visibility.Hidden;
                        label_MirrorTx3.Visibility = Visibility.Hidden;
                        MirrorRx0.Visibility = Visibility.Hidden;
                        MirrorRx1.Visibility = Visibility.Hidden;
                        MirrorRx2.Visibility = Visibility.Hidden;
                        MirrorRx3.Visibility = Visibility.Hidden;
                        MirrorTx0.Visibility = Visibility.Hidden;
                        MirrorTx1.Visibility = Visibility.Hidden;
                        MirrorTx2.Visibility = Visibility.Hidden;
                        MirrorTx3.Visibility = Visibility.Hidden;
                        // For ports 0 to 3 the list entries carry the Item suffix, unlike the
                        // entries for 10 and 12 to 14.
                        MirrorRxPort0Item.Visibility = Visibility.Hidden;
                        MirrorRxPort1Item.Visibility = Visibility.Hidden;
                        MirrorRxPort2Item.Visibility = Visibility.Hidden;
                        MirrorRxPort3Item.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    // The label, both mirror controls and the port list entry are hidden together,
                    // so no part of port 10 stays visible.
                    label_MirrorRx10.Visibility = Visibility.Hidden;
                    label_MirrorTx10.Visibility = Visibility.Hidden;
                    MirrorRx10.Visibility = Visibility.Hidden;
                    MirrorTx10.Visibility = Visibility.Hidden;
                    MirrorRxPort10.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Opens the port-based mirroring port menu below its button. The other click handlers
        /// follow the same pattern for their own menu and button.
        /// </summary>
        public void PortBasedMirroringPort_Click(object sender, RoutedEventArgs e)
        {
            PortBasedMirroringPortMenu.PlacementTarget = PortBasedMirroringPortBtn;
            PortBasedMirroringPortMenu.Placement = PlacementMode.Bottom;
            // IsOpen is set last, so the menu opens already anchored to its target.
            PortBasedMirroringPortMenu.IsOpen = true;
        }

        /// <summary>
        /// Opens the RSPAN action menu below its button.
        /// </summary>
        public void RSPAN_Action_Click(object sender, RoutedEventArgs e)
        {
            RSPAN_ActionMenu.PlacementTarget = RSPAN_ActionBtn;
            RSPAN_ActionMenu.Placement = PlacementMode.Bottom;
            RSPAN_ActionMenu.IsOpen = true;
        }

        /// <summary>
        /// Opens the mirroring topology menu below its button.
        /// </summary>
        private void MirroringTopology_Click(object sender, RoutedEventArgs e)
        {
            MirroringTopologyMenu.PlacementTarget = MirroringTopologyBtn;
            MirroringTopologyMenu.Placement = PlacementMode.Bottom;
            MirroringTopologyMenu.IsOpen = true;
        }

        /// <summary>
        /// Opens the mirror filter enable menu below the filter button.
        /// </summary>
        private void MirrorFilterBtn_Click(object sender, RoutedEventArgs e)
        {
            MirrorFilterEnableMenu.PlacementTarget = MirrorFilterBtn;
            MirrorFilterEnableMenu.Placement = PlacementMode.Bottom;
            MirrorFilterEnableMenu.IsOpen = true;
        }

        /// <summary>
        /// The menu is anchored to RspanCheckEnableBtn, which is a different name from this
        /// handler's.
        /// </summary>
        private void RspanCheckBtn_Click(object sender, RoutedEventArgs e)
        {
            RspanCheckEnableMenu.PlacementTarget = RspanCheckEnableBtn;
            RspanCheckEnableMenu.Placement = PlacementMode.Bottom;
            RspanCheckEnableMenu.IsOpen = true;
        }

    }
}
