/*
 * Binds one switch port's QoS settings and applies them to, or reads them from, a native switch
 * SDK through P/Invoke. Properties forward to a PortQos model and raise change notifications. Each
 * command handler resets the log writer, checks the connection when NotBinaryMode is set, calls
 * the SDK, names any nonzero return through SdkError and publishes the log via ExecutingResult.
 * The eight queues' scheduler, enable flags and numeric inputs sit in parallel collections that
 * inputQueueSchedComb and inputQueueSched keep in step. The constructor loads per-port JSON
 * settings, falling back to built-in defaults, and SaveConfig writes them back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ConfigHandler;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// All settings are held in the portQos instance. Replacing that instance, as the constructor
    /// does when the JSON load fails, changes what every forwarding property returns.
    /// </summary>
    public class PortQosVM : ViewModelBase
    {

        #region SDK
        /// <summary>
        /// Holds 0 through 7, filled by the constructor and exposed through QosPriorityLevel8.
        /// </summary>
        public List<int> qosPriorityLevel8;
        /// <summary>
        /// The same 0 through 7 list, exposed through QosRemarkToPcp.
        /// </summary>
        public List<int> qosRemarkToPcp;
        /// <summary>
        /// Command instances cached by the matching Input* properties. Each is created on first
        /// access and reused afterwards, unlike the RelayCommand properties, which build a new
        /// command on every get.
        /// </summary>
        private RelayCommandParam _inputITagPriority;
        private RelayCommandParam _inputoTagPriority;
        private RelayCommandParam _inputDscpPriority;
        private RelayCommandParam _inputBoundaryPort;
        private RelayCommandParam _inputPriDecPriority;

        private RelayCommandParam _inputQueueSchedComb;
        private RelayCommandParam _inputQueueSched;


        #region sdk
        /// <summary>
        /// Every SDK entry point uses the Cdecl convention and returns an int status, which the
        /// handlers treat as success when 0 and otherwise look up in SdkError. A missing library or
        /// entry point surfaces as a .NET exception at the call, which the handlers catch and log
        /// as text.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_portPri_set(uint portId, uint int_pri);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_portPri_get(uint portId, out uint pInt_pri);

        /// <summary>
        /// The cvlan, svlan and dscp remark pairs back the inner-tag, outer-tag and DSCP remarking
        /// commands respectively, taking or returning privevio_enable_e.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_cvlanRemarkEnable_set(uint portId, privevio_enable_e remarkAbility);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_cvlanRemarkEnable_get(uint portId, out privevio_enable_e remarkAbility);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_svlanRemarkEnable_set(uint portId, privevio_enable_e remarkAbility);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_svlanRemarkEnable_get(uint portId, out privevio_enable_e pRemarkAbility);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_dscpRemarkEnable_set(uint portId, privevio_enable_e remarkAbility);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_dscpRemarkEnable_get(uint portId, out privevio_enable_e pRemarkAbility);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_txq8Enable_get(uint portId, out privevio_enable_e penablecfg);

        /// <summary>
        /// queueSet calls this with ENABLED before any per-queue scheduler is written.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_txq8Enable_set(uint portId, privevio_enable_e penablecfg);

        /// <summary>
        /// Queue ids passed here run from 0 to 7 in both queueSet and queueGet.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_queueScheduler_set(uint portId, uint queueId, privevio_queue_scheduleType_e queueSchedule);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_queueScheduler_get(uint portId, uint queueId, out privevio_queue_scheduleType_e pQueueSchedule);

        /// <summary>
        /// A weight is sent only for WRR and WFQ queues, after the 0-63 check in queueSet.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_queueWFQWRRWeight_set(uint portId, uint queueId, uint queueWeight);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_queueWFQWRRWeight_get(uint portId, uint queueId, out uint queueWeight);

        /// <summary>
        /// The rate argument is one eighth of the value held in InputRateLimiting: queueSet divides
        /// by 8 before the call and queueGet multiplies the value read by 8.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_rate_egressQueueBWCtlrl_set(uint portId, uint queueId, privevio_enable_e enable, uint queueRate);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_rate_egressQueueBWCtlrl_get(uint portId, uint queueId, out privevio_enable_e enable, out uint queueRate);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qos_newCBS_get(uint portId, out privevio_enable_e enable);

        /// <summary>
        /// Port and queue are byte-typed here, so callers cast the uint port and queue index, and a
        /// value above 255 keeps only its low 8 bits.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qav_idleSlope_set(byte port, byte queue, uint idleSlope);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qav_idleSlope_get(byte port, byte queue, out uint idleSlope);

        /// <summary>
        /// Called once per queueSet, before the queues are configured, and only when the
        /// combination is Strict Priority + CBS.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_qav_init_set(uint portId);
        #endregion
        #endregion

        /// <summary>
        /// Builds a fresh RelayCommand on every read rather than caching one; CanPrioritySet gates
        /// it.
        /// </summary>
        public ICommand PrioritySet
        {
            get { return new RelayCommand(prioritySet, CanPrioritySet); }
        }

        public ICommand PriorityGet
        {
            get { return new RelayCommand(priorityGet, CanPriorityGet); }
        }

       /// <summary>
       /// Writes PriDecPriority as the port's priority. When NotBinaryMode is set and the
       /// connection check fails, the handler logs and returns before touching the SDK; otherwise
       /// it logs the SDK status or any exception text.
       /// </summary>
       public void prioritySet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Port QOS - Set Port " + portQos.PortNum + " Qos Priority:");

            int value;
            uint priority;

            // The connection check runs only in NotBinaryMode; outside it the SDK call is
            // attempted directly.
            if (NotBinaryMode)
            {
                bool conn;
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // The value sent is the current PriDecPriority, which inputPriDecPriority sets from
            // the bound parameter.
            priority = PriDecPriority;
            try
            {
                value = (int)privevio_qos_portPri_set((uint)portQos.PortNum, priority);
                // A status of 0 logs OK, and any other value is logged by its SdkError name.
                // Enum.GetName returns null for a value the enum does not define.
                if (value == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                ExecLogsNewLine();
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }

            // The log is copied into ExecutingResult only in NotBinaryMode, while the get handlers
            // publish it in both modes.
            if (NotBinaryMode)
                ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Reads the port's priority from the SDK into PriDecPriority and logs it.
        /// </summary>
        public void priorityGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Get Port " + portQos.PortNum + " Qos Priority");
            int value;
            uint priority;

            if (NotBinaryMode)
            {
                bool conn;
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            priority = PriDecPriority;

            ExecLogsWriter("Get Priority:");

            try
            {
                value = (int)privevio_qos_portPri_get((uint)portQos.PortNum, out priority);
                // Assigning through the property rather than the model field raises
                // PropertyChanged, so the bound control shows the value read.
                PriDecPriority = priority;
                ExecLogsWriter(priority.ToString());
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());

            }
            ExecutingResult = RuntimeExecLogs.ToString();

        }
        /// <summary>
        /// Both predicates return true, so these commands are never disabled by their can-execute
        /// check.
        /// </summary>
        public bool CanPrioritySet()
        {
            return true;
        }

        public bool CanPriorityGet()
        {
            return true;
        }

        /// <summary>
        /// The tag and DSCP commands share the CanExecute predicate instead of dedicated ones.
        /// </summary>
        public ICommand ItagPrioritySet
        {
            get { return new RelayCommand(itagPrioritySet, CanExecute); }
        }

        public ICommand ItagPriorityGet
        {
            get { return new RelayCommand(itagPriorityGet, CanExecute); }
        }

        public ICommand OtagPrioritySet
        {
            get { return new RelayCommand(otagPrioritySet, CanExecute); }
        }

        public ICommand OtagPriorityGet
        {
            get { return new RelayCommand(otagPriorityGet, CanExecute); }
        }

        public ICommand DscpPrioritySet
        {
            get { return new RelayCommand(dscpPrioritySet, CanExecute); }
        }

        public ICommand DscpPriorityGet
        {
            get { return new RelayCommand(dscpPriorityGet, CanExecute); }
        }

        /// <summary>
        /// Pushes the PriRmkInnerTag choice to the SDK as the port's inner (cvlan) tag priority
        /// remarking switch.
        /// </summary>
        public void itagPrioritySet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Port QOS - Set Port " + portQos.PortNum + " Inner-Tag Priority:");

            int value;
            privevio_enable_e enable;
            if (NotBinaryMode)
            {
                bool conn;
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // The match is exact. Only the string Enabled turns remarking on, so Disabled, an
            // empty string or a different case such as enabled all send DISABLED.
            if (PriRmkInnerTag == "Enabled")
                enable = privevio_enable_e.ENABLED;
            else
                enable = privevio_enable_e.DISABLED;
            try
            {
                value = (int)privevio_qos_cvlanRemarkEnable_set((uint)portQos.PortNum, enable);
                if (value == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                ExecLogsNewLine();
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }

            if (NotBinaryMode)
                ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Reads the inner-tag remarking switch back and stores it in PriRmkInnerTag as Enabled or
        /// Disabled, the same strings itagPrioritySet compares against.
        /// </summary>
        public void itagPriorityGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Get Port " + portQos.PortNum + " Inner-Tag Priority:");
            int value;
            privevio_enable_e enable;

            if (NotBinaryMode)
            {
                bool conn;
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            enable = privevio_enable_e.DISABLED;

            ExecLogsWriter("Get Inner Tag Priority Remarking Ability:");

            try
            {
                value = (int)privevio_qos_cvlanRemarkEnable_get((uint)portQos.PortNum, out enable);
                // Only the numeric value 0 maps to Disabled; any other value read is shown as
                // Enabled.
                if ((int)enable == 0)
                    PriRmkInnerTag = "Disabled";
                else
                    PriRmkInnerTag = "Enabled";
                ExecLogsWriter(PriRmkInnerTag);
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
        /// Outer (svlan) counterpart of itagPrioritySet, driven by PriRmkOuterTag with the same
        /// exact Enabled comparison.
        /// </summary>
        public void otagPrioritySet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Port QOS - Set Port " + portQos.PortNum + " Outer-Tag Priority:");

            int value;
            privevio_enable_e enable;
            if (NotBinaryMode)
            {
                bool conn;
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            if (PriRmkOuterTag == "Enabled")
                enable = privevio_enable_e.ENABLED;
            else
                enable = privevio_enable_e.DISABLED;
            try
            {
                value = (int)privevio_qos_svlanRemarkEnable_set((uint)portQos.PortNum, enable);
                if (value == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                ExecLogsNewLine();
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }

            if (NotBinaryMode)
                ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Outer-tag counterpart of itagPriorityGet, writing Enabled or Disabled into
        /// PriRmkOuterTag.
        /// </summary>
        public void otagPriorityGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Get Port " + portQos.PortNum + " Outer-Tag Priority");
            int value;
            privevio_enable_e enable;

            if (NotBinaryMode)
            {
                bool conn;
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            enable = privevio_enable_e.DISABLED;

            ExecLogsWriter("Get Outer Tag Priority Remarking Ability:");

            try
            {
                value = (int)privevio_qos_svlanRemarkEnable_get((uint)portQos.PortNum, out enable);
                if ((int)enable == 0)
                    PriRmkOuterTag = "Disabled";
                else
                    PriRmkOuterTag = "Enabled";
                ExecLogsWriter(PriRmkOuterTag);

            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// DSCP counterpart of the tag setters, sending PriRmkDscp with the same exact Enabled
        /// comparison.
        /// </summary>
        public void dscpPrioritySet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Port QOS - Set Port " + portQos.PortNum + " DSCP Tag Priority");

            int value;
            privevio_enable_e enable;
            if (NotBinaryMode)
            {
                bool conn;
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            if (PriRmkDscp == "Enabled")
                enable = privevio_enable_e.ENABLED;
            else
                enable = privevio_enable_e.DISABLED;
            try
            {
                value = (int)privevio_qos_dscpRemarkEnable_set((uint)portQos.PortNum, enable);
                if (value == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                ExecLogsNewLine();
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }

            if (NotBinaryMode)
                ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Reads DSCP remarking into PriRmkDscp. As with the tag getters, 0 becomes Disabled and
        /// anything else becomes Enabled.
        /// </summary>
        public void dscpPriorityGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Get Port " + portQos.PortNum + " DSCP Tag Priority");
            int value;
            privevio_enable_e enable;

            if (NotBinaryMode)
            {
                bool conn;
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            enable = privevio_enable_e.DISABLED;

            ExecLogsWriter("Get DSCP Remarking Ability:");

            try
            {
                value = (int)privevio_qos_dscpRemarkEnable_get((uint)portQos.PortNum, out enable);
                if ((int)enable == 0)
                    PriRmkDscp = "Disabled";
                else
                    PriRmkDscp = "Enabled";
                ExecLogsWriter(PriRmkDscp);
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
            }
            ExecutingResult = RuntimeExecLogs.ToString();

        }

        /// <summary>
        /// QueueSet and QueueGet drive the eight-queue scheduling panel through queueSet and
        /// queueGet.
        /// </summary>
        public ICommand QueueSet
        {
            get { return new RelayCommand(queueSet, CanExecute); }
        }

        public ICommand QueueGet
        {
            get { return new RelayCommand(queueGet, CanExecute); }
        }

        /// <summary>
        /// True only when the selected tool version is OBRODEX.
        /// </summary>
        public bool IsTool904xMode
        {
            get
            {
                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Applies the eight-queue scheduler panel in two passes. The first pass maps each
        /// SelectedQueueSched name to an SDK schedule type and checks the inputs that type uses,
        /// returning before any SDK call on the first bad value. The second pass optionally
        /// initialises CBS, enables eight queues, then writes each queue's scheduler, weight, rate
        /// limit or idle slope. Failures there are logged per step and later steps still run,
        /// except for an exception from the CBS initialisation, which ends the handler.
        /// </summary>
        public void queueSet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Port QOS - Set Port " + portQos.PortNum + " Queue Setting, Check Input:");

            int value;
            uint portId;
            uint weight;
            uint rate;
            ulong cbsBw;
            List<privevio_queue_scheduleType_e> queueSched;
            bool conn;
            privevio_enable_e enable;

            if (NotBinaryMode)
            {
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            portId = (uint)portQos.PortNum;
            queueSched = new List<privevio_queue_scheduleType_e>();

            // Validation pass. queueSched is filled in queue order, so its entries line up with
            // the queue index used in the apply pass.
            for (int ind = 0; ind < 8; ind++)
            {
                weight = InputQueueWeight[ind];
                rate = InputRateLimiting[ind];

                switch (SelectedQueueSched[ind])
                {
                    case "Strict Priority":
                        queueSched.Add(privevio_queue_scheduleType_e.QOS_STRICT_PRIORITY);
                        // Strict priority queues need only the rate checked. A rate of 2000000 on
                        // any SP queue logs the 0-1048568 message and returns, and the hardware is
                        // untouched because no SDK call has run yet.
                        if (rate > 1048568 || rate < 0)
                        {
                            ExecLogsWriter("Rate Limiting must be 0-1048568 ");
                            ExecLogsNewLine();
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return;
                        }
                        break;
                    case "WFQ":
                        queueSched.Add(privevio_queue_scheduleType_e.QOS_WFQ);
                        // WFQ uses a weight but no rate, so only the 0-63 weight bound applies; a
                        // weight of 64 stops the whole handler.
                        if (weight > 63 || weight < 0)
                        {
                            ExecLogsWriter("Queue Weight must be 0-63 ");
                            ExecLogsNewLine();
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return;
                        }
                        break;
                    case "WRR":
                        queueSched.Add(privevio_queue_scheduleType_e.QOS_WRR);
                        // WRR uses both a weight and a rate, so both bounds are checked, weight
                        // first.
                        if (weight > 63 || weight < 0)
                        {
                            ExecLogsWriter("Queue Weight must be 0-63 ");
                            ExecLogsNewLine();
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return;
                        }

                        if (rate > 1048568 || rate < 0)
                        {
                            ExecLogsWriter("Rate Limiting must be 0-1048568 ");
                            ExecLogsNewLine();
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return;
                        }
                        break;
                    // CBS queues have no weight or rate, so the validation pass records the type
                    // and moves on.
                    case "CBS":
                        queueSched.Add(privevio_queue_scheduleType_e.QOS_CREDIT_BASED);
                        break;
                    default:
                        break;
                }
            }

            // Reaching here means every queue passed its checks.
            ExecLogsWriter("OK");
            ExecLogsNewLine();

            // The combination name is compared as text, so it must be the exact string
            // inputQueueSchedComb assigns for code 2. A nonzero status is logged and configuration
            // continues, but an exception ends the handler with the log published.
            if (SelectedQueueSchedComb == "Strict Priority + CBS")
            {
                ExecLogsWriter("Port QOS - Set New CBS Algorithm For Port " + portId + ":");
                try
                {
                    ExecLogsNewLine();
                    value = (int)privevio_qav_init_set((uint)portId);
                    if (value == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                    ExecLogsNewLine();
                }
                catch (Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // All eight queues are switched on for the port before the per-queue settings. A
            // failure is logged and the loop below still runs.
            enable = privevio_enable_e.ENABLED;

            ExecLogsWriter("Port QOS - Enable 8 Queues For Port " + portId + ":");
            try
            {
                value = (int)privevio_qos_txq8Enable_set(portId, enable);
                if (value == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                ExecLogsNewLine();
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }

            // Apply pass. For each queue the scheduler is written first, then the parameters that
            // scheduler uses, matching the enable flags inputQueueSched sets for the panel.
            for (int queueInd = 0; queueInd < 8; queueInd++)
            {
                weight = InputQueueWeight[queueInd];
                rate = InputRateLimiting[queueInd];
                cbsBw = InputCbsBw[queueInd];

                ExecLogsWriter("Port QOS - Set Port " + portId + " Queue " + queueInd + " Schedule Algorithm:");
                try
                {
                    // queueSched[queueInd] is the type recorded for this queue in the validation
                    // pass.
                    value = (int)privevio_qos_queueScheduler_set(portId, (uint)queueInd, queueSched[queueInd]);
                    if (value == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                    ExecLogsNewLine();
                }
                catch (Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                    ExecLogsNewLine();
                }

                // Only weighted schedulers get a weight; SP and CBS queues leave their stored
                // weight unsent.
                if (queueSched[queueInd] == privevio_queue_scheduleType_e.QOS_WRR || queueSched[queueInd] == privevio_queue_scheduleType_e.QOS_WFQ)
                {
                    ExecLogsWriter("Port QOS - Set Port " + portId + " Queue " + queueInd + " Queue Weight:");
                    try
                    {

                        value = (int)privevio_qos_queueWFQWRRWeight_set(portId, (uint)queueInd, weight);
                        if (value == 0)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                        ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        ExecLogsWriter(ex.ToString());
                        ExecLogsNewLine();
                    }
                }


                // WRR and SP queues get an explicit rate limit whose enable state follows
                // IsRateEnableOn. The rate value is sent even when the limit is disabled.
                if (queueSched[queueInd] == privevio_queue_scheduleType_e.QOS_WRR ||
                    queueSched[queueInd] == privevio_queue_scheduleType_e.QOS_STRICT_PRIORITY)
                {
                    if (IsRateEnableOn[queueInd])
                        ExecLogsWriter("Port QOS - Set Port " + portId + " Queue " + queueInd +
                                       " Enable Rate Limiting, Rate " + (rate) + ":");
                    else
                        ExecLogsWriter("Port QOS - Set Port " + portId + " Queue " + queueInd +
                                       " Disable Rate Limiting:");
                    try
                    {
                        privevio_enable_e rateEnable = (IsRateEnableOn[queueInd])
                            ? privevio_enable_e.ENABLED
                            : privevio_enable_e.DISABLED;
                        // The SDK takes the rate divided by 8 with integer division. 1048568
                        // becomes 131071, and 1003 becomes 125, which queueGet later shows as
                        // 1000.
                        value = (int)privevio_rate_egressQueueBWCtlrl_set(portId, (uint)queueInd, rateEnable, (rate / 8));
                        if (value == 0)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                        ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        ExecLogsWriter(ex.ToString());
                        ExecLogsNewLine();
                    }
                }
                else if (queueSched[queueInd] != privevio_queue_scheduleType_e.QOS_CREDIT_BASED)
                {
                    ExecLogsWriter("Port QOS - Set Port " + portId + " Queue " + queueInd + " Disable Rate Limiting:");
                    try
                    {
                        // 1048568 / 8 is 131071, the largest value the validation range allows
                        // once divided.
                        value = (int)privevio_rate_egressQueueBWCtlrl_set(portId, (uint)queueInd, privevio_enable_e.DISABLED,
                            ((1048568) / 8));
                        if (value == 0)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), value));
                        ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        ExecLogsWriter(ex.ToString());
                        ExecLogsNewLine();
                    }
                }

                // CBS queues get their idle slope instead of a rate limit.
                if (queueSched[queueInd] == privevio_queue_scheduleType_e.QOS_CREDIT_BASED)
                {
                    try
                    {
                        ExecLogsWriter("Port QOS - Set Port " + portId + " Queue " + queueInd + " CBS bandwidth:");
                        // InputCbsBw is ulong but the SDK takes uint, so the cast keeps only the
                        // low 32 bits. Port and queue are cast to byte as the signature requires.
                        value = (int)privevio_qav_idleSlope_set((byte)portId, (byte)queueInd, (uint)cbsBw);
                        ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        ExecLogsWriter(ex.ToString());
                        ExecLogsNewLine();
                    }

                }
            }

            // Unlike the single-value setters, this handler publishes the log in both modes.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Reads each queue's scheduler and parameters back from the SDK. It rewrites the panel
        /// state to match, including the scheduler combination.
        /// </summary>
        public void queueGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Get Port " + portQos.PortNum + " Queue Setting");

            int value;
            uint portId;
            bool conn;
            privevio_enable_e enable;
            privevio_queue_scheduleType_e queueSched;

            if (NotBinaryMode)
            {
                conn = ToolConfig.CheckConn();
                if (!conn)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            portId = (uint)portQos.PortNum;

            // Starts from the Strict Priority + WRR combination. inputQueueSchedComb acts only on
            // a change, so this resets all eight queue selections to Strict Priority only when
            // another combination was active.
            inputQueueSchedComb(0);

            for (uint queueInd = 0; queueInd < 8; queueInd++)
            {
                value = 0;

                queueSched = privevio_queue_scheduleType_e.QOS_WFQ;


                ExecLogsWriter("Queue: " + queueInd);
                try
                {
                    value = (int)privevio_qos_queueScheduler_get(portId, (uint)queueInd, out queueSched);
                }
                catch (Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }

                // Parameters are read only when the scheduler read returned 0. Otherwise the queue
                // keeps its current panel values and the SdkError name is logged.
                if (value == 0)
                {
                    switch (queueSched)
                    {
                        // For an SP queue, the panel entry and flags are set through
                        // inputQueueSched, and then the rate limit is read back.
                        case privevio_queue_scheduleType_e.QOS_STRICT_PRIORITY:
                            uint rateEnable;
                            enable = privevio_enable_e.DISABLED;

                            ExecLogsWriter("Scheduler: Strict Priority");
                            SelectedQueueSched[(int)queueInd] = "Strict Priority";
                            inputQueueSched("SP_" + queueInd);
                            ExecLogsWriter("Rate Limiting: ");
                            try
                            {
                                // rateEnable receives the raw rate, not a flag; the enable state
                                // arrives in enable.
                                privevio_rate_egressQueueBWCtlrl_get(portId, queueInd, out enable, out rateEnable);
                                string isEn = (enable == privevio_enable_e.ENABLED) ? "Enabled" : "Disabled";
                                // The SDK rate is multiplied by 8 to undo queueSet's division, so
                                // a raw 131071 shows as 1048568. The uint product wraps for raw
                                // values above 536870911.
                                uint rate = (rateEnable * 8);
                                InputRateLimiting[(int)queueInd] = rate;
                                if (enable == privevio_enable_e.ENABLED)
                                {
                                    ExecLogsWriter(isEn + ", " + rate);
                                    IsRateEnableOn[(int)queueInd] = true;
                                }
                                else
                                {
                                    IsRateEnableOn[(int)queueInd] = false;
                                    ExecLogsWriter(isEn);
                                }

                            }
                            catch (Exception ex)
                            {
                                ExecLogsWriter(ex.ToString());
                            }

                            break;
                        // queueWeight and rateEnable are declared inside case sections, but all
                        // sections of a switch share one scope, so the WRR and WFQ sections reuse
                        // those locals.
                        case privevio_queue_scheduleType_e.QOS_WRR:
                            uint queueWeight;
                            enable = privevio_enable_e.DISABLED;

                            ExecLogsWriter("Scheduler: WRR");
                            SelectedQueueSched[(int)queueInd] = "WRR";
                            inputQueueSched("WRR_" + queueInd);
                            ExecLogsAppendWriter("Queue Weight: ");
                            try
                            {
                                privevio_qos_queueWFQWRRWeight_get(portId, queueInd, out queueWeight);
                                InputQueueWeight[(int)queueInd] = queueWeight;
                                ExecLogsWriter(queueWeight.ToString());
                            }
                            catch (Exception ex)
                            {
                                ExecLogsWriter(ex.ToString());
                            }

                            ExecLogsAppendWriter("Rate Limiting: ");
                            try
                            {
                                // Same rate read and ×8 conversion as the SP case, because WRR
                                // queues also carry a rate limit.
                                privevio_rate_egressQueueBWCtlrl_get(portId, queueInd, out enable, out rateEnable);
                                string isEn = (enable == privevio_enable_e.ENABLED) ? "Enabled" : "Disabled";
                                uint rate = (rateEnable * 8);
                                InputRateLimiting[(int)queueInd] = rate;
                                if (enable == privevio_enable_e.ENABLED)
                                {
                                    ExecLogsWriter(isEn + ", " + rate);
                                    IsRateEnableOn[(int)queueInd] = true;
                                }
                                else
                                {
                                    IsRateEnableOn[(int)queueInd] = false;
                                    ExecLogsWriter(isEn);
                                }
                            }
                            catch (Exception ex)
                            {
                                ExecLogsWriter(ex.ToString());
                            }

                            break;

                        // A WFQ queue implies the Strict Priority + WFQ combination. Switching to
                        // it resets every queue's selection to Strict Priority before this queue
                        // is marked WFQ, and later WFQ queues find the combination already set and
                        // skip the reset.
                        case privevio_queue_scheduleType_e.QOS_WFQ:
                            inputQueueSchedComb(1);
                            ExecLogsWriter("Scheduler: WFQ");
                            SelectedQueueSched[(int)queueInd] = "WFQ";
                            inputQueueSched("WFQ_" + queueInd);
                            ExecLogsAppendWriter("Queue Weight: ");
                            try
                            {
                                privevio_qos_queueWFQWRRWeight_get(portId, queueInd, out queueWeight);
                                InputQueueWeight[(int)queueInd] = queueWeight;
                                // WFQ queues have no rate limit in queueSet, so the rate switch is
                                // cleared and no rate is read.
                                IsRateEnableOn[(int)queueInd] = false;
                                ExecLogsWriter(queueWeight.ToString());
                            }
                            catch (Exception ex)
                            {
                                ExecLogsWriter(ex.ToString());
                            }
                            break;

                        // A CBS queue selects the Strict Priority + CBS combination in the same
                        // way, and its idle slope replaces weight and rate.
                        case privevio_queue_scheduleType_e.QOS_CREDIT_BASED:
                            inputQueueSchedComb(2);
                            uint creditBasedBw;
                            ExecLogsWriter("Scheduler: CBS");
                            SelectedQueueSched[(int)queueInd] = "CBS";
                            inputQueueSched("CBS_" + queueInd);
                            IsRateEnableOn[(int)queueInd] = false;

                            ExecLogsAppendWriter("IdleSlope: ");
                            try
                            {
                                // Port and queue are narrowed to byte for this call, matching
                                // queueSet.
                                privevio_qav_idleSlope_get((byte)portId, (byte)queueInd, out creditBasedBw);
                                InputCbsBw[(int)queueInd] = creditBasedBw;
                            }
                            catch (Exception ex)
                            {
                                ExecLogsWriter(ex.ToString());
                            }


                            break;
                        default:
                            break;
                    }


                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter("Faild To Get Queue Scheduler: " + Enum.GetName(typeof(SdkError), value));
                    ExecLogsNewLine();
                }
            }
            ExecutingResult = RuntimeExecLogs.ToString();

        }

        #region Models
        /// <summary>
        /// Backing model for every forwarding property; it is replaced as a whole when the JSON
        /// load fails.
        /// </summary>
        public PortQos portQos { get; set; }

        /// <summary>
        /// Creates the model for portNum and fills it from the per-port JSON section. When that
        /// load reports any error, the constructor builds a new PortQos from loadBuiltInConfig,
        /// which discards whatever the failed load had partly written.
        /// </summary>
        public PortQosVM(ToolConfig.PortIndex portNum, ToolConfig.SwitchIndex switchNum)
        {
            StringWriter loadLogs = new StringWriter();
            portQos = new PortQos();
            portQos.PortNum = portNum;
            qosPriorityLevel8 = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7 };
            qosRemarkToPcp = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7 };

            if (loadJsonConfig((int)portNum, portQos) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                ExecutingResult = loadLogs.ToString();
                portQos = new PortQos();
                portQos.PortNum = portNum;
                loadBuiltInConfig(portQos);
            }
        }

        /// <summary>
        /// Each of these properties forwards to the same-named PortQos member and raises
        /// PropertyChanged with its own name. Assigning a new collection notifies, while element
        /// changes are reported by the collection's own CollectionChanged.
        /// </summary>
        public string ExecutingResult
        {
            get
            {
                return portQos.ExecutingResult;
            }
            set
            {
                portQos.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }

        public uint PriDecPriority
        {
            get
            {
                return portQos.PriDecPriority;
            }
            set
            {
                portQos.PriDecPriority = value;
                RaisePropertyChanged("PriDecPriority");
            }
        }

        public string PriRmkInnerTag
        {
            get
            {
                return portQos.PriRmkInnerTag;
            }
            set
            {
                portQos.PriRmkInnerTag = value;
                RaisePropertyChanged("PriRmkInnerTag");
            }
        }

        public string PriRmkOuterTag
        {
            get
            {
                return portQos.PriRmkOuterTag;
            }
            set
            {
                portQos.PriRmkOuterTag = value;
                RaisePropertyChanged("PriRmkOuterTag");
            }
        }

        public string PriRmkDscp
        {
            get
            {
                return portQos.PriRmkDscp;
            }
            set
            {
                portQos.PriRmkDscp = value;
                RaisePropertyChanged("PriRmkDscp");
            }
        }

        public string PriRmkBoundaryPort
        {
            get
            {
                return portQos.PriRmkBoundaryPort;
            }
            set
            {
                portQos.PriRmkBoundaryPort = value;
                RaisePropertyChanged("PriRmkBoundaryPort");
            }
        }

        /// <summary>
        /// Numeric combination code used by inputQueueSchedComb: 0 is SP + WRR, 1 is SP + WFQ and 2
        /// is SP + CBS. SaveConfig and loadJsonConfig keep SelectedQueueSchedComb rather than this
        /// code.
        /// </summary>
        public uint QueueSchedComb
        {
            get
            {
                return portQos.QueueSchedComb;
            }
            set
            {
                portQos.QueueSchedComb = value;
                RaisePropertyChanged("QueueSchedComb");
            }
        }

        /// <summary>
        /// Display text of the combination. queueSet compares it with Strict Priority + CBS to
        /// decide whether to initialise CBS.
        /// </summary>
        public string SelectedQueueSchedComb
        {
            get
            {
                return portQos.SelectedQueueSchedComb;
            }
            set
            {
                portQos.SelectedQueueSchedComb = value;
                RaisePropertyChanged("SelectedQueueSchedComb");
            }
        }

        /// <summary>
        /// Names of the two schedulers in the current combination, set together with
        /// SelectedQueueSchedComb.
        /// </summary>
        public string DisplayedSchedItem0
        {
            get
            {
                return portQos.DisplayedSchedItem0;
            }
            set
            {
                portQos.DisplayedSchedItem0 = value;
                RaisePropertyChanged("DisplayedSchedItem0");
            }
        }

        public string DisplayedSchedItem1
        {
            get
            {
                return portQos.DisplayedSchedItem1;
            }
            set
            {
                portQos.DisplayedSchedItem1 = value;
                RaisePropertyChanged("DisplayedSchedItem1");
            }
        }

        /// <summary>
        /// Per-queue tokens such as SP_3 or WRR_3, in the form inputQueueSched parses. Item 0 holds
        /// the strict priority option and item 1 the second scheduler of the combination.
        /// </summary>
        public ObservableCollection<string> QueueSchedItem0
        {
            get
            {
                return portQos.QueueSchedItem0;
            }
            set
            {
                portQos.QueueSchedItem0 = value;
                RaisePropertyChanged("QueueSchedItem0");
            }
        }

        public ObservableCollection<string> QueueSchedItem1
        {
            get
            {
                return portQos.QueueSchedItem1;
            }
            set
            {
                portQos.QueueSchedItem1 = value;
                RaisePropertyChanged("QueueSchedItem1");
            }
        }

        public ObservableCollection<TableQosVM> PriRmkBoundaryPortList
        {
            get
            {
                return portQos.PriRmkBoundaryPortList;
            }
            set
            {
                portQos.PriRmkBoundaryPortList = value;
                RaisePropertyChanged("PriRmkBoundaryPortList");
            }
        }
        /// <summary>
        /// Per-queue scheduler names, indexed 0 to 7. They must be exactly Strict Priority, WRR,
        /// WFQ or CBS, as queueSet's switch expects.
        /// </summary>
        public ObservableCollection<string> SelectedQueueSched
        {
            get
            {
                return portQos.SelectedQueueSched;
            }
            set
            {
                portQos.SelectedQueueSched = value;
                RaisePropertyChanged("SelectedQueueSched");
            }
        }

        /// <summary>
        /// Enable flags for each queue's weight, rate limiting and CBS fields, written by
        /// inputQueueSched according to the scheduler chosen.
        /// </summary>
        public ObservableCollection<bool> IsQueueWeightEnabled
        {
            get
            {
                return portQos.IsQueueWeightEnabled;
            }
            set
            {
                portQos.IsQueueWeightEnabled = value;
                RaisePropertyChanged("IsQueueWeightEnabled");
            }
        }
        public ObservableCollection<bool> IsRateLimitingEnabled
        {
            get
            {
                return portQos.IsRateLimitingEnabled;
            }
            set
            {
                portQos.IsRateLimitingEnabled = value;
                RaisePropertyChanged("IsRateLimitingEnabled");
            }
        }

        /// <summary>
        /// Whether each queue's rate limit is switched on. queueSet sends it for SP and WRR queues,
        /// and queueGet refreshes it.
        /// </summary>
        public ObservableCollection<bool> IsRateEnableOn
        {
            get
            {
                return portQos.IsRateEnableOn;
            }
            set
            {
                portQos.IsRateEnableOn = value;
                RaisePropertyChanged("IsRateEnableOn");
            }
        }

        public ObservableCollection<bool> IsCbsBwEnabled
        {
            get
            {
                return portQos.IsCbsBwEnabled;
            }
            set
            {
                portQos.IsCbsBwEnabled = value;
                RaisePropertyChanged("IsCbsBwEnabled");
            }
        }

        /// <summary>
        /// Idle slope per queue, sent to the SDK as uint.
        /// </summary>
        public ObservableCollection<ulong> InputCbsBw
        {
            get
            {
                return portQos.InputCbsBw;
            }
            set
            {
                portQos.InputCbsBw = value;
                RaisePropertyChanged("InputCbsBw");
            }
        }

        /// <summary>
        /// Weight per queue, accepted in 0-63 for WRR and WFQ.
        /// </summary>
        public ObservableCollection<uint> InputQueueWeight
        {
            get
            {
                return portQos.InputQueueWeight;
            }
            set
            {
                portQos.InputQueueWeight = value;
                RaisePropertyChanged("InputQueueWeight");
            }
        }

        /// <summary>
        /// Rate per queue in the units the panel shows, 0-1048568, which is eight times the value
        /// the SDK stores.
        /// </summary>
        public ObservableCollection<uint> InputRateLimiting
        {
            get
            {
                return portQos.InputRateLimiting;
            }
            set
            {
                portQos.InputRateLimiting = value;
                RaisePropertyChanged("InputRateLimiting");
            }
        }

        public ObservableCollection<bool> IsRegenerationEnabled
        {
            get
            {
                return portQos.IsRegenerationEnabled;
            }
            set
            {
                portQos.IsRegenerationEnabled = value;
                RaisePropertyChanged("IsRegenerationEnabled");
            }
        }

        /// <summary>
        /// Plain accessors over the fields; assigning a new list does not raise PropertyChanged.
        /// </summary>
        public List<int> QosPriorityLevel8
        {
            get
            {
                return qosPriorityLevel8;
            }

            set
            {
                qosPriorityLevel8 = value;
            }
        }

        public List<int> QosRemarkToPcp
        {
            get
            {
                return qosRemarkToPcp;
            }

            set
            {
                qosRemarkToPcp = value;
            }
        }
        #endregion

        #region Button Command

        /// <summary>
        /// Caches the command in _inputITagPriority on first access, so every binding gets the same
        /// instance.
        /// </summary>
        public ICommand InputITagPriority
        {
            get
            {
                if (_inputITagPriority == null)
                {
                    _inputITagPriority = new RelayCommandParam((param) => this.inputITagPriority(param));
                }
                return _inputITagPriority;
            }
        }

        /// <summary>
        /// Stores the parameter's text. A null parameter throws, because ToString is called on it.
        /// </summary>
        public void inputITagPriority(object paramObject)
        {
            PriRmkInnerTag = paramObject.ToString();
        }

        public ICommand InputOTagPriority
        {
            get
            {
                if (_inputoTagPriority == null)
                {
                    _inputoTagPriority = new RelayCommandParam((param) => this.inputOTagPriority(param));
                }
                return _inputoTagPriority;
            }
        }

        public void inputOTagPriority(object paramObject)
        {
            PriRmkOuterTag = paramObject.ToString();
        }

        public ICommand InputDscpPriority
        {
            get
            {
                if (_inputDscpPriority == null)
                {
                    _inputDscpPriority = new RelayCommandParam((param) => this.inputDscpPriority(param));
                }
                return _inputDscpPriority;
            }
        }

        public void inputDscpPriority(object paramObject)
        {
            PriRmkDscp = paramObject.ToString();
        }

        public ICommand InputBoundaryPort
        {
            get
            {
                if (_inputBoundaryPort == null)
                {
                    _inputBoundaryPort = new RelayCommandParam((param) => this.inputBoundaryPort(param));
                }
                return _inputBoundaryPort;
            }
        }

        public void inputBoundaryPort(object paramObject)
        {
            PriRmkBoundaryPort = paramObject.ToString();
        }

        public ICommand InputPriDecPriority
        {
            get
            {
                if (_inputPriDecPriority == null)
                {
                    _inputPriDecPriority = new RelayCommandParam((param) => this.inputPriDecPriority(param));
                }
                return _inputPriDecPriority;
            }
        }

        /// <summary>
        /// Convert.ToUInt32 parses string parameters, so text that is not a number, or is negative,
        /// throws instead of setting the priority.
        /// </summary>
        public void inputPriDecPriority(object paramObject)
        {
            PriDecPriority = Convert.ToUInt32(paramObject);
        }


        /// <summary>
        /// The parameter is a combination code, 0, 1 or 2, handed to inputQueueSchedComb.
        /// </summary>
        public ICommand InputQueueSchedComb
        {
            get
            {
                if (_inputQueueSchedComb == null)
                {
                    _inputQueueSchedComb = new RelayCommandParam((param) => this.inputQueueSchedComb(param));
                }
                return _inputQueueSchedComb;
            }
        }
        /// <summary>
        /// The parameter is a token such as WFQ_5, handed to inputQueueSched.
        /// </summary>
        public ICommand InputQueueSched
        {
            get
            {
                if (_inputQueueSched == null)
                {
                    _inputQueueSched = new RelayCommandParam((param) => this.inputQueueSched(param));
                }
                return _inputQueueSched;
            }
        }

        #endregion
        /// <summary>
        /// Overwrites the PortQos section of this port's existing config with the current state and
        /// hands it back to ConfigHandler. It returns TOOL_ERR_CONFIG_SAVE when no section exists
        /// or any step throws, and otherwise whatever SetPortConfig reports.
        /// </summary>
        public ToolError SaveConfig()
        {
            ToolError err;
            ConfigHandler confHandler = new ConfigHandler();

            // Only the keys assigned below are replaced; any other keys already in the section
            // stay as they were.
            JObject jsonObj = confHandler.GetPortConfig((int)portQos.PortNum, "PortQos");
            if (jsonObj != null)
            {
                try
                {
                    // A null string property makes its ToString call throw, which the catch turns
                    // into TOOL_ERR_CONFIG_SAVE.
                    jsonObj["PriDecPriority"] = PriDecPriority;
                    jsonObj["PriRmkInnerTag"] = PriRmkInnerTag.ToString();
                    jsonObj["PriRmkOuterTag"] = PriRmkOuterTag.ToString();
                    jsonObj["PriRmkDscp"] = PriRmkDscp.ToString();
                    jsonObj["PriRmkBoundaryPort"] = PriRmkBoundaryPort.ToString();
                    jsonObj["SelectedQueueSchedComb"] = SelectedQueueSchedComb.ToString();
                    jsonObj["DisplayedSchedItem0"] = DisplayedSchedItem0.ToString();
                    jsonObj["DisplayedSchedItem1"] = DisplayedSchedItem1.ToString();

                    // Collections are stored as JSON arrays in queue order, the shape
                    // loadJsonConfig reads back with ToObject.
                    jsonObj["QueueSchedItem0"] = JArray.FromObject(QueueSchedItem0);
                    jsonObj["QueueSchedItem1"] = JArray.FromObject(QueueSchedItem1);

                    jsonObj["SelectedQueueSched"] = JArray.FromObject(SelectedQueueSched);
                    jsonObj["IsQueueWeightEnabled"] = JArray.FromObject(IsQueueWeightEnabled);
                    jsonObj["IsRateLimitingEnabled"] = JArray.FromObject(IsRateLimitingEnabled);
                    jsonObj["IsRateEnableOn"] = JArray.FromObject(IsRateEnableOn);
                    jsonObj["IsCbsBwEnabled"] = JArray.FromObject(IsCbsBwEnabled);

                    jsonObj["InputCbsBw"] = JArray.FromObject(InputCbsBw);
                    jsonObj["InputQueueWeight"] = JArray.FromObject(InputQueueWeight);
                    jsonObj["InputRateLimiting"] = JArray.FromObject(InputRateLimiting);

                    // Boundary-port rows are written as objects with Item and Column0 to Column7,
                    // the property names loadJsonConfig looks up.
                    JArray PriRemarkPortList = new JArray();

                    foreach (TableQosVM entry in PriRmkBoundaryPortList)
                    {
                        JArray rowArray = new JArray();
                        PriRemarkPortList.Add(new JObject(
                            new JProperty("Item", entry.Item),
                            new JProperty("Column0", entry.Column0),
                            new JProperty("Column1", entry.Column1),
                            new JProperty("Column2", entry.Column2),
                            new JProperty("Column3", entry.Column3),
                            new JProperty("Column4", entry.Column4),
                            new JProperty("Column5", entry.Column5),
                            new JProperty("Column6", entry.Column6),
                            new JProperty("Column7", entry.Column7)));
                    }
                    jsonObj["PriRmkBoundaryPortList"] = PriRemarkPortList;
                    // When nothing above threw, the result of SetPortConfig becomes the return
                    // value.
                    err = confHandler.SetPortConfig((int)portQos.PortNum, "PortQos", jsonObj);

                }
                catch (Exception ex)
                {
                    err = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                err = ToolError.TOOL_ERR_CONFIG_SAVE;
            }
            return err;
        }

        /// <summary>
        /// Fills portQos from the port's PortQos JSON section. Every key must be present and
        /// convertible, because a failed lookup or cast throws inside the try and the method then
        /// reports TOOL_ERR_CONFIG_LOAD. It reports the same error when ConfigObj or the section is
        /// null.
        /// </summary>
        ToolError loadJsonConfig(int port, PortQos portQos)
        {
            StringWriter RuntimeExecLogs = new StringWriter();
            ToolError err = ToolError.TOOL_ERR_OK;

            // The boundary list is created and hooked up front, because the row loop below adds
            // into this existing collection.
            portQos.PriRmkBoundaryPortList = new ObservableCollection<TableQosVM>();
            portQos.PriRmkBoundaryPortList.CollectionChanged += EntryListChanged;
            ConfigHandler confHandler = new ConfigHandler();
            JObject jsonobj = new JObject();

            if (ToolConfig.ConfigObj != null)
            {
                JArray jsonArray;

                jsonobj = confHandler.GetPortConfig(port, "PortQos");

                if (jsonobj != null)
                {
                    try
                    {

                        // Lists of TableQosVM rows are loaded by property name; this list has one
                        // entry.
                        List<string> jsonArrayList = new List<string> {
                            "PriRmkBoundaryPortList",
                        };

                        foreach (string list in jsonArrayList)
                        {
                            ObservableCollection<TableQosVM> ocList = new ObservableCollection<TableQosVM>();
                            // Reflection fetches the target collection by the same name as its
                            // JSON key, so the key and the PortQos property name must match.
                            object ocListObj = portQos.GetType().GetProperty(list).GetValue(portQos);
                            jsonArray = jsonobj[list].ToObject<JArray>();

                            foreach (JToken row in jsonArray.Children())
                            {
                                TableQosVM PriRmkPort = new TableQosVM();
                                IEnumerable<JProperty> properties = row.Children<JProperty>();
                                // FirstOrDefault yields null for a missing property, so reading
                                // Value on it throws and aborts the whole load.
                                JProperty Item = properties.FirstOrDefault(x => x.Name == "Item");
                                PriRmkPort.Item = Item.Value.ToString();
                                JProperty Column0 = properties.FirstOrDefault(x => x.Name == "Column0");
                                // The explicit uint conversion of a JToken throws for non-numeric
                                // or out-of-range values.
                                PriRmkPort.Column0 = (uint)Column0.Value;

                                JProperty Column1 = properties.FirstOrDefault(x => x.Name == "Column1");
                                PriRmkPort.Column1 = (uint)Column1.Value;

                                JProperty Column2 = properties.FirstOrDefault(x => x.Name == "Column2");
                                PriRmkPort.Column2 = (uint)Column2.Value;

                                JProperty Column3 = properties.FirstOrDefault(x => x.Name == "Column3");
                                PriRmkPort.Column3 = (uint)Column3.Value;

                                JProperty Column4 = properties.FirstOrDefault(x => x.Name == "Column4");
                                PriRmkPort.Column4 = (uint)Column4.Value;

                                JProperty Column5 = properties.FirstOrDefault(x => x.Name == "Column5");
                                PriRmkPort.Column5 = (uint)Column5.Value;

                                JProperty Column6 = properties.FirstOrDefault(x => x.Name == "Column6");
                                PriRmkPort.Column6 = (uint)Column6.Value;

                                JProperty Column7 = properties.FirstOrDefault(x => x.Name == "Column7");
                                PriRmkPort.Column7 = (uint)Column7.Value;


                                // ocList is the model's own collection obtained by reflection, so
                                // each row lands directly in portQos.PriRmkBoundaryPortList.
                                ocList = (ObservableCollection<TableQosVM>)ocListObj;
                                ocList.Add(PriRmkPort);
                            }

                        }


                        // Each array becomes a new collection of whatever length the JSON holds.
                        ObservableCollection<string> selectedQueueSched = jsonobj["SelectedQueueSched"].ToObject<JArray>().ToObject<ObservableCollection<string>>();
                        ObservableCollection<bool> isQueueWeightEnabled = jsonobj["IsQueueWeightEnabled"].ToObject<JArray>().ToObject<ObservableCollection<bool>>();
                        ObservableCollection<bool> isRateLimitingEnabled = jsonobj["IsRateLimitingEnabled"].ToObject<JArray>().ToObject<ObservableCollection<bool>>();
                        ObservableCollection<bool> isRateEnableOn = jsonobj["IsRateEnableOn"].ToObject<JArray>().ToObject<ObservableCollection<bool>>();
                        ObservableCollection<bool> isCbsBwEnabled = jsonobj["IsCbsBwEnabled"].ToObject<JArray>().ToObject<ObservableCollection<bool>>();

                        ObservableCollection<ulong> InputCbsBw = jsonobj["InputCbsBw"].ToObject<JArray>().ToObject<ObservableCollection<ulong>>();
                        ObservableCollection<uint> InputQueueWeight = jsonobj["InputQueueWeight"].ToObject<JArray>().ToObject<ObservableCollection<uint>>();
                        ObservableCollection<uint> InputRateLimiting = jsonobj["InputRateLimiting"].ToObject<JArray>().ToObject<ObservableCollection<uint>>();

                        ObservableCollection<string> queueSchedItem0 = jsonobj["QueueSchedItem0"].ToObject<JArray>().ToObject<ObservableCollection<string>>();
                        ObservableCollection<string> queueSchedItem1 = jsonobj["QueueSchedItem1"].ToObject<JArray>().ToObject<ObservableCollection<string>>();


                        // Change handlers are attached to the new collections before they replace
                        // the model's ones, so edits through any of them reach EntryListChanged.
                        selectedQueueSched.CollectionChanged += EntryListChanged;
                        isQueueWeightEnabled.CollectionChanged += EntryListChanged;
                        isRateLimitingEnabled.CollectionChanged += EntryListChanged;
                        isRateEnableOn.CollectionChanged += EntryListChanged;
                        isCbsBwEnabled.CollectionChanged += EntryListChanged;

                        InputCbsBw.CollectionChanged += EntryListChanged;
                        InputQueueWeight.CollectionChanged += EntryListChanged;
                        InputRateLimiting.CollectionChanged += EntryListChanged;

                        queueSchedItem0.CollectionChanged += EntryListChanged;
                        queueSchedItem1.CollectionChanged += EntryListChanged;


                        portQos.SelectedQueueSched = selectedQueueSched;
                        portQos.IsQueueWeightEnabled = isQueueWeightEnabled;
                        portQos.IsRateLimitingEnabled = isRateLimitingEnabled;
                        portQos.IsRateEnableOn = isRateEnableOn;
                        portQos.IsCbsBwEnabled = isCbsBwEnabled;
                        portQos.InputCbsBw = InputCbsBw;
                        portQos.InputQueueWeight = InputQueueWeight;
                        portQos.InputRateLimiting = InputRateLimiting;
                        portQos.QueueSchedItem0 = queueSchedItem0;
                        portQos.QueueSchedItem1 = queueSchedItem1;

                        // Scalar values are read last. A failure here leaves the collections above
                        // already assigned, and the constructor discards them by rebuilding the
                        // model.
                        portQos.PriDecPriority = (uint)jsonobj["PriDecPriority"];
                        portQos.DisplayedSchedItem0 = jsonobj["DisplayedSchedItem0"].ToString();
                        portQos.DisplayedSchedItem1 = jsonobj["DisplayedSchedItem1"].ToString();

                        portQos.PriRmkInnerTag = jsonobj["PriRmkInnerTag"].ToString();
                        portQos.PriRmkOuterTag = jsonobj["PriRmkOuterTag"].ToString();
                        portQos.PriRmkDscp = jsonobj["PriRmkDscp"].ToString();
                        portQos.PriRmkBoundaryPort = jsonobj["PriRmkBoundaryPort"].ToString();
                        portQos.SelectedQueueSchedComb = jsonobj["SelectedQueueSchedComb"].ToString();
                    }
                    catch (Exception ex)
                    {
                        err = ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    err = ToolError.TOOL_ERR_CONFIG_LOAD;
                }               
            }
            else
            {
                err = ToolError.TOOL_ERR_CONFIG_LOAD;
            }

            return err;
        }

        /// <summary>
        /// Default state used when the JSON load fails: queue 0 uses strict priority and queues 1
        /// to 7 use WRR, with no remarking and every rate limit on at the maximum.
        /// </summary>
        private void loadBuiltInConfig(PortQos portQos)
        {
            portQos.PriDecPriority = 0;

            portQos.PriRmkInnerTag = "Disabled";
            portQos.PriRmkOuterTag = "Disabled";
            portQos.PriRmkDscp = "Disabled";
            portQos.PriRmkBoundaryPort = "Disabled";

            // Matches the text inputQueueSchedComb writes for code 0.
            portQos.SelectedQueueSchedComb = "Strict Priority + WRR";

            portQos.DisplayedSchedItem0 = "Strict Priority";
            portQos.DisplayedSchedItem1 = "WRR";

            portQos.PriRmkBoundaryPortList = new ObservableCollection<TableQosVM>();
            portQos.PriRmkBoundaryPortList.CollectionChanged += EntryListChanged;
            // The boundary table starts with a single Remark to PCP row.
            portQos.PriRmkBoundaryPortList.Add(new TableQosVM("Remark to PCP"));

            // The flag collections below match this mix. Queue 0 has its weight field disabled, as
            // inputQueueSched does for SP, and queues 1 to 7 have it enabled, as for WRR.
            portQos.SelectedQueueSched = new ObservableCollection<string>(
             new[] { "Strict Priority", "WRR", "WRR", "WRR", "WRR", "WRR", "WRR", "WRR" }
             );
            portQos.SelectedQueueSched.CollectionChanged += EntryListChanged;

            portQos.IsQueueWeightEnabled = new ObservableCollection<bool>(
               new[] { false, true, true, true, true, true, true, true }
               );
            portQos.IsQueueWeightEnabled.CollectionChanged += EntryListChanged;
            portQos.IsRateLimitingEnabled = new ObservableCollection<bool>(
             new[] { true, true, true, true, true, true, true, true }
             );
            portQos.IsRateLimitingEnabled.CollectionChanged += EntryListChanged;
            portQos.IsRateEnableOn = new ObservableCollection<bool>(
               new[] { true, true, true, true, true, true, true, true }
               );
            portQos.IsRateEnableOn.CollectionChanged += EntryListChanged;
            portQos.QueueSchedItem0 = new ObservableCollection<string>(
             new[] { "SP_0", "SP_1", "SP_2", "SP_3", "SP_4", "SP_5", "SP_6", "SP_7" }
             );
            portQos.QueueSchedItem0.CollectionChanged += EntryListChanged;
            portQos.IsCbsBwEnabled = new ObservableCollection<bool>(
             new[] { false, false, false, false, false, false, false, false }
             );
            portQos.IsCbsBwEnabled.CollectionChanged += EntryListChanged;
            portQos.QueueSchedItem1 = new ObservableCollection<string>(
             new[] { "WRR_0", "WRR_1", "WRR_2", "WRR_3", "WRR_4", "WRR_5", "WRR_6", "WRR_7" }
             );
            portQos.QueueSchedItem1.CollectionChanged += EntryListChanged;
            portQos.InputCbsBw = new ObservableCollection<ulong>(
              new[] { 0ul, 0ul, 0ul, 0ul, 0ul, 0ul, 0ul, 0ul }
              );
            // Weights per queue. Queue 0's 0 is never sent, because queueSet writes weights only
            // for WRR and WFQ.
            portQos.InputQueueWeight = new ObservableCollection<uint>(
             new[] { 0u, 2u, 4u, 8u, 1u, 2u, 4u, 8u }
             );
            // 1048568 is the top of the accepted range, which the SDK receives as 131071.
            portQos.InputRateLimiting = new ObservableCollection<uint>(
             new[] { 1048568u, 1048568u, 1048568u, 1048568u, 1048568u, 1048568u, 1048568u, 1048568u }
             );

            portQos.InputQueueWeight.CollectionChanged += EntryListChanged;
            portQos.InputRateLimiting.CollectionChanged += EntryListChanged;
            portQos.InputCbsBw.CollectionChanged += EntryListChanged;
        }

        /// <summary>
        /// Switches the scheduler combination and resets the panel to match. When the converted
        /// code equals the current QueueSchedComb nothing happens, so repeated calls with the same
        /// code leave queue choices alone.
        /// </summary>
        public void inputQueueSchedComb(object paramObject)
        {
            uint queueSchedComb = Convert.ToUInt32(paramObject);

            if (QueueSchedComb != queueSchedComb)
            {

                QueueSchedComb = queueSchedComb;

                // Codes outside 0 to 2 are stored in QueueSchedComb but change no text or queue.
                switch (QueueSchedComb)
                {
                    case 0:
                        SelectedQueueSchedComb = "Strict Priority + WRR";
                        DisplayedSchedItem0 = "Strict Priority";
                        DisplayedSchedItem1 = "WRR";
                        break;
                    case 1:
                        SelectedQueueSchedComb = "Strict Priority + WFQ";
                        DisplayedSchedItem0 = "Strict Priority";
                        DisplayedSchedItem1 = "WFQ";
                        break;
                    case 2:
                        SelectedQueueSchedComb = "Strict Priority + CBS";
                        DisplayedSchedItem0 = "Strict Priority";
                        DisplayedSchedItem1 = "CBS";
                        break;
                    default:
                        break;
                }

                // Every queue drops back to Strict Priority and both token lists are rebuilt. For
                // example, code 1 gives SP_4 and WFQ_4 for queue 4, and inputQueueSched then sets
                // queue 4's flags for SP.
                for (int ind = 0; ind < 8; ind++)
                {
                    switch (QueueSchedComb)
                    {
                        case 0:
                            SelectedQueueSched[ind] = "Strict Priority";
                            QueueSchedItem0[ind] = "SP_" + ind;
                            QueueSchedItem1[ind] = "WRR_" + ind;
                            inputQueueSched("SP_" + ind);
                            break;
                        case 1:
                            SelectedQueueSched[ind] = "Strict Priority";
                            QueueSchedItem0[ind] = "SP_" + ind;
                            QueueSchedItem1[ind] = "WFQ_" + ind;
                            inputQueueSched("SP_" + ind);
                            break;
                        case 2:
                            SelectedQueueSched[ind] = "Strict Priority";
                            QueueSchedItem0[ind] = "SP_" + ind;
                            QueueSchedItem1[ind] = "CBS_" + ind;
                            inputQueueSched("SP_" + ind);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies one token of the form NAME_index to a queue. The name picks the scheduler text
        /// and the three field enable flags, and the index selects the queue.
        /// </summary>
        public void inputQueueSched(object paramObject)
        {
            int index;
            string scheduler;
            // Splitting WRR_3 on the underscore gives WRR and 3. A token without an underscore
            // makes itemString[1] throw, and an unknown name falls to default and changes nothing.
            string[] itemString = paramObject.ToString().Split('_');
            scheduler = itemString[0];
            index = Convert.ToInt32(itemString[1]);
            switch (scheduler)
            {
                // The flag pattern per scheduler mirrors what queueSet sends: SP uses the rate
                // only, WRR uses weight and rate, WFQ uses the weight only, and CBS uses the idle
                // slope only.
                case "SP":
                    SelectedQueueSched[index] = "Strict Priority";
                    IsQueueWeightEnabled[index] = false;
                    IsRateLimitingEnabled[index] = true;
                    IsCbsBwEnabled[index] = false;
                    break;
                case "WRR":
                    SelectedQueueSched[index] = "WRR";
                    IsQueueWeightEnabled[index] = true;
                    IsRateLimitingEnabled[index] = true;
                    IsCbsBwEnabled[index] = false;
                    break;
                case "WFQ":
                    SelectedQueueSched[index] = "WFQ";
                    IsQueueWeightEnabled[index] = true;
                    IsRateLimitingEnabled[index] = false;
                    IsCbsBwEnabled[index] = false;
                    break;
                case "CBS":
                    SelectedQueueSched[index] = "CBS";
                    IsQueueWeightEnabled[index] = false;
                    IsRateLimitingEnabled[index] = false;
                    IsCbsBwEnabled[index] = true;
                    break;
                default:
                    break;
            }
        }
    }
}
