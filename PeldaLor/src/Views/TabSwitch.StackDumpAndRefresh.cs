/*
 * Stacking and refresh logic for the TabSwitch control. Stkid_Click asks unit 0 for its stacking
 * state through norvolio906x_stacking_dump_reg. It then publishes the master and member IDs to
 * StackingConfig, the slot labels, ToolConfig.Stackmem and the view model's unit flags. Refresh
 * points the shared globalMain906X, portMainList906X and ToolConfig.Savedchip at the currently
 * selected switch unit, rebinds the view model for that chip, and then does a register read chosen
 * by chip family. Both methods work through static ToolConfig state that other parts of the
 * control read.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    /// <summary>
    /// TabSwitch.xaml 的互動邏輯
    /// </summary>
    public partial class TabSwitch : UserControl
    {

        /// <summary>
        /// Groups a port mask, a register page and address, and two data bytes, each one byte wide.
        /// </summary>
        public class pcs_serdis_struct
        {
            public Byte portMask;
            public Byte regPage;
            public Byte regAddr;
            public Byte regData0;
            public Byte regData1;
        }

        /// <summary>
        /// Like pcs_serdis_struct but with no page byte: a port mask, a two-byte register address
        /// and two data bytes.
        /// </summary>
        public class dphy_serdis_struct
        {
            public Byte portMask;
            public Byte regAddr0;
            public Byte regAddr1;
            public Byte regData0;
            public Byte regData1;
        }

        /// <summary>
        /// Describes one register field as uint values: a port, a page and register, a bit range
        /// from startBit to endBit, and the value for that range.
        /// </summary>
        public class serdis_command_raw
        {
            public uint port;
            public uint page;
            public uint reg;
            public uint startBit;
            public uint endBit;
            public uint value;
        }
        private void Stkid_Click(object sender, RoutedEventArgs e)
        {
            // Clears the label so it shows only the result of this click.
            ExecutingResult_Label.Content = "";

            int ret_privevio = 0;
            // The connection check runs for every interface except BINARY, and a failed check
            // returns before any hardware call is made.
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                bool isIPCorrect;
                isIPCorrect = ToolConfig.CheckConn();
                if (isIPCorrect == false)
                {
                    ExecutingResult_Label.Content = "Connection Failed"; return;
                }
            }

            DataType.norvolio906x_stkSwitch_info_s stacking_info;
            stacking_info = new DataType.norvolio906x_stkSwitch_info_s();
            stacking_info.macAddress = new Byte[6] { 0, 0, 0, 0, 0, 0 };
            stacking_info.unitmap_id = new Byte[4] { 0, 0, 0, 0 };
            stacking_info.unitmap_port = new Byte[4] { 0, 0, 0, 0 };

            try
            {

                // Reads the stacking state from unit 0; a return of 0 means success, and the out
                // parameter replaces the prepared stacking_info.
                ret_privevio = norvolio906x_stacking_dump_reg(0, out stacking_info);
                ExecutingResult_Label.Content = "Dump Stacking:";
                if (ret_privevio == 0)
                {
                    ExecutingResult_Label.Content += "OK";

                    // IDs are stored as lowercase hex with no prefix, so a masterID of 26 becomes
                    // "1a".
                    StackingConfig.Whoismaster = Convert.ToString(stacking_info.masterID, 16);
                    // Stackmem restarts at zero and gains one for each nonzero slot, so unitmap_id
                    // {3, 0, 5, 0} gives 2; a zero ID marks an empty slot.
                    ToolConfig.Stackmem = 0;
                    if (stacking_info.unitmap_id[0] != 0)
                    {
                        ToolConfig.Stackmem++;
                        StackingConfig.S0id = Convert.ToString(stacking_info.unitmap_id[0], 16);
                        S0ID.Content = Convert.ToString(stacking_info.unitmap_id[0], 16);

                        // The slot whose ID equals masterID gets a "(Master)" suffix; if no slot
                        // matches, no label is marked.
                        if (stacking_info.unitmap_id[0] == stacking_info.masterID)
                        {
                            S0ID.Content += "(Master)";
                        }
                    }

                    if (stacking_info.unitmap_id[1] != 0)
                    {
                        ToolConfig.Stackmem++;
                        StackingConfig.S1id = Convert.ToString(stacking_info.unitmap_id[1], 16);
                        S1ID.Content = Convert.ToString(stacking_info.unitmap_id[1], 16);
                        // Slots 1 to 3 also enable the matching unit in the view model. These
                        // flags are only ever set to true here, so a unit that leaves the stack
                        // keeps its flag from an earlier dump.
                        tabSwitchVM.IsU1Enabled = true;

                        if (stacking_info.unitmap_id[1] == stacking_info.masterID)
                        {
                            S1ID.Content += "(Master)";
                        }
                    }

                    if (stacking_info.unitmap_id[2] != 0)
                    {
                        ToolConfig.Stackmem++;
                        StackingConfig.S2id = Convert.ToString(stacking_info.unitmap_id[2], 16);
                        S2ID.Content = Convert.ToString(stacking_info.unitmap_id[2], 16);
                        tabSwitchVM.IsU2Enabled = true;

                        if (stacking_info.unitmap_id[2] == stacking_info.masterID)
                        {
                            S2ID.Content += "(Master)";
                        }
                    }

                    if (stacking_info.unitmap_id[3] != 0)
                    {
                        ToolConfig.Stackmem++;
                        StackingConfig.S3id = Convert.ToString(stacking_info.unitmap_id[3], 16);
                        S3ID.Content = Convert.ToString(stacking_info.unitmap_id[3], 16);
                        tabSwitchVM.IsU3Enabled = true;

                        if (stacking_info.unitmap_id[3] == stacking_info.masterID)
                        {
                            S3ID.Content += "(Master)";
                        }
                    }

                }
                else
                {
                    // A nonzero code is shown by its ErrorCode.SdkError name. A code with no
                    // matching name makes GetName return null, so the label shows only "Dump
                    // Stacking:".
                    ExecutingResult_Label.Content += Enum.GetName(typeof(ErrorCode.SdkError), ret_privevio);
                }
            }
            catch (Exception ex)
            {

                // Any exception, including one from the stacking call, is shown in full in a
                // message box instead of ending the handler.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Makes the control show the unit picked in ToolConfig.SelectedSwitchUnit, using the view
        /// model passed in.
        /// </summary>
        public void Refresh(TabSwitchVM tabSwitchVM)
        {

            // Values 0 to 3 pick that unit's global settings, port list and chip. Any other value
            // leaves the previous selection in place.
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
            }


            // The view model is stored before its port availability is updated. The switch must
            // run first so that UpdatePortAvailability and ModifyEnabledPorts get the chip that
            // was just selected.
            this.tabSwitchVM = tabSwitchVM;
            this.tabSwitchVM.UpdatePortAvailability(ToolConfig.Savedchip);
            ToolConfig.ModifyEnabledPorts(ToolConfig.Savedchip);
            // DataContext is set last so bindings see the port availability already updated for
            // this chip.
            DataContext = this.tabSwitchVM;

            // Each chip family reads the same register address, 0x4A180000. Only the first
            // argument differs: 5 for NORVOLIO9075, 4 for NORVOLIO9072, 3 for NORVOLIO9068 and 2 for NORVOLIO9054.
            // Chips not listed here skip the read.
            if (ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9075AVA) || ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9075AV2) || ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9075AV3))
            {
                // The register value is returned through read_chip_id by ref, and the call's
                // status code goes into DSTreadVal906x.
                UInt32 read_chip_id;
                read_chip_id = new UInt32();
                int DSTreadVal906x;
                //privevio_tool_reg_read_906x
                DSTreadVal906x = privevio_tool_reg_read_906x(5, 0x4A180000u, ref read_chip_id);
            }
            else if (ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9072AVA) || ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9072AV2) || ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9072AV3))
            {
                UInt32 read_chip_id;
                read_chip_id = new UInt32();
                int DSTreadVal906x;
                //privevio_tool_reg_read_906x
                DSTreadVal906x = privevio_tool_reg_read_906x(4, 0x4A180000u, ref read_chip_id);
            }
            else if (ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9068AVA) || ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9068AV2) || ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9068AV3))
            {
                UInt32 read_chip_id;
                read_chip_id = new UInt32();
                int DSTreadVal906x;
                //privevio_tool_reg_read_906x
                DSTreadVal906x = privevio_tool_reg_read_906x(3, 0x4A180000u, ref read_chip_id);
            }
            else if (ToolConfig.Savedchip == (ToolConfig.Chip.NORVOLIO9054AVA))
            {
                // Only the AVA revision of this family is matched here, while the three families
                // above each match three revisions.
                UInt32 read_chip_id;
                read_chip_id = new UInt32();
                int DSTreadVal906x;
                //privevio_tool_reg_read_906x
                DSTreadVal906x = privevio_tool_reg_read_906x(2, 0x4A180000u, ref read_chip_id);
            }
        }
    }
}
