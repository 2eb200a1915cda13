/*
 * Saves one remote-wake setting into ToolConfig and reports the outcome as text. It picks the
 * target from two keys: the port number, held as a string in SelectedRemotWakePorts, and the
 * switch unit, held as an int in ToolConfig.SelectedSwitchUnit. For that pair it stores the
 * Enable/Disable choice in a per-unit bool array indexed by the port number, and stores the
 * current RemoteWakePorts list in a field named for both the port and the unit. Progress lines go
 * through ExecLogsWriter and ExecLogsNewLine, and whatever BinaryExecLogs holds at the end becomes
 * ExecutingResult. TestSet exposes a command that is built fresh on each read.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Input;
using System.Xml.Serialization;
using PeldaLor.Utilities;
using System.Windows;

namespace PeldaLor.ViewModels
{
    public partial class GlobalSleepVM : ViewModelBase
    {
        /// <summary>
        /// Reads SelectedRemotWakePorts, ToolConfig.SelectedSwitchUnit, SelectedRemoteWake and
        /// RemoteWakePorts, so all four must be set before the call. It writes at most one enable
        /// slot and one port-list field, leaving other ports and units as they were. The enable
        /// array for the chosen unit must be long enough for the port index, or the assignment
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void saveForward()
        {
            this.ExecutingResult = "";
            // A new StringWriter on each call means the text copied into ExecutingResult at the
            // end holds nothing from previous calls.
            BinaryExecLogs = new StringWriter();

            // This header is written before the port switch runs, so it is logged whether or not
            // any port case matches.
            ExecLogsWriter("Saving Remote Wake Up Forward: ");

            // Matching is an exact ordinal string comparison, and each label uses the same number
            // as the array index below it. A value such as "03", " 3", "11" or null matches no
            // case, so no ToolConfig field changes and the result holds only the header.
            switch (SelectedRemotWakePorts)
            {

                // Worked example: port "0", unit 0 and "Enable" give RemoteWakeEnable[0] = true
                // and a new RemoteWakePorts_0. Every other port and unit is left untouched.
                case "0":

                    // The unit is an int, and only 0 to 3 have cases. A value such as 4 or -1
                    // skips every inner case, yet execution still reaches the "Port0: OK" line
                    // after this switch.
                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        // Unit 0 uses the fields without a suffix. The other units use the _S1,
                        // _S2 and _S3 fields described below.
                        case 0:
                            {
                                // The comparison is exact and case-sensitive. "Enable" gives true,
                                // while "enable", "Disable", an empty string or null all give
                                // false.
                                ToolConfig.RemoteWakeEnable[0] = SelectedRemoteWake == "Enable" ? true : false;
                                // The assignment replaces the whole stored list for port 0 of unit
                                // 0 rather than merging with it. An empty RemoteWakePorts
                                // therefore leaves an empty array here.
                                ToolConfig.RemoteWakePorts_0 = RemoteWakePorts.ToArray();
                                break;
                            }

                        // Each switch unit keeps its own set of fields: no suffix for unit 0, _S1
                        // for unit 1, _S2 for unit 2 and _S3 for unit 3. The mapping has to
                        // stay the same in every port case, or a setting saved for one unit would
                        // be read back under another.
                        case 1:
                            {

                                // As for unit 0, the port number is the index, so
                                // RemoteWakeEnable_S1 needs room for index 10.
                                ToolConfig.RemoteWakeEnable_S1[0] = SelectedRemoteWake == "Enable" ? true : false;
                                // RemoteWakePorts_0_S1 is separate from RemoteWakePorts_0, so
                                // saving port 0 for unit 1 leaves unit 0's port-0 list as it was.
                                ToolConfig.RemoteWakePorts_0_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                // Worked example: unit 2 with SelectedRemoteWake "Disable" sets
                                // RemoteWakeEnable_S2[0] = false and still overwrites
                                // RemoteWakePorts_0_S2 with the current list.
                                ToolConfig.RemoteWakeEnable_S2[0] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_0_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                // Unit 3 is the highest unit handled. Its enable array is indexed
                                // by port, like the others.
                                ToolConfig.RemoteWakeEnable_S3[0] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_0_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    // This line only reports that the port case ran. It follows the inner switch,
                    // so it does not confirm that any unit case assigned a field.
                    ExecLogsWriter("Port0: OK");
                    ExecLogsNewLine();

                    // C# forbids falling through to the next case label, so each port case must
                    // end with break after its log lines.
                    break;


                // Port "1" follows the same pattern with index 1 and the _1 fields, so each unit's
                // slot 1 and list 1 are written here.
                case "1":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        // Worked example: unit 0 with "Enable" gives RemoteWakeEnable[1] = true
                        // and RemoteWakePorts_1 set to the current list.
                        case 0:
                            {
                                ToolConfig.RemoteWakeEnable[1] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {

                                // Unit 1 writes RemoteWakeEnable_S1[1], which is a separate array
                                // from unit 0's RemoteWakeEnable, so the two units' flags never
                                // overwrite each other.
                                ToolConfig.RemoteWakeEnable_S1[1] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_1_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                ToolConfig.RemoteWakeEnable_S2[1] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_1_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                ToolConfig.RemoteWakeEnable_S3[1] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_1_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    // Written even when SelectedSwitchUnit is outside 0 to 3 and nothing was
                    // stored.
                    ExecLogsWriter("Port1: OK");
                    ExecLogsNewLine();

                    break;


                // Port "2" writes slot 2 of the chosen unit's enable array and the matching _2
                // field.
                case "2":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        case 0:
                            {
                                ToolConfig.RemoteWakeEnable[2] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {
                                ToolConfig.RemoteWakeEnable_S1[2] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_2_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                // Worked example: unit 2 with "Enable" sets RemoteWakeEnable_S2[2]
                                // = true. The value stored at RemoteWakeEnable_S2[3] is not
                                // touched.
                                ToolConfig.RemoteWakeEnable_S2[2] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_2_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                ToolConfig.RemoteWakeEnable_S3[2] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_2_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    ExecLogsWriter("Port2: OK");
                    ExecLogsNewLine();

                    break;


                // Port "3" writes index 3. As in every case, the label text and the array index
                // must agree, or the flag lands in another port's slot.
                case "3":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        case 0:
                            {
                                ToolConfig.RemoteWakeEnable[3] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_3 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {
                                ToolConfig.RemoteWakeEnable_S1[3] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_3_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                ToolConfig.RemoteWakeEnable_S2[3] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_3_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                // Worked example: unit 3 with SelectedRemoteWake null gives
                                // RemoteWakeEnable_S3[3] = false, because null is not equal to
                                // "Enable".
                                ToolConfig.RemoteWakeEnable_S3[3] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_3_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    ExecLogsWriter("Port3: OK");
                    ExecLogsNewLine();

                    break;

                // Port "4" covers index 4 across the four units.
                case "4":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        case 0:
                            {
                                ToolConfig.RemoteWakeEnable[4] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_4 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {
                                ToolConfig.RemoteWakeEnable_S1[4] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_4_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                // For unit 2 the port list goes to RemoteWakePorts_4_S2. A later
                                // save of port 4 for unit 2 replaces this list completely.
                                ToolConfig.RemoteWakeEnable_S2[4] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_4_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                ToolConfig.RemoteWakeEnable_S3[4] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_4_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    ExecLogsWriter("Port4: OK");
                    ExecLogsNewLine();

                    break;


                // Port "5" covers index 5 across the four units.
                case "5":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        case 0:
                            {
                                ToolConfig.RemoteWakeEnable[5] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_5 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {
                                // Worked example: unit 1 with "Enable" gives
                                // RemoteWakeEnable_S1[5] = true and RemoteWakePorts_5_S1 set to
                                // the current list.
                                ToolConfig.RemoteWakeEnable_S1[5] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_5_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                ToolConfig.RemoteWakeEnable_S2[5] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_5_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                ToolConfig.RemoteWakeEnable_S3[5] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_5_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    ExecLogsWriter("Port5: OK");
                    ExecLogsNewLine();

                    break;


                // Port "6" covers index 6 across the four units.
                case "6":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        case 0:
                            {
                                ToolConfig.RemoteWakeEnable[6] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_6 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {
                                ToolConfig.RemoteWakeEnable_S1[6] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_6_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                ToolConfig.RemoteWakeEnable_S2[6] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_6_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                // Unit 3 stores port 6 in RemoteWakeEnable_S3[6] and
                                // RemoteWakePorts_6_S3.
                                ToolConfig.RemoteWakeEnable_S3[6] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_6_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    ExecLogsWriter("Port6: OK");
                    ExecLogsNewLine();

                    break;


                // Port "7" is the last label before "9".
                case "7":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        case 0:
                            {
                                // Worked example: unit 0 with "Disable" gives RemoteWakeEnable[7]
                                // = false. RemoteWakePorts_7 is still replaced with the current
                                // list.
                                ToolConfig.RemoteWakeEnable[7] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_7 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {
                                ToolConfig.RemoteWakeEnable_S1[7] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_7_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                ToolConfig.RemoteWakeEnable_S2[7] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_7_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                ToolConfig.RemoteWakeEnable_S3[7] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_7_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    ExecLogsWriter("Port7: OK");
                    ExecLogsNewLine();

                    break;


                // The labels go from "7" to "9". A port value of "8" matches no case, so only the
                // header line is logged and ToolConfig is unchanged.
                case "9":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        case 0:
                            {
                                // Index 9 requires RemoteWakeEnable to hold at least 10 elements.
                                ToolConfig.RemoteWakeEnable[9] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_9 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {
                                ToolConfig.RemoteWakeEnable_S1[9] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_9_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                ToolConfig.RemoteWakeEnable_S2[9] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_9_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                ToolConfig.RemoteWakeEnable_S3[9] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_9_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    ExecLogsWriter("Port9: OK");
                    ExecLogsNewLine();

                    break;

                // "10" is the highest port handled. The enable arrays for units 0, 2 and 3 also
                // need at least 11 elements, or the assignment in this case throws for that unit.
                case "10":

                    switch (ToolConfig.SelectedSwitchUnit)
                    {

                        case 0:
                            {
                                ToolConfig.RemoteWakeEnable[10] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_10 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 1:
                            {
                                // Worked example: unit 1 with "Enable" sets
                                // RemoteWakeEnable_S1[10] = true, the largest index this method
                                // writes.
                                ToolConfig.RemoteWakeEnable_S1[10] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_10_S1 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 2:
                            {
                                ToolConfig.RemoteWakeEnable_S2[10] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_10_S2 = RemoteWakePorts.ToArray();
                                break;
                            }

                        case 3:
                            {
                                ToolConfig.RemoteWakeEnable_S3[10] = SelectedRemoteWake == "Enable" ? true : false;
                                ToolConfig.RemoteWakePorts_10_S3 = RemoteWakePorts.ToArray();
                                break;
                            }

                    }
                    // The two-digit label is logged in the same form as the others, giving
                    // "Port10: OK".
                    ExecLogsWriter("Port10: OK");
                    ExecLogsNewLine();

                    break;

            }

            // Publishes everything written to this call's StringWriter. An exception thrown
            // earlier skips this line and leaves ExecutingResult empty.
            this.ExecutingResult = BinaryExecLogs.ToString();

        }

        /// <summary>
        /// Exposes a command for binding.
        /// </summary>
        public ICommand TestSet
        {
            // Each read of TestSet builds a new RelayCommand. The command runs saveToBin, not
            // saveForward, and its availability is decided by CanExecute.
            get { return new RelayCommand(saveToBin, CanExecute); }
        }
    }
}
