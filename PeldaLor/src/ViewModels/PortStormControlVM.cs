/*
 * Drives the storm control settings of one switch port. It loads and saves broadcast, multicast
 * and unicast settings in the per-port "PortStormControl" JSON section, and pushes them to or
 * reads them from the hardware through the cdecl functions of PeldaLor_SDK6620.dll. The bound UI
 * writes the enable flags, rate units and multicast type through parameter commands, and edits the
 * rate text through string properties. The Set and Get commands then turn that state into SDK
 * calls, write each step to RuntimeExecLogs, and copy the log into ExecutingResult. All view state
 * lives in the shared portStormControl model, so the properties, commands and SaveConfig all read
 * and write the same object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;


namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for a single port, built from a PortIndex. Its model is filled from saved config
    /// or from built-in defaults before any command runs.
    /// </summary>
    public class PortStormControlVM : ViewModelBase
    {
        /// <summary>
        /// Backing model for every bound property below. The constructor may replace it with a
        /// fresh instance when loading fails, so other code should not keep its own reference from
        /// before construction ends.
        /// </summary>
        public PortStormControl portStormControl { get; set; }
        /// <summary>
        /// Last broadcast rate parsed from BroadcastDataRate in broadcastSet. It is assigned before
        /// the range check, so a rejected value such as 16777216 still stays here.
        /// </summary>
        private uint broadcastDataRate;
        /// <summary>
        /// Last multicast rate parsed in multicastSet. Like the broadcast field, it keeps a value
        /// that failed the range check.
        /// </summary>
        private uint multicastDataRate;
        /// <summary>
        /// Last unicast rate parsed in unicastSet. It is written before validation, the same way as
        /// the other two fields.
        /// </summary>
        private uint unicastDataRate;

        /// <summary>
        /// switchNum is accepted but not stored. The port number goes into the model first so that
        /// it survives either branch below.
        /// </summary>
        public PortStormControlVM(PortIndex portNum, SwitchIndex switchNum)
        {
            StringWriter log = new StringWriter();
            portStormControl = new PortStormControl();
            portStormControl.PortNum = portNum;
            // loadJsonConfig fills the same model object that was just created. Any result other
            // than TOOL_ERR_OK, whether from a missing config, a missing port section or a parse
            // exception, falls back to the hard-coded defaults.
            if(loadJsonConfig((int)portNum, portStormControl) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                ExecutingResult = log.ToString();
                // A fresh model is built here so that no field half-written by the failed load
                // stays behind. The port number has to be set again because the new instance
                // starts empty.
                portStormControl = new PortStormControl();
                portStormControl.PortNum = portNum;
                portStormControl.BroadcastStormControl = "Disabled";
                portStormControl.MulticastStormControl = "Disabled";
                portStormControl.UnicastStormControl = "Disabled";
                portStormControl.BcDataRateType = "bps";
                portStormControl.McDataRateType = "bps";
                portStormControl.UcDataRateType = "bps";
                // The label text matches the "bps" unit chosen just above. This is the same
                // pairing inputBcDataRateType and loadJsonConfig produce for "bps".
                portStormControl.BcDataRateUnitLabel = "(unit of 0.5Kb)";
                portStormControl.McDataRateUnitLabel = "(unit of 0.5Kb)";
                portStormControl.UcDataRateUnitLabel = "(unit of 0.5Kb)";
                // These fallback rates are "0", while loadJsonConfig puts "1" in any rate key that
                // is missing from an otherwise valid section.
                portStormControl.BroadcastDataRate = "0";
                portStormControl.MulticastDataRate = "0";
                portStormControl.SelectedMulticastType = "Unknown Multicast Only";
                portStormControl.UnicastDataRate = "0";
            }
        }

        /* Extern Functions */
        /*Broadcast Storm*/
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_broadcast_set(uint portId, privevio_enable_e enable);

        /// <summary>
        /// Each traffic class has a matching set/get pair. The get variants return the enable state
        /// through an out parameter next to the int result code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_broadcast_get(uint portId, out privevio_enable_e pEnable);

        /*Multicast Storm*/
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_multicast_set(uint portId, privevio_enable_e enable, byte type);

        /// <summary>
        /// The multicast pair also carries a type byte. multicastSet and multicastGet map 0 to
        /// "Unknown Multicast Only" and 1 to "All Multicast".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_multicast_get(uint portId, out privevio_enable_e pEnable, out byte pType);

        /*Unicast Storm*/
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_unicast_set(uint portId, privevio_enable_e enable);

        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_unicast_get(uint portId, out privevio_enable_e pEnable);

        /*Broadcast Data Rate*/
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_broadcast_rate_set(uint portId, privevio_storm_unit_t unit, uint rate);

        /// <summary>
        /// Rate getters return both the unit (bps or pps) and the numeric rate through out
        /// parameters. The Get commands turn these back into the string properties.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_broadcast_rate_get(uint portId, out privevio_storm_unit_t unit, out uint pRate);

        /*Multicast Data Rate*/
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_multicast_rate_set(uint portId, privevio_storm_unit_t unit, uint rate);

        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_multicast_rate_get(uint portId, out privevio_storm_unit_t unit, out uint pRate);

        /*Unicast Data Rate*/
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_unicast_rate_set(uint portId, privevio_storm_unit_t unit, uint rate);

        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int privevio_storm_control_unicast_rate_get(uint portId, out privevio_storm_unit_t unit, out uint pRate);

        /// <summary>
        /// The expression body builds a new RelayCommand on every read of the property. CanExecute
        /// comes from the base class.
        /// </summary>
        public ICommand BroadcastSet => new RelayCommand(broadcastSet, CanExecute);
        /// <summary>
        /// Writes the broadcast enable flag to the port and then, only when it is enabled, the
        /// validated rate and unit. The steps are logged as they run.
        /// </summary>
        public void broadcastSet()
        {
            ExecutingResult = "";
            // Each run starts a new log writer, so ExecutingResult shows only this command's
            // output and not earlier runs.
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Port No. : " + this.portStormControl.PortNum);
            int res;
            privevio_enable_e enable;

            // The connection check runs only when NotBinaryMode is true. Otherwise the SDK calls
            // go ahead without it.
            if (this.NotBinaryMode)
            {
                bool connFlag = CheckConn();
                if (connFlag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // Only the exact text "Enabled" turns storm control on. Any other value, including
            // null, sends DISABLED.
            enable = BroadcastStormControl == "Enabled" ? privevio_enable_e.ENABLED : privevio_enable_e.DISABLED;
            try
            {
                // The enable flag is written before the rate. An SDK exception here is caught and
                // logged, and the rate step below still runs.
                res = privevio_storm_control_broadcast_set((uint)portStormControl.PortNum, enable);
                // The result is negated before the zero check and the SdkError name lookup, so the
                // lookup uses the opposite sign of the value the SDK returned.
                res *= -1; /* Exec Generic Error */
                if (res == 0)
                    ExecLogsWriter("Set Broadcast Storm Control:  OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            // Disabling ends here without touching the rate. A rate is sent only when the enable
            // text is "Enabled".
            if (BroadcastStormControl != "Enabled")
            {
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else if (BroadcastDataRate == null || BroadcastDataRate == "")
            {
                // An empty or null rate box stops the command before any conversion, with a prompt
                // in the log.
                ExecLogsWriter("Please Input Broadcast Data Rate");
                ExecutingResult = RuntimeExecLogs.ToString();
                ExecLogsNewLine();
            }
            else
            {
                try
                {
                    // Convert.ToUInt32 throws on non-numeric text such as "abc" (FormatException)
                    // and on "-5" or "5000000000" (OverflowException). Both are caught below and
                    // written to the log.
                    broadcastDataRate = Convert.ToUInt32(BroadcastDataRate);
                    // The upper bound is 16777215, the largest 24-bit value. "16777215" passes,
                    // while "16777216" logs an overflow message and returns before the SDK call.
                    if (broadcastDataRate < 0 || broadcastDataRate > 16777215)
                    {
                        this.ExecLogsWriter("Input Sample Rate Overflow");
                        this.ExecutingResult = RuntimeExecLogs.ToString();
                        this.ExecLogsNewLine();
                        return;
                    }
                    // Only the exact text "bps" selects STORM_UNIT_BPS. Any other type string is
                    // sent as packets per second.
                    privevio_storm_unit_t unit = (BcDataRateType == "bps") ? privevio_storm_unit_t.STORM_UNIT_BPS : privevio_storm_unit_t.STORM_UNIT_PPS;
                    // Here the rate call's result is compared to 0 and looked up in SdkError
                    // without the negation used for the enable call.
                    res = privevio_storm_control_broadcast_rate_set((uint)portStormControl.PortNum, unit, broadcastDataRate);
                    if (res == 0)
                    {
                        ExecLogsWriter("Set Broadcast Data Rate:  OK");
                    }
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                    }
                    ExecLogsNewLine();
                }
                catch (Exception err)
                {
                    ExecLogsWriter(err.ToString());
                    ExecLogsNewLine();
                }

                // Publishing the log at the end of a rate write depends on NotBinaryMode. The
                // early-exit branches above publish it themselves.
                if (this.NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
            }
        }

        /// <summary>
        /// Built anew on each read, like BroadcastSet.
        /// </summary>
        public ICommand BroadcastGet => new RelayCommand(broadcastGet, CanExecute);
        /// <summary>
        /// Reads the broadcast enable state and rate from the port, writes both back into the bound
        /// properties, and logs them.
        /// </summary>
        public void broadcastGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int res;
            uint dataRate;
            if (this.NotBinaryMode)
            {
                // The connection check only applies when NotBinaryMode is true. A failed check
                // publishes the log and returns before any SDK call.
                bool connFlag = CheckConn();
                if (connFlag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            ExecLogsWriter("Port" + this.portStormControl.PortNum);
            ExecLogsNewLine();
            privevio_enable_e enable = privevio_enable_e.DISABLED;
            try
            {
                ExecLogsWriter("Broadcast");
                ExecLogsNewLine();
                ExecLogsWriter("Storm Control:");
                // The displayed and stored status comes from the out value. ENABLED becomes
                // "Enabled" and anything else becomes "Disabled", and assigning the property
                // updates the view.
                res = privevio_storm_control_broadcast_get((uint)portStormControl.PortNum, out enable);
                var portStatus = enable == privevio_enable_e.ENABLED ? "Enabled" : "Disabled";
                ExecLogsWriter(portStatus);
                ExecLogsNewLine();
                BroadcastStormControl = portStatus;
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }


            // This is the starting value before the out call. Only a value returned with a zero
            // result reaches the properties.
            privevio_storm_unit_t unit = privevio_storm_unit_t.STORM_UNIT_PPS;
            try
            {
                
                // The rate read runs even when the enable read above threw, because each SDK call
                // has its own try block.
                res = privevio_storm_control_broadcast_rate_get((uint)portStormControl.PortNum, out unit, out dataRate);
                res *= -1; /* Exec Generic Error */

                if (res == 0)
                {
                    // The properties change only on success. After a failure the previous rate,
                    // unit and label stay as they were, and only the SdkError name is logged.
                    this.BroadcastDataRate = dataRate.ToString();
                    this.BcDataRateType = (unit == privevio_storm_unit_t.STORM_UNIT_BPS) ? "bps" : "pps";
                    // The label follows the returned unit, so the model keeps the same type and
                    // label pairing that inputBcDataRateType sets.
                    this.BcDataRateUnitLabel = (unit == privevio_storm_unit_t.STORM_UNIT_BPS) ? "(unit of 0.5Kb)" : "(unit of packet)";
                    ExecLogsWriter("Unit: ");
                    ExecLogsWriter(BcDataRateType + BcDataRateUnitLabel);
                    ExecLogsNewLine();
                    ExecLogsWriter("Rate: ");
                    ExecLogsWriter(BroadcastDataRate);
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            // Unlike the Set commands, every path that gets past the connection check publishes
            // the log here.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Built anew on each read, like the other Set commands.
        /// </summary>
        public ICommand MulticastSet => new RelayCommand(multicastSet, CanExecute);
        /// <summary>
        /// Same flow as broadcastSet, but it also sends the selected multicast type along with the
        /// enable flag.
        /// </summary>
        public void multicastSet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Port No. : " + this.portStormControl.PortNum);
            int res;
            if (this.NotBinaryMode)
            {
                bool connFlag = CheckConn();
                if (connFlag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // Only the exact text "Enabled" enables. Any other value sends DISABLED.
            privevio_enable_e enable = MulticastStormControl == "Enabled" ? privevio_enable_e.ENABLED : privevio_enable_e.DISABLED;
            byte multicastStormControlType = 0;
            // "Unknown Multicast Only" maps to 0 and "All Multicast" to 1. Any other text keeps
            // the initial 0, so it is sent as the unknown-only type.
            switch (SelectedMulticastType)
            {
                case "Unknown Multicast Only":
                    multicastStormControlType = 0;
                    break;
                case "All Multicast":
                    multicastStormControlType = 1;
                    break;
                default:
                    break;
            }
            try
            {
                // The type byte goes along even when disabling. The enable call runs before any
                // rate handling.
                res = privevio_storm_control_multicast_set((uint)portStormControl.PortNum, enable, multicastStormControlType);
                res *= -1; /* Exec Generic Error */
                if (res == 0)
                    ExecLogsWriter("Set Multicast Storm Control:  OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            // A disabled multicast setting ends here, and no rate is sent.
            if (MulticastStormControl != "Enabled")
            {
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else if (MulticastDataRate == null || MulticastDataRate == "" )
            {
                ExecLogsWriter("Please Input Multicast Data Rate");
                ExecutingResult = RuntimeExecLogs.ToString();
                ExecLogsNewLine();
            }
            else
            {
                try
                {
                    // Parsing and range checks work as in broadcastSet: "abc" or "-1" throws and
                    // is logged, while "16777216" fails the 24-bit bound.
                    multicastDataRate = Convert.ToUInt32(MulticastDataRate);
                    if (multicastDataRate < 0 || multicastDataRate > 16777215)
                    {
                        this.ExecLogsWriter("Input Multicast Data Rate Overflow");
                        this.ExecutingResult = RuntimeExecLogs.ToString();
                        this.ExecLogsNewLine();
                        return;
                    }
                    // Any type text other than "bps" selects STORM_UNIT_PPS.
                    privevio_storm_unit_t unit = (McDataRateType == "bps") ? privevio_storm_unit_t.STORM_UNIT_BPS : privevio_storm_unit_t.STORM_UNIT_PPS;
                    // The rate call's result is compared to 0 without negation, unlike the enable
                    // call above.
                    res = privevio_storm_control_multicast_rate_set((uint)portStormControl.PortNum, unit, multicastDataRate);
                    if (res == 0)
                    {
                        ExecLogsWriter("Set Multicast Data Rate:  OK");
                    }
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                    }
                    ExecLogsNewLine();
                }
                catch (Exception err)
                {
                    ExecLogsWriter(err.ToString());
                    ExecLogsNewLine();
                }
                // As in broadcastSet, the final publish happens only in NotBinaryMode.
                if (this.NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
            }
        }

        public ICommand MulticastGet => new RelayCommand(multicastGet, CanExecute);
        /// <summary>
        /// Reads the multicast enable state, type and rate from the port into the bound properties,
        /// and logs each value.
        /// </summary>
        public void multicastGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int res;
            uint dataRate;
            if (this.NotBinaryMode)
            {
                bool connFlag = CheckConn();
                if (connFlag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            ExecLogsWriter("Port" + this.portStormControl.PortNum);
            ExecLogsNewLine();

            privevio_enable_e enable = privevio_enable_e.DISABLED;
            byte multicastStormControlType = 0;
            try
            {
                ExecLogsWriter("Multicast");
                ExecLogsNewLine();
                ExecLogsWriter("Storm Control:");
                // A single call returns both the enable state and the type byte. Both default to
                // DISABLED and 0 until it returns.
                res = privevio_storm_control_multicast_get((uint)portStormControl.PortNum, out enable, out multicastStormControlType);
                var portStatus = enable == privevio_enable_e.ENABLED ? "Enabled" : "Disabled";
                ExecLogsWriter(portStatus);
                ExecLogsNewLine();
                MulticastStormControl = portStatus;
                // 0 and 1 map back to the two type names used by multicastSet. Any other byte
                // leaves SelectedMulticastType at its previous value, and that value is still
                // logged on the next line.
                switch (multicastStormControlType)
                {
                    case 0:
                        SelectedMulticastType = "Unknown Multicast Only";
                        break;
                    case 1:
                        SelectedMulticastType = "All Multicast";
                        break;
                    default:
                        break;
                }
                ExecLogsWriter("SelectedMulticastType: " + SelectedMulticastType);
                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }


            privevio_storm_unit_t unit = privevio_storm_unit_t.STORM_UNIT_PPS;
            try
            {
                // The rate read runs even if the enable/type read threw, because it has its own
                // try block.
                res = privevio_storm_control_multicast_rate_get((uint)portStormControl.PortNum, out unit, out dataRate);
                res *= -1; /* Exec Generic Error */

                if (res == 0)
                {
                    // The rate, unit and label are updated only on a zero result. On failure the
                    // earlier values stay in place.
                    this.MulticastDataRate = dataRate.ToString();
                    this.McDataRateType = (unit == privevio_storm_unit_t.STORM_UNIT_BPS) ? "bps" : "pps";
                    this.McDataRateUnitLabel = (unit == privevio_storm_unit_t.STORM_UNIT_BPS) ? "(unit of 0.5Kb)" : "(unit of packet)";
                    ExecLogsWriter("Unit: ");
                    ExecLogsWriter(McDataRateType + McDataRateUnitLabel);
                    ExecLogsNewLine();
                    ExecLogsWriter("Rate: ");
                    ExecLogsWriter(MulticastDataRate);
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            // Any path past the connection check always publishes the log.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        public ICommand UnicastSet => new RelayCommand(unicastSet, CanExecute);
        /// <summary>
        /// Same flow as broadcastSet, using the unicast SDK calls and properties.
        /// </summary>
        public void unicastSet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Port No. : " + this.portStormControl.PortNum);
            int res;

            if (this.NotBinaryMode)
            {
                bool connFlag = CheckConn();
                if (connFlag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // Only the exact text "Enabled" enables unicast storm control.
            privevio_enable_e enable = UnicastStormControl == "Enabled" ? privevio_enable_e.ENABLED : privevio_enable_e.DISABLED;
            try
            {
                res = privevio_storm_control_unicast_set((uint)portStormControl.PortNum, enable);
                res *= -1; /* Exec Generic Error */
                if (res == 0)
                    ExecLogsWriter("Set Unicast Storm Control:  OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            // A disabled unicast setting publishes the log and skips the rate write.
            if (UnicastStormControl != "Enabled")
            {
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else if (UnicastDataRate == null || UnicastDataRate == "" )
            {
                ExecLogsWriter("Please Input Unicast Data Rate");
                ExecutingResult = RuntimeExecLogs.ToString();
                ExecLogsNewLine();
            }
            else
            {
                try
                {
                    // "abc" throws a FormatException and "-1" an OverflowException. Both are
                    // caught at the end of this block and logged.
                    unicastDataRate = Convert.ToUInt32(UnicastDataRate);
                    // Same 24-bit upper bound as the other classes. "16777216" logs the unicast
                    // overflow message and returns.
                    if (unicastDataRate < 0 || unicastDataRate > 16777215)
                    {
                        this.ExecLogsWriter("Input Unicast Data Rate Overflow");
                        this.ExecutingResult = RuntimeExecLogs.ToString();
                        this.ExecLogsNewLine();
                        return;
                    }
                    // Only the exact text "bps" gives STORM_UNIT_BPS. Every other value sends pps.
                    privevio_storm_unit_t unit = (UcDataRateType == "bps") ? privevio_storm_unit_t.STORM_UNIT_BPS : privevio_storm_unit_t.STORM_UNIT_PPS;
                    res = privevio_storm_control_unicast_rate_set((uint)portStormControl.PortNum, unit, unicastDataRate);
                    if (res == 0)
                    {
                        ExecLogsWriter("Set Unicast Data Rate:  OK");
                    }
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                    }
                    ExecLogsNewLine();
                }
                catch (Exception err)
                {
                    ExecLogsWriter(err.ToString());
                    ExecLogsNewLine();
                }

                // The end-of-run publish depends on NotBinaryMode, as in the other Set commands.
                if (this.NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
            }
        }

        public ICommand UnicastGet => new RelayCommand(unicastGet, CanExecute);
        /// <summary>
        /// Reads the unicast enable state and rate from the port into the bound properties and logs
        /// them.
        /// </summary>
        public void unicastGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int res;
            uint dataRate;
            if (this.NotBinaryMode)
            {
                bool connFlag = CheckConn();
                if (connFlag == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            ExecLogsWriter("Port" + this.portStormControl.PortNum);
            ExecLogsNewLine();
            privevio_enable_e enable = privevio_enable_e.DISABLED;
            try
            {
                ExecLogsWriter("Unicast");
                ExecLogsNewLine();
                ExecLogsWriter("Storm Control:");
                // The shown status comes from the out value, and writing it to UnicastStormControl
                // updates the view.
                res = privevio_storm_control_unicast_get((uint)portStormControl.PortNum, out enable);
                var portStatus = enable == privevio_enable_e.ENABLED ? "Enabled" : "Disabled";
                ExecLogsWriter(portStatus);
                ExecLogsNewLine();
                UnicastStormControl = portStatus;
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }


            privevio_storm_unit_t unit = privevio_storm_unit_t.STORM_UNIT_PPS;
            try
            {
                // This runs even if the enable read threw, since it has its own try block.
                res = privevio_storm_control_unicast_rate_get((uint)portStormControl.PortNum, out unit, out dataRate);
                res *= -1; /* Exec Generic Error */

                if (res == 0)
                {
                    // The properties change only on a zero result. The unit label is picked to
                    // match the returned unit.
                    this.UnicastDataRate = dataRate.ToString();
                    this.UcDataRateType = (unit == privevio_storm_unit_t.STORM_UNIT_BPS) ? "bps" : "pps";
                    this.UcDataRateUnitLabel = (unit == privevio_storm_unit_t.STORM_UNIT_BPS) ? "(unit of 0.5Kb)" : "(unit of packet)";
                    ExecLogsWriter("Unit: ");
                    ExecLogsWriter(UcDataRateType + UcDataRateUnitLabel);
                    ExecLogsNewLine();
                    ExecLogsWriter("Rate: ");
                    ExecLogsWriter(UnicastDataRate);
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), res));
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /* Check Box */
        private RelayCommandParam _inputMulticastType = null;
        /// <summary>
        /// The command is created lazily and cached on first read, so the same instance is returned
        /// from then on.
        /// </summary>
        public ICommand InputMulticastType
        {
            get
            {
                if (_inputMulticastType == null)
                {
                    _inputMulticastType = new RelayCommandParam((param) => this.inputMulticastType(param));
                }
                return _inputMulticastType;
            }
        }
        /// <summary>
        /// Stores the parameter's text as is. multicastSet later maps only the two known names, and
        /// any other text is sent as type 0. The parameter must not be null because ToString is
        /// called on it.
        /// </summary>
        public void inputMulticastType(object paramObject)
        {
            string str = paramObject.ToString();
            this.SelectedMulticastType = str;
        }
        /* Check Box */
        private RelayCommandParam _inputBroadcastEnable = null;
        /// <summary>
        /// Cached after first creation, like the other parameter commands.
        /// </summary>
        public ICommand InputBroadcastEnable
        {
            get
            {
                if (_inputBroadcastEnable == null)
                {
                    _inputBroadcastEnable = new RelayCommandParam((param) => this.inputBroadcastEnable(param));
                }
                return _inputBroadcastEnable;
            }
        }
        /// <summary>
        /// The stored text decides broadcastSet's behaviour: only the text "Enabled" turns storm
        /// control on.
        /// </summary>
        public void inputBroadcastEnable(object paramObject)
        {
            this.BroadcastStormControl = paramObject.ToString();
        }
        /* Check Box */
        private RelayCommandParam _inputMulticastEnable = null;
        /// <summary>
        /// Cached after first creation.
        /// </summary>
        public ICommand InputMulticastEnable
        {
            get
            {
                if (_inputMulticastEnable == null)
                {
                    _inputMulticastEnable = new RelayCommandParam((param) => this.inputMulticastEnable(param));
                }
                return _inputMulticastEnable;
            }
        }
        /// <summary>
        /// Only the text "Enabled" makes multicastSet enable storm control and send the rate.
        /// </summary>
        public void inputMulticastEnable(object paramObject)
        {
            this.MulticastStormControl = paramObject.ToString();
        }
        /* Check Box */
        private RelayCommandParam _inputUnicastEnable = null;
        /// <summary>
        /// Cached after first creation.
        /// </summary>
        public ICommand InputUnicastEnable
        {
            get
            {
                if (_inputUnicastEnable == null)
                {
                    _inputUnicastEnable = new RelayCommandParam((param) => this.inputUnicastEnable(param));
                }
                return _inputUnicastEnable;
            }
        }
        /// <summary>
        /// Only the text "Enabled" makes unicastSet enable storm control and send the rate.
        /// </summary>
        public void inputUnicastEnable(object paramObject)
        {
            this.UnicastStormControl = paramObject.ToString();
        }

        /* Check Box */
        private RelayCommandParam _inputBcDataRateType = null;
        /// <summary>
        /// Cached after first creation.
        /// </summary>
        public ICommand InputBcDataRateType
        {
            get
            {
                if (_inputBcDataRateType == null)
                {
                    _inputBcDataRateType = new RelayCommandParam((param) => this.inputBcDataRateType(param));
                }
                return _inputBcDataRateType;
            }
        }
        /// <summary>
        /// Sets the unit type and keeps the label in step with it. "bps" gives "(unit of 0.5Kb)",
        /// and any other text gives "(unit of packet)", matching how broadcastSet treats non-"bps"
        /// text as pps.
        /// </summary>
        public void inputBcDataRateType(object paramObject)
        {
            string str = paramObject.ToString();
            this.BcDataRateType = str;
            if (BcDataRateType == "bps")
            {
                this.BcDataRateUnitLabel = "(unit of 0.5Kb)";
            }
            else
            {
                this.BcDataRateUnitLabel = "(unit of packet)";
            }
        }

        /* Check Box */
        private RelayCommandParam _inputMcDataRateType = null;
        /// <summary>
        /// Cached after first creation.
        /// </summary>
        public ICommand InputMcDataRateType
        {
            get
            {
                if (_inputMcDataRateType == null)
                {
                    _inputMcDataRateType = new RelayCommandParam((param) => this.inputMcDataRateType(param));
                }
                return _inputMcDataRateType;
            }
        }
        /// <summary>
        /// Sets the multicast unit and the matching label, using the same rule: only "bps" is bits,
        /// and everything else is packets.
        /// </summary>
        public void inputMcDataRateType(object paramObject)
        {
            string str = paramObject.ToString();
            this.McDataRateType = str;
            if (McDataRateType == "bps")
            {
                this.McDataRateUnitLabel = "(unit of 0.5Kb)";
            }
            else
            {
                this.McDataRateUnitLabel = "(unit of packet)";
            }
        }

        /* Check Box */
        private RelayCommandParam _inputUcDataRateType = null;
        /// <summary>
        /// Cached after first creation.
        /// </summary>
        public ICommand InputUcDataRateType
        {
            get
            {
                if (_inputUcDataRateType == null)
                {
                    _inputUcDataRateType = new RelayCommandParam((param) => this.inputUcDataRateType(param));
                }
                return _inputUcDataRateType;
            }
        }
        /// <summary>
        /// Sets the unicast unit and the matching label, using the same "bps"-or-packets rule.
        /// </summary>
        public void inputUcDataRateType(object paramObject)
        {
            string str = paramObject.ToString();
            this.UcDataRateType = str;
            if (UcDataRateType == "bps")
            {
                this.UcDataRateUnitLabel = "(unit of 0.5Kb)";
            }
            else
            {
                this.UcDataRateUnitLabel = "(unit of packet)";
            }
        }

        /* property */
        public string BroadcastStormControl
        {
            // Every property from here to ExecutingResult forwards to the shared model and raises
            // PropertyChanged with its own name, so the value a command writes shows up in the
            // bound view.
            get { return portStormControl.BroadcastStormControl; }
            set { portStormControl.BroadcastStormControl = value; RaisePropertyChanged("BroadcastStormControl"); }
        }
        public string MulticastStormControl
        {
            get { return portStormControl.MulticastStormControl; }
            set { portStormControl.MulticastStormControl = value; RaisePropertyChanged("MulticastStormControl"); }
        }
        public string UnicastStormControl
        {
            get { return portStormControl.UnicastStormControl; }
            set { portStormControl.UnicastStormControl = value; RaisePropertyChanged("UnicastStormControl"); }
        }
        /// <summary>
        /// The Set commands compare these unit strings with "bps". SaveConfig writes them out, and
        /// loadJsonConfig copies them back unchecked.
        /// </summary>
        public string BcDataRateType
        {
            get { return portStormControl.BcDataRateType; }
            set { portStormControl.BcDataRateType = value; RaisePropertyChanged("BcDataRateType"); }
        }
        public string McDataRateType
        {
            get { return portStormControl.McDataRateType; }
            set { portStormControl.McDataRateType = value; RaisePropertyChanged("McDataRateType"); }
        }
        public string UcDataRateType
        {
            get { return portStormControl.UcDataRateType; }
            set { portStormControl.UcDataRateType = value; RaisePropertyChanged("UcDataRateType"); }
        }
        /// <summary>
        /// Labels are derived from the unit type and are not saved. loadJsonConfig rebuilds them
        /// from the saved types.
        /// </summary>
        public string BcDataRateUnitLabel
        {
            get { return portStormControl.BcDataRateUnitLabel; }
            set { portStormControl.BcDataRateUnitLabel = value; RaisePropertyChanged("BcDataRateUnitLabel"); }
        }
        public string McDataRateUnitLabel
        {
            get { return portStormControl.McDataRateUnitLabel; }
            set { portStormControl.McDataRateUnitLabel = value; RaisePropertyChanged("McDataRateUnitLabel"); }
        }
        public string UcDataRateUnitLabel
        {
            get { return portStormControl.UcDataRateUnitLabel; }
            set { portStormControl.UcDataRateUnitLabel = value; RaisePropertyChanged("UcDataRateUnitLabel"); }
        }
        /// <summary>
        /// Rates stay strings until a Set command parses them, so any text can sit here until then.
        /// </summary>
        public string BroadcastDataRate
        {
            get { return portStormControl.BroadcastDataRate; }
            set { portStormControl.BroadcastDataRate = value; RaisePropertyChanged("BroadcastDataRate"); }
        }
        public string MulticastDataRate
        {
            get { return portStormControl.MulticastDataRate; }
            set { portStormControl.MulticastDataRate = value; RaisePropertyChanged("MulticastDataRate"); }
        }
        /// <summary>
        /// Holds one of the two multicast type names. multicastSet maps it to the type byte.
        /// </summary>
        public string SelectedMulticastType
        {
            get { return portStormControl.SelectedMulticastType; }
            set { portStormControl.SelectedMulticastType = value; RaisePropertyChanged("SelectedMulticastType"); }
        }
        public string UnicastDataRate
        {
            get { return portStormControl.UnicastDataRate; }
            set { portStormControl.UnicastDataRate = value; RaisePropertyChanged("UnicastDataRate"); }
        }
        /// <summary>
        /// Holds the text of the last command's log, or a load-failure message. It is not saved to
        /// config.
        /// </summary>
        public string ExecutingResult
        {
            get { return portStormControl.ExecutingResult; }
            set { portStormControl.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }


        /*----------config handling----------*/
        /* Return Value : ToolError */
        private ToolError loadJsonConfig(int port, PortStormControl portStormControl)
        {
            // The result stays OK only when every step below succeeds. Every failure returns
            // TOOL_ERR_CONFIG_LOAD straight away.
            ToolError result = ToolError.TOOL_ERR_OK;
            ConfigHandler handler = new ConfigHandler();
            // No global config object means nothing is loaded, and the constructor then falls back
            // to defaults.
            if (ToolConfig.ConfigObj != null)
            {
                // Fetches this port's "PortStormControl" section. A null result also counts as a
                // load failure.
                JObject jobj = handler.GetPortConfig(port, "PortStormControl");
                if (jobj != null)
                {
                    try
                    {
                        /* Broadcast Storm Control */
                        JToken storm = jobj["BroadcastStormControl"];
                        // A missing key, or any text other than "Enabled" or "true", gives
                        // "Disabled". Either accepted form is stored as "Enabled".
                        if (storm != null)
                        {
                            if (storm.ToString() == "Enabled" || storm.ToString() == "true")
                                portStormControl.BroadcastStormControl = "Enabled";
                            else
                                portStormControl.BroadcastStormControl = "Disabled";
                        }
                        else
                        {
                            portStormControl.BroadcastStormControl = "Disabled";
                        }

                        /* Multicast Storm Control */
                        storm = jobj["MulticastStormControl"];
                        // Same rule for multicast: "Enabled" or "true" enables, and anything else
                        // or a missing key disables.
                        if (storm != null)
                        {
                            if (storm.ToString() == "Enabled" || storm.ToString() == "true")
                                portStormControl.MulticastStormControl= "Enabled";
                            else
                                portStormControl.MulticastStormControl = "Disabled";
                        }
                        else
                        {
                            portStormControl.MulticastStormControl = "Disabled";
                        }

                        /* Unicast Storm Control */
                        storm = jobj["UnicastStormControl"];
                        // Same rule for unicast.
                        if (storm != null)
                        {
                            if (storm.ToString() == "Enabled" || storm.ToString() == "true")
                                portStormControl.UnicastStormControl = "Enabled";
                            else
                                portStormControl.UnicastStormControl = "Disabled";

                        }
                        else
                        {
                            portStormControl.UnicastStormControl = "Disabled";
                        }

                        /* Broadcast type */
                        JToken type = jobj["BcDataRateType"];
                        // Unit types are copied verbatim. A missing key defaults to "bps".
                        if (type != null)
                            portStormControl.BcDataRateType = type.ToString();
                        else
                            portStormControl.BcDataRateType = "bps";

                        /* Multicast type */
                        type = jobj["McDataRateType"];
                        if (type != null)
                            portStormControl.McDataRateType = type.ToString();
                        else
                            portStormControl.McDataRateType = "bps";

                        /* Unicast type */
                        type = jobj["UcDataRateType"];
                        if (type != null)
                            portStormControl.UcDataRateType = type.ToString();
                        else
                            portStormControl.UcDataRateType = "bps";

                        // The labels are written through the view model properties, so they land
                        // on this.portStormControl, which the constructor passes in as this same
                        // model. Only an exact "bps" gets the 0.5Kb label.
                        BcDataRateUnitLabel = (portStormControl.BcDataRateType == "bps") ? "(unit of 0.5Kb)" : "(unit of packet)";
                        McDataRateUnitLabel = (portStormControl.McDataRateType == "bps") ? "(unit of 0.5Kb)" : "(unit of packet)";
                        UcDataRateUnitLabel = (portStormControl.UcDataRateType == "bps") ? "(unit of 0.5Kb)" : "(unit of packet)";
                        /* Broadcast Data Rate */
                        JToken datarate = jobj["BroadcastDataRate"];
                        // A missing rate key defaults to "1", not the "0" used by the
                        // constructor's fallback.
                        if (datarate != null)
                            portStormControl.BroadcastDataRate = datarate.ToString();
                        else
                            portStormControl.BroadcastDataRate = "1";

                        /* Multicast Data Rate*/
                        datarate = jobj["MulticastDataRate"];
                        if (datarate != null)
                            portStormControl.MulticastDataRate = datarate.ToString();
                        else
                            portStormControl.MulticastDataRate = "1";

                        /* SelectedMulticastType */
                        datarate = jobj["SelectedMulticastType"];
                        // The multicast type name is copied as stored. A missing key gives
                        // "Unknown Multicast Only".
                        if (datarate != null)
                            portStormControl.SelectedMulticastType = datarate.ToString();
                        else
                            portStormControl.SelectedMulticastType = "Unknown Multicast Only";

                        /* Unicast Data Rate */
                        datarate = jobj["UnicastDataRate"];
                        if (datarate != null)
                            portStormControl.UnicastDataRate = datarate.ToString();
                        else
                            portStormControl.UnicastDataRate = "1";
                    }
                    catch (Exception)
                    {
                        // A parse exception also fails the load. The constructor then discards any
                        // partly filled values.
                        return ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    // The port has no "PortStormControl" section.
                    return ToolError.TOOL_ERR_CONFIG_LOAD;
                }
            }
            else
            {
                // The global config object is null.
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            // Reached only after every key has been read without an exception.
            return result;
        }

        /// <summary>
        /// Writes the ten editable string settings back into this port's config section and returns
        /// the handler's result. Unit labels and ExecutingResult are not saved because labels are
        /// rebuilt from the unit types on load.
        /// </summary>
        public ToolError SaveConfig()
        {
            ToolError result;
            ConfigHandler handler = new ConfigHandler();
            // The same section that loadJsonConfig reads. Existing keys are overwritten in place.
            JObject jobj = handler.GetPortConfig((int)(this.portStormControl.PortNum), "PortStormControl");
            if (jobj != null)
            {
                try
                {
                    // These key names must match the ones loadJsonConfig reads, or a saved value
                    // would come back as its default.
                    jobj["BroadcastStormControl"] = BroadcastStormControl;
                    jobj["BroadcastDataRate"] = BroadcastDataRate;
                    jobj["MulticastStormControl"] = MulticastStormControl;
                    jobj["MulticastDataRate"] = MulticastDataRate;
                    jobj["SelectedMulticastType"] = SelectedMulticastType;
                    jobj["UnicastStormControl"] = UnicastStormControl;
                    jobj["UnicastDataRate"] = UnicastDataRate;
                    jobj["BcDataRateType"] = BcDataRateType;
                    jobj["McDataRateType"] = McDataRateType;
                    jobj["UcDataRateType"] = UcDataRateType;

                    // The handler's own result is returned as is, so an OK here depends on
                    // SetPortConfig.
                    result = handler.SetPortConfig((int)(this.portStormControl.PortNum), "PortStormControl", jobj);
                }
                catch (Exception)
                {
                    // Any exception while filling or storing the section is reported as a save
                    // failure.
                    result = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                // With no section for this port, nothing is written.
                result = ToolError.TOOL_ERR_CONFIG_SAVE;
            }
            return result;
        }
    }
}
