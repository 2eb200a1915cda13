/*
 * Sets up a port-mirroring settings panel bound to a GlobalMirror906xVM and hides the port
 * controls that the configured chip does not offer. The constructor stores the view model, makes
 * it the DataContext, builds the XAML elements, then collapses labels, toggles and port elements
 * according to ToolConfig.Savedchip. The chip is read only during construction, so the hidden set
 * matches Savedchip as it stood when the control was built. The remaining handlers each open one
 * dropdown context menu directly below its button.
 */
using MahApps.Metro.Controls;
using PeldaLor.ViewModels;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using System.Windows.Forms;
using PeldaLor.Utilities;
using System.Xml.Serialization;
using static PeldaLor.Utilities.ToolConfig;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using System.Windows.Media.Media3D;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for GlobalMirrorFunction_2.xaml
    /// </summary>
    public partial class GlobalMirrorFunction_2 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Same view model instance that the constructor assigns to DataContext, kept as a typed
        /// public field so code holding this control can reach it without a cast.
        /// </summary>
        public GlobalMirror906xVM globalMirror906xVM;
        public GlobalMirrorFunction_2(GlobalMirror906xVM globalMirror906xVM)
        {
            this.globalMirror906xVM = globalMirror906xVM;
            // DataContext is set before InitializeComponent so XAML bindings resolve against the
            // view model as soon as the elements are created.
            DataContext = globalMirror906xVM;
            
            InitializeComponent();

            // Chips NORVOLIO9075AV2, NORVOLIO9075AV3 and NORVOLIO9075AVA skip this block, so every port option stays
            // visible for them. Collapsing runs after InitializeComponent because the named
            // elements exist only from then on.
            if (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9075AV2 && ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9075AV3 && ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9075AVA)
            {
                // Any other chip except NORVOLIO9054AVA loses ports 12 to 14. NORVOLIO9054AVA keeps them and
                // loses port 10 in the else branch.
                if (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9054AVA)
                {
                    // Each hidden port number is collapsed across five element groups: the Rx and
                    // Tx labels, the MirrorRx and MirrorTx controls and the MirrorRxPort element.
                    // None of them is left showing for that port, and Collapsed rather than Hidden
                    // means they take no layout space.
                    label_MirrorRx12.Visibility = Visibility.Collapsed;
                    label_MirrorRx13.Visibility = Visibility.Collapsed;
                    label_MirrorRx14.Visibility = Visibility.Collapsed;

                    label_MirrorTx12.Visibility = Visibility.Collapsed;
                    label_MirrorTx13.Visibility = Visibility.Collapsed;
                    label_MirrorTx14.Visibility = Visibility.Collapsed;

                    MirrorRx12.Visibility = Visibility.Collapsed;
                    MirrorRx13.Visibility = Visibility.Collapsed;
                    MirrorRx14.Visibility = Visibility.Collapsed;

                    MirrorTx12.Visibility = Visibility.Collapsed;
                    MirrorTx13.Visibility = Visibility.Collapsed;
                    MirrorTx14.Visibility = Visibility.Collapsed;

                    MirrorRxPort12.Visibility = Visibility.Collapsed;
                    MirrorRxPort13.Visibility = Visibility.Collapsed;
                    MirrorRxPort14.Visibility = Visibility.Collapsed;

                    // The NORVOLIO9068 variants additionally lose ports 0 to 3. They keep 10 to 14
                    // minus the 12 to 14 collapsed above, i.e. 4 to 11.
                    if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 ||
                        ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 ||
                        ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA ||
                        ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA)
                    {
                        label_MirrorRx0.Visibility = Visibility.Collapsed;
                        label_MirrorRx1.Visibility = Visibility.Collapsed;
                        label_MirrorRx2.Visibility = Visibility.Collapsed;
                        label_MirrorRx3.Visibility = Visibility.Collapsed;

                        label_MirrorTx0.Visibility = Visibility.Collapsed;
                        label_MirrorTx1.Visibility = Visibility.Collapsed;
                        label_MirrorTx2.Visibility = Visibility.Collapsed;
                        label_MirrorTx3.Visibility = Visibility.Collapsed;

                        MirrorRx0.Visibility = Visibility.Collapsed;
                        MirrorRx1.Visibility = Visibility.Collapsed;
                        MirrorRx2.Visibility = Visibility.Collapsed;
                        MirrorRx3.Visibility = Visibility.Collapsed;

                        MirrorTx0.Visibility = Visibility.Collapsed;
                        MirrorTx1.Visibility = Visibility.Collapsed;
                        MirrorTx2.Visibility = Visibility.Collapsed;
                        MirrorTx3.Visibility = Visibility.Collapsed;

                        // Here the port elements are named MirrorRxPort0Item to MirrorRxPort3Item
                        // rather than following the MirrorRxPort12 pattern, so XAML names must be
                        // matched exactly when ports are added or renamed.
                        MirrorRxPort0Item.Visibility = Visibility.Collapsed;
                        MirrorRxPort1Item.Visibility = Visibility.Collapsed;
                        MirrorRxPort2Item.Visibility = Visibility.Collapsed;
                        MirrorRxPort3Item.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    label_MirrorRx10.Visibility = Visibility.Collapsed;
                    label_MirrorTx10.Visibility = Visibility.Collapsed;
                    MirrorRx10.Visibility = Visibility.Collapsed;
                    MirrorTx10.Visibility = Visibility.Collapsed;

                    MirrorRxPort10.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Anchors PortBasedMirroringPortMenu under PortBasedMirroringPortBtn and opens it.
        /// PlacementTarget and Placement are set before IsOpen so the menu appears in the right
        /// place the first time it opens.
        /// </summary>
        public void PortBasedMirroringPort_Click(object sender, RoutedEventArgs e)
        {
            this.PortBasedMirroringPortMenu.PlacementTarget = (PortBasedMirroringPortBtn);
            this.PortBasedMirroringPortMenu.Placement = PlacementMode.Bottom;
            this.PortBasedMirroringPortMenu.IsOpen = true;
        }

        /// <summary>
        /// Same open-below pattern for the RSPAN action menu, anchored to RSPAN_ActionBtn.
        /// </summary>
        public void RSPAN_Action_Click(object sender, RoutedEventArgs e)
        {
            this.RSPAN_ActionMenu.PlacementTarget = (RSPAN_ActionBtn);
            this.RSPAN_ActionMenu.Placement = PlacementMode.Bottom;
            this.RSPAN_ActionMenu.IsOpen = true;
        }

        /// <summary>
        /// Opens MirroringTopologyMenu below MirroringTopologyBtn, following the same three steps.
        /// </summary>
        private void MirroringTopology_Click(object sender, RoutedEventArgs e)
        {
            this.MirroringTopologyMenu.PlacementTarget = (MirroringTopologyBtn);
            this.MirroringTopologyMenu.Placement = PlacementMode.Bottom;
            this.MirroringTopologyMenu.IsOpen = true;
        }

        /// <summary>
        /// Button and menu names differ here: MirrorFilterBtn anchors MirrorFilterEnableMenu.
        /// </summary>
        private void MirrorFilterBtn_Click(object sender, RoutedEventArgs e)
        {
            this.MirrorFilterEnableMenu.PlacementTarget = (MirrorFilterBtn);
            this.MirrorFilterEnableMenu.Placement = PlacementMode.Bottom;
            this.MirrorFilterEnableMenu.IsOpen = true;
        }

        /// <summary>
        /// The handler name, button and menu use different stems: this method anchors
        /// RspanCheckEnableMenu to RspanCheckEnableBtn.
        /// </summary>
        private void RspanCheckBtn_Click(object sender, RoutedEventArgs e)
        {
            this.RspanCheckEnableMenu.PlacementTarget = (RspanCheckEnableBtn);
            this.RspanCheckEnableMenu.Placement = PlacementMode.Bottom;
            this.RspanCheckEnableMenu.IsOpen = true;
        }
    }
}
