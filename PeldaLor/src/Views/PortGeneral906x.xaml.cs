/*
 * Configures the general settings page for one port (P0 to P14) of a 906x switch, working against
 * a PortGeneral906xVM view model and the static ToolConfig state. The constructor calls JudgeIfStk
 * to lock stacking ports to USXGMII, hides every optional control, and then runs a per-port
 * switch. That switch builds the list of interface modes the saved chip offers, rewrites stored
 * choices the chip cannot use, and shows the rows that fit the current interface. The list then
 * becomes the interface menu through modeEnumToStr, and picking an item runs PortIfClick, which
 * redoes the visibility for the new choice. Small enable and disable helpers toggle groups of
 * controls. The force and SerDes handlers store per-switch-unit flags in ToolConfig, and every
 * interface check compares the literal strings that modeEnumToStr produces.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.InteropServices;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using PeldaLor.ViewModels;
using System.Media;
using PeldaLor.Views.Dialogs;


namespace PeldaLor.Views
{
    /// <summary>
    /// PortGeneral906x.xaml 的互動邏輯
    /// </summary>
    public partial class PortGeneral906x : UserControl
    {
        /// <summary>
        /// The same object that the constructor sets as DataContext. The click handlers read and
        /// write it directly instead of casting DataContext again, so both references must stay the
        /// same instance.
        /// </summary>
        PortGeneral906xVM portGeneral906xVM;
        /// <summary>
        /// The port this page was built for. It is fixed at construction, and PortIfClick uses it
        /// to decide which port-specific blocks (SerDes on P6 to P11, duplex on P9, autonegotiation
        /// on P8 and P14) apply to a new interface choice.
        /// </summary>
        ToolConfig.PortIndex portNum;


        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_port_linkStatus_get(uint port, out privevio_port_link_status_s pStatus);

        /// <summary>
        /// Becomes true only inside JudgeIfStk, for a stacking P10 or P11. It stays false on every
        /// other port, so the P10 and P11 cases leave the stacking note hidden there.
        /// </summary>
        private bool stknote_vis = false;
        /// <summary>
        /// Each instance serves exactly one port. The whole layout for that port, chip and
        /// interface is decided here once, and later changes come only from the click handlers
        /// responding to the user.
        /// </summary>
        public PortGeneral906x(PortGeneral906xVM portGeneralVM, ToolConfig.PortIndex inputPortNum)
        {


            // The data context and the view-model field are set before InitializeComponent. That
            // way the bindings and JudgeIfStk both find the view model already in place.
            this.DataContext = portGeneralVM;
            // Stored before InitializeComponent along with the view model, although only
            // PortIfClick reads it later.
            portNum = inputPortNum;
            portGeneral906xVM = portGeneralVM;


            // Creates the named XAML controls. Any statement below that touches a named field
            // depends on this call having run first, because those fields are null before it.
            InitializeComponent();
            // This must run after InitializeComponent because it touches named controls. It also
            // uses portGeneral906xVM, which is assigned just above. It runs before the port switch
            // so that a forced USXGMII value is what the switch sees.
            JudgeIfStk(ToolConfig.SelectedSwitchUnit, inputPortNum);

            // Start from a state where every optional control is hidden. The port switch below
            // then shows only what applies to this port, interface and chip.
            disableRxTxDelay();
            // Driving controls are collapsed, so they give up their layout space. The link-speed
            // row hidden on the next line keeps its space instead, because disableLinkSpeed uses
            // Hidden.
            disableDriving();
            // Also hides the link-speed Set and Get buttons. enableLinkSpeed shows them again only
            // off the BINARY interface, so on BINARY they stay hidden from this point.
            disableLinkSpeed();

            // The role row uses Hidden, not Collapsed, so it keeps its place in the layout while
            // empty. The T1 PHY paths in the port switch and in PortIfClick make it visible again.
            RoleCheck.Visibility = Visibility.Hidden;
            RoleCheck_Label.Visibility = Visibility.Hidden;
            RoleLabel.Visibility = Visibility.Hidden;
            RoleSet.Visibility = Visibility.Hidden;
            RoleGet.Visibility = Visibility.Hidden;
            // The LDO selector stays hidden unless the saved interface is BINARY and the port is
            // in an xMII mode. The P4, P5, P8, P9 and P11 cases and PortIfClick set it again.
            LdoBtn.Visibility = Visibility.Hidden;
            LdoLabel.Visibility = Visibility.Hidden;
            // Starts hidden on every port. Only the xMII branches of P5, P8 and P11 make it
            // visible, and nothing in this class hides it again after an interface change.
            p5p8p11XmiiNote.Visibility = Visibility.Hidden;

            // This hides the note even when JudgeIfStk has just shown it. The P10 and P11 cases
            // show it again through stknote_vis.
            stacking_port.Visibility= Visibility.Hidden;

            // The RGMII voltage pair starts Hidden here. enableRGVoltage and disableRGVoltage
            // switch it later between Visible and Collapsed, so its layout space depends on which
            // path ran last.
            RGMIILabel.Visibility = Visibility.Hidden;
            RGMIIBtn.Visibility = Visibility.Hidden;
            SgmiiExternalPortCfgBtn.Visibility = Visibility.Collapsed;
            External_SGMII_label.Visibility = Visibility.Collapsed;
            // The SerDes mode row, like the force and speed rows below, is revealed only by
            // ForceSerdesMode. It then hides again from the ForceBtn_Click and PortIfClick paths.
            SerdesMode_Btn.Visibility = Visibility.Collapsed;
            SerdesMode_Label.Visibility = Visibility.Collapsed;
            Serdes_Label.Visibility = Visibility.Collapsed;
            SpeedBtn.Visibility = Visibility.Collapsed;
            Speed_Label.Visibility = Visibility.Collapsed;
            // ForceMode_Set is the force row's Set button. ForceSerdesMode shows it only off
            // BINARY, following the same rule as the other Set buttons on this page.
            ForceMode_Btn.Visibility = Visibility.Collapsed;
            ForceMode_Label.Visibility = Visibility.Collapsed;
            Force_Label.Visibility = Visibility.Collapsed;
            ForceMode_Set.Visibility = Visibility.Collapsed;

            // Hidden and Collapsed differ in layout. Hidden keeps the control's space in its
            // WrapPanel, while Collapsed removes it. The second assignment decides, so the picture
            // starts collapsed.
            RGMIIQMPicture.Visibility = Visibility.Hidden;

            RGMIIQMPicture.Visibility = Visibility.Collapsed;


            
            // Duplex is only ever shown for P9 in an MII mode. LinkSpeed1000M_Click and the P8
            // branch of PortIfClick collapse it again.
            DuplexBtn.Visibility = Visibility.Collapsed;
            Duplex_Label.Visibility = Visibility.Collapsed;

            // The autonegotiation checkbox and the four link-capability checkboxes form one block.
            // The FAST ETHERNET paths show it for P8 and P14.
            AutoNego_Btn.Visibility = Visibility.Collapsed;
            AutoNego_Label.Visibility = Visibility.Collapsed;

            half_100m_Btn.Visibility = Visibility.Collapsed;
            half_100m_lbl.Visibility = Visibility.Collapsed;
            half_10m_Btn.Visibility = Visibility.Collapsed;
            half_10m_lbl.Visibility = Visibility.Collapsed;

            full_100m_Btn.Visibility = Visibility.Collapsed;
            full_100m_lbl.Visibility = Visibility.Collapsed;
            full_10m_Btn.Visibility = Visibility.Collapsed;
            full_10m_lbl.Visibility = Visibility.Collapsed;
            // Both captions collapse together with the checkboxes. Each show and hide path below
            // toggles all twelve controls of this block as a unit.
            link_capability_lbl.Visibility = Visibility.Collapsed;
            Nego_Link_lbl.Visibility = Visibility.Collapsed;


            // If the style resource is absent, this is null. In that case the items keep their
            // default style apart from the properties set below.
            Style menuItemMenuBtnStyle = Application.Current.TryFindResource("MenuItemAclStyle") as Style;

            // The array is sized to the number of interface modes in the enum. The loop below
            // fills only the first validPortRange.Count slots, so no port may list more modes than
            // the enum has.
            MenuItem[] portIfMenuItem = new MenuItem[Enum.GetNames(typeof(privevio_906x_mode_ext_e)).Length];
            // The order of Add calls is the order of the menu entries. For example, P4 on a chip
            // other than NORVOLIO9054AVA yields 100BASE T1 PHY, RGMII, RMII PHY, RMII MAC, MII
            // PHY, MII MAC and N/A, which is seven items.
            List<privevio_906x_mode_ext_e> validPortRange = new List<privevio_906x_mode_ext_e>();
            // The same instance as portGeneral906xVM, read back through DataContext. Assigning
            // SelectedPortIf through it below changes the value that the rest of the constructor
            // and the bindings see.
            PortGeneral906xVM vm = (PortGeneral906xVM) this.DataContext;

            // Each case builds the list of interface modes this port offers on the saved chip. It
            // then shows the controls that apply to the interface currently held in the view
            // model. The menu items are built from the list after the switch.
            switch ((ushort)inputPortNum)
            {
                // P0 to P3, P12 and P13 all follow this pattern. Only 100BASE T1 PHY and N/A are
                // offered, and the role row is shown whichever of the two is stored, because these
                // cases never test SelectedPortIf.
                case (ushort)ToolConfig.PortIndex.P0:
                
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    RoleCheck.Visibility = Visibility.Visible;
                    RoleCheck_Label.Visibility = Visibility.Visible;

                    RoleLabel.Visibility = Visibility.Visible;
                    // On the BINARY interface, Set and Get buttons are never shown anywhere on
                    // this page. Only the values to be saved stay editable.
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                        RoleSet.Visibility = Visibility.Visible;
                        RoleGet.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RoleSet.Visibility = Visibility.Hidden;
                        RoleGet.Visibility = Visibility.Hidden;
                    }
                    break;

                // Same as P0: a T1 PHY port with no interface-dependent controls.
                case (ushort)ToolConfig.PortIndex.P1:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    RoleCheck.Visibility = Visibility.Visible;
                    RoleCheck_Label.Visibility = Visibility.Visible;
                    RoleLabel.Visibility = Visibility.Visible;
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                        RoleSet.Visibility = Visibility.Visible;
                        RoleGet.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RoleSet.Visibility = Visibility.Hidden;
                        RoleGet.Visibility = Visibility.Hidden;
                    }
                    break;

                // Same as P0: only the role controls depend on the interface here, through the
                // BINARY check.
                case (ushort)ToolConfig.PortIndex.P2:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;

                    RoleCheck.Visibility = Visibility.Visible;
                    RoleCheck_Label.Visibility = Visibility.Visible;
                    RoleLabel.Visibility = Visibility.Visible;
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                        RoleSet.Visibility = Visibility.Visible;
                        RoleGet.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RoleSet.Visibility = Visibility.Hidden;
                        RoleGet.Visibility = Visibility.Hidden;
                    }
                    break;

                // Same as P0, with the menu holding two entries, 100BASE T1 PHY and N/A.
                case (ushort)ToolConfig.PortIndex.P3:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    RoleCheck.Visibility = Visibility.Visible;
                    RoleCheck_Label.Visibility = Visibility.Visible;
                    RoleLabel.Visibility = Visibility.Visible;
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                        RoleSet.Visibility = Visibility.Visible;
                        RoleGet.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RoleSet.Visibility = Visibility.Hidden;
                        RoleGet.Visibility = Visibility.Hidden;
                    }
                    break;

                // P4 may carry a T1 PHY or an xMII interface. The rewrite for NORVOLIO9054AVA
                // happens before any visibility test, so every test below sees a value the menu
                // actually offers.
                case (ushort)ToolConfig.PortIndex.P4:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    // On NORVOLIO9054AVA this port offers no xMII modes. A stored xMII choice is
                    // replaced with 100BASE T1 PHY before the checks below, so those checks see a
                    // mode that is actually offered.
                    if(ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RGMII);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_PHY);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_MAC);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_PHY);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_MAC);
                    }
                    else
                    {
                        // The compared strings must match modeEnumToStr exactly. This holds for
                        // every interface comparison in this file.
                        if((vm.SelectedPortIf == "RGMII")||
                           (vm.SelectedPortIf == "MII MAC")||
                           (vm.SelectedPortIf == "MII PHY")||
                           (vm.SelectedPortIf == "RMII MAC")||
                           (vm.SelectedPortIf == "RMII PHY"))vm.SelectedPortIf = "100BASE T1 PHY";
                    }
                    // N/A is added after the chip-dependent modes, so it is always the last menu
                    // entry on P4.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);


                    // Unlike the other xMII ports, this check on P4 does not include "RGMII 100M".
                    // The BINARY LDO check further down does include it.
                    if ((vm.SelectedPortIf == "RGMII")||
                           (vm.SelectedPortIf == "MII MAC")||
                           (vm.SelectedPortIf == "MII PHY")||
                           (vm.SelectedPortIf == "RMII MAC")||
                           (vm.SelectedPortIf == "RMII PHY"))
                    {
                        // Shows only the driving checkbox, its label and RG_Driving. The high, low
                        // and base detail fields are left to the DrivingEnable check a few lines
                        // below.
                        enableDriving();
                        // On BINARY the voltage row is shown here. A second BINARY block after
                        // this if-chain sets the same two controls again, together with the LDO
                        // selector.
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            enableRGVoltage();
                        }
                        else
                        {
                            disableRGVoltage();
                        }

                        // Link speed is offered on every xMII mode. The 1000M entry is decided
                        // separately, just below.
                        enableLinkSpeed();

                        // Only RGMII gets the 1000M link speed and the RX/TX delay controls. The
                        // other xMII modes stay at 100M and below.
                        if (vm.SelectedPortIf == "RGMII")
                        {
                            // The RGMII case is traced like this: 1000M becomes visible and the
                            // RX/TX delay rows appear, so the page offers speeds up to 1000M plus
                            // both delays. For MII PHY, 1000M collapses and the delay rows keep
                            // the collapsed state from construction.
                            linkspeed_1000.Visibility = Visibility.Visible;

                            enableRxTxDelay();
                        }
                        else
                        {
                            linkspeed_1000.Visibility = Visibility.Collapsed;
                        }

                        // The high, low and base driving fields follow the bound DrivingEnable
                        // value. DrivingEnable_Click keeps them in step with the checkbox
                        // afterwards.
                        if (vm.DrivingEnable)
                        {

                            // When DrivingEnable is false, nothing here touches these six fields.
                            // They stay collapsed from the disableDriving call near the top of the
                            // constructor.
                            RGMII_Driving.Visibility = Visibility.Visible;
                            RGMII_DrivingLow.Visibility = Visibility.Visible;
                            RGMIIDrivingText.Visibility = Visibility.Visible;
                            RGMIIDrivingTextLow.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Label.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Text.Visibility = Visibility.Visible;

                        }
                        // The driving Set and Get buttons follow the shared rule. They never
                        // appear on BINARY, and elsewhere they appear only while the checkbox is
                        // checked.
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            DrivingSet.Visibility = Visibility.Collapsed;
                            DrivingGet.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            // Reads the checkbox rather than the view model. The two agree only
                            // through the IsChecked binding.
                            if (DrivingEnable.IsChecked == true)
                            {
                                DrivingSet.Visibility = Visibility.Visible;
                                DrivingGet.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                DrivingSet.Visibility = Visibility.Collapsed;
                                DrivingGet.Visibility = Visibility.Collapsed;
                            }
                        }

                    }
                    else if (vm.SelectedPortIf == "100BASE T1 PHY")
                    {
                        // On a T1 PHY the role row is shown again. Its Set and Get buttons are
                        // added only off BINARY; otherwise they keep the Hidden state from the top
                        // of the constructor.
                        RoleCheck.Visibility = Visibility.Visible;
                        RoleCheck_Label.Visibility = Visibility.Visible;

                        RoleLabel.Visibility = Visibility.Visible;
                        if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                        {
                            RoleSet.Visibility = Visibility.Visible;
                            RoleGet.Visibility = Visibility.Visible;
                        }
                    }

                    // The LDO and RGMII voltage selectors are offered only on the BINARY
                    // interface, and only for xMII modes.
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                    }
                    else
                    {
                        // RGMII 100M is in this list even though the visibility test above leaves
                        // it out. A stored RGMII 100M on P4 therefore gets the LDO and voltage
                        // selectors on BINARY without the driving or link-speed rows.
                        if (vm.SelectedPortIf != "RGMII" && vm.SelectedPortIf != "MII MAC" &&
                            vm.SelectedPortIf != "MII PHY" && vm.SelectedPortIf != "RMII MAC" &&
                            vm.SelectedPortIf != "RMII PHY" && vm.SelectedPortIf != "RGMII 100M")
                        {
                            RGMIIBtn.Visibility = Visibility.Hidden;
                            RGMIILabel.Visibility = Visibility.Hidden;
                            LdoBtn.Visibility = Visibility.Hidden;
                            LdoLabel.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            LdoBtn.Visibility = Visibility.Visible;
                            LdoLabel.Visibility = Visibility.Visible;
                            RGMIIBtn.Visibility = Visibility.Visible;
                            RGMIILabel.Visibility = Visibility.Visible;
                        }
                    }
                    // Set after all interface logic. Whatever the branches above did, this control
                    // ends hidden on P4.
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    break;

                // P5 has the same mode list and chip rule as P4. Its xMII test also accepts RGMII
                // 100M and shows the xMII note.
                case (ushort)ToolConfig.PortIndex.P5:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    if (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RGMII);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_PHY);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_MAC);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_PHY);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_MAC);
                    }
                    else
                    {
                        if((vm.SelectedPortIf == "RGMII")||
                           (vm.SelectedPortIf == "MII MAC")||
                           (vm.SelectedPortIf == "MII PHY")||
                           (vm.SelectedPortIf == "RMII MAC")||
                           (vm.SelectedPortIf == "RMII PHY")) vm.SelectedPortIf = "100BASE T1 PHY";
                    }
                   
                    // N/A again closes the list. On NORVOLIO9054AVA the P5 menu holds only 100BASE
                    // T1 PHY and N/A.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);

                    // No menu item produces the text RGMII 100M, since modeEnumToStr has no case
                    // for it. This value can therefore only arrive already stored in the view
                    // model.
                    if ((vm.SelectedPortIf == "RGMII")||
                           (vm.SelectedPortIf == "MII MAC")||
                           (vm.SelectedPortIf == "MII PHY")||
                           (vm.SelectedPortIf == "RMII MAC")||
                           (vm.SelectedPortIf == "RMII PHY")||
                           vm.SelectedPortIf == "RGMII 100M")
                    {

                        // The xMII note is shown on P5, P8 and P11 only.
                        p5p8p11XmiiNote.Visibility = Visibility.Visible;
                        // Steps from here match the P4 xMII branch: driving, voltage by interface,
                        // link speed, then RGMII-only 1000M and delays.
                        enableDriving();
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            enableRGVoltage();
                        }
                        else
                        {
                            disableRGVoltage();
                        }

                        enableLinkSpeed();

                        // Only RGMII gets 1000M and the delay rows. RGMII 100M, despite its name,
                        // takes the else branch and collapses 1000M.
                        if (vm.SelectedPortIf == "RGMII")
                        {
                            linkspeed_1000.Visibility = Visibility.Visible;
                            enableRxTxDelay();
                        }
                        else
                        {
                            linkspeed_1000.Visibility = Visibility.Collapsed;
                        }

                        // These detail fields follow the bound flag at build time, and
                        // DrivingEnable_Click keeps them in step after that.
                        if (vm.DrivingEnable)
                        {
                            RGMII_Driving.Visibility = Visibility.Visible;
                            RGMII_DrivingLow.Visibility = Visibility.Visible;
                            RGMIIDrivingText.Visibility = Visibility.Visible;
                            RGMIIDrivingTextLow.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Label.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Text.Visibility = Visibility.Visible;
                        }
                        // Same Set and Get rule as on P4. They are hidden on BINARY, and otherwise
                        // shown only while the checkbox is checked.
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            DrivingSet.Visibility = Visibility.Collapsed;
                            DrivingGet.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            if (DrivingEnable.IsChecked == true)
                            {
                                DrivingSet.Visibility = Visibility.Visible;
                                DrivingGet.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                DrivingSet.Visibility = Visibility.Collapsed;
                                DrivingGet.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    else if (vm.SelectedPortIf == "100BASE T1 PHY")
                    {
                        // Role controls for a stored T1 PHY interface on P5. With N/A stored, the
                        // role row stays hidden.
                        RoleCheck.Visibility = Visibility.Visible;
                        RoleCheck_Label.Visibility = Visibility.Visible;

                        RoleLabel.Visibility = Visibility.Visible;
                        if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                        {
                            RoleSet.Visibility = Visibility.Visible;
                            RoleGet.Visibility = Visibility.Visible;
                        }
                    }

                    
                    // The empty branch leaves the LDO and voltage selectors as the constructor
                    // left them off BINARY: LDO hidden, and voltage collapsed by disableRGVoltage
                    // on xMII paths.
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                    }
                    else
                    {
                        if (vm.SelectedPortIf != "RGMII" && vm.SelectedPortIf != "MII MAC" &&
                            vm.SelectedPortIf != "MII PHY" && vm.SelectedPortIf != "RMII MAC" &&
                            vm.SelectedPortIf != "RMII PHY" && vm.SelectedPortIf != "RGMII 100M")
                        {
                            RGMIIBtn.Visibility = Visibility.Hidden;
                            RGMIILabel.Visibility = Visibility.Hidden;
                            LdoBtn.Visibility = Visibility.Hidden;
                            LdoLabel.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            LdoBtn.Visibility = Visibility.Visible;
                            LdoLabel.Visibility = Visibility.Visible;
                            RGMIIBtn.Visibility = Visibility.Visible;
                            RGMIILabel.Visibility = Visibility.Visible;
                        }
                    }
                    // P5 never shows this control, whatever the interface.
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    break;

                // P6 can be a T1 PHY port or a SerDes port. The menu for a chip other than
                // NORVOLIO9054AVA is 100BASE T1 PHY, 1000BASE T1 PHY, SGMII and N/A.
                case (ushort)ToolConfig.PortIndex.P6:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    // On NORVOLIO9054AVA, P6 offers only 100BASE T1 PHY and N/A. A stored 1000BASE T1
                    // PHY or SGMII choice falls back to 100BASE T1 PHY.
                    if (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        // RTPG_T1_PHY is the mode whose text is 1000BASE T1 PHY. The string
                        // comparisons below with 1000BASE T1 PHY refer to this enum value.
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RTPG_T1_PHY);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_SGMII);
                    }
                    else
                    {
                        if((vm.SelectedPortIf == "1000BASE T1 PHY")||
                           (vm.SelectedPortIf == "SGMII")) vm.SelectedPortIf = "100BASE T1 PHY";
                    }
                    // N/A is last, so on NORVOLIO9054AVA the P6 menu is 100BASE T1 PHY followed by
                    // N/A.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);

                    // Both T1 speeds show the role checkbox and label. Whether the Set and Get
                    // buttons appear is decided by the BINARY and SGMII test further down.
                    if(vm.SelectedPortIf=="100BASE T1 PHY"||
                       vm.SelectedPortIf=="1000BASE T1 PHY")
                    {
                        RoleCheck.Visibility = Visibility.Visible;
                        RoleCheck_Label.Visibility = Visibility.Visible;

                        RoleLabel.Visibility = Visibility.Visible;
                    }
                    // ForceSerdesMode must run before JudgeSerdesMode. The first decides which
                    // force, SerDes and speed rows are visible, and the second limits the speed
                    // menu to the chosen interface.
                    if(vm.SelectedPortIf=="SGMII")
                    { 
                        // Runs only for SGMII, because P6 offers no HISGMII or USXGMII.
                        // JudgeSerdesMode therefore limits the speed menu to 10M, 100M and 1000M
                        // here.
                        ForceSerdesMode();
                        JudgeSerdesMode(vm);
                    }

                    // MarvellPatchRuntime is shown only on P6 and P7. Here it appears for a T1
                    // interface, and only when not on BINARY. SGMII hides it together with the
                    // role buttons.
                    if (ToolConfig.SavedIF==ToolConfig.Interface.BINARY||
                        vm.SelectedPortIf=="SGMII")
                    {
                        
                        // On BINARY, or with SGMII stored, this hides the role Set and Get buttons
                        // even when the role row above is visible.
                        MarvellPatchRuntime.Visibility = Visibility.Hidden;
                        RoleSet.Visibility = Visibility.Hidden;
                        RoleGet.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Reached for any non-SGMII interface off BINARY, including N/A, so the
                        // Set and Get buttons appear even where the role row itself stays hidden.
                        MarvellPatchRuntime.Visibility = Visibility.Visible;
                        RoleSet.Visibility = Visibility.Visible;
                        RoleGet.Visibility = Visibility.Visible;
                    }
                    break;

                // P7 repeats P6 step for step: the same mode list, the same NORVOLIO9054AVA
                // fallback, and the same role, SerDes and visibility rules.
                case (ushort)ToolConfig.PortIndex.P7:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    if (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RTPG_T1_PHY);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_SGMII);
                    }
                    else
                    {
                        if((vm.SelectedPortIf == "1000BASE T1 PHY")||
                           (vm.SelectedPortIf == "SGMII")) vm.SelectedPortIf = "100BASE T1 PHY";
                    }
                    // As on P6, N/A is added after the chip-dependent modes.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);

                    if (vm.SelectedPortIf == "100BASE T1 PHY" ||
                        vm.SelectedPortIf == "1000BASE T1 PHY")
                    {
                        RoleCheck.Visibility = Visibility.Visible;
                        RoleCheck_Label.Visibility = Visibility.Visible;
                        RoleLabel.Visibility = Visibility.Visible;
                    }
                    // Only SGMII is possible here, so the SerDes path always ends with the SGMII
                    // speed set.
                    if (vm.SelectedPortIf == "SGMII")
                    {
                        ForceSerdesMode();
                        JudgeSerdesMode(vm);
                    }
                    // Same rule as P6 for hiding the role buttons on BINARY or SGMII.
                    if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY||
                        vm.SelectedPortIf=="SGMII")
                    {

                        MarvellPatchRuntime.Visibility = Visibility.Hidden;
                        RoleSet.Visibility = Visibility.Hidden;
                        RoleGet.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        MarvellPatchRuntime.Visibility = Visibility.Visible;
                        RoleSet.Visibility = Visibility.Visible;
                        RoleGet.Visibility = Visibility.Visible;
                    }

                    break;

                // P8 has no T1 PHY modes. Its menu depends on the chip: NORVOLIO9054AVA gives N/A
                // and SGMII, and other chips add the five xMII modes, plus FAST ETHERNET unless
                // the chip is one of the three NORVOLIO9075 values.
                case (ushort)ToolConfig.PortIndex.P8:
                    // On NORVOLIO9054AVA, P8 offers only N/A and SGMII. Any stored xMII or FAST
                    // ETHERNET choice becomes SGMII.
                    if (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RGMII);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_PHY);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_MAC);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_PHY);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_MAC);

                        // FAST ETHERNET is left out on NORVOLIO9075AV2, NORVOLIO9075AV3 and NORVOLIO9075AVA.
                        if(ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9075AV2&&
                           ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9075AV3&&
                           ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9075AVA
                           ) validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_FAST_ETHERNET);
                    }

                    else
                    {
                        if((vm.SelectedPortIf == "RGMII") ||
                           (vm.SelectedPortIf == "MII MAC")||
                           (vm.SelectedPortIf == "MII PHY")||
                           (vm.SelectedPortIf == "RMII MAC")||
                           (vm.SelectedPortIf == "RMII PHY") ||
                           (vm.SelectedPortIf == "FAST ETHERNET")) vm.SelectedPortIf = "SGMII";
                    }
                    // These two are added for every chip. Worked example for a chip outside both
                    // exclusions: RGMII, RMII PHY, RMII MAC, MII PHY, MII MAC, FAST ETHERNET, N/A
                    // and SGMII, which is eight entries.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_SGMII);

                    // Same xMII layout as P5, including the xMII note and RGMII 100M.
                    if ((vm.SelectedPortIf == "RGMII")||
                           (vm.SelectedPortIf == "MII MAC")||
                           (vm.SelectedPortIf == "MII PHY")||
                           (vm.SelectedPortIf == "RMII MAC")||
                           (vm.SelectedPortIf == "RMII PHY")||
                           vm.SelectedPortIf == "RGMII 100M")
                    {
                        // P8 is one of the three ports that show this note.
                        p5p8p11XmiiNote.Visibility = Visibility.Visible;
                        enableDriving();
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            enableRGVoltage();
                        }
                        else
                        {
                            disableRGVoltage();
                        }
                        enableLinkSpeed();
                        // 1000M and the delay rows again belong to RGMII alone.
                        if (vm.SelectedPortIf == "RGMII")
                        {
                            linkspeed_1000.Visibility = Visibility.Visible;

                            enableRxTxDelay();
                        }
                        else
                        {
                            linkspeed_1000.Visibility = Visibility.Collapsed;
                        }

                        // The driving detail fields start from the bound value, and
                        // DrivingEnable_Click takes over afterwards.
                        if (vm.DrivingEnable)
                        {
                            RGMII_Driving.Visibility = Visibility.Visible;
                            RGMII_DrivingLow.Visibility = Visibility.Visible;
                            RGMIIDrivingText.Visibility = Visibility.Visible;
                            RGMIIDrivingTextLow.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Label.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Text.Visibility = Visibility.Visible;
                        }
                        // Same Set and Get rule for the driving buttons.
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            DrivingSet.Visibility = Visibility.Collapsed;
                            DrivingGet.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            if (DrivingEnable.IsChecked == true)
                            {
                                DrivingSet.Visibility = Visibility.Visible;
                                DrivingGet.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                DrivingSet.Visibility = Visibility.Collapsed;
                                DrivingGet.Visibility = Visibility.Collapsed;
                            }
                        }
                    }

                    // SGMII is the only SerDes mode on P8, so this gives the force row plus the
                    // 10M, 100M and 1000M speed choices.
                    if (vm.SelectedPortIf == "SGMII")
                    {
                        ForceSerdesMode();
                        JudgeSerdesMode(vm);
                    }


                    // On BINARY, the LDO and voltage selectors follow the xMII test. Off BINARY
                    // they are left as set above.
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                    }
                    else
                    {
                        if (vm.SelectedPortIf != "RGMII" && vm.SelectedPortIf != "MII MAC" &&
                            vm.SelectedPortIf != "MII PHY" && vm.SelectedPortIf != "RMII MAC" &&
                            vm.SelectedPortIf != "RMII PHY"  && vm.SelectedPortIf != "RGMII 100M")
                        {
                            RGMIIBtn.Visibility = Visibility.Hidden;
                            RGMIILabel.Visibility = Visibility.Hidden;
                            LdoBtn.Visibility = Visibility.Hidden;
                            LdoLabel.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            LdoBtn.Visibility = Visibility.Visible;
                            LdoLabel.Visibility = Visibility.Visible;
                            RGMIIBtn.Visibility = Visibility.Visible;
                            RGMIILabel.Visibility = Visibility.Visible;
                        }
                    }

                    // FAST ETHERNET shows the autonegotiation checkbox and the four link
                    // capability checkboxes.
                    if (vm.SelectedPortIf == "FAST ETHERNET")
                    {
                        half_100m_Btn.Visibility = Visibility.Visible;
                        half_100m_lbl.Visibility = Visibility.Visible;
                        half_10m_Btn.Visibility = Visibility.Visible;
                        half_10m_lbl.Visibility = Visibility.Visible;

                        full_100m_Btn.Visibility = Visibility.Visible;
                        full_100m_lbl.Visibility = Visibility.Visible;
                        full_10m_Btn.Visibility = Visibility.Visible;
                        full_10m_lbl.Visibility = Visibility.Visible;
                        link_capability_lbl.Visibility = Visibility.Visible;
                        Nego_Link_lbl.Visibility = Visibility.Visible;
                        AutoNego_Btn.Visibility = Visibility.Visible;
                        AutoNego_Label.Visibility = Visibility.Visible;
                    }

                    // P8 never shows this control.
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    break;

                // P9 always offers the five xMII modes, N/A and SGMII. 100BASE T1 PHY is added
                // only for chips outside the list below, and it lands between N/A and SGMII in the
                // menu.
                case (ushort)ToolConfig.PortIndex.P9:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RGMII);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_MAC);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_MAC);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    // 100BASE T1 PHY is offered on P9 only for chips outside this list. For listed
                    // chips, a stored FAST ETHERNET value becomes RGMII, but the list itself never
                    // offers FAST ETHERNET on P9.
                    if(ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9075AV2&&
                       ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9075AV3&&
                       ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9075AVA&&
                       ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    }
                    else
                    {
                        // Runs only for the four listed chips. Note that P9 never offers FAST
                        // ETHERNET for any chip, so the rewrite moves the stored value to RGMII.
                        if(vm.SelectedPortIf == "FAST ETHERNET") vm.SelectedPortIf = "RGMII";
                    }
                    // SGMII is added last for every chip. For NORVOLIO9075AV2, for example, the
                    // menu is RGMII, RMII PHY, RMII MAC, MII PHY, MII MAC, N/A and SGMII.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_SGMII);

                    // P9 shows no xMII note, but the rest of the xMII layout matches P5 and P8.
                    if ((vm.SelectedPortIf == "RGMII")||
                           (vm.SelectedPortIf == "MII MAC")||
                           (vm.SelectedPortIf == "MII PHY")||
                           (vm.SelectedPortIf == "RMII MAC")||
                           (vm.SelectedPortIf == "RMII PHY")||
                           vm.SelectedPortIf == "RGMII 100M")
                    {
                        enableDriving();
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            enableRGVoltage();
                        }
                        else
                        {
                            disableRGVoltage();
                        }
                        enableLinkSpeed();

                        // RGMII is the only P9 mode with 1000M and RX/TX delay. The MII modes get
                        // duplex instead, further down.
                        if (vm.SelectedPortIf == "RGMII")
                        {
                            linkspeed_1000.Visibility = Visibility.Visible;

                            enableRxTxDelay();
                        }
                        else
                        {
                            linkspeed_1000.Visibility = Visibility.Collapsed;
                        }

                        if (vm.DrivingEnable)
                        {
                            RGMII_Driving.Visibility = Visibility.Visible;
                            RGMII_DrivingLow.Visibility = Visibility.Visible;
                            RGMIIDrivingText.Visibility = Visibility.Visible;
                            RGMIIDrivingTextLow.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Label.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Text.Visibility = Visibility.Visible;
                        }
                        // Same Set and Get rule for the driving buttons.
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            DrivingSet.Visibility = Visibility.Collapsed;
                            DrivingGet.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            if (DrivingEnable.IsChecked == true)
                            {
                                DrivingSet.Visibility = Visibility.Visible;
                                DrivingGet.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                DrivingSet.Visibility = Visibility.Collapsed;
                                DrivingGet.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    // SGMII gives the SerDes controls. A T1 PHY gives the role row, and the two
                    // cases cannot both apply.
                    if (vm.SelectedPortIf == "SGMII")
                    {
                        ForceSerdesMode();
                        JudgeSerdesMode(vm);
                    }
                    else if (vm.SelectedPortIf == "100BASE T1 PHY")
                    {
                        RoleCheck.Visibility = Visibility.Visible;
                        RoleCheck_Label.Visibility = Visibility.Visible;

                        RoleLabel.Visibility = Visibility.Visible;
                        if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                        {
                            RoleSet.Visibility = Visibility.Visible;
                            RoleGet.Visibility = Visibility.Visible;
                        }
                    }

                    // On BINARY the LDO and voltage selectors follow the xMII test, as on P4, P5
                    // and P8.
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                    }
                    else
                    {
                        if (vm.SelectedPortIf != "RGMII" && vm.SelectedPortIf != "MII MAC" &&
                            vm.SelectedPortIf != "MII PHY" && vm.SelectedPortIf != "RMII MAC" &&
                            vm.SelectedPortIf != "RMII PHY"  && vm.SelectedPortIf != "RGMII 100M")
                        {
                            RGMIIBtn.Visibility = Visibility.Hidden;
                            RGMIILabel.Visibility = Visibility.Hidden;
                            LdoBtn.Visibility = Visibility.Hidden;
                            LdoLabel.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            LdoBtn.Visibility = Visibility.Visible;
                            LdoLabel.Visibility = Visibility.Visible;
                            RGMIIBtn.Visibility = Visibility.Visible;
                            RGMIILabel.Visibility = Visibility.Visible;
                        }
                    }


                    // Only the MII modes of P9 let the user pick duplex.
                    if (vm.SelectedPortIf == "MII MAC"||
                        vm.SelectedPortIf == "MII PHY")
                    {
                        DuplexBtn.Visibility = Visibility.Visible;
                        Duplex_Label.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        DuplexBtn.Visibility = Visibility.Collapsed;
                        Duplex_Label.Visibility = Visibility.Collapsed;
                    }
                    // P9 never shows this control.
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    break;

                // P10 is a SerDes and PCIe port, and may be a stacking port. For a chip outside
                // the three NORVOLIO9075 values, its menu is 100BASE T1 PHY, SGMII, HISGMII,
                // USXGMII, N/A and PCIE_5G.
                case (ushort)ToolConfig.PortIndex.P10:
                    // NORVOLIO9075AVA is treated like NORVOLIO9075AV2/AV3 and gets no 100BASE T1 PHY on
                    // P10.
                    if (ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9075AV2&&
                        ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9075AV3&&
                        ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9075AVA)
                    {
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    }
                    // Added for every chip, so even NORVOLIO9075AVA keeps five entries: SGMII,
                    // HISGMII, USXGMII, N/A and PCIE_5G.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_SGMII);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_HISGMII);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_USXGMII);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    // PCIE_5G_MAC_XGMII appears as PCIE_5G. It shows no extra controls on this
                    // page, because none of the checks below match that text.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PCIE_5G_MAC_XGMII);
                    // A stored 100BASE T1 PHY is not rewritten on chips that lack it, so the role
                    // row can show for a mode the menu does not list.
                    if (vm.SelectedPortIf == "100BASE T1 PHY")
                    {
                        RoleCheck.Visibility = Visibility.Visible;
                        RoleCheck_Label.Visibility = Visibility.Visible;

                        RoleLabel.Visibility = Visibility.Visible;
                        if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                        {
                            RoleSet.Visibility = Visibility.Visible;
                            RoleGet.Visibility = Visibility.Visible;
                        }
                    }
                    // All three SerDes interfaces share the force, SerDes and speed controls.
                    // JudgeSerdesMode then limits the speeds.
                    if (vm.SelectedPortIf == "SGMII" ||
                        vm.SelectedPortIf == "HISGMII" ||
                        vm.SelectedPortIf == "USXGMII")
                    {
                        ForceSerdesMode();
                        JudgeSerdesMode(vm);
                    }

                    // Shows the stacking note again after the blanket hide near the top of the
                    // constructor.
                    if (stknote_vis) stacking_port.Visibility = Visibility.Visible;

                        // P10 never shows this control.
                        MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    break;

                // P11 has the xMII modes in every case. N/A sits between RMII MAC and MII PHY, so
                // it is not the last entry here.
                case (ushort)ToolConfig.PortIndex.P11:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RGMII);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_RMII_MAC);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_MII_MAC);
                    // On NORVOLIO9054AVA, P11 has no SerDes or PCIe modes. Those stored values fall
                    // back to RGMII before the visibility checks.
                    if(ToolConfig.Savedchip!=ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        // For chips other than NORVOLIO9054AVA, the full menu is RGMII, RMII PHY,
                        // RMII MAC, N/A, MII PHY, MII MAC, PCIE_5G, SGMII, HISGMII and USXGMII,
                        // which is ten entries.
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PCIE_5G_MAC_XGMII);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_SGMII);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_HISGMII);
                        validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_USXGMII);
                    }
                    else
                    {
                        // PCIE_5G is the text modeEnumToStr gives for MODE_EXT_PCIE_5G_MAC_XGMII.
                        // A stacking P11 gets USXGMII from JudgeIfStk, so on NORVOLIO9054AVA that
                        // value is rewritten to RGMII here as well.
                        if((vm.SelectedPortIf == "PCIE_5G")||
                           (vm.SelectedPortIf == "SGMII")||
                           (vm.SelectedPortIf == "HISGMII")||
                           (vm.SelectedPortIf == "USXGMII")) vm.SelectedPortIf = "RGMII";
                    }

                    // Same xMII layout as P5 and P8, including the xMII note.
                    if ((vm.SelectedPortIf == "RGMII")||
                           (vm.SelectedPortIf == "MII MAC")||
                           (vm.SelectedPortIf == "MII PHY")||
                           (vm.SelectedPortIf == "RMII MAC")||
                           (vm.SelectedPortIf == "RMII PHY")||
                           vm.SelectedPortIf == "RGMII 100M")
                    {

                        // P11 is the last of the three ports that show this note.
                        p5p8p11XmiiNote.Visibility = Visibility.Visible;
                        enableDriving();
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            enableRGVoltage();
                        }
                        else
                        {
                            disableRGVoltage();
                        }

                        enableLinkSpeed();
                        // Only RGMII gets 1000M and the delay rows in this block. The BINARY block
                        // at the end of this case can later add the delay rows for the other xMII
                        // modes.
                        if (vm.SelectedPortIf == "RGMII")
                        {
                            linkspeed_1000.Visibility = Visibility.Visible;

                            enableRxTxDelay();
                        }
                        else
                        {
                            linkspeed_1000.Visibility = Visibility.Collapsed;
                        }

                        if (vm.DrivingEnable)
                        {

                            RGMII_Driving.Visibility = Visibility.Visible;
                            RGMII_DrivingLow.Visibility = Visibility.Visible;
                            RGMIIDrivingText.Visibility = Visibility.Visible;
                            RGMIIDrivingTextLow.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Label.Visibility = Visibility.Visible;
                            RGMIIDrivingBase_Text.Visibility = Visibility.Visible;

                        }
                        // Same Set and Get rule for the driving buttons.
                        if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                        {
                            DrivingSet.Visibility = Visibility.Collapsed;
                            DrivingGet.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            if (DrivingEnable.IsChecked == true)
                            {
                                DrivingSet.Visibility = Visibility.Visible;
                                DrivingGet.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                DrivingSet.Visibility = Visibility.Collapsed;
                                DrivingGet.Visibility = Visibility.Collapsed;
                            }
                        }

                    }
                    // This reshows the note that the constructor hid. It runs only when JudgeIfStk
                    // found P11 to be a stacking port.
                    if (stknote_vis) stacking_port.Visibility = Visibility.Visible;

                        // P11 never shows this control.
                        MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    // For a stacking P11 this always takes the USXGMII path. With the force
                    // checkbox pinned on by JudgeIfStk, that means the speed row shows with 5G as
                    // its only choice.
                    if (vm.SelectedPortIf == "SGMII" ||
                        vm.SelectedPortIf == "HISGMII" ||
                        vm.SelectedPortIf == "USXGMII")
                    {
                        ForceSerdesMode();
                        JudgeSerdesMode(vm);
                    }

                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                    }
                    else
                    {
                        // On BINARY, P11 differs from the other xMII ports. The "else" branch
                        // shows the voltage, driving and delay rows for every xMII mode, not only
                        // RGMII.
                        if (vm.SelectedPortIf != "RGMII" && vm.SelectedPortIf != "MII MAC" &&
                            vm.SelectedPortIf != "MII PHY" && vm.SelectedPortIf != "RMII MAC" &&
                            vm.SelectedPortIf != "RMII PHY"  && vm.SelectedPortIf != "RGMII 100M")
                        {
                            // Collapses the voltage row through the helper, whereas the other xMII
                            // ports use Hidden here. This changes whether the row keeps its layout
                            // space.
                            disableRGVoltage();
                            LdoBtn.Visibility = Visibility.Hidden;
                            LdoLabel.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            // The LDO selector is shown only on BINARY, and only for xMII modes.
                            LdoBtn.Visibility = Visibility.Visible;
                            LdoLabel.Visibility = Visibility.Visible;
                            enableRGVoltage();
                            // enableDriving adds no Set or Get buttons, and enableRxTxDelay skips
                            // them on BINARY. So here only the editable values appear.
                            enableDriving();
                            enableRxTxDelay();
                        }
                    }
                    // Unlike P4 to P9, this case never hides the LDO and voltage selectors off
                    // BINARY. They keep their state from the top of the constructor.
                    break;

                // P12 follows the P0 pattern: T1 PHY or N/A, with the role row shown regardless of
                // which is stored.
                case (ushort)ToolConfig.PortIndex.P12:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    RoleCheck.Visibility = Visibility.Visible;
                    RoleCheck_Label.Visibility = Visibility.Visible;

                    RoleLabel.Visibility = Visibility.Visible;
                    // On BINARY the role Set and Get buttons stay hidden, as on P0 to P3.
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                        RoleSet.Visibility = Visibility.Visible;
                        RoleGet.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RoleSet.Visibility = Visibility.Hidden;
                        RoleGet.Visibility = Visibility.Hidden;
                    }
                    break;

                // P13 also follows the P0 pattern.
                case (ushort)ToolConfig.PortIndex.P13:
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    MarvellPatchRuntime.Visibility = Visibility.Hidden;
                    RoleCheck.Visibility = Visibility.Visible;
                    RoleCheck_Label.Visibility = Visibility.Visible;

                    RoleLabel.Visibility = Visibility.Visible;
                    if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                    {
                        RoleSet.Visibility = Visibility.Visible;
                        RoleGet.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RoleSet.Visibility = Visibility.Hidden;
                        RoleGet.Visibility = Visibility.Hidden;
                    }

                    break;

                // A port value outside P0 to P14 matches no case, since the switch has no default.
                // The list stays empty, and the menu gets no items.
                case (ushort)ToolConfig.PortIndex.P14:
                    // P14 offers only FAST ETHERNET and N/A.
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_FAST_ETHERNET);
                    validPortRange.Add(privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN);
                    // With N/A stored, the autonegotiation block stays collapsed from the top of
                    // the constructor.
                    if (vm.SelectedPortIf == "FAST ETHERNET")
                    {
                        half_100m_Btn.Visibility = Visibility.Visible;
                        half_100m_lbl.Visibility = Visibility.Visible;
                        half_10m_Btn.Visibility = Visibility.Visible;
                        half_10m_lbl.Visibility = Visibility.Visible;

                        full_100m_Btn.Visibility = Visibility.Visible;
                        full_100m_lbl.Visibility = Visibility.Visible;
                        full_10m_Btn.Visibility = Visibility.Visible;
                        full_10m_lbl.Visibility = Visibility.Visible;
                        link_capability_lbl.Visibility = Visibility.Visible;
                        Nego_Link_lbl.Visibility = Visibility.Visible;
                        AutoNego_Btn.Visibility = Visibility.Visible;
                        AutoNego_Label.Visibility = Visibility.Visible;
                    }
                    break;
            }
            // 获取时将枚举类型转为string 方便自己理解
            for (int i = 0; i < validPortRange.Count; i++)
            {
                // One item per offered mode, filling the array in the same order as
                // validPortRange. Array slots beyond Count stay null and are never used.
                portIfMenuItem[i] = new MenuItem();
                // If the style lookup above failed, this assigns null, and the item falls back to
                // its default style apart from the properties set below.
                portIfMenuItem[i].Style = menuItemMenuBtnStyle;
                
                // The brushes are parsed from hex here because the menu items are created in code,
                // not in XAML.
                BrushConverter bc = new BrushConverter();
                // Background and border are given the same parsed colour, so the border is
                // invisible against the item. ConvertFrom returns an object, which is why the cast
                // to Brush is needed.
                portIfMenuItem[i].Background = (Brush) bc.ConvertFrom("#1C1C1C");
                portIfMenuItem[i].Foreground = System.Windows.Media.Brushes.LightGray;
                portIfMenuItem[i].FontSize = 12;
                // A fixed width and height give every entry the same size, whatever the length of
                // its header text.
                portIfMenuItem[i].Width = 230;
                portIfMenuItem[i].Height = 25;
                portIfMenuItem[i].BorderBrush = (Brush) bc.ConvertFrom("#1C1C1C");
                // The header text is what PortIfClick copies into the button and the view model.
                // So the literal strings checked everywhere in this class are the return values of
                // modeEnumToStr.
                portIfMenuItem[i].Header = modeEnumToStr(validPortRange[i]);
                // All items share one handler. PortIfClick tells them apart by the Header of the
                // item that raised the event.
                portIfMenuItem[i].AddHandler(MenuItem.ClickEvent,
                        new RoutedEventHandler(PortIfClick));
                // Items go into the ContextMenu already set on the button in the XAML. If it were
                // null, this line would throw a NullReferenceException.
                PortIfBtn.ContextMenu.Items.Add(portIfMenuItem[i]);

            }
        }

        // 点击展开Menu
        private void PortIfBtn_Click(object sender, RoutedEventArgs e)
        {
            // Stacking ports have this button disabled by JudgeIfStk, and this message refers to
            // that state.
            if (!PortIfBtn.IsEnabled) MessageBox.Show("Port is used for Stacking and interface cannot be modified.");
            // The context menu is opened on left click below the button, rather than waiting for a
            // right click.
            PortIfMenu.PlacementTarget = PortIfBtn;
            // Anchors the popup to the button's bottom edge. Both PlacementTarget and Placement
            // are set before IsOpen, so the first opening is already positioned correctly.
            PortIfMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            // Opening the menu here makes a left click show the choices. The menu items themselves
            // do the work through PortIfClick.
            PortIfMenu.IsOpen = true;
        }

        // 点击展开LdoMenu
        private void LdoModeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same left-click popup pattern as PortIfBtn_Click, anchored to the LDO button.
            LdoModeMenu.PlacementTarget = LdoBtn;
            LdoModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            LdoModeMenu.IsOpen = true;
        }

        // 点击展开rgmiiMenu
        private void RGMIIModeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same popup pattern, anchored to the RGMII voltage button.
            RGMIIModeMenu.PlacementTarget = RGMIIBtn;
            RGMIIModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RGMIIModeMenu.IsOpen = true;
        }

        // 点击展开DuplexMenu
        private void DuplexBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same popup pattern for duplex. The button is visible only for P9 in MII MAC or MII
            // PHY.
            DuplexMenu.PlacementTarget = DuplexBtn;
            DuplexMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            DuplexMenu.IsOpen = true;
        }

        // 点击执行
        private void ExecuteBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        // 点击保存
        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        // 点击展开sgmiiExternalPortMenu
        private void SgmiiExternalPortCfgBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same popup pattern for the external SGMII port menu.
            SgmiiExternalPortCfgMenu.PlacementTarget = SgmiiExternalPortCfgBtn;
            SgmiiExternalPortCfgMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SgmiiExternalPortCfgMenu.IsOpen = true;
        }

        // 点击获取
        private void GetModeBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        // 菜单点击事件  
        private void PortIfClick(object sender, RoutedEventArgs e)
        {
            // The header is copied to the button before the view model is updated. JudgeSerdesMode
            // reads PortIfBtn.Content, so this order must be kept.
            MenuItem item = e.Source as MenuItem;
            // e.Source is the clicked item, since each item carries its own handler. The Header
            // object is placed as the button's content, and the next lines turn it into a string.
            PortIfBtn.Content = item.Header;
            PortGeneral906xVM vm = (PortGeneral906xVM) this.DataContext;
            // This assignment is what the bindings and the checks below see. For example, clicking
            // the 1000BASE T1 PHY entry stores that exact text.
            vm.SelectedPortIf = Convert.ToString(PortIfBtn.Content);
            // P6 to P11 can carry SerDes modes. Any other interface, or any other port, hides
            // every force, SerDes and speed row.
            if ((vm.SelectedPortIf == "SGMII"|| 
                 vm.SelectedPortIf == "HISGMII"||
                 vm.SelectedPortIf == "USXGMII")&&
                 (portNum == ToolConfig.PortIndex.P8 ||
                  portNum == ToolConfig.PortIndex.P9 ||
                  portNum == ToolConfig.PortIndex.P7 ||
                  portNum == ToolConfig.PortIndex.P6 ||
                  portNum == ToolConfig.PortIndex.P11 ||
                  portNum == ToolConfig.PortIndex.P10))
            {
                    // ForceSerdesMode first shows the force row and sets the SerDes and speed rows
                    // from the current checkboxes. JudgeSerdesMode then trims the speed entries
                    // and may overwrite SelectedSpeed.
                    ForceSerdesMode();
                    JudgeSerdesMode(vm);
            }
            else
            {
                // Leaving a SerDes mode collapses all nine force, SerDes and speed controls. The
                // ToolConfig force and SerDes flags are left as they were.
                ForceMode_Btn.Visibility = Visibility.Collapsed;
                ForceMode_Label.Visibility = Visibility.Collapsed;
                Force_Label.Visibility = Visibility.Collapsed;
                ForceMode_Set.Visibility = Visibility.Collapsed;
                SerdesMode_Btn.Visibility = Visibility.Collapsed;
                SerdesMode_Label.Visibility = Visibility.Collapsed;
                Serdes_Label.Visibility = Visibility.Collapsed;
                SpeedBtn.Visibility = Visibility.Collapsed;
                Speed_Label.Visibility = Visibility.Collapsed;
            }
            //根据interface，能做的事情有以下：
            //1.调整LinkStatus是否可操作。
            //2.调整Isolation是否可以操作（较多，差异较大）。
            //3.调整Driving、LinkSpeed、RGMII模式是否可操作。
            if (vm.SelectedPortIf == "RGMII" ||
                vm.SelectedPortIf == "MII MAC"||
                vm.SelectedPortIf == "MII PHY" ||
                vm.SelectedPortIf == "RMII MAC" ||
                vm.SelectedPortIf == "RMII PHY" ||
                vm.SelectedPortIf == "RGMII 100M")
            {
                //配置interface为MII，MAC或PHY的端口走这里

                enableLinkSpeed();       //enable LinkSpeed
                // The LDO selector is shown here for xMII on BINARY, and hidden for every other
                // interface in the else branch below.
                if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                {
                    LdoBtn.Visibility = Visibility.Visible;
                    LdoLabel.Visibility = Visibility.Visible;
                }

                // Choosing an interface resets the link speed. RGMII gets 1000M and the other xMII
                // modes get 100M, because 1000M is not offered for them.
                if (vm.SelectedPortIf == "RGMII")
                {
                    // The RGMII case traced: 1000M becomes visible, SelectedLinkSpeed becomes
                    // 1000M, and both delay rows appear. Picking MII PHY instead collapses 1000M,
                    // sets 100M and hides the delay rows.
                    linkspeed_1000.Visibility = Visibility.Visible;
                    vm.SelectedLinkSpeed = "1000M";
                    enableRxTxDelay();
                }
                else
                {
                    linkspeed_1000.Visibility = Visibility.Collapsed;
                    vm.SelectedLinkSpeed = "100M";
                    // Hides the delay rows so that moving from RGMII to another xMII mode does not
                    // leave RGMII-only controls behind.
                    disableRxTxDelay();
                }

                // This shows only the checkbox row. The detail fields below depend on the current
                // DrivingEnable value.
                enableDriving();
                // The driving Set and Get buttons are shown only while manual driving is on, and
                // never on BINARY.
                if (vm.DrivingEnable)
                {
                    // When DrivingEnable is false this block is skipped, and the detail fields
                    // keep their previous visibility. Coming from a non-xMII interface, that is
                    // the collapsed state from disableDriving.
                    RGMII_Driving.Visibility = Visibility.Visible;
                    RGMII_DrivingLow.Visibility = Visibility.Visible;
                    RGMIIDrivingText.Visibility = Visibility.Visible;
                    RGMIIDrivingTextLow.Visibility = Visibility.Visible;
                    RGMIIDrivingBase_Label.Visibility = Visibility.Visible;
                    RGMIIDrivingBase_Text.Visibility = Visibility.Visible;

                    if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                    {
                        DrivingSet.Visibility = Visibility.Collapsed;
                        DrivingGet.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        DrivingSet.Visibility = Visibility.Visible;
                        DrivingGet.Visibility = Visibility.Visible;
                    }
                }

                // Off BINARY the voltage row is not touched here, so it keeps the state from
                // construction or from earlier clicks.
                if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                {
                    enableRGVoltage();
                }

                // Duplex is offered only on P9, and only for the MII modes. Leaving MII resets
                // duplex to Full so no half-duplex value stays behind while hidden.
                if (portNum == ToolConfig.PortIndex.P9)
                {
                    if (vm.SelectedPortIf == "MII MAC" ||
                        vm.SelectedPortIf == "MII PHY")
                    {
                        DuplexBtn.Visibility = Visibility.Visible;
                        Duplex_Label.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        DuplexBtn.Visibility = Visibility.Collapsed;
                        Duplex_Label.Visibility = Visibility.Collapsed;
                        // Writing Full into the view model means a half-duplex choice made under
                        // MII never outlives the switch to RGMII or RMII.
                        vm.SelectedDuplex = "Full";
                    }
                }
            }
            else
            {
                // 当Interface为Fiber的时候，这一整块应该被disable。

                disableDriving();       //disable Driving
                // Hidden directly, rather than through disableRGVoltage, so the voltage row keeps
                // its layout space after leaving xMII.
                RGMIIBtn.Visibility = Visibility.Hidden;
                RGMIILabel.Visibility = Visibility.Hidden;

                disableRxTxDelay();       //disable RxTxDelay
                // Uses Hidden, so the link-speed row keeps its space. The P8 block below may then
                // collapse it instead.
                disableLinkSpeed();     //disable LinkSpeed
                LdoBtn.Visibility = Visibility.Hidden;
                LdoLabel.Visibility = Visibility.Hidden;
                // Any non-xMII choice on P9, including SGMII, 100BASE T1 PHY and N/A, clears
                // duplex back to Full.
                if (portNum == ToolConfig.PortIndex.P9)
                {
                    DuplexBtn.Visibility = Visibility.Collapsed;
                    Duplex_Label.Visibility = Visibility.Collapsed;
                    vm.SelectedDuplex = "Full";
                }
            }
            // The master/slave role applies only to the T1 PHY interfaces. Its Set and Get buttons
            // follow the same BINARY rule as elsewhere.
            if (vm.SelectedPortIf == "100BASE T1 PHY" ||
                vm.SelectedPortIf == "1000BASE T1 PHY")
            {
                // Both T1 speeds show the role row. For P6 and P7 on BINARY, the Set and Get
                // buttons stay as they were, because the BINARY branch below is empty.
                RoleCheck.Visibility = Visibility.Visible;
                RoleCheck_Label.Visibility = Visibility.Visible;

                RoleLabel.Visibility = Visibility.Visible;
                if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                {
                    RoleSet.Visibility = Visibility.Visible;
                    RoleGet.Visibility = Visibility.Visible;
                }
                else
                {
                }
            }
            else
            {
                // Every other interface hides all five role controls, including the Set and Get
                // buttons.
                RoleCheck.Visibility = Visibility.Hidden;
                RoleCheck_Label.Visibility = Visibility.Hidden;
                RoleLabel.Visibility = Visibility.Hidden;

                RoleSet.Visibility = Visibility.Hidden;
                RoleGet.Visibility = Visibility.Hidden;
            }

            // FAST ETHERNET exists only on P8 and P14. Only those two ports toggle the
            // autonegotiation block here.
            if (portNum == ToolConfig.PortIndex.P14)
            {
                // Choosing FAST ETHERNET on P14 shows all twelve controls of the autonegotiation
                // block at once.
                if (vm.SelectedPortIf == "FAST ETHERNET")
                {
                    half_100m_Btn.Visibility = Visibility.Visible;
                    half_100m_lbl.Visibility = Visibility.Visible;
                    half_10m_Btn.Visibility = Visibility.Visible;
                    half_10m_lbl.Visibility = Visibility.Visible;

                    full_100m_Btn.Visibility = Visibility.Visible;
                    full_100m_lbl.Visibility = Visibility.Visible;
                    full_10m_Btn.Visibility = Visibility.Visible;
                    full_10m_lbl.Visibility = Visibility.Visible;
                    link_capability_lbl.Visibility = Visibility.Visible;
                    Nego_Link_lbl.Visibility = Visibility.Visible;
                    AutoNego_Btn.Visibility = Visibility.Visible;
                    AutoNego_Label.Visibility = Visibility.Visible;
                    Nego_Link_lbl.Visibility = Visibility.Visible;
                }
                else
                {
                    // Choosing N/A on P14 collapses the whole block again.
                    half_100m_Btn.Visibility = Visibility.Collapsed;
                    half_100m_lbl.Visibility = Visibility.Collapsed;
                    half_10m_Btn.Visibility = Visibility.Collapsed;
                    half_10m_lbl.Visibility = Visibility.Collapsed;

                    full_100m_Btn.Visibility = Visibility.Collapsed;
                    full_100m_lbl.Visibility = Visibility.Collapsed;
                    full_10m_Btn.Visibility = Visibility.Collapsed;
                    full_10m_lbl.Visibility = Visibility.Collapsed;
                    link_capability_lbl.Visibility = Visibility.Collapsed;
                    AutoNego_Btn.Visibility = Visibility.Collapsed;
                    AutoNego_Label.Visibility = Visibility.Collapsed;
                    Nego_Link_lbl.Visibility = Visibility.Collapsed;

                }
            }

            // On P8 the link speed and duplex rows are reset again after the shared logic above.
            // This keeps 1000M tied to RGMII and hides duplex for every P8 interface.
            if (portNum == ToolConfig.PortIndex.P8)
            {
                // The P8 FAST ETHERNET case shows the autonegotiation block. It leaves the
                // link-speed rows hidden, as the shared non-xMII branch above left them.
                if (vm.SelectedPortIf == "FAST ETHERNET")
                {
                    half_100m_Btn.Visibility = Visibility.Visible;
                    half_100m_lbl.Visibility = Visibility.Visible;
                    half_10m_Btn.Visibility = Visibility.Visible;
                    half_10m_lbl.Visibility = Visibility.Visible;

                    full_100m_Btn.Visibility = Visibility.Visible;
                    full_100m_lbl.Visibility = Visibility.Visible;
                    full_10m_Btn.Visibility = Visibility.Visible;
                    full_10m_lbl.Visibility = Visibility.Visible;
                    link_capability_lbl.Visibility = Visibility.Visible;
                    Nego_Link_lbl.Visibility = Visibility.Visible;
                    AutoNego_Btn.Visibility = Visibility.Visible;
                    AutoNego_Label.Visibility = Visibility.Visible;
                }
                else
                {
                    // RGMII 100M is absent here, but the menu never produces that text, so every
                    // P8 xMII choice from the menu matches this test.
                    if (vm.SelectedPortIf == "RGMII" ||
                        vm.SelectedPortIf == "MII MAC" ||
                        vm.SelectedPortIf == "MII PHY" ||
                        vm.SelectedPortIf == "RMII MAC" ||
                        vm.SelectedPortIf == "RMII PHY")
                    {
                        DuplexBtn.Visibility = Visibility.Collapsed;
                        Duplex_Label.Visibility = Visibility.Collapsed;
                        // Link speed is forced visible again for P8 xMII. On BINARY, however, its
                        // Set and Get buttons keep whatever state enableLinkSpeed left.
                        LinkSpeedBtn.Visibility = Visibility.Visible;
                        LinkSpeed_Label.Visibility = Visibility.Visible;
                        if (vm.SelectedPortIf == "RGMII") linkspeed_1000.Visibility = Visibility.Visible;
                        else linkspeed_1000.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // SGMII and N/A on P8 collapse duplex and every link-speed control,
                        // including the 1000M entry.
                        DuplexBtn.Visibility = Visibility.Collapsed;
                        Duplex_Label.Visibility = Visibility.Collapsed;
                        LinkSpeedBtn.Visibility = Visibility.Collapsed;
                        LinkSpeed_Label.Visibility = Visibility.Collapsed;
                        linkspeed_1000.Visibility = Visibility.Collapsed;
                    }
                    // Any P8 interface other than FAST ETHERNET collapses the autonegotiation
                    // block.
                    half_100m_Btn.Visibility = Visibility.Collapsed;
                    half_100m_lbl.Visibility = Visibility.Collapsed;
                    half_10m_Btn.Visibility = Visibility.Collapsed;
                    half_10m_lbl.Visibility = Visibility.Collapsed;

                    full_100m_Btn.Visibility = Visibility.Collapsed;
                    full_100m_lbl.Visibility = Visibility.Collapsed;
                    full_10m_Btn.Visibility = Visibility.Collapsed;
                    full_10m_lbl.Visibility = Visibility.Collapsed;
                    link_capability_lbl.Visibility = Visibility.Collapsed;
                    Nego_Link_lbl.Visibility = Visibility.Collapsed;
                    AutoNego_Btn.Visibility = Visibility.Collapsed;
                    AutoNego_Label.Visibility = Visibility.Collapsed;
                }
            }
        }//click

        // 点击展开speedMenu
        private void SpeedBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same popup pattern for the SerDes speed menu. JudgeSerdesMode decides which of its
            // entries are visible.
            SpeedMenu.PlacementTarget = SpeedBtn;
            SpeedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SpeedMenu.IsOpen = true;
        }

        private void LinkSpeedBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same popup pattern for the xMII link-speed menu. AutoNego_Btn_Click can disable this
            // button while autonegotiation is on.
            LinkSpeedMenu.PlacementTarget = LinkSpeedBtn;
            LinkSpeedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            LinkSpeedMenu.IsOpen = true;
        }

        // 选项对应的Mode。
        private string modeEnumToStr(privevio_906x_mode_ext_e mode)
        {
            // These strings must match the literals compared throughout this class. Any mode
            // without a case returns an empty string.
            switch (mode)
            {
                // Each return value is the exact menu text, and it is also the value compared
                // against SelectedPortIf elsewhere. Renaming one string changes both what the user
                // sees and which branches match.
                case privevio_906x_mode_ext_e.MODE_EXT_RGMII_NODELAY:
                    return "RGMII NODELAY";
                case privevio_906x_mode_ext_e.MODE_EXT_RGMII_RXDELAY_ONLY:
                    return "RXDELAY ONLY";
                case privevio_906x_mode_ext_e.MODE_EXT_RGMII_TXDELAY_ONLY:
                    return "TXDELAY ONLY";
                case privevio_906x_mode_ext_e.MODE_EXT_RGMII_RXTXDELAY:
                    return "RGMII RXTXDELAY";
                case privevio_906x_mode_ext_e.MODE_EXT_TMII_MII_MAC:
                    return "TMII MII MAC";
                case privevio_906x_mode_ext_e.MODE_EXT_MII_PHY:
                    return "MII PHY";
                case privevio_906x_mode_ext_e.MODE_EXT_TMII_PHY:
                    return "TMII PHY";
                case privevio_906x_mode_ext_e.MODE_EXT_RMII_INPUT:
                    return "RMII INPUT";
                case privevio_906x_mode_ext_e.MODE_EXT_RMII_OUTPUT:
                    return "RMII OUTPUT";
                case privevio_906x_mode_ext_e.MODE_EXT_HEAC:
                    return "HEAC";
                case privevio_906x_mode_ext_e.MODE_EXT_FAST_ETHERNET:
                    return "FAST ETHERNET";
                case privevio_906x_mode_ext_e.MODE_EXT_GIGA:
                    return "GIGA";
                case privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY:
                    return "100BASE T1 PHY";
                case privevio_906x_mode_ext_e.MODE_EXT_SGMII:
                    return "SGMII";
                case privevio_906x_mode_ext_e.MODE_EXT_GMII:
                    return "GMII";
                // RGMII here is the literal tested by every xMII check and by the NORVOLIO9054AVA
                // and P9 fallback rewrites.
                case privevio_906x_mode_ext_e.MODE_EXT_RGMII:
                    return "RGMII";
                case privevio_906x_mode_ext_e.MODE_EXT_MII:
                    return "MII";
                case privevio_906x_mode_ext_e.MODE_EXT_RMII:
                    return "RMII";
                case privevio_906x_mode_ext_e.MODE_EXT_RMII_PHY:
                    return "RMII PHY";
                case privevio_906x_mode_ext_e.MODE_EXT_RMII_MAC:
                    return "RMII MAC";
                case privevio_906x_mode_ext_e.MODE_EXT_MII_MAC:
                    return "MII MAC";
                // The enum name and the text differ. Code that compares against 1000BASE T1 PHY is
                // matching MODE_EXT_RTPG_T1_PHY.
                case privevio_906x_mode_ext_e.MODE_EXT_RTPG_T1_PHY:
                    return "1000BASE T1 PHY";
                case privevio_906x_mode_ext_e.MODE_EXT_RESERVED:
                    return "RESERVED";
                case privevio_906x_mode_ext_e.MODE_EXT_HISGMII:
                    return "HISGMII";
                case privevio_906x_mode_ext_e.MODE_EXT_USXGMII:
                    return "USXGMII";
                case privevio_906x_mode_ext_e.MODE_EXT_PCIE_1G_MAC_GMII:
                    return "PCIE_1G";
                // The only mode text with an underscore. P11's fallback compares exactly against
                // PCIE_5G.
                case privevio_906x_mode_ext_e.MODE_EXT_PCIE_5G_MAC_XGMII:
                    return "PCIE_5G";
                // N/A is the label for the pulled-down (unused) port mode.
                case privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN:
                    return "N/A";
                // Every mode the constructor adds has a case above, so no menu item gets an empty
                // header from this path.
                default:
                    return ("");
            }
        }


        /*** 使能以及不使能相关操作 ***/

        // 启动Rx及TxDelay
        private void enableRxTxDelay()
        {
            // Shows the RX and TX delay selectors together; nothing on this page shows one without
            // the other.
            RxDelay.Visibility = Visibility.Visible;
            TxDelay.Visibility = Visibility.Visible;

            // On BINARY the delay values stay editable, but the Set and Get buttons stay hidden.
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                RxDelaySet.Visibility = Visibility.Visible;
                RxDelayGet.Visibility = Visibility.Visible;
                TxDelaySet.Visibility = Visibility.Visible;
                TxDelayGet.Visibility = Visibility.Visible;
            }

            RxDelayText.Visibility = Visibility.Visible;
            TxDelayText.Visibility = Visibility.Visible;

            // The picture doubles as a button: clicking it opens the RGMIIRxDelay dialog through
            // RGMIIQMPicture_MouseDown.
            RGMIIQMPicture.Visibility = Visibility.Visible;

            // The three wording controls belong to the delay block and appear and disappear with
            // it.
            RG_wording.Visibility = Visibility.Visible;
            RG_wording_1.Visibility = Visibility.Visible;
            RG_wording_2.Visibility = Visibility.Visible;
        }

        // 启动Driving相关
        private void enableDriving()
        {
            // Shows only the checkbox, its label and RG_Driving. Callers decide separately whether
            // the six detail fields and the Set and Get buttons appear, based on DrivingEnable.
            DrivingEnable.Visibility = Visibility.Visible;
            DrivingEnable_Label.Visibility = Visibility.Visible;
            RG_Driving.Visibility = Visibility.Visible;
        }
        // 不启动驱动设置相关
        private void disableDriving()
        {
            // Broader than enableDriving. It also collapses the detail fields and the Set and Get
            // buttons, so one call clears the whole driving block.
            DrivingEnable.Visibility = Visibility.Collapsed;
            DrivingEnable_Label.Visibility = Visibility.Collapsed;
            RG_Driving.Visibility = Visibility.Collapsed;
            RGMII_Driving.Visibility = Visibility.Collapsed;
            RGMII_DrivingLow.Visibility = Visibility.Collapsed;
            RGMIIDrivingText.Visibility = Visibility.Collapsed;
            RGMIIDrivingTextLow.Visibility = Visibility.Collapsed;
            DrivingSet.Visibility = Visibility.Collapsed;
            DrivingGet.Visibility = Visibility.Collapsed;
            RGMIIDrivingBase_Text.Visibility = Visibility.Collapsed;
            RGMIIDrivingBase_Label.Visibility = Visibility.Collapsed;
        }

        // 禁止RxTxDelay
        private void disableRxTxDelay()
        {
            // The Set and Get buttons are collapsed here whatever the interface, while
            // enableRxTxDelay shows them only off BINARY.
            RxDelay.Visibility = Visibility.Collapsed;
            TxDelay.Visibility = Visibility.Collapsed;
            RxDelaySet.Visibility = Visibility.Collapsed;
            RxDelayGet.Visibility = Visibility.Collapsed;
            TxDelaySet.Visibility = Visibility.Collapsed;
            TxDelayGet.Visibility = Visibility.Collapsed;
            RxDelayText.Visibility = Visibility.Collapsed;
            TxDelayText.Visibility = Visibility.Collapsed;

            RGMIIQMPicture.Visibility = Visibility.Collapsed;

            RG_wording.Visibility = Visibility.Collapsed;
            RG_wording_1.Visibility = Visibility.Collapsed;
            RG_wording_2.Visibility = Visibility.Collapsed;
        }

        // 使能Voltage相关
        private void enableRGVoltage()
        {
            // Callers call this only on the BINARY interface, or within P11's BINARY block, so the
            // voltage choice appears only there.
            RGMIILabel.Visibility = Visibility.Visible;
            RGMIIBtn.Visibility = Visibility.Visible;
        }

        // 禁止Voltage相关
        private void disableRGVoltage()
        {
            // Collapsed rather than Hidden, so the voltage row gives up its space; the P4 to P9
            // BINARY blocks use Hidden instead.
            RGMIILabel.Visibility = Visibility.Collapsed;
            RGMIIBtn.Visibility = Visibility.Collapsed;
        }

        // 使能LinkSpeed相关。
        private void enableLinkSpeed()
        {
            // Visible here but Hidden in disableLinkSpeed, so the row's space is kept either way.
            LinkSpeedBtn.Visibility = Visibility.Visible;
            LinkSpeed_Label.Visibility = Visibility.Visible;
            // On BINARY the speed can still be chosen, but it cannot be set or read.
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                // On BINARY this block is skipped, and the Set and Get buttons keep their earlier
                // state, which is Hidden from the constructor.
                LinkSpeedSet_Btn.Visibility = Visibility.Visible;
                LinkSpeedGet_Btn.Visibility = Visibility.Visible;
            }
        }

        // 不启动LinkSpeed相关。
        private void disableLinkSpeed()
        {
            // Hidden keeps the row's layout space, in contrast to the collapsed driving and delay
            // rows.
            LinkSpeedBtn.Visibility = Visibility.Hidden;
            LinkSpeed_Label.Visibility = Visibility.Hidden;
            LinkSpeedSet_Btn.Visibility = Visibility.Hidden;
            LinkSpeedGet_Btn.Visibility = Visibility.Hidden;
        }

        // 当LinkSpeed为1000M时不允许配置Duplex
        private void LinkSpeed1000M_Click(object sender, RoutedEventArgs e)
        {
            // Only hides duplex. Choosing a lower speed does not show it again through this
            // handler; PortIfClick or the constructor decide that.
            DuplexBtn.Visibility = Visibility.Collapsed;
            Duplex_Label.Visibility = Visibility.Collapsed;
        }

        // 当DrivingEnable为Manual或Auto
        private void DrivingEnable_Click(object sender, RoutedEventArgs e)
        {
            // Click is raised after the toggle, so IsChecked already holds the new state. The six
            // detail fields and the buttons follow it.
            if(DrivingEnable.IsChecked == true)
            {
                RGMII_Driving.Visibility = Visibility.Visible;
                RGMII_DrivingLow.Visibility = Visibility.Visible;
                RGMIIDrivingText.Visibility = Visibility.Visible;
                RGMIIDrivingTextLow.Visibility = Visibility.Visible;
                RGMIIDrivingBase_Text.Visibility = Visibility.Visible;
                RGMIIDrivingBase_Label.Visibility = Visibility.Visible;
                // On BINARY the detail values stay editable, but the Set and Get buttons stay
                // collapsed.
                if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                {
                    DrivingSet.Visibility = Visibility.Collapsed;
                    DrivingGet.Visibility = Visibility.Collapsed;
                }
                else
                {
                    DrivingSet.Visibility = Visibility.Visible;
                    DrivingGet.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // Unchecking hides all eight driving detail controls, including the Set and Get
                // buttons.
                RGMII_Driving.Visibility = Visibility.Collapsed;
                RGMII_DrivingLow.Visibility = Visibility.Collapsed;
                RGMIIDrivingText.Visibility = Visibility.Collapsed;
                RGMIIDrivingTextLow.Visibility = Visibility.Collapsed;
                DrivingSet.Visibility = Visibility.Collapsed;
                DrivingGet.Visibility = Visibility.Collapsed;
                RGMIIDrivingBase_Text.Visibility = Visibility.Collapsed;
                RGMIIDrivingBase_Label.Visibility = Visibility.Collapsed;
            }
            // Checked means manual driving values, and unchecked means automatic driving.
            if(portGeneral906xVM.DrivingEnable == true)
            {
                // The label shown beside the checkbox. The view model's DrivingEnable is already
                // updated through the IsChecked binding when this runs.
                portGeneral906xVM.DrivingEnablelabel = "Manual";
            }
            else
            {
                portGeneral906xVM.DrivingEnablelabel = "Auto";
            }


        }

        /// <summary>
        /// Locks the interface of a stacking port to USXGMII. StkPortEnbl holds two flags per
        /// switch unit: index stknum*2 is for P10 and stknum*2+1 is for P11. For example, unit 1
        /// uses indices 2 and 3. The button is disabled and the force checkbox is pinned on, so the
        /// user cannot leave this state from this page.
        /// </summary>
        public void JudgeIfStk(byte stknum, ToolConfig.PortIndex inputPortNum)
        {
            // Both indices are read in order: stknum*2 for every port, then stknum*2+1 whenever
            // the first test fails. So StkPortEnbl needs at least stknum*2+2 entries; for unit 3
            // that means indices 6 and 7, at least eight entries, or an IndexOutOfRangeException
            // is thrown.
            if (ToolConfig.StkPortEnbl[stknum * 2] == true &&
                ToolConfig.PortIndex.P10 == inputPortNum
                )
            {
                // A disabled button receives no clicks, so the interface menu cannot be opened for
                // a stacking port.
                PortIfBtn.IsEnabled = false;
                PortIfBtn.Content = "USXGMII";
                // The view model is set as well as the button text. The port switch later in the
                // constructor reads SelectedPortIf, so the stacking port gets the USXGMII SerDes
                // controls.
                portGeneral906xVM.SelectedPortIf = "USXGMII";

                // Setting IsChecked in code raises Checked, not Click, so ForceBtn_Click does not
                // run here. The ToolConfig force flags and the force label therefore keep their
                // previous values.
                ForceMode_Btn.IsEnabled = false;
                ForceMode_Btn.IsChecked = true;

                // Remembered in a field because the constructor hides stacking_port after this
                // method runs. The P10 and P11 cases read the flag to show the note again.
                stknote_vis = true;
                // This visibility is overwritten by the blanket hide in the constructor. The
                // stknote_vis flag set above is what brings the note back.
                stacking_port.Visibility = Visibility.Visible;
            }
            else if (ToolConfig.StkPortEnbl[stknum * 2 + 1] == true &&
                ToolConfig.PortIndex.P11 == inputPortNum
                )
            {
                // The same locking as for P10, keyed on the odd index stknum*2+1.
                PortIfBtn.IsEnabled = false;
                PortIfBtn.Content = "USXGMII";
                portGeneral906xVM.SelectedPortIf = "USXGMII";
                ForceMode_Btn.IsEnabled = false;
                ForceMode_Btn.IsChecked = true;

                // Read by the P11 case of the constructor to reshow the note.
                stknote_vis = true;
                stacking_port.Visibility = Visibility.Visible;

            }
        }

        // 当Force被选中/未选中时
        public void ForceBtn_Click(object sender, RoutedEventArgs e)
        {
            // Forcing hides the SerDes-mode choice and always shows the speed. Without forcing,
            // the speed is shown only when SerDes mode is on.
            if(ForceMode_Btn.IsChecked==true)
            {
                // Force on: the SerDes-mode row is collapsed and the speed row shown, matching
                // what ForceSerdesMode does on the same state.
                SerdesMode_Btn.Visibility = Visibility.Collapsed;
                SerdesMode_Label.Visibility = Visibility.Collapsed;
                Serdes_Label.Visibility = Visibility.Collapsed;
                SpeedBtn.Visibility = Visibility.Visible;
                Speed_Label.Visibility = Visibility.Visible;
                // Units 0 to 3 each have their own flag. Any other SelectedSwitchUnit matches no
                // case, so no flag changes, although the rows above still do.
                switch(ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.ForceMode = true;
                        break;
                    case 1:
                        ToolConfig.ForceMode_S1 = true;
                        break;
                    case 2:
                        ToolConfig.ForceMode_S2 = true;
                        break;
                    case 3:
                        ToolConfig.ForceMode_S3 = true;
                        break;
                }
                
            }
            else
            {
                // Force off brings back the SerDes-mode row. The speed row then depends on the
                // SerDes checkbox, as in ForceSerdesMode.
                SerdesMode_Btn.Visibility = Visibility.Visible;
                SerdesMode_Label.Visibility = Visibility.Visible;
                Serdes_Label.Visibility = Visibility.Visible;
                if(SerdesMode_Btn.IsChecked==true)
                {
                    SpeedBtn.Visibility = Visibility.Visible;
                    Speed_Label.Visibility = Visibility.Visible;
                }
                else
                {
                    SpeedBtn.Visibility = Visibility.Collapsed;
                    Speed_Label.Visibility = Visibility.Collapsed;
                }
                // Clears the same per-unit force flag that the checked branch sets.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.ForceMode = false;
                        break;
                    case 1:
                        ToolConfig.ForceMode_S1 = false;
                        break;
                    case 2:
                        ToolConfig.ForceMode_S2 = false;
                        break;
                    case 3:
                        ToolConfig.ForceMode_S3 = false;
                        break;
                }
                
            }
            // The toggle has already happened when Click is raised, so this label reflects the new
            // state.
            if(ForceMode_Btn.IsChecked == true)
            {
                portGeneral906xVM.isForcelabel = "ON";
            }
            else
            {
                portGeneral906xVM.isForcelabel = "OFF";
            }


        }

        // 当Serdes被选中/未选中时
        public void SerdesBtn_Click(object sender, RoutedEventArgs e)
        {
            // The SerDes flag is kept per switch unit, for units 0 to 3, in the same way as the
            // force flag.
            if(SerdesMode_Btn.IsChecked==true)
            {
                // The speed row follows the SerDes checkbox only while force is off. With force
                // on, ForceBtn_Click and ForceSerdesMode already show the speed row.
                SpeedBtn.Visibility = Visibility.Visible;
                Speed_Label.Visibility = Visibility.Visible;
                // Writes one of four flags based on the current switch unit. Units outside 0 to 3
                // change no flag.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.SerdesMode = true;
                        break;
                    case 1:
                        ToolConfig.SerdesMode_S1 = true;
                        break;
                    case 2:
                        ToolConfig.SerdesMode_S2 = true;
                        break;
                    case 3:
                        ToolConfig.SerdesMode_S3 = true;
                        break;
                }
            }
            else
            {
                // Unchecking hides the speed row, even though force mode may show it again on the
                // next ForceBtn_Click.
                SpeedBtn.Visibility = Visibility.Collapsed;
                Speed_Label.Visibility = Visibility.Collapsed;
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.SerdesMode = false;
                        break; 
                    case 1:
                        ToolConfig.SerdesMode_S1 = false;
                        break;
                    case 2:
                        ToolConfig.SerdesMode_S2 = false;
                        break;
                    case 3:
                        ToolConfig.SerdesMode_S3 = false;
                        break;
                }
            }
            // Checked is shown as PHY and unchecked as MAC.
            if(SerdesMode_Btn.IsChecked==true)
            {
                // Shown next to the SerDes checkbox; only the label changes, and the ToolConfig
                // flag was set above.
                portGeneral906xVM.isSerdeslabel = "PHY";
            }
            else
            {
                portGeneral906xVM.isSerdeslabel = "MAC";
            }

        }

        /// <summary>
        /// Limits the speed menu to what the interface on the button allows. SGMII gets 10M, 100M
        /// and 1000M, and keeps its current speed unless that is 2.5G or 5G, which becomes 1000M.
        /// HISGMII is fixed at 2.5G. Any other value, such as USXGMII, is fixed at 5G.
        /// </summary>
        private void JudgeSerdesMode(PortGeneral906xVM portGeneral906XVM)
        {
            // The button text is read instead of the view model. Callers must therefore put the
            // interface on PortIfBtn first, as PortIfClick and JudgeIfStk do.
            string portif = Convert.ToString(PortIfBtn.Content);
            if(portif=="SGMII")
            {
                gbps_5.Visibility = Visibility.Collapsed;
                gbps_25.Visibility = Visibility.Collapsed;
                mbps_10.Visibility=Visibility.Visible;
                mbps_100.Visibility=Visibility.Visible;
                mbps_1000.Visibility = Visibility.Visible;
                // Worked example: SGMII with SelectedSpeed 5G becomes 1000M, while 100M stays 100M
                // because 10M, 100M and 1000M are all valid.
                if (portGeneral906XVM.SelectedSpeed == "2.5G" || portGeneral906XVM.SelectedSpeed == "5G")
                    portGeneral906XVM.SelectedSpeed = "1000M";
            }
            else if(portif=="HISGMII")
            {
                gbps_5.Visibility = Visibility.Collapsed;
                gbps_25.Visibility = Visibility.Visible;
                mbps_10.Visibility = Visibility.Collapsed;
                mbps_100.Visibility = Visibility.Collapsed;
                mbps_1000.Visibility = Visibility.Collapsed;
                // HISGMII has a single speed, so SelectedSpeed is overwritten whatever it held.
                portGeneral906XVM.SelectedSpeed = "2.5G";
            }
            else
            {
                // Reached for USXGMII, and for any other text on the button.
                gbps_5.Visibility = Visibility.Visible;
                gbps_25.Visibility = Visibility.Collapsed;
                mbps_10.Visibility = Visibility.Collapsed;
                mbps_100.Visibility = Visibility.Collapsed;
                mbps_1000.Visibility = Visibility.Collapsed;
                // USXGMII likewise has a single speed, 5G, written into the view model
                // unconditionally.
                portGeneral906XVM.SelectedSpeed = "5G";
            }
        }

        /// <summary>
        /// Shows the force row and then derives the SerDes and speed rows from the current checkbox
        /// states. It does not change any stored flag.
        /// </summary>
        private void ForceSerdesMode()
        {
            // The force row's Set button follows the same BINARY rule as the other Set buttons on
            // this page.
            if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                ForceMode_Set.Visibility = Visibility.Collapsed;
            else 
                ForceMode_Set.Visibility = Visibility.Visible;

            // The force checkbox and its two labels are shown for every SerDes interface on every
            // port that reaches this method.
            ForceMode_Btn.Visibility = Visibility.Visible;
            ForceMode_Label.Visibility = Visibility.Visible;
            Force_Label.Visibility = Visibility.Visible;

            // Force on: the speed row is shown and the SerDes row hidden, the same result
            // ForceBtn_Click gives for a checked box.
            if (ForceMode_Btn.IsChecked == true)
            {
                SerdesMode_Btn.Visibility = Visibility.Collapsed;
                SerdesMode_Label.Visibility = Visibility.Collapsed;
                Serdes_Label.Visibility = Visibility.Collapsed;
                SpeedBtn.Visibility = Visibility.Visible;
                Speed_Label.Visibility = Visibility.Visible;
            }
            else
            {
                // A null IsChecked matches neither branch, so the rows keep their current
                // visibility.
                if (ForceMode_Btn.IsChecked == false)
                {
                    SerdesMode_Btn.Visibility = Visibility.Visible;
                    SerdesMode_Label.Visibility = Visibility.Visible;
                    Serdes_Label.Visibility = Visibility.Visible;
                    // With force off, the speed row appears only when the SerDes checkbox is
                    // checked.
                    if (SerdesMode_Btn.IsChecked == true)
                    {
                        SpeedBtn.Visibility = Visibility.Visible;
                        Speed_Label.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        SpeedBtn.Visibility = Visibility.Collapsed;
                        Speed_Label.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// The checkbox is bound to Role, and the toggle has updated it before Click is raised.
        /// Checked means Master and unchecked means Slave.
        /// </summary>
        public void Role_Click(object sender,RoutedEventArgs e)
        {
            // The view model's Role already holds the toggled value, so the label follows the new
            // state.
            if(portGeneral906xVM.Role==true)
            {
                // Rolelabel is what the page displays beside the role checkbox.
                portGeneral906xVM.Rolelabel = "Master";
            }
            else
            {
                portGeneral906xVM.Rolelabel = "Slave";
            }
        }

        /// <summary>
        /// Opens a modal dialog; the page waits until it is closed.
        /// </summary>
        private void RGMIIQMPicture_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A new dialog instance is created on each click, so no state carries over between
            // openings.
            RGMIIRxDelay rgmiiRxDelay = new RGMIIRxDelay();
            // ShowDialog blocks until the dialog closes; its result is not read.
            rgmiiRxDelay.ShowDialog();
        }

        // 添加按钮操作
        private void AutoNego_Btn_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToBoolean on a null boxed value returns false, so an indeterminate checkbox
            // is treated as unchecked, and the link-speed button stays enabled.
            if(Convert.ToBoolean(AutoNego_Btn.IsChecked)==true)
            {
                // While autonegotiation is on, the link speed cannot be chosen by hand. Unchecking
                // enables the button again.
                LinkSpeedBtn.IsEnabled=false;
            }
            else
            {
                LinkSpeedBtn.IsEnabled=true;
            }
        }


    }
}
