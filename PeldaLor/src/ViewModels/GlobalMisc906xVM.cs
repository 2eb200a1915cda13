/*
 * Backs a PHY test-mode panel. The string and bool properties read and write a GlobalMisc906x
 * model, and the commands run testModeSet, testModeGet and inputTestMode. The constructor fills
 * the model from the "GlobalMisc906x" section of the global config, or from fixed defaults if that
 * fails, and SaveConfig writes the same four keys back. Both test-mode methods start a fresh
 * RuntimeExecLogs, check the connection when NotBinaryMode is set, and parse PhyId and TestMode to
 * bytes. They then call the native SDK and copy the log into ExecutingResult.
 */
using System;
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
    public class GlobalMisc906xVM : ViewModelBase
    {
        #region Dll
        /// <summary>
        /// Each entry point is bound to PeldaLor_SDK6620.dll with the cdecl convention and returns
        /// an int status, and any out parameter receives the value read back from the device.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_phy_testmode_set(Byte phyid, Byte testmode, Byte speed, Byte ismaster);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_phy_testmode_get(Byte phyid, out Byte testmode);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int phy_channel_set(UInt32 offset, UInt32 value);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_SET(UInt32 regAddr, UInt32 regVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_GET(UInt32 regAddr, out UInt32 regVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int phy_rtpgetestmode_set(Byte phyid, Byte testmode, Byte ismaster, Byte speedMode);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int phy_rtpgetestmode_get(Byte phyid, out Byte testmode, Byte speedMode);


        /// <summary>
        /// testModeSet and testModeGet call this only on their Is1000BaseT1 path and compare the
        /// out value with MODE_EXT_100BASE_T1_PHY.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int privevio_port_mode_get(UInt32 port, out privevio_906x_mode_ext_e privevio_mode_ext_o);
        #endregion

        #region Property

        /// <summary>
        /// Holds the cached command, so InputTestMode hands back the same instance on every get,
        /// while the other command properties build a new RelayCommand each time they are read.
        /// </summary>
        private RelayCommandParam _inputTestMode;

        /* NORVOLIO906x mode info */
        public GlobalMisc906x globalMisc906x { get; set; }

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

        public GlobalMisc906xVM() : base()
        {
            /* Initialize NORVOLIO906x model information */
            StringWriter tempExecLogs = new StringWriter();
            // The model is created before loadJsonConfig so the loader can write into it. If
            // loading fails, that partly filled instance is dropped and a fresh one gets the same
            // fallbacks the loader uses for missing keys: PHY "0", test mode "1" and both T1 flags
            // false.
            globalMisc906x = new GlobalMisc906x();
            if ((ToolError)loadJsonConfig(globalMisc906x) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                ExecutingResult = tempExecLogs.ToString();
                globalMisc906x = new GlobalMisc906x();
                globalMisc906x.PhyId = "0";
                globalMisc906x.TestMode = "1";
                globalMisc906x.Is1000BaseT1 = false;
                globalMisc906x.Is1000BaseT1Master = false;
                globalMisc906x.IsotpEnable = false;
            }
        }

        /// <summary>
        /// This and the following properties go straight through to globalMisc906x, so the model is
        /// the one store that SaveConfig reads. Each setter calls RaisePropertyChanged with its own
        /// property name so bindings refresh.
        /// </summary>
        public string PhyId
        {
            get { return globalMisc906x.PhyId; }
            set
            {
                globalMisc906x.PhyId = value;
                RaisePropertyChanged("PhyId");
            }
        }

        /// <summary>
        /// PortId is neither loaded nor saved with the config, and testModeGet sets it to the
        /// queried PHY id after a successful read.
        /// </summary>
        public string PortId
        {
            get { return globalMisc906x.PortId; }
            set
            {
                globalMisc906x.PortId = value;
                RaisePropertyChanged("PortId");
            }
        }        

        public string TestMode
        {
            get { return globalMisc906x.TestMode; }
            set
            {
                globalMisc906x.TestMode = value;
                RaisePropertyChanged("TestMode");
            }
        }

        public bool Is1000BaseT1
        {
            get { return globalMisc906x.Is1000BaseT1; }
            set
            {
                globalMisc906x.Is1000BaseT1 = value;
                RaisePropertyChanged("Is1000BaseT1");
            }
        }

        public bool IsotpEnable
        {
            get { return globalMisc906x.IsotpEnable; }
            set
            {
                globalMisc906x.IsotpEnable = value;
                RaisePropertyChanged("IsotpEnable");
            }
        }

        public bool Is1000BaseT1Master
        {
            get { return globalMisc906x.Is1000BaseT1Master; }
            set
            {
                globalMisc906x.Is1000BaseT1Master = value;
                RaisePropertyChanged("Is1000BaseT1Master");
            }
        }

        /// <summary>
        /// Every read of these command properties builds a new RelayCommand that pairs the method
        /// with CanExecute.
        /// </summary>
        public ICommand OtpEnable
        {
            get
            {
                return new RelayCommand(otpenable, CanExecute);
            }
        }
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

        /// <summary>
        /// The command is created on first access and passes its command parameter unchanged to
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
        /// Holds the text of the last run's log, which the test-mode methods copy from
        /// RuntimeExecLogs.
        /// </summary>
        public string ExecutingResult
        {
            get { return globalMisc906x.ExecutingResult; }
            set
            {
                globalMisc906x.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }

        #endregion /* Constructor */
        #region Method
        /*                                                         *\
            * ---------------------------------------------------- *
            * |               Method  Declaration                | *
            * ---------------------------------------------------- *
        \*                                                         */

        public void otpenable()
        {

        }

        public void testModeSet()
        {
        	// Clearing the result and replacing RuntimeExecLogs start each run from an empty log,
        	// and that log is copied into ExecutingResult at the end or on an early return.
        	ExecutingResult = "";
        	RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Global Misc - Set TestMode: ");

            int ret;
            UInt32 regAddr = 0;
            UInt32 regVal;
            byte speedMode;
            byte ismaster;
            byte phyId;
            byte test_mode;
            privevio_906x_mode_ext_e mode_ext_o = privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN;
            byte is1000BaseT1;
            byte is100BaseT1;
            byte updateMode = 0;          


            /* check connection */
            if (NotBinaryMode)
            {
                // The connection is checked only when NotBinaryMode is set. On failure the log is
                // published before the newline is written, and the method returns without calling
                // the SDK.
                bool scanRet = ToolConfig.CheckConn();
                if (!scanRet)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }

            regVal = 0;
            // Convert.ToByte throws on text that is not a number from 0 to 255. Such input is
            // logged here and the run stops.
            try
            {
                phyId = Convert.ToByte(PhyId);
                test_mode = Convert.ToByte(TestMode);
            }
            catch (Exception ex)
            {
                // On a parse failure the exception text is logged and no SDK call is made, and
                // ExecutingResult is updated only when NotBinaryMode is set.
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }

            // Only PHY 6 and 7 honour the Is1000BaseT1 checkbox. For example, PhyId "3" with the
            // box ticked still gets is1000BaseT1 = 0 and takes the plain branch below.
            switch (phyId)
            {
                case 6:
                case 7:
                    is1000BaseT1 = (Is1000BaseT1) ? (Byte)1 : (Byte)0;
                    break;
                default:
                    is1000BaseT1 = 0;
                    break;
            }

            is100BaseT1 = 0;

            if (phyId == 6 || phyId == 7)
            {
                if (test_mode == 1 && Is1000BaseT1)
                {
                    if (Is1000BaseT1Master)
                    {
                        is100BaseT1 = 1;
                    }
                }
            }

            try
            {
                // is1000BaseT1 can only be 1 for PHY 6 or 7, so regAddr always gets one of the two
                // per-PHY addresses before the register write that comes ahead of the test-mode
                // call.
                if (is1000BaseT1 == 1)
                {
                    if (phyId == 6)
                    {
                        regAddr = 0x000F5584;
                    }
                    else if (phyId == 7)
                    {
                        regAddr = 0x0011513C;
                    }

                    // The master checkbox picks both the register value (0x00000800 when set, 0
                    // when clear) and the ismaster byte passed to the SDK.
                    if (Is1000BaseT1Master)
                    {
                        ismaster = 1;
                        NORVOLIO906X_REGISTER_SET(regAddr, 0x00000800);
                    }
                    
                    else
                    {
                        ismaster = 0;
                        NORVOLIO906X_REGISTER_SET(regAddr, 0x00000000);
                    }

                    
                    privevio_port_mode_get(phyId, out mode_ext_o);
                    if (mode_ext_o == privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY)
                    {
                        updateMode = 1;
                    }                   

                    // This path passes speed 1 with the master flag. The status is negated before
                    // the SdkError lookup, so a return of -2 is logged under the SdkError member
                    // whose value is 2, and 0 logs "OK".
                    ret = privevio_phy_testmode_set(phyId, test_mode, 1, ismaster);
                    ret *= -1;

                    if (ret == 0)
                        ExecLogsWriter("OK");
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                    }

                    ExecLogsNewLine();
                }
                else
                {
                    // For every other PHY, or when the box is clear, the call uses speed 0 and
                    // ismaster 0 whatever the master checkbox says, and it applies the same
                    // negation before the lookup.
                    ret = privevio_phy_testmode_set(phyId, test_mode, 0, 0);
                    ret *= -1;

                    if (ret == 0)
                        ExecLogsWriter("OK");
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                    }

                    ExecLogsNewLine();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the native calls, such as DllNotFoundException or
                // EntryPointNotFoundException when the library or an export cannot be found, are
                // written to the log instead of reaching the UI.
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
            }

            // The result is published only when NotBinaryMode is set, as in the early-return
            // paths.
            if (NotBinaryMode)
                ExecutingResult = RuntimeExecLogs.ToString();
        }

        public void testModeGet()
        {
        	// The read uses the same log reset, connection check and PHY 6/7 selection as
        	// testModeSet.
        	ExecutingResult = "";
        	RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Global Misc - Get TestMode: ");

            int ret;
            byte is1000BaseT1;
            byte phyId;
            byte test_mode;
            privevio_906x_mode_ext_e mode_ext_o = privevio_906x_mode_ext_e.MODE_EXT_PULLDOWN;
            byte updateMode = 0;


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
                // Text in TestMode that does not parse as a byte also stops the read, although
                // test_mode is then overwritten by the SDK's out value.
                phyId = Convert.ToByte(PhyId);
                test_mode = Convert.ToByte(TestMode);
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.ToString());
                ExecLogsNewLine();
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }


            switch (phyId)
            {
                case 6:
                case 7:
                    is1000BaseT1 = (Is1000BaseT1) ? (Byte)1 : (Byte)0;
                    break;
                default:
                    is1000BaseT1 = 0;
                    break;
            }

            
            try
            {
                if (is1000BaseT1 == 1)
                {
                    // The port mode is read only on the Is1000BaseT1 path. Apart from that, both
                    // branches make the same read-back call.
                    privevio_port_mode_get(phyId, out mode_ext_o);
                    if (mode_ext_o == privevio_906x_mode_ext_e.MODE_EXT_100BASE_T1_PHY)
                    {
                        updateMode = 1;
                    }

                
                    // The status is looked up in SdkError without a sign change. On 0, the mode
                    // read back is logged and written into TestMode and PortId, which raises
                    // change notifications for both.
                    ret = privevio_phy_testmode_get(phyId, out test_mode);

                    if (ret == 0)
                    {
                        ExecLogsWriter(test_mode.ToString());
                        TestMode = test_mode.ToString();
                        PortId = phyId.ToString();
                    }
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                    }
                        
                }
                else
                {
                    ret = privevio_phy_testmode_get(phyId, out test_mode);
                    if (ret == 0)
                    {
                        ExecLogsWriter(test_mode.ToString());
                        TestMode = test_mode.ToString();
                        PortId = phyId.ToString();
                    }
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                    }
                }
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
        /// Returns TOOL_ERR_CONFIG_LOAD when ToolConfig.ConfigObj is null, when the section is
        /// missing, or when a key throws. For example, a non-boolean Is1000BaseT1 throws on the
        /// cast, even if earlier keys were already written. Missing keys get the constructor's
        /// defaults, and IsotpEnable is left as the model holds it.
        /// </summary>
        private ToolError loadJsonConfig(GlobalMisc906x globalMisc)
        {
            ToolError ret = ToolError.TOOL_ERR_OK;
            ConfigHandler confHandler = new ConfigHandler();
            JObject config = new JObject();

            if (ToolConfig.ConfigObj != null)
            {
                // The empty JObject made above is replaced here, so a null from GetGlobalConfig is
                // what sends the load to the error return.
                config = confHandler.GetGlobalConfig("GlobalMisc906x");
                if (config != null)
                {
                    try
                    {
                        var tmp_phy = config["PhyId"];
                        if (tmp_phy != null)
                        {
                            globalMisc.PhyId = tmp_phy.ToString();
                        }
                        else { globalMisc.PhyId = "0"; }

                        var tmp_tm = config["TestMode"];
                        if (tmp_tm != null)
                        {
                            globalMisc.TestMode = tmp_tm.ToString();
                        }
                        else { globalMisc.TestMode = "1"; }

                        var tmp_bt = config["Is1000BaseT1"];
                        if (tmp_bt != null)
                        {
                            globalMisc.Is1000BaseT1 = (bool)tmp_bt;
                        }
                        else { globalMisc.Is1000BaseT1 = false; }

                        var tmp_m = config["Is1000BaseT1Master"];
                        if (tmp_m != null)
                        {
                            globalMisc.Is1000BaseT1Master = (bool)tmp_m;
                        }
                        else { globalMisc.Is1000BaseT1Master = false; }

                        ret = ToolError.TOOL_ERR_OK;
                    }
                    catch (Exception ex)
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
        /// Writes the four persisted values into the fetched section and returns whatever
        /// SetGlobalConfig reports. A missing section or any exception, including
        /// NullReferenceException from a null PhyId or TestMode, gives TOOL_ERR_CONFIG_SAVE.
        /// </summary>
        public ToolError SaveConfig()
        {
            ToolError ret;
            ConfigHandler confHandler = new ConfigHandler();

            JObject config = confHandler.GetGlobalConfig("GlobalMisc906x");
            if (config != null)
            {
                try
                {
                    config["PhyId"] = PhyId.ToString();
                    config["TestMode"] = TestMode.ToString();
                    config["Is1000BaseT1"] = Is1000BaseT1;
                    config["Is1000BaseT1Master"] = Is1000BaseT1Master;
                    

                    ret = confHandler.SetGlobalConfig("GlobalMisc906x", config);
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
        /// Stores the command parameter's text in TestMode, so a button whose parameter is 3 sets
        /// "3". A null parameter throws NullReferenceException.
        /// </summary>
        public void inputTestMode(Object paramObject)
        {
            TestMode = paramObject.ToString();
        }
        #endregion /* Method */
    }
}
