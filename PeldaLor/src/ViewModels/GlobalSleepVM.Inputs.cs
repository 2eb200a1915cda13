/*
 * Stores the selections made on the sleep and wake page and, in binary mode (NotBinaryMode false),
 * loads the matching port check-box states from ToolConfig. The sleep-wake config and remote-wake
 * port handlers pick a source array by two keys: the selected item string and
 * ToolConfig.SelectedSwitchUnit (0 to 3). They copy that array into a new
 * ObservableCollection<bool>, so later check-box edits change the copy and not the ToolConfig
 * array. SleepWakeSelectAll is shared with sleepWakePortsSelectOrClearAll, which applies it to
 * whichever SleepWakePorts collection was loaded last. submitSleepMask starts a fresh log and,
 * outside binary mode, checks the connection first.
 */
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Linq;
using PeldaLor.Utilities;
using System;
using System.IO;
using System.Windows;

namespace PeldaLor.ViewModels
{
    public partial class GlobalSleepVM : ViewModelBase
    {
        /// <summary>
        /// Records the chosen sleep-wake configuration and, in binary mode, reloads SleepWakePorts
        /// with that configuration's port flags for the current switch unit.
        /// </summary>
        public void inputSleepWakeConfig(object paramChip)
        {
            // Convert.ToString turns the bound command parameter into the option text. The switch
            // below compares it exactly, including case and spacing.
            SelectedSleepWakeConfig = Convert.ToString(paramChip);
            // Only binary mode reloads the port list. Outside it, only the selection string
            // changes and SleepWakePorts keeps whatever it held before.
            if (!NotBinaryMode)
            {
                // Each label selects one family of ToolConfig port arrays, and the inner switch
                // picks the array for the switch unit. A label that matches no case leaves
                // SleepWakePorts unchanged.
                switch (SelectedSleepWakeConfig)
                {
                    // Each inner switch maps unit 0 to the array with no suffix and units 1, 2 and
                    // 3 to the _S1, _S2 and _S3 arrays. A unit outside 0 to 3 matches no case and
                    // leaves SleepWakePorts as it was.
                    case "TC10 Sleep Capability":
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                // The constructor copies the array's values into a new collection.
                                // Replacing the whole SleepWakePorts property, rather than
                                // changing its items, is what gives the bound check boxes a new
                                // list.
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.TC10SC_Ports);
                                break;
                            case 1:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.TC10SC_Ports_S1);
                                break;
                            case 2:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.TC10SC_Ports_S2);
                                break;
                            case 3:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.TC10SC_Ports_S3);
                                break;
                        }
                        // Each break ends one option; without it C# would not compile the
                        // fall-through into the next label.
                        break;
                    // For example, this label with SelectedSwitchUnit 2 loads AcceptLP_Ports_S2.
                    case "Accept the Sleep Request from LP":
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.AcceptLP_Ports);
                                break;
                            case 1:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.AcceptLP_Ports_S1);
                                break;
                            case 2:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.AcceptLP_Ports_S2);
                                break;
                            case 3:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.AcceptLP_Ports_S3);
                                break;
                        }
                        break;
                    // For example, this label with SelectedSwitchUnit 2 loads ForwardSR_Ports_S2.
                    case "Forward the Sleep Request":
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.ForwardSR_Ports);
                                break;
                            case 1:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.ForwardSR_Ports_S1);
                                break;
                            case 2:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.ForwardSR_Ports_S2);
                                break;
                            case 3:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.ForwardSR_Ports_S3);
                                break;
                        }
                        break;
                    // Same unit mapping, using the WholeChipS_Ports family.
                    case "Whole Chip Sleep when These Ports Sleep":
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.WholeChipS_Ports);
                                break;
                            case 1:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.WholeChipS_Ports_S1);
                                break;
                            case 2:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.WholeChipS_Ports_S2);
                                break;
                            case 3:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.WholeChipS_Ports_S3);
                                break;
                        }
                        break;
                    // Same unit mapping, using the ForwardLP_Ports family.
                    case "Forward the Local Wake Up to LP":
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.ForwardLP_Ports);
                                break;
                            case 1:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.ForwardLP_Ports_S1);
                                break;
                            case 2:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.ForwardLP_Ports_S2);
                                break;
                            case 3:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.ForwardLP_Ports_S3);
                                break;
                        }
                        break;
                    // Same unit mapping, using the DisableRWD_Ports family, the last of the six
                    // options handled here.
                    case "Disable Remote Wake-Up Detect":
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.DisableRWD_Ports);
                                break;
                            case 1:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.DisableRWD_Ports_S1);
                                break;
                            case 2:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.DisableRWD_Ports_S2);
                                break;
                            case 3:
                                SleepWakePorts = new ObservableCollection<bool>(ToolConfig.DisableRWD_Ports_S3);
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the chosen global state as text and nothing else: it loads no ports and checks no
        /// mode.
        /// </summary>
        public void inputOPGlobalState(object paramChip)
        {
            SelectedOPGlobalState = Convert.ToString(paramChip);
        }

        /// <summary>
        /// Stores the chosen local state as text and, like the global-state handler, changes
        /// nothing else.
        /// </summary>
        public void inputOPLocalState(object paramChip)
        {
            SelectedOPLocalState = Convert.ToString(paramChip);
        }

        /// <summary>
        /// Stores the Enable or Disable choice. inputRemoteWakePorts overwrites this same property
        /// when a port is chosen in binary mode, so the value shown tracks the last action.
        /// </summary>
        public void inputRemoteWake(object paramChip)
        {
            SelectedRemoteWake = Convert.ToString(paramChip);
        }

        /// <summary>
        /// Selects which port's remote-wake settings are being edited. In binary mode it loads that
        /// port's flag list and its enable state for the current switch unit.
        /// </summary>
        public void inputRemoteWakePorts(object paramChip)
        {
            // The port arrives as decimal text, so "10" is compared as a string and not as a
            // number.
            SelectedRemotWakePorts = Convert.ToString(paramChip);
            // Outside binary mode only the selected port text changes, and RemoteWakePorts and
            // SelectedRemoteWake keep their previous values.
            if (!NotBinaryMode)
            {
                // Clearing the select-all flag before the load means a port's newly loaded flags
                // do not start with a stale select-all state. This happens even when the port text
                // then matches no case.
                SleepWakeSelectAll = false;
                // The outer switch chooses the unit (0 has no suffix, 1 to 3 use _S1 to _S3) and
                // the inner switch chooses the port. A unit outside 0 to 3 loads nothing.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        // Cases exist for ports 0 to 7, 9 and 10. Port "8", or any other text,
                        // matches nothing, so RemoteWakePorts and SelectedRemoteWake stay
                        // unchanged.
                        switch (SelectedRemotWakePorts)
                        {
                            case "0":
                                // Each case loads two linked values: a copy of the port's flag
                                // array, and the port's entry in the unit's RemoteWakeEnable array
                                // shown as "Enable" or "Disable".
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_0);
                                // The index equals the port number, so the enable array must have
                                // at least 11 entries for port "10" to read index 10.
                                if (ToolConfig.RemoteWakeEnable[0] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "1":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_1);
                                if (ToolConfig.RemoteWakeEnable[1] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "2":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_2);
                                if (ToolConfig.RemoteWakeEnable[2] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "3":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_3);
                                if (ToolConfig.RemoteWakeEnable[3] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "4":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_4);
                                if (ToolConfig.RemoteWakeEnable[4] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "5":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_5);
                                if (ToolConfig.RemoteWakeEnable[5] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "6":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_6);
                                if (ToolConfig.RemoteWakeEnable[6] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "7":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_7);
                                if (ToolConfig.RemoteWakeEnable[7] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            // Port 9 reads index 9 of the enable array, which keeps the
                            // port-number-equals-index rule even though port 8 is skipped.
                            case "9":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_9);
                                if (ToolConfig.RemoteWakeEnable[9] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "10":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_10);
                                if (ToolConfig.RemoteWakeEnable[10] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                        }
                        break;
                    // Unit 1 uses the _S1 port arrays and RemoteWakeEnable_S1. For example, port
                    // "5" loads RemoteWakePorts_5_S1 and shows "Enable" when
                    // RemoteWakeEnable_S1[5] is true.
                    case 1:
                        switch (SelectedRemotWakePorts)
                        {
                            case "0":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_0_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[0] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "1":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_1_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[1] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "2":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_2_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[2] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "3":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_3_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[3] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "4":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_4_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[4] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "5":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_5_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[5] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "6":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_6_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[6] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "7":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_7_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[7] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "9":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_9_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[9] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "10":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_10_S1);
                                if (ToolConfig.RemoteWakeEnable_S1[10] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                        }
                        break;
                    // Unit 2 follows the same pattern with the _S2 port arrays and
                    // RemoteWakeEnable_S2.
                    case 2:
                        switch (SelectedRemotWakePorts)
                        {
                            case "0":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_0_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[0] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "1":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_1_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[1] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "2":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_2_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[2] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "3":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_3_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[3] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "4":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_4_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[4] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "5":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_5_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[5] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "6":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_6_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[6] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "7":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_7_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[7] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "9":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_9_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[9] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "10":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_10_S2);
                                if (ToolConfig.RemoteWakeEnable_S2[10] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                        }
                        break;
                    // Unit 3 follows the same pattern with the _S3 port arrays and
                    // RemoteWakeEnable_S3.
                    case 3:
                        switch (SelectedRemotWakePorts)
                        {
                            case "0":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_0_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[0] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "1":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_1_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[1] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "2":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_2_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[2] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "3":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_3_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[3] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "4":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_4_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[4] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "5":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_5_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[5] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "6":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_6_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[6] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "7":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_7_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[7] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "9":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_9_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[9] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                            case "10":
                                RemoteWakePorts = new ObservableCollection<bool>(ToolConfig.RemoteWakePorts_10_S3);
                                if (ToolConfig.RemoteWakeEnable_S3[10] == true) { SelectedRemoteWake = "Enable"; } else { SelectedRemoteWake = "Disable"; };
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Starts a sleep-mask submission: it resets the run log, confirms the connection when not
        /// in binary mode, and then writes a log line.
        /// </summary>
        public void submitSleepMask()
        {
            // A new StringWriter replaces the previous run's log, so the text from one submission
            // does not carry into the next.
            RuntimeExecLogs = new StringWriter();
            // Binary mode skips the connection check, so that path continues even without a
            // connection.
            if (NotBinaryMode)
            {
                // CheckConn reports whether the connection is up. A false result ends the
                // submission before anything is logged.
                bool Result = ToolConfig.CheckConn();
                if (Result == false)
                {
                    // The user sees this message box, and the method returns with RuntimeExecLogs
                    // left as a new, empty writer.
                    MessageBox.Show("Connection Failed");
                    return;
                }
            }

            // Any exception thrown by ExecLogsNewLine is caught here, so the method returns
            // normally to its caller.
            try
            {
                // Adds a line to the run log that was reset at the start of this method.
                ExecLogsNewLine();

            }
            catch (Exception ex)
            {
            }

        }

        // select or clear all check box.
        public void sleepWakePortsSelectOrClearAll()
        {

            // The loop bound is fixed at 11, so SleepWakePorts must hold at least 11 entries. A
            // shorter collection makes the indexer throw ArgumentOutOfRangeException partway
            // through the loop.
            for (int i = 0; i < 11; i++)
            {
                // Each index is cleared first, and only the final else can set it again. Port 8
                // therefore always ends false. Ports 0 to 3 end false when the saved chip is
                // NORVOLIO9068AVA, NORVOLIO9068AV2, NORVOLIO9068AV3 or NORVOLIO9068BA, because the
                // i < 4 test applies to the whole chip check.
                SleepWakePorts[i] = false;

                // Ports 0 to 3 are left cleared when the saved chip is NORVOLIO9068AVA, NORVOLIO9068AV2 or
                // NORVOLIO9068AV3, or when it is NORVOLIO9068BA. Because && binds tighter than ||, the
                // NORVOLIO9068BA test stands alone and does not depend on i, so for that chip this
                // branch is taken for every index and no port is ever set. For any other chip,
                // ports 0 to 3 follow the select-all flag like the rest.
                if ((i < 4) && (!((ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9068AVA) && (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9068AV2) && (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9068AV3)) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA)))
                {

                }
                else if (i == 8)
                {

                }
                else
                {
                    // For example, with the select-all flag true and another chip saved, ports 0
                    // to 7, 9 and 10 become true. With the flag false, all 11 ports end false.
                    if (SleepWakeSelectAll == true)
                        SleepWakePorts[i] = true;
                    else
                        SleepWakePorts[i] = false;
                }
            }
        }
    }
}
