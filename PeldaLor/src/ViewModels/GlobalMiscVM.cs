/*
 * A WPF view model for one switch's global settings: PHY test mode, LDO enable, chip revision and
 * a six-octet switch MAC address. Every bound property reads and writes the shared globalMisc
 * model, which the constructor fills from the "GlobalMisc" config section or resets to fixed
 * defaults. After loading, the constructor and the BinaryChipVer setter both write "VE" or "VC"
 * into the static ToolConfig field of the selected switch unit. The test mode commands call the
 * 904X SDK through P/Invoke, log to RuntimeExecLogs and copy that log to ExecutingResult.
 * SetSwitchReg packs the MAC into two register structs, and SaveConfig writes the values back.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for the 904x global panel: PHY test mode, LDO enable, chip revision, and switch
    /// MAC address.
    /// </summary>
    public class GlobalMiscVM : ViewModelBase
    {
        #region Dll
        /* Develped by SDK */
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int phy_testmode_set(Byte phyid, Byte testmode);
        /// <summary>
        /// Success is signalled by a return value of 0, and the current mode arrives through the
        /// out parameter.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int phy_testmode_get(Byte phyid, out Byte testmode);
        #endregion /* Dll */


        #region Property

        /// <summary>
        /// This backing field lets the InputTestMode getter build its command only once.
        /// </summary>
        private RelayCommandParam _inputTestMode;

        /* ObroDex mode info */
        public GlobalMisc globalMisc { get; set; }

        #endregion /* Property */

        #region Variable
        /*                                                         *\
            * ---------------------------------------------------- *
            * |              Variable Declaration                | *
            * ---------------------------------------------------- *
        \*                                                         */

        #endregion /* Variable */

        #region Constructor
        /*                                                         *\
            * ---------------------------------------------------- *
            * |                 CONSTRUCTOR                      | *
            * ---------------------------------------------------- *
        \*                                                         */

        public GlobalMiscVM() : base()
        {
            /* Initialize ObroDex model information */
            StringWriter tempExecLogs = new StringWriter();
            // Loaded in place; on failure it is replaced with defaults: LDO on, BinaryChipVer
            // true, MAC 00:E0:4C:00:00:00, PHY 0, test mode 0.
            globalMisc = new GlobalMisc();
            if ((ToolError)loadJsonConfig(globalMisc) != ToolError.TOOL_ERR_OK)
            {
                // The message goes to the base log writer, but ExecutingResult is read from
                // tempExecLogs, which nothing writes to, so the result text set here is empty.
                ExecLogsWriter("Failed to load default setting");
                ExecutingResult = tempExecLogs.ToString();
                // A new instance is used so that any fields loadJsonConfig assigned before it
                // threw do not mix with the defaults.
                globalMisc = new GlobalMisc();
                globalMisc.IsLdoEnable = true;
                globalMisc.BinaryChipVer = true;
                // The six octets use the two-hex-digit form that isMacFormatCorrect accepts, so
                // SetSwitchReg works on the defaults.
                globalMisc.SwitchMac = new ObservableCollection<string>() { "00", "E0", "4C", "00", "00", "00" };
                globalMisc.PhyId = "0";
                globalMisc.TestMode = "0";
            }


            // The loaded BinaryChipVer picks the revision string for the selected switch unit:
            // true gives "VE", false gives "VC". Units outside 0–3 are left unchanged. The
            // BinaryChipVer setter applies the same mapping.
            if (globalMisc.BinaryChipVer)
            {
                // The selected unit decides which of the four ToolConfig fields is written. For
                // example, unit 2 with BinaryChipVer true sets ObrodexBinVer_S2 to "VE".
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.ObrodexBinVer = "VE";
                        break;
                    case 1:
                        ToolConfig.ObrodexBinVer_S1 = "VE";
                        break;
                    case 2:
                        ToolConfig.ObrodexBinVer_S2 = "VE";
                        break;
                    case 3:
                        ToolConfig.ObrodexBinVer_S3 = "VE";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.ObrodexBinVer = "VC";
                        break;
                    case 1:
                        ToolConfig.ObrodexBinVer_S1 = "VC";
                        break;
                    case 2:
                        ToolConfig.ObrodexBinVer_S2 = "VC";
                        break;
                    case 3:
                        ToolConfig.ObrodexBinVer_S3 = "VC";
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The text is stored as typed and is only parsed to a byte when a test mode command runs,
        /// so invalid input is reported there and not here.
        /// </summary>
        public string PhyId
        {
            get { return globalMisc.PhyId; }
            set
            {
                globalMisc.PhyId = value;
                RaisePropertyChanged("PhyId");
            }
        }

        /// <summary>
        /// Besides the binding, this is also set by testModeGet after a successful read and by
        /// inputTestMode.
        /// </summary>
        public string TestMode
        {
            get { return globalMisc.TestMode; }
            set
            {
                globalMisc.TestMode = value;
                RaisePropertyChanged("TestMode");
            }
        }

        /// <summary>
        /// The value is only stored here. IsLdoEnableIdx and SaveConfig are what read it.
        /// </summary>
        public bool IsLdoEnable
        {
            get { return globalMisc.IsLdoEnable; }
            set
            {
                globalMisc.IsLdoEnable = value;
                RaisePropertyChanged("IsLdoEnable");
            }
        }

        /// <summary>
        /// Setting this also updates the selected unit's revision string in ToolConfig right away,
        /// so the choice takes effect before any save.
        /// </summary>
        public bool BinaryChipVer
        {
            get { return globalMisc.BinaryChipVer; }
            set
            {
                // The model is updated first because the check below reads
                // globalMisc.BinaryChipVer, not the incoming value.
                globalMisc.BinaryChipVer = value;
                if (!globalMisc.BinaryChipVer)
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.ObrodexBinVer = "VC";
                            break;
                        case 1:
                            ToolConfig.ObrodexBinVer_S1 = "VC";
                            break;
                        case 2:
                            ToolConfig.ObrodexBinVer_S2 = "VC";
                            break;
                        case 3:
                            ToolConfig.ObrodexBinVer_S3 = "VC";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.ObrodexBinVer = "VE";
                            break;
                        case 1:
                            ToolConfig.ObrodexBinVer_S1 = "VE";
                            break;
                        case 2:
                            ToolConfig.ObrodexBinVer_S2 = "VE";
                            break;
                        case 3:
                            ToolConfig.ObrodexBinVer_S3 = "VE";
                            break;
                        default:
                            break;
                    }
                }

                // The change is announced only after ToolConfig already holds the matching
                // revision string.
                RaisePropertyChanged("BinaryChipVer");
            }
        }
        /// <summary>
        /// Each test mode command replaces this with the full log text of its own run.
        /// </summary>
        public string ExecutingResult
        {
            get { return globalMisc.ExecutingResult; }
            set
            {
                globalMisc.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }
        /// <summary>
        /// Only replacing the whole collection raises SwitchMac here. Edits to single octets rely
        /// on the collection's own change events.
        /// </summary>
        public ObservableCollection<string> SwitchMac
        {
            get { return globalMisc.SwitchMac; }
            set
            {
                globalMisc.SwitchMac = value;
                RaisePropertyChanged("SwitchMac");
            }
        }

        /// <summary>
        /// Built on first access with a parameter lambda, so the view's command argument reaches
        /// inputTestMode.
        /// </summary>
        public ICommand InputTestMode
        {
            get
            {
                if (_inputTestMode == null)
                {
                    _inputTestMode = new RelayCommandParam(param => this.inputTestMode(param));
                }
                return _inputTestMode;
            }
        }
        /// <summary>
        /// A new command is built on every get, and the base class's CanExecute decides whether it
        /// can run.
        /// </summary>
        public ICommand TestModeSet
        {
            get
            {
                return new RelayCommand(testModeSet, CanExecute);
            }
        }

        public ICommand TestModeGet
        {
            get
            {
                return new RelayCommand(testModeGet, CanExecute);
            }
        }


        #endregion /* Constructor */
        #region Method
        /*                                                         *\
            * ---------------------------------------------------- *
            * |               Method  Declaration                | *
            * ---------------------------------------------------- *
        \*                                                         */

        public int SetSwitchReg(ref struct_final_reg mac03reg, ref struct_final_reg mac45reg)
        {
            // The six octets are joined with ':' only to validate them. Each octet must be exactly
            // two hex digits, for example {"00","E0","4C","12","34","56"} gives
            // "00:E0:4C:12:34:56".
            string macAddr = string.Join(":", SwitchMac);
            // Returns -1 and leaves both register structs unchanged if any octet is malformed or
            // the count is not six.
            if (isMacFormatCorrect(macAddr) != true)
            {
                // Callers must treat -1 as "no registers produced", because both structs keep
                // whatever values they had before.
                return -1;
            }
            else
            {

                // Both structs are filled completely, with address, default value, configured
                // value and flags, so the caller gets a ready entry for each register.
                mac03reg.regAddr = 0x00610204;
                mac03reg.regDefVal = 0x00000000;
                // The first four octets are packed big-endian: 00,E0,4C,12 gives 0x00E04C12.
                mac03reg.regCfgVal = ((UInt32)Convert.ToUInt16(SwitchMac[0], 16) << 24) |
                                     ((UInt32)Convert.ToUInt16(SwitchMac[1], 16) << 16) |
                                     ((UInt32)Convert.ToUInt16(SwitchMac[2], 16) << 8) |
                                    Convert.ToUInt16(SwitchMac[3], 16);
                mac03reg.valid = true;
                mac03reg.bitEn = 0;
                mac03reg.regDomain = 6;

                mac45reg.regAddr = 0x00610208;
                mac45reg.regDefVal = 0x00100000;
                // The last two octets fill bits 15–0 on top of the default 0x00100000: 34,56 gives
                // 0x00103456.
                mac45reg.regCfgVal = 0x00100000 |
                                    ((UInt32)Convert.ToUInt16(SwitchMac[4], 16) << 8) |
                                     Convert.ToUInt16(SwitchMac[5], 16);
                mac45reg.valid = true;
                mac45reg.bitEn = 0;
                mac45reg.regDomain = 6;

                // A return of 0 means both mac03reg and mac45reg now hold valid, filled entries.
                return 0;
            }
        }

        /// <summary>
        /// Sends the test mode to the selected PHY with a single SDK call and reports OK or the
        /// SdkError name.
        /// </summary>
        public void testModeSet()
        {
        	// The result text is cleared and a new writer is made so each run's log starts empty.
        	ExecutingResult = "";
        	RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Global Misc - Set TestMode: ");

            int ret;
            byte phyId;
            byte test_mode;

            /* check connection */
            if (NotBinaryMode)
            {
            	// The connection is checked only outside binary mode. In binary mode the SDK call
            	// runs without this check.
            	bool scanRet = ToolConfig.CheckConn();
                if (!scanRet)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }

            try
            {
                // Parsing sits in the same try as the SDK call, so text like "300" throws an
                // OverflowException. The exception text is logged and the SDK is never called.
                phyId = Convert.ToByte(PhyId);
                test_mode = Convert.ToByte(TestMode);
                ret = phy_testmode_set(phyId, test_mode);
                // The SDK reports errors as negative values. They are negated to look up the
                // SdkError name.
                ret *= -1;

                if (ret == 0)
                    ExecLogsWriter("OK");
                else
                {
                    // For example, a raw return of -3 becomes 3 and logs the SdkError member with
                    // value 3. If no member has that value, Enum.GetName returns null.
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }

                // Both the OK and the error paths end with a line break before the result is
                // published.
                ExecLogsNewLine();
            }
            catch (Exception ex)
            {
				ExecLogsWriter(ex.ToString());
				ExecLogsNewLine();
            }


            // In binary mode the log stays only in RuntimeExecLogs, and ExecutingResult keeps the
            // empty value set at the start.
            if (NotBinaryMode)
            	ExecutingResult = RuntimeExecLogs.ToString();
        }

        public void testModeGet()
        {
        	// As in testModeSet, each read starts with an empty result and a new log writer.
        	ExecutingResult = "";
        	RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Global Misc - Get TestMode: ");

            int ret;
            byte phyId;
            byte test_mode;

            /* check connection */
            if (NotBinaryMode)
            {
                bool scanRet = ToolConfig.CheckConn();
                if (!scanRet)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }

            try
            {
                phyId = Convert.ToByte(PhyId);
                // The parsed value is overwritten by the SDK's out parameter, but the text must
                // still parse, or the read is skipped and the exception is logged.
                test_mode = Convert.ToByte(TestMode);
                ret = phy_testmode_get(phyId, out test_mode);
                // Here the return code is not negated, unlike in testModeSet.
                if (ret == 0)
                {
                    ExecLogsWriter(test_mode.ToString());
                    // Assigning through the property raises TestMode, so the panel shows the mode
                    // just read from the PHY.
                    TestMode = test_mode.ToString();
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                }
            }
            catch (Exception ex)
            {
				// Only the exception path writes a line break. A successful read leaves the log
				// without a trailing new line.
				ExecLogsWriter(ex.ToString());
				ExecLogsNewLine();
            }


            if (NotBinaryMode)
            	ExecutingResult = RuntimeExecLogs.ToString();
        }

        public bool isMacFormatCorrect(String mac)
        {
            // Accepts exactly six two-digit hex groups separated by ':' or '-'. Lowercase letters
            // are also accepted.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^([0-9A-Fa-f]{2}[:-]){5}([0-9A-Fa-f]{2})$");
            // For example, "00-e0-4c-12-34-56" matches and "00:E0:4C:12:34:5" does not.
            // SetSwitchReg always joins with ':', so dashes come only from other callers.
            if (!regex.IsMatch(mac))
                return false;

            return true;
        }

        /// <summary>
        /// Every key is required. A missing key causes ToString or the bool cast to throw, which is
        /// reported as TOOL_ERR_CONFIG_LOAD, so the constructor falls back to its full set of
        /// defaults.
        /// </summary>
        private ToolError loadJsonConfig(GlobalMisc globalMisc)
        {
            ToolError ret = ToolError.TOOL_ERR_OK;
            ConfigHandler confHandler = new ConfigHandler();
            JObject config = new JObject();

            // A null ConfigObj means no configuration is loaded, and the constructor then uses its
            // defaults.
            if (ToolConfig.ConfigObj != null)
            {
                config = confHandler.GetGlobalConfig("GlobalMisc");
                if (config != null)
                {
                    try
                    {
                        // For a JSON string value, ToString returns its text without quotes, so
                        // "3" is stored as 3.
                        globalMisc.PhyId = config["PhyId"].ToString();
                        globalMisc.TestMode = config["TestMode"].ToString();
                        globalMisc.IsLdoEnable = (bool)config["IsLdoEnable"];
                        // The model field is set directly, not through the BinaryChipVer property,
                        // so ToolConfig is not changed here. The constructor applies the revision
                        // mapping after loading.
                        globalMisc.BinaryChipVer = (bool)config["BinaryChipVer"];
                        // The array is copied into a new ObservableCollection without checking its
                        // length. A wrong octet count is only caught later by SetSwitchReg's
                        // format check.
                        globalMisc.SwitchMac = config["SwitchMac"].ToObject<JArray>().ToObject<ObservableCollection<string>>();
                        ret = ToolError.TOOL_ERR_OK;
                    }
                    catch (Exception ex)
                    {
                        // Any exception here, such as a missing key or a value that is not a bool,
                        // gives the same load error. Fields assigned before the failure stay set
                        // until the constructor replaces the instance.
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
        /// Saves all five panel values into the "GlobalMisc" section, with the MAC address stored
        /// as a JSON array of octet strings.
        /// </summary>
        public ToolError SaveConfig()
        {
            ToolError ret;
            ConfigHandler confHandler = new ConfigHandler();

            JObject config = confHandler.GetGlobalConfig("GlobalMisc");
            if (config != null)
            {
                try
                {
                    // A null PhyId or TestMode throws at ToString, and that throw is turned into
                    // TOOL_ERR_CONFIG_SAVE by the catch below.
                    config["PhyId"] = PhyId.ToString();
                    config["TestMode"] = TestMode.ToString();
                    config["IsLdoEnable"] = IsLdoEnable;
                    config["BinaryChipVer"] = BinaryChipVer;
                    // The octets are stored in order as strings, which is the form loadJsonConfig
                    // reads back with ToObject.
                    config["SwitchMac"] = JArray.FromObject(SwitchMac);

                    // The handler's own result is returned unchanged, so a save failure inside
                    // ConfigHandler reaches the caller as is.
                    ret = confHandler.SetGlobalConfig("GlobalMisc", config);
                }
                catch (Exception ex)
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

        /// <summary>
        /// Maps IsLdoEnable to 1 or 0 for use as an index.
        /// </summary>
        public int IsLdoEnableIdx()
        {
            int ret;

            // For example, LDO enabled gives 1 and disabled gives 0.
            if (IsLdoEnable == true)
                ret = 1;
            else
                ret = 0;

            return ret;
        }

        public void inputTestMode(Object paramObject)
        {
            // The parameter's text is stored without any check and is only parsed when a test mode
            // command runs. A null parameter throws a NullReferenceException here.
            TestMode = paramObject.ToString();
        }
        #endregion /* Method */

    }

}    /* end of namespace PeldaLor.ViewModels */
