/*
 * Rebinds the TabSwitch control to the switch unit chosen in ToolConfig.SelectedSwitchUnit and
 * redraws it. It first points the shared 906x page and port-list fields and ToolConfig.Savedchip
 * at that unit's copies. It then updates port availability for that chip and issues a register
 * read whose first argument depends on the chip family. The OBRODEX tool version gets one layout
 * and every other version another. On the first call, guarded by ToolConfig.IsToolUiUpdated, each
 * path loads a default JSON config and builds its pages; later calls only re-lay them out. The
 * other path also fills unit IDs, chip models, the master marker and per-port interface labels,
 * and a 9068 chip always ends with a port-mapping message.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace PeldaLor.Views
{
    /// <summary>
    /// TabSwitch.xaml 的互動邏輯
    /// </summary>
    public partial class TabSwitch : UserControl
    {
        /// <summary>
        /// Must run on the UI thread because it sets control properties and may show a MessageBox;
        /// the passed view model becomes both the stored field and the DataContext.
        /// </summary>
        public void RefreshContext(TabSwitchVM tabSwitchVM)
        {
            // Selects the per-unit objects for units 0 to 3. For any other value none of the three
            // fields changes, so the page, list and chip from the previous call stay in use.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    globalMain906X = globalMainS0;
                    portMainList906X = portMainListS0;
                    ToolConfig.Savedchip = ToolConfig.SavedS0Chip;
                    break;
                case 1:
                    globalMain906X = globalMainS1;
                    portMainList906X = portMainListS1;
                    ToolConfig.Savedchip = ToolConfig.SavedS1Chip;
                    break;
                case 2:
                    globalMain906X = globalMainS2;
                    portMainList906X = portMainListS2;
                    ToolConfig.Savedchip = ToolConfig.SavedS2Chip;
                    break;
                case 3:
                    globalMain906X = globalMainS3;
                    portMainList906X = portMainListS3;
                    ToolConfig.Savedchip = ToolConfig.SavedS3Chip;
                    break;
                default:
                    break;
            }
            // These steps come after the switch because both calls read ToolConfig.Savedchip,
            // which has only just been set to the selected unit's chip. ToolConfig.EnabledPorts,
            // filled here, is what the interface-label loops below iterate.
            this.tabSwitchVM = tabSwitchVM;
            this.tabSwitchVM.UpdatePortAvailability(ToolConfig.Savedchip);
            ToolConfig.ModifyEnabledPorts(ToolConfig.Savedchip);
            // The view model is updated before it becomes the DataContext, so the control is bound
            // to it only once its port availability matches the current chip.
            DataContext = this.tabSwitchVM;
            
            // Each chip family issues the same register read at address 0x4A014100 but with a
            // different first argument: 5 for 9075, 4 for 9072, 3 for 9068 and 2 for 9054. A chip
            // in none of these families skips the read.
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AV2)
            {
                uint dataRead1 = 0;

                var result0 = privevio_tool_reg_read_906x(5, 0x4A014100, ref dataRead1);

            }
            else if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV2)
            {
                uint dataRead1 = 0;

                var result0 = privevio_tool_reg_read_906x(4, 0x4A014100, ref dataRead1);

            }
            else if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2)
            {
                uint dataRead1 = 0;

                var result0 = privevio_tool_reg_read_906x(3, 0x4A014100, ref dataRead1);

            }
            else if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
            {
                uint dataRead1 = 0;

                var result0 = privevio_tool_reg_read_906x(2, 0x4A014100, ref dataRead1);

            }
            // The OBRODEX branch uses the single-unit GlobalMain and PortMain views; every other
            // tool version uses the per-unit 906x views and the stacking labels.
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
            {
                // For OBRODEX the OCP controls are shown only when the saved interface is not
                // BINARY.
                if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                {
                    OCPLabel.Visibility = Visibility.Hidden;
                    OCPCheckBox.Visibility = Visibility.Hidden;
                }
                else
                {
                    OCPLabel.Visibility = Visibility.Visible;
                    OCPCheckBox.Visibility = Visibility.Visible;
                }
                
                // ToolConfig.IsToolUiUpdated is one flag shared by both branches, so once either
                // branch has built its pages the other one takes the re-layout path on later
                // calls.
                if (ToolConfig.IsToolUiUpdated == false)
                {
                    ConfigHandler cp = new ConfigHandler();
                    var fileName = "DefaultConfig904x.json";
                    cp.loadConfig(fileName);
                    globalMain = new GlobalMain();
                    // Builds seven port views, P0 to P6, all tied to switch S0.
                    portMainList = new List<PortMain>
                {
                    new PortMain(ToolConfig.PortIndex.P0, ToolConfig.SwitchIndex.S0),
                    new PortMain(ToolConfig.PortIndex.P1, ToolConfig.SwitchIndex.S0),
                    new PortMain(ToolConfig.PortIndex.P2, ToolConfig.SwitchIndex.S0),
                    new PortMain(ToolConfig.PortIndex.P3, ToolConfig.SwitchIndex.S0),
                    new PortMain(ToolConfig.PortIndex.P4, ToolConfig.SwitchIndex.S0),
                    new PortMain(ToolConfig.PortIndex.P5, ToolConfig.SwitchIndex.S0),
                    new PortMain(ToolConfig.PortIndex.P6, ToolConfig.SwitchIndex.S0),
                };

                    ToolConfig.IsToolUiUpdated = true;
                }
                else
                {
                    // Later refreshes keep the existing objects and only re-lay them out, so any
                    // state they hold survives a unit change.
                    globalMain.LayoutRefresh();
                }
                // The page is placed into SwitchContentControl before its ports are re-laid out,
                // in both the first-load and later-refresh cases.
                SwitchContentControl.Content = globalMain;
                foreach (PortMain portMain in portMainList)
                {
                    portMain.LayoutRefresh();
                }
                // A new BinaryUtil replaces the previous one on every refresh, in this branch and
                // the other.
                binaryUtil = new BinaryUtil();
                // Covers indices 0 to 14, the same fifteen label pairs as the "< 15" loops below.
                // Every name such as P14IfTitle must exist in the XAML, because FindName returns
                // null for an unknown name and setting Visibility on it would throw.
                for (int i = 0; i <= 14; i++)
                {
                    Label labelT = (Label)this.FindName("P" + i + "IfTitle");
                    Label labelIf = (Label)this.FindName("P" + i + "If");
                    labelT.Visibility = Visibility.Hidden;
                    labelIf.Visibility = Visibility.Hidden;
                    UpdateIfButton.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // The OCP controls are hidden here on the first load and again, unconditionally,
                // at the end of this branch.
                if (ToolConfig.IsToolUiUpdated == false)
                {
                    OCPLabel.Visibility = Visibility.Hidden;
                    OCPCheckBox.Visibility = Visibility.Hidden;
                    ConfigHandler cp = new ConfigHandler();
                    var fileName = "DefaultConfig906x.json";
                    cp.loadConfig(fileName);
                    // The selected unit's views are built again from the config just loaded and
                    // replace the ones assigned above, so the page shown is the one saved and
                    // generated.
                    globalMain906X = new GlobalMain906x();
                    init906xPortMain();
                    // Stores the newly built page back into the selected unit's slot so that later
                    // refreshes of that unit pick it up through the first switch; a value outside
                    // 0 to 3 stores nothing.
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0: globalMainS0 = globalMain906X; portMainList906X = portMainListS0; break;
                        case 1: globalMainS1 = globalMain906X; portMainList906X = portMainListS1; break;
                        case 2: globalMainS2 = globalMain906X; portMainList906X = portMainListS2; break;
                        case 3: globalMainS3 = globalMain906X; portMainList906X = portMainListS3; break;
                    }
                    ToolConfig.IsToolUiUpdated = true;
                }
                else
                {
                    globalMain906X.LayoutRefresh();
                }
                SwitchContentControl.Content = globalMain906X;
                // portMainList906X is the selected unit's list, from the switch statement above
                // or, on the first load, the list init906xPortMain has just built.
                foreach (PortMain906x portMain in portMainList906X)
                {
                    portMain.LayoutRefresh();
                }
                binaryUtil = new BinaryUtil();
                // The ID labels are reset from StackingConfig on every call, so the "(Master)"
                // suffix added below is applied afresh each time and never stacks up.
                S0ID.Content = StackingConfig.S0id;
                S1ID.Content = StackingConfig.S1id;
                S2ID.Content = StackingConfig.S2id;
                S3ID.Content = StackingConfig.S3id;
                S0Model.Content = ToolConfig.SavedS0Chip.ToString();

                // Model labels are filled only for stacked units that exist: Stackmem 1 fills S0
                // only, Stackmem 3 fills S0, S1 and S2, and 4 or more fills all four. Labels of
                // absent units keep whatever content they had.
                if (ToolConfig.Stackmem >= 2)
                {
                    S1Model.Content = ToolConfig.SavedS1Chip.ToString();

                    if (ToolConfig.Stackmem >= 3)
                    {
                        S2Model.Content = ToolConfig.SavedS2Chip.ToString();

                        if (ToolConfig.Stackmem >= 4)
                        {
                            S3Model.Content = ToolConfig.SavedS3Chip.ToString();

                        }
                    }
                }

                // Marks whichever unit's ID equals Whoismaster. The empty and null checks stop a
                // unit with an empty or missing ID from being marked when no master is set. If two
                // IDs were equal to it, both would be marked.
                if (StackingConfig.Whoismaster == StackingConfig.S0id && StackingConfig.Whoismaster != "" && StackingConfig.Whoismaster != null)
                {
                    Label x = S0ID; x.Content = x.Content + "(Master)"; 

                }
                if (StackingConfig.Whoismaster == StackingConfig.S1id && StackingConfig.Whoismaster != "" && StackingConfig.Whoismaster != null) {
                    Label x = S1ID; x.Content = x.Content + "(Master)"; 
                }
                if (StackingConfig.Whoismaster == StackingConfig.S2id && StackingConfig.Whoismaster != "" && StackingConfig.Whoismaster != null)
                {
                    Label x = S2ID; x.Content = x.Content + "(Master)"; 
                }
                if (StackingConfig.Whoismaster == StackingConfig.S3id && StackingConfig.Whoismaster != "" && StackingConfig.Whoismaster != null)
                {

                    Label x = S3ID; x.Content = x.Content + "(Master)"; 
                }
                // With the BINARY interface, every unit's fifteen interface labels and its update
                // button are first hidden for the selected unit only, and then made visible just
                // for the ports listed in ToolConfig.EnabledPorts.
                if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
                {
                    for (int i = 0; i < 15; i++)
                    {
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                {
                                    Label labelT = (Label)this.FindName("P" + i + "IfTitle");
                                    Label labelIf = (Label)this.FindName("P" + i + "If");
                                    labelT.Visibility = Visibility.Hidden;
                                    labelIf.Visibility = Visibility.Hidden;
                                    UpdateIfButton.Visibility = Visibility.Hidden;
                                }
                                break;
                            case 1:
                                {
                                    Label labelT = (Label)this.FindName("P" + i + "IfTitleS1");
                                    Label labelIf = (Label)this.FindName("P" + i + "IfS1");
                                    labelT.Visibility = Visibility.Hidden;
                                    labelIf.Visibility = Visibility.Hidden;
                                    UpdateIfButtonS1.Visibility = Visibility.Hidden;
                                }
                                break;
                            case 2:
                                {
                                    Label labelT = (Label)this.FindName("P" + i + "IfTitleS2");
                                    Label labelIf = (Label)this.FindName("P" + i + "IfS2");
                                    labelT.Visibility = Visibility.Hidden;
                                    labelIf.Visibility = Visibility.Hidden;
                                    UpdateIfButton_S2.Visibility = Visibility.Hidden;
                                }
                                break;
                            case 3:
                                {
                                    Label labelT = (Label)this.FindName("P" + i + "IfTitleS3");
                                    Label labelIf = (Label)this.FindName("P" + i + "IfS3");
                                    labelT.Visibility = Visibility.Hidden;
                                    labelIf.Visibility = Visibility.Hidden;
                                    UpdateIfButtonS3.Visibility = Visibility.Hidden;
                                }
                                break;
                            default:
                                break;
                        }

                    }
                    // The S0 label set is refilled from portMainListS0 whatever unit is selected,
                    // while the S1 to S3 sets below are refilled only when their own unit is
                    // selected. Indexing by port number requires each list to hold an entry at
                    // every index in EnabledPorts; for example, port 6 reads portMainListS0[6].
                    foreach (int i in ToolConfig.EnabledPorts)
                    {
                        Label labelT = (Label)this.FindName("P" + i + "IfTitle");
                        Label labelIf = (Label)this.FindName("P" + i + "If");
                        labelT.Visibility = Visibility.Visible;
                        labelIf.Visibility = Visibility.Visible;
                        labelIf.Content = portMainListS0[i].portGeneral906xVM.SelectedPortIf;
                        UpdateIfButton.Visibility = Visibility.Visible;
                    }
                    if (ToolConfig.SelectedSwitchUnit == 1)
                    {
                        foreach (int i in ToolConfig.EnabledPorts)
                        {
                            Label labelT = (Label)this.FindName("P" + i + "IfTitleS1");
                            Label labelIf = (Label)this.FindName("P" + i + "IfS1");
                            labelT.Visibility = Visibility.Visible;
                            labelIf.Visibility = Visibility.Visible;
                            labelIf.Content = portMainListS1[i].portGeneral906xVM.SelectedPortIf;
                            UpdateIfButtonS1.Visibility = Visibility.Visible;
                        }
                    }
                    if (ToolConfig.SelectedSwitchUnit == 2)
                    {
                        foreach (int i in ToolConfig.EnabledPorts)
                        {
                            Label labelT = (Label)this.FindName("P" + i + "IfTitleS2");
                            Label labelIf = (Label)this.FindName("P" + i + "IfS2");
                            labelT.Visibility = Visibility.Visible;
                            labelIf.Visibility = Visibility.Visible;
                            labelIf.Content = portMainListS2[i].portGeneral906xVM.SelectedPortIf;
                            UpdateIfButton_S2.Visibility = Visibility.Visible;
                        }
                    }
                    if (ToolConfig.SelectedSwitchUnit == 3)
                    {
                        foreach (int i in ToolConfig.EnabledPorts)
                        {
                            Label labelT = (Label)this.FindName("P" + i + "IfTitleS3");
                            Label labelIf = (Label)this.FindName("P" + i + "IfS3");
                            labelT.Visibility = Visibility.Visible;
                            labelIf.Visibility = Visibility.Visible;
                            labelIf.Content = portMainListS3[i].portGeneral906xVM.SelectedPortIf;
                            UpdateIfButtonS3.Visibility = Visibility.Visible;
                        }
                    }
                }
                else
                {
                    // For any other interface, all four units' label sets and update buttons are
                    // hidden for ports 0 to 14, so every one of those sixty names and four buttons
                    // must exist.
                    for (int i = 0; i < 15; i++)
                    {
                        Label labelT = (Label)this.FindName("P" + i + "IfTitle");
                        Label labelIf = (Label)this.FindName("P" + i + "If");
                        labelT.Visibility = Visibility.Hidden;
                        labelIf.Visibility = Visibility.Hidden;
                        UpdateIfButton.Visibility = Visibility.Hidden;
                        Label labelTS1 = (Label)this.FindName("P" + i + "IfTitleS1");
                        Label labelIfS1 = (Label)this.FindName("P" + i + "IfS1");
                        labelTS1.Visibility = Visibility.Hidden;
                        labelIfS1.Visibility = Visibility.Hidden;
                        UpdateIfButtonS1.Visibility = Visibility.Hidden;
                        Label labelTS2 = (Label)this.FindName("P" + i + "IfTitleS2");
                        Label labelIfS2 = (Label)this.FindName("P" + i + "IfS2");
                        labelTS2.Visibility = Visibility.Hidden;
                        labelIfS2.Visibility = Visibility.Hidden;
                        UpdateIfButton_S2.Visibility = Visibility.Hidden;
                        Label labelTS3 = (Label)this.FindName("P" + i + "IfTitleS3");
                        Label labelIfS3 = (Label)this.FindName("P" + i + "IfS3");
                        labelTS3.Visibility = Visibility.Hidden;
                        labelIfS3.Visibility = Visibility.Hidden;
                        UpdateIfButtonS3.Visibility = Visibility.Hidden;
                    }
                }
                OCPLabel.Visibility = Visibility.Hidden;
                OCPCheckBox.Visibility = Visibility.Hidden;
            }
            // Runs after both branches, so the message appears on every refresh while a 9068 chip
            // is saved, whatever the tool version. The listed mapping adds four to the port
            // number: switch P0 is configured as tool P4, and switch P7 as tool P11.
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA)
                MessageBox.Show("When selecting NORVOLIO9068A, Please follow the ports mapping listed below to configure corresponding port on tool:\r\n" +
                "(Switch)Physical port:P0 -> (Tool)Port to configure:P4\r\n" +
                "(Switch)Physical port:P1 -> (Tool)Port to configure:P5\r\n" +
                "(Switch)Physical port:P2 -> (Tool)Port to configure:P6\r\n" +
                "(Switch)Physical port:P3 -> (Tool)Port to configure:P7\r\n" +
                "(Switch)Physical port:P4 -> (Tool)Port to configure:P8\r\n" +
                "(Switch)Physical port:P5 -> (Tool)Port to configure:P9\r\n" +
                "(Switch)Physical port:P6 -> (Tool)Port to configure:P10\r\n" +
                "(Switch)Physical port:P7 -> (Tool)Port to configure:P11");

        }

    }
}
