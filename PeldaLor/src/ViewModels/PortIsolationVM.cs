/*
 * Backs a view that edits, for one port, a list of 15 flags held in a PortIsolation model and sent
 * to the SDK port-isolation calls. The constructor fills that list from the per-port
 * "PortIsolation" section of the JSON configuration, or with all-false flags when loading fails.
 * The Set and Get commands convert between the flag list and one 32-bit mask word, exchange it
 * with the native SDK, and write progress and SDK error names into a log whose text is published
 * through ExecutingResult. SaveConfig writes the current flags back into the same configuration
 * section.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Input;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    public class PortIsolationVM : ViewModelBase
    {
        // for data retain
        public PortIsolation portIsolation { get; set; }

        public PortIsolationVM(PortIndex portNum, SwitchIndex switchNum)
        {
            System.IO.StringWriter loadMsgBuffer = new System.IO.StringWriter();

            // load data
            portIsolation = new PortIsolation();
            // PortNum is what both commands and SaveConfig later use to address the SDK port and
            // the configuration section.
            portIsolation.PortNum = portNum;

            // On success loadJsonConfig stores the loaded list on this same object; no
            // configuration, no section for this port, or an unreadable BlockedFwPortMask value
            // all lead to the fallback below.
            if (loadJsonConfig((int)portNum, portIsolation) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");

                ExecutingResult = loadMsgBuffer.ToString();

                // The model is rebuilt with 15 false flags, the same count portIsolationGet walks,
                // and EntryListChanged is attached just as it is for a loaded list.
                portIsolation = new PortIsolation();
                portIsolation.PortNum = portNum;
                
                portIsolation.BlockedFwPortMask = new ObservableCollection<bool>() { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                portIsolation.BlockedFwPortMask.CollectionChanged += EntryListChanged;
            }
        }

        /// <summary>
        /// Each read builds a new RelayCommand around portIsolationSet, gated by CanExecute.
        /// </summary>
        public ICommand PortIsolationSet
        {
            get
            {
                return new RelayCommand(portIsolationSet, CanExecute);
            }
        }

        public ICommand PortIsolationGet
        {
            get
            {
                return new RelayCommand(portIsolationGet, CanExecute);
            }
        }

        /************************/
        /* Packages and DLLs    */
        /************************/

        // packages
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_port_isolation_set(uint port, privevio_portmask_s portmask);

        /// <summary>
        /// Both SDK entry points use the cdecl convention and return zero on success or a negative
        /// error code; set takes the mask by value, get fills it through an out parameter.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_port_isolation_get(uint port, out privevio_portmask_s portmask);

        /*******************/
        /* Command Methods */
        /*******************/
        public void portIsolationSet()
        {
            ExecutingResult = "";

            // A fresh writer per run, so the published result shows only this command's log.
            RuntimeExecLogs = new System.IO.StringWriter();

            ExecLogsWriter("Set Port Isolation Parameter:");

            // check connection
            if (NotBinaryMode)
            {
                // The connection is probed only outside binary mode; on failure the log so far is
                // published and nothing is sent to the SDK.
                bool isConnectable = PeldaLor.Utilities.ToolConfig.CheckConn();

                if (isConnectable == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();

                    ExecutingResult = RuntimeExecLogs.ToString();

                    return;
                }
            }

            privevio_portmask_s portmask;

            int ret;

            // construct the value to set
            portmask = new privevio_portmask_s();
            // The mask travels as a single 32-bit word.
            portmask.bits = new int[1];

            // BitArray maps list entry i to bit i of the word, so flags true at indexes 0 and 2
            // give bits[0] = 5 (binary 101); with 15 entries the top 17 bits stay zero.
            bool[] boolArray = BlockedFwPortMask.ToArray();
            BitArray bitArray = new BitArray(boolArray);
            int[] tmpIntArray = new int[1];
            bitArray.CopyTo(tmpIntArray, 0);

            portmask.bits[0] = tmpIntArray[0];

            try
            {
                ret = privevio_port_isolation_set((uint)portIsolation.PortNum, portmask);
                // Negating turns the SDK's negative code into a positive SdkError value for the
                // name lookup; GetName yields null for a value with no matching member.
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

            // In binary mode the log stays in RuntimeExecLogs and ExecutingResult keeps the empty
            // string set at the start.
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        public void portIsolationGet()
        {
            ExecutingResult = "";

            RuntimeExecLogs = new System.IO.StringWriter();

            // check connection
            if (NotBinaryMode)
            {
                bool isConnectable = PeldaLor.Utilities.ToolConfig.CheckConn();

                if (isConnectable == false)
                {
                    ExecLogsWriter("Connection Failed");

                    ExecutingResult = RuntimeExecLogs.ToString();

                    return;
                }
            }


            try
            {
                privevio_portmask_s portmask = new privevio_portmask_s();

                int ret;

                // The driver returns zero or a negative code, negated as in portIsolationSet. On a
                // failure its name is shown and the mask on screen stays as it was.
                ret = privevio_port_isolation_get((uint)portIsolation.PortNum, out portmask);
                ret = ret * -1;
                if (ret != 0)
                {
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }

                // Bit i of the returned word becomes flag i: a word of 5 sets flags 0 and 2, logs
                // "0" and "2", and clears the other 13.
                BitArray bitArray = new BitArray(new int[] { portmask.bits[0] });

                ExecLogsWriter("Blocked Forwarding Ports:");

                // Only the low 15 bits are read. Writing through the indexer replaces items in
                // place, so the collection object and its EntryListChanged handler are kept; a
                // list shorter than 15 makes the indexer throw, which the catch logs.
                for (int index = 0; index < 15; index++)
                {
                    if (bitArray[index])
                    {
                        BlockedFwPortMask[index] = true;

                        ExecLogsWriter("" + index);
                    }
                    else
                        BlockedFwPortMask[index] = false;
                }

                ExecLogsWriter("\n");

            }
            catch (Exception exception)
            {
                ExecLogsWriter(exception.ToString());
                ExecLogsNewLine();
            }

            // Unlike portIsolationSet, the log is published here whatever the mode.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        //for Executing Result

        public String ExecutingResult
        {
            get
            {
                // The text lives on the model rather than in the view model, so it stays with the
                // retained PortIsolation object.
                return portIsolation.ExecutingResult;
            }
            set
            {
                portIsolation.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }


        public ObservableCollection<Boolean> BlockedFwPortMask
        {
            get
            {

                return portIsolation.BlockedFwPortMask;
            }
            set
            {
                portIsolation.BlockedFwPortMask = value;
                RaisePropertyChanged("BlockedFwPortMask");
            }
        }

        /*******************/
        /* Config Handling */
        /*******************/

        private ToolError loadJsonConfig(int port, PortIsolation portIsolation)
        {
            ToolError ret = ToolError.TOOL_ERR_OK;

            ConfigHandler configHandler = new ConfigHandler();

            Newtonsoft.Json.Linq.JObject jsonObj = new Newtonsoft.Json.Linq.JObject();

            // Each failure path returns TOOL_ERR_CONFIG_LOAD without touching the model.
            if (ToolConfig.ConfigObj != null)
            {
                jsonObj = configHandler.GetPortConfig(port, "PortIsolation");

                if (jsonObj != null)
                {
                    try
                    {
                        // A missing key gives null from the indexer and the conversion throws, as
                        // does a value that is not an array of bools; both end in the catch below.
                        ObservableCollection<bool> tmpObsBoolColl = jsonObj["BlockedFwPortMask"].ToObject<Newtonsoft.Json.Linq.JArray>().ToObject<ObservableCollection<bool>>();
                        // The handler is attached before the list is stored; the parameter is the
                        // same object the constructor holds, so its model receives the list.
                        tmpObsBoolColl.CollectionChanged += EntryListChanged;
                        portIsolation.BlockedFwPortMask = tmpObsBoolColl;

                        ret = ToolError.TOOL_ERR_OK;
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

        public ToolError SaveConfig()
        {
            ToolError ret;

            ConfigHandler configHandler = new ConfigHandler();

            // The section must already exist; only its BlockedFwPortMask key is replaced and the
            // other keys are written back as read.
            Newtonsoft.Json.Linq.JObject jsonObj = configHandler.GetPortConfig((int)portIsolation.PortNum, "PortIsolation");

            if (jsonObj != null)
            {
                try
                {
                    jsonObj["BlockedFwPortMask"] = Newtonsoft.Json.Linq.JArray.FromObject(BlockedFwPortMask);
                    // SetPortConfig's result becomes the return value; any exception while
                    // converting or writing is reported as TOOL_ERR_CONFIG_SAVE instead.
                    ret = configHandler.SetPortConfig((int)portIsolation.PortNum, "PortIsolation", jsonObj);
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
    }
}
