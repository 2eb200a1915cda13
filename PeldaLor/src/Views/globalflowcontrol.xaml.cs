/*
 * Shows or hides the port rows and buttons of a flow-control panel and writes the enable state
 * into the shared ToolConfig settings. The same rules run twice: in the constructor, from the
 * checkbox state right after the XAML loads, and in FlowCtrlEnbl_Click on every click.
 * ToolConfig.Savedchip decides which port rows appear. ToolConfig.SavedIF decides whether the Get
 * and Set row appears. ToolConfig.SelectedSwitchUnit decides which stored flag receives the
 * result.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    /// <summary>
    /// globalflowcontrol.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalFlowControl : UserControl
    {
        /// <summary>
        /// DataContext is set before InitializeComponent so bindings see the view model when the
        /// XAML is loaded. The constructor applies the same visibility rules as FlowCtrlEnbl_Click;
        /// a change to one must be mirrored in the other.
        /// </summary>
        public GlobalFlowControl(GlobalFlowControlVM globalFlowControlVM)
        {
            DataContext = globalFlowControlVM;
            // InitializeComponent creates the named labels, toggles and buttons used below, so
            // every visibility change and the IsChecked read must come after this call.
            InitializeComponent();

            // The checkbox shows the view model's FlowControlEnable, so at construction the
            // checked branch runs when the loaded settings have flow control on, the else branch
            // otherwise.
            if (FlowCtrlEnbl.IsChecked == true)
            {
                // label3 and the P4 to P9 labels have no chip rule, so they show on every chip
                // whenever flow control is on.
                label3.Visibility = Visibility.Visible;
                p4_lbl.Visibility = Visibility.Visible;
                p5_lbl.Visibility = Visibility.Visible;
                p6_lbl.Visibility = Visibility.Visible;
                p7_lbl.Visibility = Visibility.Visible;
                p8_lbl.Visibility = Visibility.Visible;
                p9_lbl.Visibility = Visibility.Visible;
                // NORVOLIO9054AVA has no P10, so its label and toggle are hidden; every other chip
                // shows them.
                if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
                {
                    // Hidden, unlike Collapsed, keeps the element's layout space in WPF, so the
                    // rows around P10 stay where the XAML places them.
                    p10_lbl.Visibility = Visibility.Hidden;
                    P10_toggle.Visibility = Visibility.Hidden;
                }
                else
                {
                    p10_lbl.Visibility = Visibility.Visible;
                    P10_toggle.Visibility = Visibility.Visible;
                }
                // P11 has no chip rule, so on NORVOLIO9054AVA the visible run of ports skips from
                // P9 straight to P11.
                p11_lbl.Visibility = Visibility.Visible;
                // P12 to P14 exist only on NORVOLIO9075AVA and NORVOLIO9054AVA; on any other chip they stay
                // hidden.
                if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA ||
                    ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
                {
                    // Example: on NORVOLIO9075AVA all fifteen ports, P0 to P14, end up visible. On
                    // NORVOLIO9054AVA fourteen do, and P10 is the one hidden.
                    p12_lbl.Visibility = Visibility.Visible;
                    p13_lbl.Visibility = Visibility.Visible;
                    p14_lbl.Visibility = Visibility.Visible;
                    P12_toggle.Visibility = Visibility.Visible;
                    P13_toggle.Visibility = Visibility.Visible;
                    P14_toggle.Visibility = Visibility.Visible;
                }
                else
                {
                    // Any chip other than the two named above ends here, including
                    // NORVOLIO9068AVA. A chip that no check names therefore shows P0 to P11 and
                    // nothing beyond.
                    p12_lbl.Visibility = Visibility.Hidden;
                    p13_lbl.Visibility = Visibility.Hidden;
                    p14_lbl.Visibility = Visibility.Hidden;
                    P12_toggle.Visibility = Visibility.Hidden;
                    P13_toggle.Visibility = Visibility.Hidden;
                    P14_toggle.Visibility = Visibility.Hidden;
                }

                // NORVOLIO9068AVA has no P0 to P3, so those rows are hidden for that chip only.
                // Example: NORVOLIO9068AVA shows P4 to P11, without P12 to P14.
                if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA)
                {
                    // The three chip checks are independent and each writes a different set of
                    // elements. A chip can match more than one: NORVOLIO9054AVA matches the P10
                    // check and the P12 to P14 check, but not this one.
                    p0_lbl.Visibility = Visibility.Hidden;
                    p1_lbl.Visibility = Visibility.Hidden;
                    p2_lbl.Visibility = Visibility.Hidden;
                    p3_lbl.Visibility = Visibility.Hidden;
                    P0_toggle.Visibility = Visibility.Hidden;
                    P1_toggle.Visibility = Visibility.Hidden;
                    P2_toggle.Visibility = Visibility.Hidden;
                    P3_toggle.Visibility = Visibility.Hidden;
                }
                else
                {
                    p0_lbl.Visibility = Visibility.Visible;
                    p1_lbl.Visibility = Visibility.Visible;
                    p2_lbl.Visibility = Visibility.Visible;
                    p3_lbl.Visibility = Visibility.Visible;
                    P0_toggle.Visibility = Visibility.Visible;
                    P1_toggle.Visibility = Visibility.Visible;
                    P2_toggle.Visibility = Visibility.Visible;
                    P3_toggle.Visibility = Visibility.Visible;
                }


                // The P4 to P9 and P11 toggles follow their labels with no chip rule. They are set
                // after the chip checks, but no element is written twice, so the order does not
                // change the result.
                P4_toggle.Visibility = Visibility.Visible;
                P5_toggle.Visibility = Visibility.Visible;
                P6_toggle.Visibility = Visibility.Visible;
                P7_toggle.Visibility = Visibility.Visible;
                P8_toggle.Visibility = Visibility.Visible;
                P9_toggle.Visibility = Visibility.Visible;
                P11_toggle.Visibility = Visibility.Visible;


                // Get and Set, with their labels, are shown on every interface except BINARY,
                // where they stay hidden even with flow control on.
                if (!(ToolConfig.SavedIF == ToolConfig.Interface.BINARY))
                {
                    // label2 and label4 belong with the Get and Set buttons, so any change to this
                    // rule must keep all four together.
                    GetBtn.Visibility = Visibility.Visible;
                    SetBtn.Visibility = Visibility.Visible;
                    label2.Visibility = Visibility.Visible;
                    label4.Visibility = Visibility.Visible;
                }
                else
                {
                    // Example: with SavedIF set to BINARY and flow control on, the port rows and
                    // the DisAll and EnblAll buttons still show, while GetBtn, SetBtn, label2 and
                    // label4 do not.
                    GetBtn.Visibility = Visibility.Hidden;
                    SetBtn.Visibility = Visibility.Hidden;
                    label2.Visibility = Visibility.Hidden;
                    label4.Visibility = Visibility.Hidden;
                }


                // DisAll and EnblAll depend on neither the chip nor the interface, so they show
                // whenever the checked branch runs.
                DisAll.Visibility = Visibility.Visible;
                EnblAll.Visibility = Visibility.Visible;

                // The enable state is kept per switch unit, one flag for each of units 0 to 3; any
                // other unit number changes no flag.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    // Merely building this control writes the checkbox state back into ToolConfig,
                    // so constructing the view can change the stored flag for the selected unit.
                    case 0:
                        ToolConfig.IsFlowControl = true;
                        break;
                    case 1:
                        ToolConfig.IsFlowControl_S1 = true;
                        break;
                    case 2:
                        ToolConfig.IsFlowControl_S2 = true;
                        break;
                    case 3:
                        ToolConfig.IsFlowControl_S3 = true;
                        break;
                    default:                  
                        break;
                }
             }
            else
            {
                // Turning flow control off hides every port row and button regardless of chip, so
                // no chip check is needed here.
                label2.Visibility = Visibility.Hidden;
                // label3 is hidden here as well, so the only elements left visible are those this
                // constructor never touches, such as the FlowCtrlEnbl checkbox itself.
                label3.Visibility = Visibility.Hidden;
                label4.Visibility = Visibility.Hidden;
                p0_lbl.Visibility = Visibility.Hidden;
                p1_lbl.Visibility = Visibility.Hidden;
                p2_lbl.Visibility = Visibility.Hidden;
                p3_lbl.Visibility = Visibility.Hidden;
                p4_lbl.Visibility = Visibility.Hidden;
                p5_lbl.Visibility = Visibility.Hidden;
                p6_lbl.Visibility = Visibility.Hidden;
                p7_lbl.Visibility = Visibility.Hidden;
                p8_lbl.Visibility = Visibility.Hidden;
                p9_lbl.Visibility = Visibility.Hidden;
                // Nothing here has to remember which rows were visible. Checking the box again
                // runs the checked branch, which rebuilds every chip-dependent row from the
                // current Savedchip.
                p10_lbl.Visibility = Visibility.Hidden;
                p11_lbl.Visibility = Visibility.Hidden;
                p12_lbl.Visibility = Visibility.Hidden;
                p13_lbl.Visibility = Visibility.Hidden;
                p14_lbl.Visibility = Visibility.Hidden;
                P0_toggle.Visibility = Visibility.Hidden;
                P1_toggle.Visibility = Visibility.Hidden;
                P2_toggle.Visibility = Visibility.Hidden;
                P3_toggle.Visibility = Visibility.Hidden;
                P4_toggle.Visibility = Visibility.Hidden;
                P5_toggle.Visibility = Visibility.Hidden;
                P6_toggle.Visibility = Visibility.Hidden;
                P7_toggle.Visibility = Visibility.Hidden;
                P8_toggle.Visibility = Visibility.Hidden;
                P9_toggle.Visibility = Visibility.Hidden;
                P10_toggle.Visibility = Visibility.Hidden;
                P11_toggle.Visibility = Visibility.Hidden;
                P12_toggle.Visibility = Visibility.Hidden;
                P13_toggle.Visibility = Visibility.Hidden;
                P14_toggle.Visibility = Visibility.Hidden;
                // In WPF a Hidden element takes no input, so hiding these four buttons with the
                // rows means none of them can be clicked while flow control is off.
                DisAll.Visibility = Visibility.Hidden;
                EnblAll.Visibility = Visibility.Hidden;
                GetBtn.Visibility = Visibility.Hidden;
                SetBtn.Visibility = Visibility.Hidden;

                // Clears only the flag of the selected unit; the other units keep their own state.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        // Example: with SelectedSwitchUnit at 2, only IsFlowControl_S2 becomes
                        // false, and IsFlowControl, IsFlowControl_S1 and IsFlowControl_S3 keep
                        // their values.
                        ToolConfig.IsFlowControl = false;
                        break;
                    case 1:
                        ToolConfig.IsFlowControl_S1 = false;
                        break;
                    case 2:
                        ToolConfig.IsFlowControl_S2 = false;
                        break;
                    case 3:
                        ToolConfig.IsFlowControl_S3 = false;
                        break;
                    default:
                        break;
                }

            }
        }

        private void EnblAll_Click(object sender, RoutedEventArgs e)
        {

        }

        private void DisAll_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on each click of the Enable box and reapplies the full chip and interface rules, so
        /// switching chip and then toggling shows the right ports.
        /// </summary>
        private void FlowCtrlEnbl_Click(object sender, RoutedEventArgs e)
        {
            
            // IsChecked is a nullable bool, so comparing it with true sends both false and an
            // indeterminate null state to the else branch, which hides everything.
            if (FlowCtrlEnbl.IsChecked == true)
            {
                // The checked branch writes the same elements with the same values as the
                // constructor's checked branch, only in another order. Since each element is
                // written once, the final state matches.
                label3.Visibility = Visibility.Visible;
                p4_lbl.Visibility = Visibility.Visible;
                p5_lbl.Visibility = Visibility.Visible;
                p6_lbl.Visibility = Visibility.Visible;
                p7_lbl.Visibility = Visibility.Visible;
                p8_lbl.Visibility = Visibility.Visible;
                p9_lbl.Visibility = Visibility.Visible;
                p11_lbl.Visibility = Visibility.Visible;

                P4_toggle.Visibility = Visibility.Visible;
                P5_toggle.Visibility = Visibility.Visible;
                P6_toggle.Visibility = Visibility.Visible;
                P7_toggle.Visibility = Visibility.Visible;
                P8_toggle.Visibility = Visibility.Visible;
                P9_toggle.Visibility = Visibility.Visible;

                // Same chip rule as the constructor: P10 is hidden only on NORVOLIO9054AVA.
                if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
                {
                    // Example: if Savedchip is NORVOLIO9054AVA when the box is checked, P10 stays
                    // hidden while P11 and P12 to P14 show.
                    p10_lbl.Visibility = Visibility.Hidden;
                    P10_toggle.Visibility = Visibility.Hidden;
                }
                else
                {
                    p10_lbl.Visibility = Visibility.Visible;
                    P10_toggle.Visibility = Visibility.Visible;
                }
                P11_toggle.Visibility = Visibility.Visible;
                // Same rule as the constructor: only NORVOLIO9075AVA and NORVOLIO9054AVA show P12 to P14.
                if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA ||
                    ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
                {
                    p12_lbl.Visibility = Visibility.Visible;
                    p13_lbl.Visibility = Visibility.Visible;
                    p14_lbl.Visibility = Visibility.Visible;
                    P12_toggle.Visibility = Visibility.Visible;
                    P13_toggle.Visibility = Visibility.Visible;
                    P14_toggle.Visibility = Visibility.Visible;
                }
                else
                {
                    p12_lbl.Visibility = Visibility.Hidden;
                    p13_lbl.Visibility = Visibility.Hidden;
                    p14_lbl.Visibility = Visibility.Hidden;
                    P12_toggle.Visibility = Visibility.Hidden;
                    P13_toggle.Visibility = Visibility.Hidden;
                    P14_toggle.Visibility = Visibility.Hidden;
                }

                // Same rule as the constructor: only NORVOLIO9068AVA hides P0 to P3.
                if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA)
                {
                    // Example: NORVOLIO9068AVA with the box checked shows eight ports, P4 to P11,
                    // with P0 to P3 and P12 to P14 hidden.
                    p0_lbl.Visibility = Visibility.Hidden;
                    p1_lbl.Visibility = Visibility.Hidden;
                    p2_lbl.Visibility = Visibility.Hidden;
                    p3_lbl.Visibility = Visibility.Hidden;
                    P0_toggle.Visibility = Visibility.Hidden;
                    P1_toggle.Visibility = Visibility.Hidden;
                    P2_toggle.Visibility = Visibility.Hidden;
                    P3_toggle.Visibility = Visibility.Hidden;
                }
                else
                {
                    p0_lbl.Visibility = Visibility.Visible;
                    p1_lbl.Visibility = Visibility.Visible;
                    p2_lbl.Visibility = Visibility.Visible;
                    p3_lbl.Visibility = Visibility.Visible;
                    P0_toggle.Visibility = Visibility.Visible;
                    P1_toggle.Visibility = Visibility.Visible;
                    P2_toggle.Visibility = Visibility.Visible;
                    P3_toggle.Visibility = Visibility.Visible;
                }

                // Same rule as the constructor: the Get and Set row is hidden only on the BINARY
                // interface.
                if (!(ToolConfig.SavedIF == ToolConfig.Interface.BINARY))
                {
                    // Savedchip and SavedIF are read at click time, so both the chip rows and this
                    // row reflect the settings current at the moment of the click.
                    GetBtn.Visibility = Visibility.Visible;
                    SetBtn.Visibility = Visibility.Visible;
                    label2.Visibility = Visibility.Visible;
                    label4.Visibility = Visibility.Visible;
                }
                else
                {
                    GetBtn.Visibility = Visibility.Hidden;
                    SetBtn.Visibility = Visibility.Hidden;
                    label2.Visibility = Visibility.Hidden;
                    label4.Visibility = Visibility.Hidden;
                }

                DisAll.Visibility = Visibility.Visible;
                EnblAll.Visibility = Visibility.Visible;

                // Stores the new state in the flag of the selected unit, 0 to 3; other values are
                // ignored.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    // This writes the same per-unit flag the constructor wrote, so whichever of
                    // the two ran last decides what ToolConfig holds for that unit.
                    case 0:
                        ToolConfig.IsFlowControl = true;
                        break;
                    case 1:
                        ToolConfig.IsFlowControl_S1 = true;
                        break;
                    case 2:
                        ToolConfig.IsFlowControl_S2 = true;
                        break;
                    case 3:
                        ToolConfig.IsFlowControl_S3 = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Off hides all ports and buttons whatever the chip.
                label2.Visibility = Visibility.Hidden;
                // This list must stay identical to the constructor's else branch. An element added
                // to the XAML but left out of either list keeps whatever visibility it had when
                // flow control turns off.
                label3.Visibility = Visibility.Hidden;
                label4.Visibility = Visibility.Hidden;
                p0_lbl.Visibility = Visibility.Hidden;
                p1_lbl.Visibility = Visibility.Hidden;
                p2_lbl.Visibility = Visibility.Hidden;
                p3_lbl.Visibility = Visibility.Hidden;
                p4_lbl.Visibility = Visibility.Hidden;
                p5_lbl.Visibility = Visibility.Hidden;
                p6_lbl.Visibility = Visibility.Hidden;
                p7_lbl.Visibility = Visibility.Hidden;
                p8_lbl.Visibility = Visibility.Hidden;
                p9_lbl.Visibility = Visibility.Hidden;
                p10_lbl.Visibility = Visibility.Hidden;
                p11_lbl.Visibility = Visibility.Hidden;
                p12_lbl.Visibility = Visibility.Hidden;
                p13_lbl.Visibility = Visibility.Hidden;
                p14_lbl.Visibility = Visibility.Hidden;
                P0_toggle.Visibility = Visibility.Hidden;
                P1_toggle.Visibility = Visibility.Hidden;
                P2_toggle.Visibility = Visibility.Hidden;
                P3_toggle.Visibility = Visibility.Hidden;
                P4_toggle.Visibility = Visibility.Hidden;
                P5_toggle.Visibility = Visibility.Hidden;
                P6_toggle.Visibility = Visibility.Hidden;
                P7_toggle.Visibility = Visibility.Hidden;
                P8_toggle.Visibility = Visibility.Hidden;
                P9_toggle.Visibility = Visibility.Hidden;
                P10_toggle.Visibility = Visibility.Hidden;
                P11_toggle.Visibility = Visibility.Hidden;
                P12_toggle.Visibility = Visibility.Hidden;
                P13_toggle.Visibility = Visibility.Hidden;
                P14_toggle.Visibility = Visibility.Hidden;
                DisAll.Visibility = Visibility.Hidden;
                EnblAll.Visibility = Visibility.Hidden;
                GetBtn.Visibility = Visibility.Hidden;
                SetBtn.Visibility = Visibility.Hidden;

                // Clears only the selected unit's flag, as the constructor does.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        // SelectedSwitchUnit is read at click time. If the selected unit changed
                        // after the control was built, the flag cleared is the new unit's, and the
                        // flag set during construction stays true.
                        ToolConfig.IsFlowControl = false;
                        break;
                    case 1:
                        ToolConfig.IsFlowControl_S1 = false;
                        break;
                    case 2:
                        ToolConfig.IsFlowControl_S2 = false;
                        break;
                    case 3:
                        ToolConfig.IsFlowControl_S3 = false;
                        break;
                    default:
                        break;
                }

            }
        }
    }
}
