/*
 * Lets a user read and write per-port TC10 sleep/wake settings and the local and global operating
 * states on the connected switch, one SDK call or port mask at a time. Three boolean port arrays
 * (SleepWakePorts, OPLocalStatePorts, RemoteWakePorts) have matching select-all flags, and the
 * select-or-clear and reset helpers keep each array and its flag in step. Each set/get action
 * first clears ExecutingResult and starts a fresh RuntimeExecLogs writer. When NotBinaryMode is
 * true, it then checks the connection. It logs a header and one "OK" or SdkError name per SDK
 * call, and finally copies the log text into ExecutingResult. Port indices run 0 to 10, index 8 is
 * always left out, and ports 0 to 3 are left out on the four NORVOLIO9068 chip variants.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using PeldaLor.Models;
using PeldaLor.Utilities;
using Newtonsoft.Json;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.DataType;

namespace PeldaLor.ViewModels
{
    public partial class GlobalSleepVM : ViewModelBase
    {
        /// <summary>
        /// Recomputes SleepWakeSelectAll from SleepWakePorts after a single port is toggled, so the
        /// select-all tick shows whether every eligible port is ticked.
        /// </summary>
        public void sleepWakeSelectAll_Reset()
        {
            // Starts by assuming all eligible ports are ticked; the loop below can only clear the
            // flag, never set it.
            SleepWakeSelectAll = true;
            for (int i = 0; i < 11; i++)
            {
                // On the NORVOLIO9068 variants, ports 0 to 3 are skipped, so their ticks never
                // affect select-all.
                if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                {
                    continue;
                }
                else if (i == 8)
                {
                    // Index 8 is never a selectable port, so its value is ignored here and in
                    // every other loop in this class.
                    continue;
                }
                else if (!SleepWakePorts[i])
                {
                    // The first unticked eligible port decides the result, so the loop stops
                    // early. For example, with port 5 unticked on a non-9068 chip, ports 0 to 4
                    // pass and the flag ends false at i = 5.
                    SleepWakeSelectAll = false;
                    break;
                }
            }
        }
        /// <summary>
        /// Applies the OPLocalSelectAll tick to OPLocalStatePorts. Every eligible port copies the
        /// flag, and skipped ports are forced to false.
        /// </summary>
        public void opLocalSelectOrClearAll()
        {
            for (int i = 0; i < 11; i++)
            {
                // Cleared before the skip checks, so index 8 and (on the 9068 variants) indices 0
                // to 3 always end up false, whatever they held before.
                OPLocalStatePorts[i] = false;
                // Same chip test as in sleepWakeSelectAll_Reset; on any other chip, ports 0 to 3
                // are treated like the rest.
                if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                {
                    continue;
                }
                else if (i == 8)
                {
                    continue;
                }
                else if (OPLocalSelectAll)
                    OPLocalStatePorts[i] = true;
                else
                    OPLocalStatePorts[i] = false;
            }
        }
        /// <summary>
        /// Recomputes OPLocalSelectAll from OPLocalStatePorts, using the same eligible-port rules
        /// as the select-all helper above.
        /// </summary>
        public void opLocalSelectAll_Reset()
        {
            // Optimistic start; only an unticked eligible port below can turn it off.
            OPLocalSelectAll = true;
            for (int i = 0; i < 11; i++)
            {
                if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                {
                    continue;
                }
                else if (i == 8)
                {
                    continue;
                }
                else if (!OPLocalStatePorts[i])
                {
                    // One unticked eligible port is enough to untick select-all, so scanning stops
                    // here.
                    OPLocalSelectAll = false;
                    break;
                }
            }
        }
        /// <summary>
        /// Copies the RemoteWakeSelectAll tick into RemoteWakePorts for eligible ports and leaves
        /// index 8, and ports 0 to 3 on the 9068 variants, false.
        /// </summary>
        public void remoteWakeSelectOrClearAll()
        {
            for (int i = 0; i < 11; i++)
            {
                // Resetting first guarantees the skipped indices are false even if they were
                // ticked earlier.
                RemoteWakePorts[i] = false;
                if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                {
                    continue;
                }
                else if (i == 8)
                {
                    continue;
                }
                else if (RemoteWakeSelectAll)
                    RemoteWakePorts[i] = true;
                else
                    RemoteWakePorts[i] = false;
            }
        }
        /// <summary>
        /// Recomputes RemoteWakeSelectAll from RemoteWakePorts with the same port-skipping rules as
        /// the other reset helpers.
        /// </summary>
        public void remoteWakeSelectAll_Reset()
        {
            RemoteWakeSelectAll = true;
            for (int i = 0; i < 11; i++)
            {
                if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                {
                    continue;
                }
                else if (i == 8)
                {
                    continue;
                }
                else if (!RemoteWakePorts[i])
                {
                    // The first unticked eligible port makes the flag false and ends the scan.
                    RemoteWakeSelectAll = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the TC10 option named by SelectedSleepWakeConfig to the chip. The ticked ports
        /// are packed into one bitmask and the unticked ports into another. For the configuration
        /// options, the ticked mask is written with value 1 and the unticked mask with value 0, so
        /// every port listed in either mask is set to its tick.
        /// </summary>
        public void setSleepWake()
        {
            ExecutingResult = "";
            // A new writer per action means the result box shows only this action's log, not
            // earlier runs.
            RuntimeExecLogs = new StringWriter();
            int resTemp;

            // The connection check runs only when NotBinaryMode is true. Otherwise the SDK calls
            // below run without it.
            if (NotBinaryMode)
            {
                bool res = ToolConfig.CheckConn();
                if (res == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // LINQ ToArray takes a copy, so the masks are built from the ticks as they are at this
            // moment.
            bool[] ports = SleepWakePorts.ToArray();
            // Bit i of each mask stands for port i. A port lands in exactly one of the two masks,
            // except index 8, which lands in neither.
            ushort portsTrue = 0, portsFalse = 0;
            for (int i = 0; i < 11; i++)
            {
                // Only index 8 is excluded here. Unlike the helpers above, ports 0 to 3 on the
                // 9068 variants still go into one of the masks according to their array value.
                if (i == 8)
                {
                    continue;
                }
                else if (ports[i])
                {
                    // Example: with only ports 4 and 9 ticked, portsTrue becomes 0x210 and
                    // portsFalse collects bits 0-3, 5-7 and 10, which is 0x4EF.
                    portsTrue = (ushort)(portsTrue | (1 << i));
                }
                else
                {
                    portsFalse = (ushort)(portsFalse | (1 << i));
                }
            }

            try
            {
                // The option name is appended after this header on the same log line, then each
                // SDK result follows.
                ExecLogsWriter("Setting TC10 Configuration: ");
                // The cases match the display strings of the selected option exactly. Any other
                // text hits the default branch, so no call is made and only the header is logged.
                switch (SelectedSleepWakeConfig)
                {
                    case "TC10 Sleep Capability":
                        ExecLogsWriter("TC10 Sleep Capability");
                        // An empty mask is never sent. If no eligible port is ticked, only the
                        // clearing call below runs, and if all are ticked, only this one runs.
                        if (portsTrue != 0)
                        {
                            resTemp = privevio_phy_sleep_cap_set(portsTrue, 1);
                            // The SDK result is negated before the comparison, so the positive
                            // value can be matched against RT_ERR_OK and looked up by name in
                            // SdkError.
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        // Second call, for the unticked ports, with value 0. Its result is logged
                        // on its own line after the first call's line.
                        if (portsFalse != 0)
                        {
                            resTemp = privevio_phy_sleep_cap_set(portsFalse, 0);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        break;
                    case "Accept the Sleep Request from LP":
                        ExecLogsWriter("Accept the Sleep Request from LP");
                        // Same enable-then-disable pairing as the sleep capability case, using the
                        // accept-sleep-request SDK setter.
                        if (portsTrue != 0)
                        {
                            resTemp = privevio_op_AccpetSleepRequest_cap_set(portsTrue, 1);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        if (portsFalse != 0)
                        {
                            resTemp = privevio_op_AccpetSleepRequest_cap_set(portsFalse, 0);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        break;
                    case "Forward the Sleep Request":
                        ExecLogsWriter("Forward the Sleep Request");
                        // Same pairing for the forward-sleep-request mask setter.
                        if (portsTrue != 0)
                        {
                            resTemp = privevio_op_Txsleepportmsk_set(portsTrue, 1);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        if (portsFalse != 0)
                        {
                            resTemp = privevio_op_Txsleepportmsk_set(portsFalse, 0);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        break;
                    case "Whole Chip Sleep when These Ports Sleep":
                        ExecLogsWriter("Whole Chip Sleep when These Ports Sleep");
                        // Same pairing for the whole-chip-sleep mask setter.
                        if (portsTrue != 0)
                        {
                            resTemp = privevio_op_WholechipSleepmsk_set(portsTrue, 1);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        if (portsFalse != 0)
                        {
                            resTemp = privevio_op_WholechipSleepmsk_set(portsFalse, 0);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        break;
                    case "Forward the Local Wake Up to LP":
                        ExecLogsWriter("Forward the Local Wake Up to LP");
                        // Same pairing for the local-to-remote wake forwarding setter.
                        if (portsTrue != 0)
                        {
                            resTemp = privevio_op_lwake_to_rwake_set(portsTrue, 1);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        if (portsFalse != 0)
                        {
                            resTemp = privevio_op_lwake_to_rwake_set(portsFalse, 0);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        break;
                    case "Disable Remote Wake-Up Detect":
                        ExecLogsWriter("Disable Remote Wake-Up Detect");
                        // Same pairing for the remote wake detect disable setter.
                        if (portsTrue != 0)
                        {
                            resTemp = privevio_op_disable_rwake_set(portsTrue, 1);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        if (portsFalse != 0)
                        {
                            resTemp = privevio_op_disable_rwake_set(portsFalse, 0);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        break;
                    case "Send Sleep Request":
                        ExecLogsWriter("Send Sleep Request");
                        // Sending a sleep request is an action, not a setting, so only the ticked
                        // ports are used and portsFalse is ignored. With nothing ticked, no call
                        // is made.
                        if (portsTrue != 0)
                        {
                            resTemp = privevio_op_port_send_SleepRequest(portsTrue);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        break;
                    case "Send Remote Wake-Up":
                        ExecLogsWriter("Send Remote Wake-Up");
                        // Like the sleep request, the remote wake is sent only to the ticked
                        // ports, and unticked ports get no call.
                        if (portsTrue != 0)
                        {
                            resTemp = privevio_op_port_send_rwake(portsTrue);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from an SDK call is written into the log instead of propagating,
                // so ExecutingResult is still filled below. Calls that finished before the
                // exception stay applied.
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }
            // Published only at the end; the early return above on connection failure does its own
            // copy.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Reads the TC10 option named by SelectedSleepWakeConfig back from the chip into
        /// SleepWakePorts. The sleep capability option is read one port at a time. The mask-based
        /// options are read as one bitmask and unpacked bit by bit. The two send actions have no
        /// read.
        /// </summary>
        public void getSleepWake()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int resTemp;

            if (NotBinaryMode)
            {
                bool res = ToolConfig.CheckConn();
                if (res == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // The select-all tick is cleared before the ports are reloaded. This method does not
            // recompute it afterwards.
            SleepWakeSelectAll = false;
            // portTemp and ports receive the SDK out values below. Ports that are skipped keep
            // whatever SleepWakePorts held before.
            byte portTemp = 0;
            ushort ports = 0;

            try
            {
                ExecLogsWriter("Getting TC10 Configuration: ");
                switch (SelectedSleepWakeConfig)
                {
                    case "TC10 Sleep Capability":
                        ExecLogsWriter("TC10 Sleep Capability");
                        // A byte loop index, because the per-port getter takes the port number as
                        // a byte.
                        for (byte i = 0; i < 11; i++)
                        {
                            if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                            {
                                continue;
                            }
                            else if (i == 8)
                            {
                                continue;
                            }
                            // One SDK call and one log line for each eligible port. On a 9068
                            // variant, ports 4-7, 9 and 10 are queried, six calls in all.
                            resTemp = privevio_phy_sleep_cap_get(i, out portTemp);
                            resTemp *= -1;
                            if (resTemp == (int)SdkError.RT_ERR_OK)
                                ExecLogsWriter("OK");
                            else
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                            ExecLogsNewLine();

                            // Only the value 1 counts as enabled; any other value unticks the
                            // port.
                            if (portTemp == 1)
                                SleepWakePorts[i] = true;
                            else
                                SleepWakePorts[i] = false;
                        }
                        break;
                    case "Accept the Sleep Request from LP":
                        ExecLogsWriter("Accept the Sleep Request from LP");
                        // The whole mask comes back in one call, so one result line is logged for
                        // this option.
                        resTemp = privevio_op_AccpetSleepRequest_cap_get(out ports);
                        resTemp *= -1;
                        if (resTemp == (int)SdkError.RT_ERR_OK)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                        ExecLogsNewLine();

                        for (int i = 0; i < 11; i++)
                        {
                            if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                            {
                                // A skipped port still consumes its bit. Shifting here keeps bit 0
                                // of ports aligned with index i on the next iteration.
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            else if (i == 8)
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            // Bit 0 of the shifted mask is port i. For example, a mask of 0x210
                            // read on a 9068 variant leaves ports 4 and 9 ticked and ports 5-7 and
                            // 10 unticked.
                            uint mask = (uint)(ports & 1);
                            if (mask == 1)
                                SleepWakePorts[i] = true;
                            else
                                SleepWakePorts[i] = false;

                            // Shift after use so the next iteration reads the next port's bit.
                            ports = (ushort)(ports >> 1);
                        }
                        break;
                    case "Forward the Sleep Request":
                        ExecLogsWriter("Forward the Sleep Request");
                        // Same one-call read and bit-by-bit unpacking as the accept-sleep-request
                        // case, for the forward-sleep mask.
                        resTemp = privevio_op_Txsleepportmsk_get(out ports);
                        resTemp *= -1;
                        if (resTemp == (int)SdkError.RT_ERR_OK)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                        ExecLogsNewLine();
                        for (int i = 0; i < 11; i++)
                        {
                            if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            else if (i == 8)
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            uint mask = (uint)(ports & 1);
                            if (mask == 1)
                                SleepWakePorts[i] = true;
                            else
                                SleepWakePorts[i] = false;

                            ports = (ushort)(ports >> 1);
                        }
                        break;
                    case "Whole Chip Sleep when These Ports Sleep":
                        ExecLogsWriter("Whole Chip Sleep when These Ports Sleep");
                        // Same unpacking for the whole-chip-sleep mask; the skip branches shift
                        // too, so the bit alignment holds.
                        resTemp = privevio_op_WholechipSleepmsk_get(out ports);
                        resTemp *= -1;
                        if (resTemp == (int)SdkError.RT_ERR_OK)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                        ExecLogsNewLine();

                        for (int i = 0; i < 11; i++)
                        {
                            if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            else if (i == 8)
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            uint mask = (uint)(ports & 1);
                            if (mask == 1)
                                SleepWakePorts[i] = true;
                            else
                                SleepWakePorts[i] = false;
                            ports = (ushort)(ports >> 1);
                        }
                        break;
                    case "Forward the Local Wake Up to LP":
                        ExecLogsWriter("Forward the Local Wake Up to LP");
                        // Same unpacking for the local-to-remote wake forwarding mask.
                        resTemp = privevio_op_lwake_to_rwake_get(out ports);
                        resTemp *= -1;
                        if (resTemp == (int)SdkError.RT_ERR_OK)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                        ExecLogsNewLine();

                        for (int i = 0; i < 11; i++)
                        {
                            if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            else if (i == 8)
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            uint mask = (uint)(ports & 1);
                            if (mask == 1)
                                SleepWakePorts[i] = true;
                            else
                                SleepWakePorts[i] = false;

                            ports = (ushort)(ports >> 1);
                        }
                        break;
                    case "Disable Remote Wake-Up Detect":
                        ExecLogsWriter("Disable Remote Wake-Up Detect");
                        // Same unpacking for the remote wake detect disable mask.
                        resTemp = privevio_op_disable_rwake_get(out ports);
                        resTemp *= -1;
                        if (resTemp == (int)SdkError.RT_ERR_OK)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                        ExecLogsNewLine();

                        for (int i = 0; i < 11; i++)
                        {
                            if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            else if (i == 8)
                            {
                                ports = (ushort)(ports >> 1);
                                continue;
                            }
                            uint mask = (uint)(ports & 1);
                            if (mask == 1)
                                SleepWakePorts[i] = true;
                            else
                                SleepWakePorts[i] = false;

                            ports = (ushort)(ports >> 1);
                        }
                        break;
                    case "Send Sleep Request":
                        ExecLogsWriter("Send Sleep Request");
                        // These options can only be written, so the getter logs a note and leaves
                        // SleepWakePorts unchanged.
                        ExecLogsWriter("Set Only");
                        break;
                    case "Send Remote Wake-Up":
                        ExecLogsWriter("Send Remote Wake-Up");
                        ExecLogsWriter("Set Only");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }
            // Filled even after a caught exception. Any ports updated before the exception keep
            // their new values.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Sends one local operating-state command for all ticked eligible ports, with the state
        /// chosen from SelectedOPLocalState. Unticked ports are left out of the mask rather than
        /// sent a different state.
        /// </summary>
        public void setOPLocal()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            // This header is written before the connection check, so a failed connection shows
            // both the header and "Connection Failed".
            ExecLogsWriter("Setting OP Local Configure: ");
            int resTemp;
            // Stays OP_ST_LOCAL_ERROR if SelectedOPLocalState matches none of the three names, and
            // that value is still passed to the SDK below.
            opstatelocal_e localState = opstatelocal_e.OP_ST_LOCAL_ERROR;

            if (NotBinaryMode)
            {
                bool res = ToolConfig.CheckConn();
                if (res == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // Copied with LINQ so the mask reflects the ticks at this moment.
            bool[] ports = OPLocalStatePorts.ToArray();
            ushort portsTrue = 0;
            try
            {
                for (int i = 0; i < 11; i++)
                {
                    if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                    {
                        continue;
                    }
                    else if (i == 8)
                    {
                        continue;
                    }
                    else if ((i == 10) && ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        // On the NORVOLIO9054AVA chip, index 10 is also left out of the mask, even
                        // if it is ticked in the array.
                        continue;
                    }
                    else if (ports[i])
                    {
                        // Example: with ports 4 and 5 ticked on any chip, portsTrue becomes 0x30.
                        // With nothing eligible ticked, it stays 0 and is still sent.
                        portsTrue = (ushort)(portsTrue | (1 << i));
                    }
                }

                // Maps the display name to the SDK enum. "Sleep" maps to OP_ST_LOCAL_RESET, and
                // getOPLocal maps that value back to "sleep".
                switch (SelectedOPLocalState)
                {
                    case "Normal":
                        localState = opstatelocal_e.OP_ST_LOCAL_NORMAL;
                        break;
                    case "Standby":
                        localState = opstatelocal_e.OP_ST_LOCAL_STANDBY;
                        break;
                    case "Sleep":
                        localState = opstatelocal_e.OP_ST_LOCAL_RESET;
                        break;
                    default:
                        break;
                }
                // A single call for the whole mask, so one result line is logged for all ports.
                resTemp = privevio_op_port_loc_cmd(portsTrue, localState);
                resTemp *= -1;
                if (resTemp == (int)SdkError.RT_ERR_OK)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), resTemp));
                ExecLogsNewLine();
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }
        /// <summary>
        /// Reads each eligible port's local operating state into OPLocal_State as lowercase text,
        /// with one SDK call and one log line per port.
        /// </summary>
        public void getOPLocal()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int res;
            opstatelocal_e localState = opstatelocal_e.OP_ST_LOCAL_ERROR;

            if (NotBinaryMode)
            {
                bool ret = ToolConfig.CheckConn();
                if (ret == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // The select-all tick is cleared before reading, and this method does not recompute
            // it.
            OPLocalSelectAll = false;
            try
            {
                ExecLogsWriter("Getting OP Local Configure: ");

                // A byte index, because the per-port status getter takes the port number as a
                // byte.
                for (byte i = 0; i < 11; i++)
                {
                    if (i < 4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                    {
                        continue;
                    }
                    else if (i == 8)
                    {
                        continue;
                    }
                    // Unlike setOPLocal, index 10 is queried on the NORVOLIO9054AVA too. Only
                    // ports 0 to 3 on the 9068 variants and index 8 are skipped.
                    res = privevio_op_local_status_get(i, out localState);
                    res *= -1;
                    if (res == (int)SdkError.RT_ERR_OK)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                    ExecLogsNewLine();

                    // Only the three known states change the text. Any other returned value, such
                    // as the error state, leaves OPLocal_State[i] as it was.
                    if (localState == opstatelocal_e.OP_ST_LOCAL_RESET)
                        OPLocal_State[i] = "sleep";
                    else if (localState == opstatelocal_e.OP_ST_LOCAL_STANDBY)
                        OPLocal_State[i] = "standby";
                    else if (localState == opstatelocal_e.OP_ST_LOCAL_NORMAL)
                        OPLocal_State[i] = "normal";
                }
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Sends one chip-wide operating-state command chosen from SelectedOPGlobalState. Choosing
        /// Sleep first asks the user to confirm.
        /// </summary>
        public void setOPGlobal()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int res;
            // Stays OP_ST_ERROR when SelectedOPGlobalState matches no case, and that value is
            // still sent to the SDK.
            opstate_e globalState = opstate_e.OP_ST_ERROR;

            if (NotBinaryMode)
            {
                bool ret = ToolConfig.CheckConn();
                if (ret == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            try
            {
                ExecLogsWriter("Setting OP Global Configure: ");
                switch (SelectedOPGlobalState)
                {
                    case "Normal":
                        globalState = opstate_e.OP_ST_NORMAL;
                        break;
                    case "Standby":
                        globalState = opstate_e.OP_ST_STANDBY;
                        break;
                    case "Sleep":
                        globalState = opstate_e.OP_ST_WHOLE_CHIP_SLEEP;
                        // The warning dialog is shown before any SDK call, so declining leaves the
                        // chip untouched.
                        if (MessageBox.Show("Setting global state as Sleep will make this switch inaccessible. Continue?", "Question", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                        {
                            // Returns before the SDK call and before ExecutingResult is refilled.
                            // ExecutingResult then keeps the empty value set at the start, and the
                            // header written above is not shown.
                            return;
                        }
                        break;
                    default:
                        break;
                }
                // One call for the whole chip, followed by one result line in the log.
                res = privevio_op_glob_cmd(globalState);
                res *= -1;
                if (res == (int)SdkError.RT_ERR_OK)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                ExecLogsNewLine();
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }
            // Reached after a success, an SDK error or a caught exception, but not after the user
            // declines the Sleep confirmation.
            ExecutingResult = RuntimeExecLogs.ToString();
        }
    }
}
