/*
 * Keeps one port's time-sync settings in a PortPtp model, loaded from the "PortPTP" section of the
 * JSON configuration or set to defaults when that fails. The Input commands take text from the
 * view, convert it and write it through properties that store it on the model and raise change
 * notifications. TestSet sends every value to the native driver through one call per setting, in a
 * fixed order. Results are gathered in BinaryExecLogs and copied to ExecutingResult, and enableSet
 * has to run first because only it starts a new log. SaveConfig writes the same model fields back
 * to the configuration section that loadJsonConfig reads. Changing the enable flag also updates
 * the shared per-switch PerPortPtp tables, indexed by this port's number.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;
using System;
using System.Windows.Input;
using System.Runtime.InteropServices;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for one port's time-sync settings: three enable flags kept as the strings
    /// "Enable" or another value, and three signed 8-bit log interval values, each sent by its own
    /// driver call.
    /// </summary>
    public class PortPtpVM: ViewModelBase
    {
        /// <summary>
        /// The six command fields start as null and are filled the first time the matching Input
        /// property is read, so the view binds to the same object each time.
        /// </summary>
        private RelayCommandParam _inputPortPtpEnable;
        private RelayCommandParam _inputComputeDelay;
        private RelayCommandParam _inputComputeRatio;
        private RelayCommandParam _inputIniLogSyncInt;
        private RelayCommandParam _inputIniLogPdelReqInt;
        private RelayCommandParam _inputOperLogPdelReqInt;

        // for data retain
        public PortPtp portPtp { get; set; }

        /// <summary>
        /// Builds the model for portNum, then tries the configuration; any loading error is handled
        /// by the defaults block below, and nothing is thrown to the caller.
        /// </summary>
        public PortPtpVM(PortIndex portNum, SwitchIndex switchNum)
        {
            System.IO.StringWriter loadMsgBuffer = new System.IO.StringWriter();

            // load data from last data
            portPtp = new PortPtp();
            // PortNum is set here and never changed, and it is the port argument of every driver
            // call and the config key used by SaveConfig.
            portPtp.PortNum = portNum;

            // On load failure, fields set before the failing key keep their loaded values; only
            // the fields below are reset to the defaults.
            if (loadJsonConfig((int)portNum, portPtp) != ToolError.TOOL_ERR_OK)
            {
                // load data from default value
                portPtp.PortPtpEnable = "Enable";
                portPtp.ComputeDelayEnable = "Enable";
                portPtp.ComputeRatioEnable = "Enable";
                // The interval settings are log2 values in seconds, so -5 means 2^-5 s, about 31
                // ms.
                portPtp.IniLogSyncInt = -5;
                // 0 means 2^0 s, one second between Pdelay requests.
                portPtp.IniLogPdelReqInt = 0;
                // The operational Pdelay interval gets the same default as the initial one, 2^0 s,
                // so both start equal when the configuration cannot be read.
                portPtp.OperLogPdelReqInt = 0;
            }
        }

        // for input parameter
        public ICommand InputPortPtpEnable
        {
            get
            {
                if (this._inputPortPtpEnable == null)
                {
                    // The command is created once and cached, unlike TestSet, which creates a new
                    // one on each read.
                    this._inputPortPtpEnable = new RelayCommandParam(param => this.inputPortPtpEnable(param));
                }
                return this._inputPortPtpEnable;
            }
        }

        /// <summary>
        /// Stores the parameter's text as the enable flag and copies it as a bool into the
        /// per-switch table. A null paramObject makes ToString throw here, before any table is
        /// changed.
        /// </summary>
        public void inputPortPtpEnable(object paramObject)
        {
            // Any value other than "Enable" counts as disabled, both here and when the setting is
            // sent to the driver.
            PortPtpEnable = paramObject.ToString();

            // The comparison is exact and case-sensitive, so "enable" or "Enabled" falls into the
            // else branch and writes false.
            if (PortPtpEnable == "Enable")
            {
                // Only the table for the selected switch is updated; a SelectedSwitchUnit with no
                // matching case leaves every table unchanged. PortNum must be a valid index into
                // that table.
                switch (SelectedSwitchUnit)
                {
                    // SelectedSwitchUnit is compared against each SwitchIndex cast to byte; for
                    // example, with S1 selected and PortNum 3, the step below sets
                    // PerPortPtp_S1[3] to true.
                    case (byte)SwitchIndex.S0:
                        PerPortPtp[(int)portPtp.PortNum] = true;
                        break;
                    case (byte)SwitchIndex.S1:
                        PerPortPtp_S1[(int)portPtp.PortNum] = true;
                        break;
                    case (byte)SwitchIndex.S2:
                        PerPortPtp_S2[(int)portPtp.PortNum] = true;
                        break;
                    case (byte)SwitchIndex.S3:
                        PerPortPtp_S3[(int)portPtp.PortNum] = true;
                        break;
                }
            }
            else
            {
                // Mirrors the branch above with false, so the table entry always ends up matching
                // the new flag for the selected switch.
                switch (SelectedSwitchUnit)
                {
                    case (byte)SwitchIndex.S0:
                        PerPortPtp[(int)portPtp.PortNum] = false;
                        break;
                    case (byte)SwitchIndex.S1:
                        PerPortPtp_S1[(int)portPtp.PortNum] = false;
                        break;
                    case (byte)SwitchIndex.S2:
                        PerPortPtp_S2[(int)portPtp.PortNum] = false;
                        break;
                    case (byte)SwitchIndex.S3:
                        PerPortPtp_S3[(int)portPtp.PortNum] = false;
                        break;
                }
            }
        }


        public ICommand InputComputeDelay
        {
            get
            {
                if (this._inputComputeDelay == null)
                {
                    this._inputComputeDelay = new RelayCommandParam(param => this.inputComputeDelay(param));
                }
                return this._inputComputeDelay;
            }
        }

        /// <summary>
        /// Stores the raw text without checking it; computeDelaySet later sends 1 for "Enable" and
        /// 0 for any other text.
        /// </summary>
        public void inputComputeDelay(object paramObject)
        {
            ComputeDelayEnable = paramObject.ToString();
        }

        public ICommand InputComputeRatio
        {
            get
            {
                if (this._inputComputeRatio == null)
                {
                    this._inputComputeRatio = new RelayCommandParam(param => this.inputComputeRatio(param));
                }
                return this._inputComputeRatio;
            }
        }

        /// <summary>
        /// Same handling as inputComputeDelay, used for the ratio flag that computeRatioSet sends.
        /// </summary>
        public void inputComputeRatio(object paramObject)
        {
            ComputeRatioEnable = paramObject.ToString();
        }

        public ICommand InputIniLogSyncInt
        {
            get
            {
                if (this._inputIniLogSyncInt == null)
                {
                    this._inputIniLogSyncInt = new RelayCommandParam(param => this.inputIniLogSyncInt(param));
                }
                return this._inputIniLogSyncInt;
            }
        }

        public void inputIniLogSyncInt(object paramObject)
        {
            // Convert.ToSByte throws for values outside -128 to 127 or for text that is not a
            // number; nothing here catches it.
            IniLogSyncInt = Convert.ToSByte(paramObject);
        }

        public ICommand InputIniLogPdelReqInt
        {
            get
            {
                if (this._inputIniLogPdelReqInt == null)
                {
                    this._inputIniLogPdelReqInt = new RelayCommandParam(param => this.inputIniLogPdelReqInt(param));
                }
                return this._inputIniLogPdelReqInt;
            }
        }

        /// <summary>
        /// Same conversion as inputIniLogSyncInt; for example, "-3" gives -3 and "200" throws
        /// OverflowException.
        /// </summary>
        public void inputIniLogPdelReqInt(object paramObject)
        {
            IniLogPdelReqInt = Convert.ToSByte(paramObject);
        }

        public ICommand InputOperLogPdelReqInt
        {
            get
            {
                if (this._inputOperLogPdelReqInt == null)
                {
                    this._inputOperLogPdelReqInt = new RelayCommandParam(param => this.inputOperLogPdelReqInt(param));
                }
                return this._inputOperLogPdelReqInt;
            }
        }

        /// <summary>
        /// Same conversion again; the value reaches the driver only when operLogPdelReqIntSet runs.
        /// </summary>
        public void inputOperLogPdelReqInt(object paramObject)
        {
            OperLogPdelReqInt = Convert.ToSByte(paramObject);
        }

        /// <summary>
        /// Unlike the Input commands, this builds a new RelayCommand on every read, gated by the
        /// base class's CanExecute.
        /// </summary>
        public ICommand TestSet
        {
            get
            {
                return new RelayCommand(testSet, CanExecute);
            }
        }

        /************************/
        /* Packages and DLLs    */
        /************************/

        // parameter set
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_portenable_set(uint port, /* uint8 */ Byte enable);

        /// <summary>
        /// Each enable setter takes the port and a single byte, 1 for enabled and 0 for disabled,
        /// as built in the set methods below.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_caldelayen_set(uint port, /* uint8 */ Byte enable);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_calratioen_set(uint port, /* uint8 */ Byte enable);

        /// <summary>
        /// The domain argument is passed as 0, 1 and 2 in turn by iniLogSyncIntSet, with the same
        /// interval each time.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_initLogSyncIntval_set(uint port, uint domain, /* sint8 */ SByte initLogSyncIntval);

        /// <summary>
        /// Both Pdelay interval setters take the signed byte unchanged, so a stored -2 is sent as
        /// -2.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_initlogpdelayintval_set(uint port, /* sint8 */ SByte data);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_operlogpdelayintval_set(uint port, /* sint8 */ SByte data);

        /*******************/
        /* Command Methods */
        /*******************/
        public void testSet()
        {
            // Each step sends one setting and appends its result to the same log; a failed step
            // does not stop the later ones.
            enableSet();

            computeDelaySet();

            computeRatioSet();

            iniLogSyncIntSet();

            iniLogPdelReqIntSet();

            // As the last step, this leaves ExecutingResult holding the combined log of all six
            // steps.
            operLogPdelReqIntSet();
        }

        /// <summary>
        /// Starts the sequence; besides sending the enable flag, it resets the log and the result
        /// text used by the steps after it.
        /// </summary>
        public void enableSet()
        {
            ExecutingResult = "";

            // Only enableSet starts a new log, so the later steps add to it; calling another step
            // alone appends to whatever log is already there.
            BinaryExecLogs = new System.IO.StringWriter();

            // The label is written before the call, so the log shows which setting a following
            // error name or exception belongs to.
            ExecLogsWriter("Enable: ");

            try
            {
                int ret;

                Byte enableSetting;

                // Any text other than "Enable", including null, gives 0; null == "Enable" is
                // false, so nothing throws here.
                enableSetting = (Byte)((PortPtpEnable == "Enable") ? 1 : 0);

                ret = ptp_portenable_set((uint)portPtp.PortNum, enableSetting);

                // The driver returns zero or a negative code; the sign is flipped so the code
                // matches the SdkError values.
                ret = ret * -1;

                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    // Enum.GetName returns null when the flipped code has no SdkError member, and
                    // that null is what gets written.
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                ExecLogsNewLine();
            }
            catch (Exception exception)
            {
                // Exceptions from the native call, such as DllNotFoundException or
                // EntryPointNotFoundException when the library or export cannot be found, are
                // written to the log instead of being thrown.
                ExecLogsWriter(exception.ToString());
                ExecLogsNewLine();
            }

            // Clearing ExecutingResult at the start and setting it here means the view sees an
            // empty result during the call and the full log afterwards.
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Does not replace BinaryExecLogs, so its line is appended after the enable result written
        /// by enableSet.
        /// </summary>
        public void computeDelaySet()
        {
            // The result is cleared and then set again from the whole log, so earlier steps' lines
            // stay visible.
            ExecutingResult = "";

            ExecLogsWriter("Compute Delay: ");

            try
            {
                int ret;

                Byte enableSetting;

                enableSetting = (Byte)((ComputeDelayEnable == "Enable") ? 1 : 0);

                ret = ptp_caldelayen_set((uint)portPtp.PortNum, enableSetting);

                ret = ret * -1;

                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                ExecLogsNewLine();
            }
            catch (Exception exception)
            {
                ExecLogsWriter(exception.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = BinaryExecLogs.ToString();
        }

        public void computeRatioSet()
        {
            ExecutingResult = "";

            ExecLogsWriter("Compute Ratio: ");

            try
            {
                int ret;

                Byte enableSetting;

                enableSetting = (Byte)((ComputeRatioEnable == "Enable") ? 1 : 0);

                // Sent only for this port; the value is 1 or 0 from the comparison above.
                ret = ptp_calratioen_set((uint)portPtp.PortNum, enableSetting);

                ret = ret * -1;

                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                ExecLogsNewLine();
            }
            catch (Exception exception)
            {
                ExecLogsWriter(exception.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Sends the initial sync interval for three domains, one call each, and writes a result
        /// line for each call.
        /// </summary>
        public void iniLogSyncIntSet()
        {
            ExecutingResult = "";

            ExecLogsWriter("Initial Log Sync Interval: ");

            try
            {
                int ret;

                // The same interval is sent for domains 0, 1 and 2, and each result gets its own
                // log line.
                ret = ptp_initLogSyncIntval_set((uint)portPtp.PortNum, 0, IniLogSyncInt);

                ret = ret * -1;

                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                ExecLogsNewLine();

                // If the domain 0 call throws, control goes straight to the catch, and domains 1
                // and 2 are not sent.
                ret = ptp_initLogSyncIntval_set((uint)portPtp.PortNum, 1, IniLogSyncInt);

                ret = ret * -1;

                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                ExecLogsNewLine();

                ret = ptp_initLogSyncIntval_set((uint)portPtp.PortNum, 2, IniLogSyncInt);

                ret = ret * -1;

                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                ExecLogsNewLine();
            }
            catch (Exception exception)
            {
                ExecLogsWriter(exception.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = BinaryExecLogs.ToString();
        }

        public void iniLogPdelReqIntSet()
        {
            ExecutingResult = "";

            ExecLogsWriter("Initial Log Pdelay Req Interval: ");

            try
            {
                int ret;

                // The value is passed as a signed byte with no range check beyond its type, which
                // the input conversion already enforced.
                ret = ptp_initlogpdelayintval_set((uint)portPtp.PortNum, IniLogPdelReqInt);

                ret = ret * -1;

                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                ExecLogsNewLine();
            }
            catch (Exception exception)
            {
                ExecLogsWriter(exception.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = BinaryExecLogs.ToString();
        }

        public void operLogPdelReqIntSet()
        {
            ExecutingResult = "";

            ExecLogsWriter("Oper Log Pdelay Req Interval: ");

            try
            {
                int ret;

                // Same pattern as iniLogPdelReqIntSet, but with the operational interval.
                ret = ptp_operlogpdelayintval_set((uint)portPtp.PortNum, OperLogPdelReqInt);

                ret = ret * -1;

                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                ExecLogsNewLine();
            }
            catch (Exception exception)
            {
                ExecLogsWriter(exception.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = BinaryExecLogs.ToString();
        }

        /*******************/
        /* Config Handling */
        /*******************/

        private ToolError loadJsonConfig(int port, PortPtp portPtp)
        {
            // Stays TOOL_ERR_OK only when all six keys are read; every failure path returns early
            // with TOOL_ERR_CONFIG_LOAD.
            ToolError ret = ToolError.TOOL_ERR_OK;

            // load config
            ConfigHandler configHandler = new ConfigHandler();

            // This empty object is replaced by GetPortConfig, or left unread when ConfigObj is
            // null.
            Newtonsoft.Json.Linq.JObject jsonObj = new Newtonsoft.Json.Linq.JObject();

            // With no configuration object loaded, the model is left as it is and the constructor
            // applies the defaults.
            if (ToolConfig.ConfigObj != null)
            {
                jsonObj = configHandler.GetPortConfig(port, "PortPTP");

                if (jsonObj != null)
                {
                    try
                    {
                        // A missing key throws NullReferenceException, which becomes
                        // TOOL_ERR_CONFIG_LOAD; fields already loaded keep their values.
                        portPtp.PortPtpEnable = jsonObj["PortPtpEnable"].ToString();
                        portPtp.ComputeDelayEnable = jsonObj["ComputeDelayEnable"].ToString();
                        portPtp.ComputeRatioEnable = jsonObj["ComputeRatioEnable"].ToString();
                        // Convert.ToSByte on a JToken goes through IConvertible and throws for
                        // values outside -128 to 127.
                        portPtp.IniLogSyncInt = Convert.ToSByte(jsonObj["IniLogSyncInt"]);
                        // The keys are read in order, so a bad IniLogPdelReqInt leaves the three
                        // flags and IniLogSyncInt loaded but stops before OperLogPdelReqInt.
                        portPtp.IniLogPdelReqInt = Convert.ToSByte(jsonObj["IniLogPdelReqInt"]);
                        portPtp.OperLogPdelReqInt = Convert.ToSByte(jsonObj["OperLogPdelReqInt"]);
                    }
                    catch (Exception e)
                    {
                        return ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    return ToolError.TOOL_ERR_CONFIG_LOAD;
                }
            }
            else
            {
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }

            return ret;
        }

        /// <summary>
        /// Writes the current six values into this port's "PortPTP" section and returns
        /// SetPortConfig's result, or TOOL_ERR_CONFIG_SAVE when the section is missing or writing
        /// throws.
        /// </summary>
        public ToolError SaveConfig()
        {
            ToolError ret;

            ConfigHandler configHandler = new ConfigHandler();

            // Saving needs an existing "PortPTP" section for this port; without one
            // TOOL_ERR_CONFIG_SAVE is returned.
            Newtonsoft.Json.Linq.JObject jsonObj = configHandler.GetPortConfig((int)portPtp.PortNum, "PortPTP");

            if (jsonObj != null)
            {
                try
                {
                    // The flags are stored as whatever text was last input, so a value such as
                    // "Disable" is saved and loaded back unchanged.
                    jsonObj["PortPtpEnable"] = PortPtpEnable;
                    jsonObj["ComputeDelayEnable"] = ComputeDelayEnable;
                    jsonObj["ComputeRatioEnable"] = ComputeRatioEnable;
                    // The SByte values become JSON integers, which loadJsonConfig reads back with
                    // Convert.ToSByte.
                    jsonObj["IniLogSyncInt"] = IniLogSyncInt;
                    jsonObj["IniLogPdelReqInt"] = IniLogPdelReqInt;
                    jsonObj["OperLogPdelReqInt"] = OperLogPdelReqInt;
                    // The whole section object is passed back, so any other keys it already held
                    // are kept along with the six updated ones.
                    ret = configHandler.SetPortConfig((int)portPtp.PortNum, "PortPTP", jsonObj);
                }
                catch (Exception e)
                {
                    ret = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                ret = ToolError.TOOL_ERR_CONFIG_SAVE;
            }

            return ret;
        }

        // PortPtpEnable
        public String PortPtpEnable
        {
            get
            {
                return portPtp.PortPtpEnable;
            }
            set
            {
                // Each setter writes straight into portPtp, so the driver calls and SaveConfig
                // read the same value; the notification name must match the property name for
                // bindings to refresh.
                portPtp.PortPtpEnable = value;
                RaisePropertyChanged("PortPtpEnable");
            }
        }

        // ComputeDelayEnable
        public String ComputeDelayEnable
        {
            get
            {
                return portPtp.ComputeDelayEnable;
            }
            set
            {
                portPtp.ComputeDelayEnable = value;
                RaisePropertyChanged("ComputeDelayEnable");
            }
        }

        // ComputeRatioEnable
        public String ComputeRatioEnable
        {
            get
            {
                return portPtp.ComputeRatioEnable;
            }
            set
            {
                portPtp.ComputeRatioEnable = value;
                RaisePropertyChanged("ComputeRatioEnable");
            }
        }

        // IniLogSyncInt
        public SByte IniLogSyncInt
        {
            get
            {
                return portPtp.IniLogSyncInt;
            }
            set
            {
                // The SByte type limits the value to -128 to 127; the conversion and its overflow
                // check happen in the input methods and in loadJsonConfig.
                portPtp.IniLogSyncInt = value;
                RaisePropertyChanged("IniLogSyncInt");
            }
        }

        // IniLogPdelReqInt
        public SByte IniLogPdelReqInt
        {
            get
            {
                return portPtp.IniLogPdelReqInt;
            }
            set
            {
                portPtp.IniLogPdelReqInt = value;
                RaisePropertyChanged("IniLogPdelReqInt");
            }
        }

        // OperLogPdelReqInt
        public SByte OperLogPdelReqInt
        {
            get
            {
                return portPtp.OperLogPdelReqInt;
            }
            set
            {
                portPtp.OperLogPdelReqInt = value;
                RaisePropertyChanged("OperLogPdelReqInt");
            }
        }

        // ExecutingResult
        public String ExecutingResult
        {
            get
            {
                return portPtp.ExecutingResult;
            }
            set
            {
                // The result text is stored on the model with the settings, and the change
                // notification lets the view show each log update as a step finishes.
                portPtp.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }
    }
}
