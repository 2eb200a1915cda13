/*
 * Saves the global sleep/wake settings of this view model into the "GlobalSleep" section of the
 * tool configuration, and copies the port list being edited into per-switch-unit arrays on
 * ToolConfig. SaveConfig reads the section through a ConfigHandler and overwrites its keys with
 * the view model's selections. Depending on ToolConfig.SelectedSwitchUnit, it also writes one
 * unit's set of ToolConfig arrays, then hands the object back to the handler. saveTC10Config
 * copies SleepWakePorts into the ToolConfig array picked by both the selected option text and the
 * switch unit, and logs each step. The per-option keys that SaveConfig writes therefore hold only
 * edits that saveTC10Config has already copied into ToolConfig.
 */
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;
using System;
using System.Linq;
using System.Windows;


namespace PeldaLor.ViewModels
{
    public partial class GlobalSleepVM : ViewModelBase
    {
        /// <summary>
        /// Returns the ToolError from SetGlobalConfig when the section exists and every step
        /// succeeds. It returns TOOL_ERR_CONFIG_SAVE when the section is missing or when anything
        /// inside the try block throws.
        /// </summary>
        public ToolError SaveConfig()
        {
            // Assigned on all three paths (handler result, caught exception, missing section), so
            // it is always set at the return.
            ToolError result;
            // A new handler is created on each call, and this method keeps no handler state
            // between saves.
            ConfigHandler configHandler = new ConfigHandler();

            // A null here means the "GlobalSleep" section could not be obtained, so nothing is
            // written and the else branch reports the error.
            JObject jGlobalSleep = configHandler.GetGlobalConfig("GlobalSleep");
            if (jGlobalSleep != null)
            {
                // The try covers the JArray conversions as well as the final write, so a
                // collection that cannot be serialized to a JSON array ends the save before
                // SetGlobalConfig runs.
                try
                {
                    // Values are stored under these exact key spellings, and anything that reads
                    // this section back must look them up with the same spellings, because JObject
                    // key lookup matches the exact string.
                    jGlobalSleep["SelectedSleepWakeConfig"] = this.SelectedSleepWakeConfig;
                    jGlobalSleep["WholeChipSleep"] = this.WholeChipSleep;
                    jGlobalSleep["SelectedOPLocalState"] = this.SelectedOPLocalState;
                    jGlobalSleep["SelectedOPGlobalState"] = this.SelectedOPGlobalState;
                    jGlobalSleep["SelectedRemoteWake"] = this.SelectedRemoteWake;
                    jGlobalSleep["SelectedRemotWakePorts"] = this.SelectedRemotWakePorts;
                    // JArray.FromObject builds new JSON tokens from the collection's current
                    // contents, so later changes to the collection do not alter what has been
                    // placed in the JObject.
                    jGlobalSleep["SleepWakePorts"] = JArray.FromObject(this.SleepWakePorts);
                    jGlobalSleep["OPLocalStatePorts"] = JArray.FromObject(this.OPLocalStatePorts);
                    jGlobalSleep["RemoteWakePorts"] = JArray.FromObject(this.RemoteWakePorts);

                    //TC10
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        // Each case writes the same 17 keys: six sleep/wake port lists,
                        // RemoteWakeEnable and ten RemoteWakePorts keys. Unit 0 uses the
                        // unsuffixed ToolConfig arrays, and units 1 to 3 use the _S1 to _S3
                        // arrays. For any other unit value none of these keys are touched, and the
                        // section keeps whatever values it already had.
                        case 0:
                            jGlobalSleep["TC10SC_Ports"] = JArray.FromObject(ToolConfig.TC10SC_Ports);
                            jGlobalSleep["AcceptLP_Ports"] = JArray.FromObject(ToolConfig.AcceptLP_Ports);
                            jGlobalSleep["ForwardSR_Ports"] = JArray.FromObject(ToolConfig.ForwardSR_Ports);
                            jGlobalSleep["WholeChipS_Ports"] = JArray.FromObject(ToolConfig.WholeChipS_Ports);
                            jGlobalSleep["ForwardLP_Ports"] = JArray.FromObject(ToolConfig.ForwardLP_Ports);
                            jGlobalSleep["DisableRWD_Ports"] = JArray.FromObject(ToolConfig.DisableRWD_Ports);

                            // The remote wake arrays are written from ToolConfig only.
                            // saveTC10Config never updates them, so they reflect whatever else
                            // last set them.
                            jGlobalSleep["RemoteWakeEnable"] = JArray.FromObject(ToolConfig.RemoteWakeEnable);
                            jGlobalSleep["RemoteWakePorts_0"] = JArray.FromObject(ToolConfig.RemoteWakePorts_0);
                            jGlobalSleep["RemoteWakePorts_1"] = JArray.FromObject(ToolConfig.RemoteWakePorts_1);
                            jGlobalSleep["RemoteWakePorts_2"] = JArray.FromObject(ToolConfig.RemoteWakePorts_2);
                            jGlobalSleep["RemoteWakePorts_3"] = JArray.FromObject(ToolConfig.RemoteWakePorts_3);
                            jGlobalSleep["RemoteWakePorts_4"] = JArray.FromObject(ToolConfig.RemoteWakePorts_4);
                            jGlobalSleep["RemoteWakePorts_5"] = JArray.FromObject(ToolConfig.RemoteWakePorts_5);
                            jGlobalSleep["RemoteWakePorts_6"] = JArray.FromObject(ToolConfig.RemoteWakePorts_6);
                            jGlobalSleep["RemoteWakePorts_7"] = JArray.FromObject(ToolConfig.RemoteWakePorts_7);
                            jGlobalSleep["RemoteWakePorts_9"] = JArray.FromObject(ToolConfig.RemoteWakePorts_9);
                            jGlobalSleep["RemoteWakePorts_10"] = JArray.FromObject(ToolConfig.RemoteWakePorts_10);
                            break;
                        case 1:
                            // Unit 1's arrays go under the same key names as unit 0's, so the
                            // saved section holds one unit's arrays at a time. Nothing written in
                            // this method records which unit they came from.
                            jGlobalSleep["TC10SC_Ports"] = JArray.FromObject(ToolConfig.TC10SC_Ports_S1);
                            jGlobalSleep["AcceptLP_Ports"] = JArray.FromObject(ToolConfig.AcceptLP_Ports_S1);
                            jGlobalSleep["ForwardSR_Ports"] = JArray.FromObject(ToolConfig.ForwardSR_Ports_S1);
                            jGlobalSleep["WholeChipS_Ports"] = JArray.FromObject(ToolConfig.WholeChipS_Ports_S1);
                            jGlobalSleep["ForwardLP_Ports"] = JArray.FromObject(ToolConfig.ForwardLP_Ports_S1);
                            jGlobalSleep["DisableRWD_Ports"] = JArray.FromObject(ToolConfig.DisableRWD_Ports_S1);

                            jGlobalSleep["RemoteWakeEnable"] = JArray.FromObject(ToolConfig.RemoteWakeEnable_S1);
                            jGlobalSleep["RemoteWakePorts_0"] = JArray.FromObject(ToolConfig.RemoteWakePorts_0_S1);
                            jGlobalSleep["RemoteWakePorts_1"] = JArray.FromObject(ToolConfig.RemoteWakePorts_1_S1);
                            jGlobalSleep["RemoteWakePorts_2"] = JArray.FromObject(ToolConfig.RemoteWakePorts_2_S1);
                            jGlobalSleep["RemoteWakePorts_3"] = JArray.FromObject(ToolConfig.RemoteWakePorts_3_S1);
                            jGlobalSleep["RemoteWakePorts_4"] = JArray.FromObject(ToolConfig.RemoteWakePorts_4_S1);
                            jGlobalSleep["RemoteWakePorts_5"] = JArray.FromObject(ToolConfig.RemoteWakePorts_5_S1);
                            jGlobalSleep["RemoteWakePorts_6"] = JArray.FromObject(ToolConfig.RemoteWakePorts_6_S1);
                            jGlobalSleep["RemoteWakePorts_7"] = JArray.FromObject(ToolConfig.RemoteWakePorts_7_S1);
                            jGlobalSleep["RemoteWakePorts_9"] = JArray.FromObject(ToolConfig.RemoteWakePorts_9_S1);
                            jGlobalSleep["RemoteWakePorts_10"] = JArray.FromObject(ToolConfig.RemoteWakePorts_10_S1);
                            break;
                        case 2:
                            // Example: with SelectedSwitchUnit 2, the "TC10SC_Ports" key receives
                            // the contents of ToolConfig.TC10SC_Ports_S2, replacing any array
                            // saved earlier for another unit.
                            jGlobalSleep["TC10SC_Ports"] = JArray.FromObject(ToolConfig.TC10SC_Ports_S2);
                            jGlobalSleep["AcceptLP_Ports"] = JArray.FromObject(ToolConfig.AcceptLP_Ports_S2);
                            jGlobalSleep["ForwardSR_Ports"] = JArray.FromObject(ToolConfig.ForwardSR_Ports_S2);
                            jGlobalSleep["WholeChipS_Ports"] = JArray.FromObject(ToolConfig.WholeChipS_Ports_S2);
                            jGlobalSleep["ForwardLP_Ports"] = JArray.FromObject(ToolConfig.ForwardLP_Ports_S2);
                            jGlobalSleep["DisableRWD_Ports"] = JArray.FromObject(ToolConfig.DisableRWD_Ports_S2);

                            jGlobalSleep["RemoteWakeEnable"] = JArray.FromObject(ToolConfig.RemoteWakeEnable_S2);
                            jGlobalSleep["RemoteWakePorts_0"] = JArray.FromObject(ToolConfig.RemoteWakePorts_0_S2);
                            jGlobalSleep["RemoteWakePorts_1"] = JArray.FromObject(ToolConfig.RemoteWakePorts_1_S2);
                            jGlobalSleep["RemoteWakePorts_2"] = JArray.FromObject(ToolConfig.RemoteWakePorts_2_S2);
                            jGlobalSleep["RemoteWakePorts_3"] = JArray.FromObject(ToolConfig.RemoteWakePorts_3_S2);
                            jGlobalSleep["RemoteWakePorts_4"] = JArray.FromObject(ToolConfig.RemoteWakePorts_4_S2);
                            jGlobalSleep["RemoteWakePorts_5"] = JArray.FromObject(ToolConfig.RemoteWakePorts_5_S2);
                            jGlobalSleep["RemoteWakePorts_6"] = JArray.FromObject(ToolConfig.RemoteWakePorts_6_S2);
                            jGlobalSleep["RemoteWakePorts_7"] = JArray.FromObject(ToolConfig.RemoteWakePorts_7_S2);
                            jGlobalSleep["RemoteWakePorts_9"] = JArray.FromObject(ToolConfig.RemoteWakePorts_9_S2);
                            jGlobalSleep["RemoteWakePorts_10"] = JArray.FromObject(ToolConfig.RemoteWakePorts_10_S2);
                            break;
                        case 3:
                            jGlobalSleep["TC10SC_Ports"] = JArray.FromObject(ToolConfig.TC10SC_Ports_S3);
                            jGlobalSleep["AcceptLP_Ports"] = JArray.FromObject(ToolConfig.AcceptLP_Ports_S3);
                            jGlobalSleep["ForwardSR_Ports"] = JArray.FromObject(ToolConfig.ForwardSR_Ports_S3);
                            jGlobalSleep["WholeChipS_Ports"] = JArray.FromObject(ToolConfig.WholeChipS_Ports_S3);
                            jGlobalSleep["ForwardLP_Ports"] = JArray.FromObject(ToolConfig.ForwardLP_Ports_S3);
                            jGlobalSleep["DisableRWD_Ports"] = JArray.FromObject(ToolConfig.DisableRWD_Ports_S3);

                            jGlobalSleep["RemoteWakeEnable"] = JArray.FromObject(ToolConfig.RemoteWakeEnable_S3);
                            jGlobalSleep["RemoteWakePorts_0"] = JArray.FromObject(ToolConfig.RemoteWakePorts_0_S3);
                            jGlobalSleep["RemoteWakePorts_1"] = JArray.FromObject(ToolConfig.RemoteWakePorts_1_S3);
                            jGlobalSleep["RemoteWakePorts_2"] = JArray.FromObject(ToolConfig.RemoteWakePorts_2_S3);
                            jGlobalSleep["RemoteWakePorts_3"] = JArray.FromObject(ToolConfig.RemoteWakePorts_3_S3);
                            jGlobalSleep["RemoteWakePorts_4"] = JArray.FromObject(ToolConfig.RemoteWakePorts_4_S3);
                            jGlobalSleep["RemoteWakePorts_5"] = JArray.FromObject(ToolConfig.RemoteWakePorts_5_S3);
                            jGlobalSleep["RemoteWakePorts_6"] = JArray.FromObject(ToolConfig.RemoteWakePorts_6_S3);
                            jGlobalSleep["RemoteWakePorts_7"] = JArray.FromObject(ToolConfig.RemoteWakePorts_7_S3);
                            jGlobalSleep["RemoteWakePorts_9"] = JArray.FromObject(ToolConfig.RemoteWakePorts_9_S3);
                            jGlobalSleep["RemoteWakePorts_10"] = JArray.FromObject(ToolConfig.RemoteWakePorts_10_S3);
                            break;
                    }

                    // The same JObject that was changed above is passed back, and the handler's
                    // ToolError becomes the method's result unchanged.
                    result = configHandler.SetGlobalConfig("GlobalSleep", jGlobalSleep);

                }
                catch (Exception)
                {
                    // The exception itself is discarded, so callers see only the generic save
                    // error and not its cause.
                    result = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                // Reached only when GetGlobalConfig returned null, before any key was assigned.
                result = ToolError.TOOL_ERR_CONFIG_SAVE;
            }

            return result;
        }

        /// <summary>
        /// Copies the edited port list into ToolConfig memory and builds a text log of the step. It
        /// does not write the configuration file, which only happens when SaveConfig runs
        /// afterwards.
        /// </summary>
        public void saveTC10Config()
        {
            //TC10操作结果
            ExecutingResult = "";
            // A fresh StringWriter on each call means the log contains only this run's messages;
            // ExecutingResult is cleared first so no earlier text remains until the new log is
            // assigned.
            BinaryExecLogs = new System.IO.StringWriter();
            ExecLogsWriter("Saving TC10 Configuration: ");

            // The option is matched by its exact display text. If the text matches none of the six
            // cases, no array is changed and the result holds only the header line.
            switch (this.SelectedSleepWakeConfig)
            {
                case "TC10 Sleep Capability":
                    // If the switch unit is outside 0 to 3, no array is assigned here, but the OK
                    // line below is still logged because it follows the inner switch
                    // unconditionally.
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            // ToArray creates a new array, so ToolConfig keeps a snapshot and
                            // later edits to SleepWakePorts do not reach it until this method runs
                            // again.
                            ToolConfig.TC10SC_Ports = this.SleepWakePorts.ToArray();
                            break;
                        case 1:
                            ToolConfig.TC10SC_Ports_S1 = this.SleepWakePorts.ToArray();
                            break;
                        case 2:
                            ToolConfig.TC10SC_Ports_S2 = this.SleepWakePorts.ToArray();
                            break;
                        case 3:
                            ToolConfig.TC10SC_Ports_S3 = this.SleepWakePorts.ToArray();
                            break;
                    }
                    // Written after the inner switch for every unit value, so the message records
                    // that this option was handled and does not confirm which array changed.
                    ExecLogsWriter("TC10 Sleep Capability: OK");
                    ExecLogsNewLine();
                    break;
                // Each option text maps to one family of ToolConfig arrays. This one fills
                // AcceptLP_Ports or its _S1 to _S3 variant, which SaveConfig later stores under
                // "AcceptLP_Ports".
                case "Accept the Sleep Request from LP":
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.AcceptLP_Ports = this.SleepWakePorts.ToArray();
                            break;
                        case 1:
                            ToolConfig.AcceptLP_Ports_S1 = this.SleepWakePorts.ToArray();
                            break;
                        case 2:
                            ToolConfig.AcceptLP_Ports_S2 = this.SleepWakePorts.ToArray();
                            break;
                        case 3:
                            ToolConfig.AcceptLP_Ports_S3 = this.SleepWakePorts.ToArray();
                            break;
                    }
                    ExecLogsWriter("Accept the Sleep Request from LP: OK");
                    ExecLogsNewLine();
                    break;
                // Example: "Forward the Sleep Request" with unit 2 replaces
                // ToolConfig.ForwardSR_Ports_S2 with a copy of SleepWakePorts. The log then holds
                // the header followed by this option's OK line.
                case "Forward the Sleep Request":
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.ForwardSR_Ports = this.SleepWakePorts.ToArray();
                            break;
                        case 1:
                            ToolConfig.ForwardSR_Ports_S1 = this.SleepWakePorts.ToArray();
                            break;
                        case 2:
                            ToolConfig.ForwardSR_Ports_S2 = this.SleepWakePorts.ToArray();
                            break;
                        case 3:
                            ToolConfig.ForwardSR_Ports_S3 = this.SleepWakePorts.ToArray();
                            break;
                    }
                    ExecLogsWriter("Forward the Sleep Request: OK");
                    ExecLogsNewLine();
                    break;
                // Fills the WholeChipS_Ports family. This is separate from the WholeChipSleep
                // property, which SaveConfig writes directly from the view model.
                case "Whole Chip Sleep when These Ports Sleep":
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.WholeChipS_Ports = this.SleepWakePorts.ToArray();
                            break;
                        case 1:
                            ToolConfig.WholeChipS_Ports_S1 = this.SleepWakePorts.ToArray();
                            break;
                        case 2:
                            ToolConfig.WholeChipS_Ports_S2 = this.SleepWakePorts.ToArray();
                            break;
                        case 3:
                            ToolConfig.WholeChipS_Ports_S3 = this.SleepWakePorts.ToArray();
                            break;
                    }
                    ExecLogsWriter("Whole Chip Sleep when These Ports Sleep: OK");
                    ExecLogsNewLine();
                    break;
                // Fills the ForwardLP_Ports family, saved by SaveConfig under "ForwardLP_Ports"
                // for the selected unit.
                case "Forward the Local Wake Up to LP":
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.ForwardLP_Ports = this.SleepWakePorts.ToArray();
                            break;
                        case 1:
                            ToolConfig.ForwardLP_Ports_S1 = this.SleepWakePorts.ToArray();
                            break;
                        case 2:
                            ToolConfig.ForwardLP_Ports_S2= this.SleepWakePorts.ToArray();
                            break;
                        case 3:
                            ToolConfig.ForwardLP_Ports_S3 = this.SleepWakePorts.ToArray();
                            break;
                    }
                    ExecLogsWriter("Forward the Local Wake Up to LP: OK");
                    ExecLogsNewLine();
                    break;
                // Fills the DisableRWD_Ports family. This is the last of the six options, and the
                // RemoteWake arrays have no case in this switch.
                case "Disable Remote Wake-Up Detect":
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.DisableRWD_Ports = this.SleepWakePorts.ToArray();
                            break;
                        case 1:
                            ToolConfig.DisableRWD_Ports_S1 = this.SleepWakePorts.ToArray();
                            break;
                        case 2:
                            ToolConfig.DisableRWD_Ports_S2 = this.SleepWakePorts.ToArray();
                            break;
                        case 3:
                            ToolConfig.DisableRWD_Ports_S3 = this.SleepWakePorts.ToArray();
                            break;
                    }
                    ExecLogsWriter("Disable Remote Wake-Up Detect: OK");
                    ExecLogsNewLine();
                    break;
            }
            // Published once at the end, so ExecutingResult stays empty while the copy runs and
            // then receives the whole log in one assignment.
            ExecutingResult = BinaryExecLogs.ToString();
        }

    }
}
