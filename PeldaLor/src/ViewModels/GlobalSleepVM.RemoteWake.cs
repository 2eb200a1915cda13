/*
 * Reads and writes a chip's sleep and wake settings through the privevio_op functions and reports
 * each outcome as text in ExecutingResult. Every public method runs the same sequence: reset
 * ExecutingResult and RuntimeExecLogs, check the connection unless NotBinaryMode is false, make
 * one call, negate its return code and log either "OK" or the matching ErrorCode.SdkError name,
 * then copy the log into ExecutingResult. setRemoteWake packs the RemoteWakePorts flags into a bit
 * mask. getRemoteWake, getWUP and getWUR unpack returned masks into RemoteWakePorts, WUPports and
 * WURports, skipping index 8 and, for four chip models, indices 0–3. Exceptions are written to the
 * log instead of propagating.
 */
using PeldaLor.Utilities;
using System;
using static PeldaLor.Utilities.DataType;
using System.Linq;

namespace PeldaLor.ViewModels
{
    public partial class GlobalSleepVM : ViewModelBase
    {
        /// <summary>
        /// Reads the global operating state and maps it to OPGlobal_State as "sleep", "normal" or
        /// "standby"; any other state value leaves OPGlobal_State unchanged.
        /// </summary>
        public void getOPGlobal()
        {
            ExecutingResult = "";
            // A fresh writer per call keeps the log limited to this operation's output.
            RuntimeExecLogs = new System.IO.StringWriter();
            int error;

            // The connection is checked only when NotBinaryMode is true; on failure the log is
            // published immediately and no privevio_op call is made.
            if (NotBinaryMode)
            {
                bool connflag = ToolConfig.CheckConn();
                if (connflag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            var state = opstate_e.OP_ST_ERROR;
            try
            {
                ExecLogsWriter("Getting OP Global Configure: ");
                error = privevio_op_global_state_get(out state);
                // Negating turns a negative return such as -2 into 2, the value looked up in
                // ErrorCode.SdkError; zero stays zero and means success.
                error *= -1;
                if (error == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), error));
                }
                ExecLogsNewLine();
                // The state is mapped whether or not the call reported an error.
                if (state == opstate_e.OP_ST_WHOLE_CHIP_SLEEP) { OPGlobal_State = "sleep"; }
                else if (state == opstate_e.OP_ST_NORMAL) { OPGlobal_State = "normal"; }
                else if (state == opstate_e.OP_ST_STANDBY) { OPGlobal_State = "standby"; }
            }
            catch (Exception e)
            {

                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            // Set after the try/catch so the result also carries any exception text.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Writes the remote wake enable flag, the selected port and a mask of the checked ports in
        /// one call.
        /// </summary>
        public void setRemoteWake()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int error;
            byte setValue;
            ushort port, portmask;

            if (NotBinaryMode)
            {
                bool connflag = ToolConfig.CheckConn();
                if (connflag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // These defaults stand when a switch below matches nothing, so an unrecognised
            // SelectedRemoteWake means 0 (disable) and an unrecognised port string means port 0.
            setValue = 0;
            port = 0;
            portmask = 0;

            try
            {
                ExecLogsWriter("Setting Remote Wake Configure: ");
                switch (SelectedRemoteWake)
                {
                    case "Disable":
                        setValue = 0;
                        break;
                    case "Enable":
                        setValue = 1;
                        break;
                }

                // The strings "0"–"7", "9" and "10" map to the same number; "8" has no case, so it
                // falls back to 0 like any other string.
                switch (SelectedRemotWakePorts)
                {
                    case "0":
                        port = 0;
                        break;
                    case "1":
                        port = 1;
                        break;
                    case "2":
                        port = 2;
                        break;
                    case "3":
                        port = 3;
                        break;
                    case "4":
                        port = 4;
                        break;
                    case "5":
                        port = 5;
                        break;
                    case "6":
                        port = 6;
                        break;
                    case "7":
                        port = 7;
                        break;

                    case "9":
                        port = 9;
                        break;
                    case "10":
                        port = 10;
                        break;
                }

                // RemoteWakePorts must hold at least 11 entries, since the loop reads indices up
                // to 10; a shorter collection throws IndexOutOfRangeException, which the catch
                // below logs.
                bool[] boolarr = RemoteWakePorts.ToArray();
                // Bit i of portmask mirrors RemoteWakePorts[i]. Example: entries 1, 5 and 10 set
                // give 2 + 32 + 1024 = 1058 (0x422), or 0x420 on the four chip models below, which
                // drop index 1.
                for (int i = 0; i < 11; i++)
                {
                    // For these four chip models indices 0–3 are skipped, so their bits stay clear
                    // whatever the flags say.
                    if ((i < 4) && ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA)))
                    {
                        continue;
                    }

                    // Bit 8 is never set, matching the port list, which has no port 8.
                    if (i == 8)
                    {
                        continue;
                    }

                    if (boolarr[i])
                        portmask = (ushort)(portmask | (1 << i));

                }

                // port and portmask are passed with setValue in a single call; there is no
                // separate enable call.
                error = privevio_op_rwake_forward_pxcfg_set(port, portmask, setValue);
                error *= -1;
                if (error == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), error));
                }
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }
        /// <summary>
        /// Reads the forward mask for the selected port and unpacks it into RemoteWakePorts.
        /// </summary>
        public void getRemoteWake()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int error;
            ushort port, get_value;

            if (NotBinaryMode)
            {
                bool connflag = ToolConfig.CheckConn();
                if (connflag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // Cleared only after the connection check passes, so a failed connection leaves it as
            // it was.
            RemoteWakeSelectAll = false;
            port = 0;
            get_value = 0;

            try
            {
                ExecLogsWriter("Getting Remote Wake Configure: ");
                // Same string-to-port mapping as in setRemoteWake; unmatched strings, including
                // "8", leave port at 0.
                switch (SelectedRemotWakePorts)
                {
                    case "0":
                        port = 0;
                        break;
                    case "1":
                        port = 1;
                        break;
                    case "2":
                        port = 2;
                        break;
                    case "3":
                        port = 3;
                        break;
                    case "4":
                        port = 4;
                        break;
                    case "5":
                        port = 5;
                        break;
                    case "6":
                        port = 6;
                        break;
                    case "7":
                        port = 7;
                        break;

                    case "9":
                        port = 9;
                        break;
                    case "10":
                        port = 10;
                        break;
                }

                error = privevio_op_rwake_forward_pxcfg_get(port, out get_value);
                error *= -1;
                if (error == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsWriter("Enabled Ports are shown on the left.");
                    // The mask is consumed least significant bit first: each pass tests bit 0 and
                    // then shifts right by one, so pass i reads original bit i. Example: 0x422
                    // sets entries 1, 5 and 10 to true and the rest to false, except that skipped
                    // entries are not written.
                    for (int i = 0; i < 11; i++)
                    {
                        if ((i < 4) && ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA)))
                        {
                            // The shift still happens on skipped indices so later indices stay
                            // aligned with their bits; entries 0–3 keep their previous values
                            // rather than being cleared.
                            get_value >>= 1;
                            continue;
                        }

                        if (i == 8)
                        {
                            // Entry 8 is never written, mirroring the mask building in
                            // setRemoteWake.
                            get_value >>= 1;
                            continue;
                        }
                        else
                        {
                            uint tmpFlag = (uint)(get_value & 0x1);

                            // The flags are written only on success; on an error code every entry
                            // keeps its previous value.
                            if (tmpFlag == 1) { RemoteWakePorts[i] = true; }
                            else { RemoteWakePorts[i] = false; }
                            get_value >>= 1;
                        }
                    }
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), error));
                }
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }
        /// <summary>
        /// Passes 1 when WholeChipSleep is true and 0 otherwise; both branches log the result the
        /// same way.
        /// </summary>
        public void setWholeChipSleep()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int error;

            if (NotBinaryMode)
            {
                bool connflag = ToolConfig.CheckConn();
                if (connflag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            try
            {
                ExecLogsWriter("Setting Whole Chip Sleep: ");
                if (WholeChipSleep)
                {
                    // Negation and logging match the other methods: 0 means OK, otherwise the
                    // positive value is named from ErrorCode.SdkError.
                    error = privevio_op_WholechipSleepEnable_set(1);
                    error *= -1;
                    if (error == 0)
                    {
                        ExecLogsWriter("OK");
                    }
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), error));
                    }
                    ExecLogsNewLine();
                }
                else
                {
                    error = privevio_op_WholechipSleepEnable_set(0);
                    error *= -1;
                    if (error == 0)
                    {
                        ExecLogsWriter("OK");
                    }
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), error));
                    }
                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }
        /// <summary>
        /// Reads a flag mask with no port selection and unpacks it into WUPports, using the same
        /// bit layout and skip rules as getRemoteWake.
        /// </summary>
        public void getWUP()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int error;

            if (NotBinaryMode)
            {
                bool connflag = ToolConfig.CheckConn();
                if (connflag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            try
            {
                ExecLogsWriter("Getting WUP: ");
                ushort get_value = 0;
                // get_value is filled by the call; its initial 0 is overwritten.
                error = privevio_op_WUP_flag_get(out get_value);
                error *= -1;
                if (error == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsWriter("Enabled Ports are shown on the left.");
                    // Pass i reads original bit i. Skipped indices (8, and 0–3 on the four chip
                    // models) still shift and leave their WUPports entries unchanged.
                    for (int i = 0; i < 11; i++)
                    {
                        if ((i < 4) && ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA)))
                        {
                            get_value >>= 1;
                            continue;
                        }

                        if (i == 8)
                        {
                            get_value >>= 1;
                            continue;
                        }
                        else
                        {
                            uint tmpFlag = (uint)(get_value & 0x1);

                            // WUPports must hold at least 11 entries; a shorter collection throws,
                            // and the catch logs the exception.
                            if (tmpFlag == 1) { WUPports[i] = true; }
                            else { WUPports[i] = false; }
                            get_value >>= 1;

                        }
                    }
                }
                else
                {
                    // On an error code no WUPports entry is touched, so the flags keep their
                    // previous values.
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), error));
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }
        /// <summary>
        /// Reads a second flag mask the same way as getWUP and unpacks it into WURports with the
        /// same bit layout and skip rules.
        /// </summary>
        public void getWUR()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int error;

            if (NotBinaryMode)
            {
                bool connflag = ToolConfig.CheckConn();
                if (connflag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            try
            {
                ExecLogsWriter("Getting WUR: ");
                ushort get_value = 0;
                error = privevio_op_WUR_flag_get(out get_value);
                error *= -1;
                if (error == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsWriter("Enabled Ports are shown on the left.");
                    // Pass i reads original bit i; for example a returned 0x060 sets entries 5 and
                    // 6 and clears the other unskipped entries.
                    for (int i = 0; i < 11; i++)
                    {
                        if ((i < 4) && ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3) || (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA)))
                        {
                            get_value >>= 1;
                            continue;
                        }

                        if (i == 8)
                        {
                            get_value >>= 1;
                            continue;
                        }
                        else
                        {
                            uint tmpFlag = (uint)(get_value & 0x1);

                            // WURports must hold at least 11 entries, or the index throws and the
                            // exception is logged.
                            if (tmpFlag == 1) { WURports[i] = true; }
                            else { WURports[i] = false; }
                            get_value >>= 1;
                        }
                    }
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), error));
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            // Published last so the result holds the header, the outcome and any exception text.
            ExecutingResult = RuntimeExecLogs.ToString();
        }
    }
}
