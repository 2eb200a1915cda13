/*
 * Reads the "GlobalSleep" section of the tool's JSON configuration and applies it in two places:
 * the GlobalSleep model passed in, and the static per-port arrays on ToolConfig. Scalar selections
 * on the model fall back to fixed defaults when their key is absent. The three observable port
 * lists on the model are replaced only when their key is present, and each new list is hooked to
 * this view model's EntryListChanged handler. The other boolean arrays go to the ToolConfig field
 * set chosen by ToolConfig.SelectedSwitchUnit, so that value must be set before this load runs.
 * Any failure comes back as TOOL_ERR_CONFIG_LOAD rather than as an exception.
 */
using System;
using io = System.IO;
using System.Windows;
using PeldaLor.Models;
using System.Collections.ObjectModel;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    public partial class GlobalSleepVM : ViewModelBase
    {
        #region private Function
        /// <summary>
        /// Returns TOOL_ERR_OK once every key present in the section has been applied. Returns
        /// TOOL_ERR_CONFIG_LOAD when ToolConfig.ConfigObj is null, when the handler yields no
        /// GlobalSleep section, or when reading any key throws. The load is not all-or-nothing:
        /// values assigned before a failing key keep their new values, so a bad entry partway down
        /// leaves the model and ToolConfig partly updated. globalSleep must be non-null whenever a
        /// section exists, because its setters are called on it directly.
        /// </summary>
        private ToolError loadJsonConfig(GlobalSleep globalSleep)
        {
            // Starts as OK, and every failure path returns early, so this variable reaches the
            // final return only on success.
            ToolError error = ToolError.TOOL_ERR_OK;
            // A fresh handler is created on each call and is used only to fetch the section below.
            ConfigHandler _configHandler = new ConfigHandler();
            JObject obj = new JObject();

            // The section is read only when ToolConfig.ConfigObj is set. Otherwise the outer else
            // returns TOOL_ERR_CONFIG_LOAD without touching globalSleep or any ToolConfig field.
            if (null != ToolConfig.ConfigObj)
            {
                // A null result is treated as a load failure, not as an empty section, so in that
                // case none of the defaults below are applied and the model keeps its current
                // values.
                obj = _configHandler.GetGlobalConfig("GlobalSleep");
                if (null != obj)
                {
                    // A single try covers every key, so the first conversion failure abandons all
                    // later keys. For example, if WholeChipSleep holds a value that cannot convert
                    // to bool, SelectedSleepWakeConfig has already been set, but none of the port
                    // lists or arrays are read.
                    try
                    {
                        // The JObject indexer yields null only when the key is absent. A key
                        // present with a JSON null value is still a token, so it takes the first
                        // branch, not the default. The stored text is copied as is, with no check
                        // against the options the view offers.
                        if (null!= obj["SelectedSleepWakeConfig"])
                            globalSleep.SelectedSleepWakeConfig = obj["SelectedSleepWakeConfig"].ToString();
                        else
                            globalSleep.SelectedSleepWakeConfig = "TC10 Sleep Capability";

                        // The explicit bool cast converts the token's value and throws for a value
                        // it cannot convert, which ends in the catch below. An absent key sets
                        // false, so a file without this key turns whole-chip sleep off rather than
                        // leaving the previous setting.
                        if (null != obj["WholeChipSleep"])
                            globalSleep.WholeChipSleep = (bool)obj["WholeChipSleep"];
                        else
                            globalSleep.WholeChipSleep = false;

                        // Same present-or-default pattern; an absent key resets the local state
                        // selection to "Sleep".
                        if (null != obj["SelectedOPLocalState"])
                            globalSleep.SelectedOPLocalState = obj["SelectedOPLocalState"].ToString();
                        else
                            globalSleep.SelectedOPLocalState = "Sleep";

                        // The global state defaults to "Sleep" on its own, whatever the local
                        // state above was set to.
                        if (null != obj["SelectedOPGlobalState"])
                            globalSleep.SelectedOPGlobalState = obj["SelectedOPGlobalState"].ToString();
                        else
                              globalSleep.SelectedOPGlobalState = "Sleep";

                        // An absent key selects "Disable", so older files without remote-wake
                        // settings load with remote wake off.
                        if (null != obj["SelectedRemoteWake"])
                            globalSleep.SelectedRemoteWake = obj["SelectedRemoteWake"].ToString();
                        else
                            globalSleep.SelectedRemoteWake = "Disable";

                        // The key is read with the same spelling as the property, so renaming
                        // either one would make existing files fall back to "0". The default is
                        // the string "0", not a number, because the property takes text.
                        if (null != obj["SelectedRemotWakePorts"])
                            globalSleep.SelectedRemotWakePorts = obj["SelectedRemotWakePorts"].ToString();
                        else
                            globalSleep.SelectedRemotWakePorts = "0";

                        // Unlike the scalar settings, an absent port list has no default: the
                        // model keeps whatever collection it already holds.
                        if (null != obj["SleepWakePorts"])
                        {
                            // The token is first taken as a JArray and then converted into a new
                            // ObservableCollection<bool>, with one element per array entry in the
                            // same order. A value that is not an array, or an element that is not
                            // a boolean, throws into the catch.
                            ObservableCollection<bool> ports = (obj["SleepWakePorts"].ToObject<JArray>()).ToObject<ObservableCollection<bool>>();
                            // The handler is subscribed before assignment, so later element edits
                            // on this new collection reach EntryListChanged. Assigning the list
                            // does not itself raise CollectionChanged, because the collection is
                            // replaced rather than modified.
                            ports.CollectionChanged += this.EntryListChanged;
                            globalSleep.SleepWakePorts = ports;
                        }
                        
                        // Same steps as for SleepWakePorts: built from the JSON array, subscribed,
                        // then assigned, and the current collection is kept when the key is
                        // absent.
                        if (null != obj["OPLocalStatePorts"])
                        {
                            ObservableCollection<bool> ports = (obj["OPLocalStatePorts"].ToObject<JArray>()).ToObject<ObservableCollection<bool>>();
                            ports.CollectionChanged += this.EntryListChanged;
                            globalSleep.OPLocalStatePorts = ports;
                        }

                        // Same steps again for the remote-wake port list. This key is separate
                        // from the numbered RemoteWakePorts_N keys further down, which go to
                        // ToolConfig instead of the model.
                        if (null != obj["RemoteWakePorts"])
                        {
                            ObservableCollection<bool> ports = (obj["RemoteWakePorts"].ToObject<JArray>()).ToObject<ObservableCollection<bool>>();
                            ports.CollectionChanged += this.EntryListChanged;
                            globalSleep.RemoteWakePorts = ports;
                        }

                        // From here on, each JSON key has no unit suffix, but its array goes to
                        // the ToolConfig field for the current unit: 0 to the plain field, 1 to
                        // _S1, 2 to _S2, 3 to _S3. For example, with SelectedSwitchUnit 2 and
                        // "TC10SC_Ports": [true,false,true], TC10SC_Ports_S2 becomes a
                        // three-element array and the other three TC10SC fields are untouched.
                        if (null != obj["TC10SC_Ports"])
                        {
                            // A SelectedSwitchUnit outside 0 to 3 matches no case, so the key is
                            // found but nothing is assigned, and the method still reports success.
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    // The array length comes from the JSON, not from a fixed port
                                    // count, so a shorter or longer list replaces the field with
                                    // an array of that length.
                                    ToolConfig.TC10SC_Ports = (obj["TC10SC_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                // Unit 1 writes only the _S1 field; the loaded file holds the
                                // arrays for one unit at a time, and the unit is fixed by
                                // SelectedSwitchUnit at the moment of loading.
                                case 1:
                                    ToolConfig.TC10SC_Ports_S1 = (obj["TC10SC_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.TC10SC_Ports_S2 = (obj["TC10SC_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.TC10SC_Ports_S3 = (obj["TC10SC_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Same per-unit mapping for AcceptLP_Ports. An absent key leaves all four
                        // unit fields as they were rather than clearing them.
                        if (null != obj["AcceptLP_Ports"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.AcceptLP_Ports = (obj["AcceptLP_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.AcceptLP_Ports_S1 = (obj["AcceptLP_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.AcceptLP_Ports_S2 = (obj["AcceptLP_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.AcceptLP_Ports_S3 = (obj["AcceptLP_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Same per-unit mapping for ForwardSR_Ports; a failed conversion here also
                        // stops every later key from being read.
                        if (null != obj["ForwardSR_Ports"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.ForwardSR_Ports = (obj["ForwardSR_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.ForwardSR_Ports_S1 = (obj["ForwardSR_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.ForwardSR_Ports_S2 = (obj["ForwardSR_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.ForwardSR_Ports_S3 = (obj["ForwardSR_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Same per-unit mapping for WholeChipS_Ports. This is independent of the
                        // WholeChipSleep flag above, which is read from its own key and has a
                        // default.
                        if (null != obj["WholeChipS_Ports"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.WholeChipS_Ports = (obj["WholeChipS_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.WholeChipS_Ports_S1 = (obj["WholeChipS_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.WholeChipS_Ports_S2 = (obj["WholeChipS_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.WholeChipS_Ports_S3 = (obj["WholeChipS_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Same per-unit mapping for ForwardLP_Ports.
                        if (null != obj["ForwardLP_Ports"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.ForwardLP_Ports = (obj["ForwardLP_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.ForwardLP_Ports_S1 = (obj["ForwardLP_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.ForwardLP_Ports_S2 = (obj["ForwardLP_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.ForwardLP_Ports_S3 = (obj["ForwardLP_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Same per-unit mapping for DisableRWD_Ports.
                        if (null != obj["DisableRWD_Ports"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.DisableRWD_Ports = (obj["DisableRWD_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.DisableRWD_Ports_S1 = (obj["DisableRWD_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.DisableRWD_Ports_S2 = (obj["DisableRWD_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.DisableRWD_Ports_S3 = (obj["DisableRWD_Ports"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // RemoteWakeEnable is also read as a bool array, one entry per JSON
                        // element, and stored per unit like the port arrays.
                        if (null != obj["RemoteWakeEnable"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakeEnable = (obj["RemoteWakeEnable"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakeEnable_S1 = (obj["RemoteWakeEnable"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakeEnable_S2 = (obj["RemoteWakeEnable"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakeEnable_S3 = (obj["RemoteWakeEnable"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // The numbered RemoteWakePorts_N keys each map to the ToolConfig field
                        // with the same index and the current unit's suffix. They are read
                        // independently, so a file can carry some indices and not others, and each
                        // absent index keeps its previous array.
                        if (null != obj["RemoteWakePorts_0"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_0 = (obj["RemoteWakePorts_0"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_0_S1 = (obj["RemoteWakePorts_0"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_0_S2 = (obj["RemoteWakePorts_0"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_0_S3 = (obj["RemoteWakePorts_0"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }
                        
                        // Index 1 follows the same per-unit mapping.
                        if(null != obj["RemoteWakePorts_1"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_1 = (obj["RemoteWakePorts_1"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_1_S1 = (obj["RemoteWakePorts_1"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_1_S2 = (obj["RemoteWakePorts_1"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_1_S3 = (obj["RemoteWakePorts_1"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }
                    

                        // Index 2 follows the same per-unit mapping.
                        if (null != obj["RemoteWakePorts_2"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_2 = (obj["RemoteWakePorts_2"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_2_S1 = (obj["RemoteWakePorts_2"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_2_S2 = (obj["RemoteWakePorts_2"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_2_S3 = (obj["RemoteWakePorts_2"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Index 3 follows the same per-unit mapping.
                        if (null != obj["RemoteWakePorts_3"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_3 = (obj["RemoteWakePorts_3"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_3_S1 = (obj["RemoteWakePorts_3"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_3_S2 = (obj["RemoteWakePorts_3"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_3_S3 = (obj["RemoteWakePorts_3"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Index 4 follows the same per-unit mapping.
                        if (null != obj["RemoteWakePorts_4"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_4 = (obj["RemoteWakePorts_4"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_4_S1 = (obj["RemoteWakePorts_4"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_4_S2 = (obj["RemoteWakePorts_4"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_4_S3 = (obj["RemoteWakePorts_4"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Index 5 follows the same per-unit mapping.
                        if (null != obj["RemoteWakePorts_5"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_5 = (obj["RemoteWakePorts_5"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_5_S1 = (obj["RemoteWakePorts_5"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_5_S2 = (obj["RemoteWakePorts_5"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_5_S3 = (obj["RemoteWakePorts_5"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Index 6 follows the same per-unit mapping.
                        if (null != obj["RemoteWakePorts_6"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_6 = (obj["RemoteWakePorts_6"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_6_S1 = (obj["RemoteWakePorts_6"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_6_S2 = (obj["RemoteWakePorts_6"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_6_S3 = (obj["RemoteWakePorts_6"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Index 7 follows the same per-unit mapping.
                        if (null != obj["RemoteWakePorts_7"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_7 = (obj["RemoteWakePorts_7"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_7_S1 = (obj["RemoteWakePorts_7"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_7_S2 = (obj["RemoteWakePorts_7"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_7_S3 = (obj["RemoteWakePorts_7"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }
                        // Index 9 follows the same per-unit mapping, with the key name and field
                        // name sharing the index.
                        if (null != obj["RemoteWakePorts_9"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_9 = (obj["RemoteWakePorts_9"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_9_S1 = (obj["RemoteWakePorts_9"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_9_S2 = (obj["RemoteWakePorts_9"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_9_S3 = (obj["RemoteWakePorts_9"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }
                        // This is the last key read; getting past it means every present key
                        // converted without throwing.
                        if (null != obj["RemoteWakePorts_10"])
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.RemoteWakePorts_10 = (obj["RemoteWakePorts_10"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 1:
                                    ToolConfig.RemoteWakePorts_10_S1 = (obj["RemoteWakePorts_10"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 2:
                                    ToolConfig.RemoteWakePorts_10_S2 = (obj["RemoteWakePorts_10"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                                case 3:
                                    ToolConfig.RemoteWakePorts_10_S3 = (obj["RemoteWakePorts_10"].ToObject<JArray>()).ToObject<bool[]>();
                                    break;
                            }
                        }

                        // Reached only when no key threw, so the OK result reflects a complete
                        // pass over the section.
                        error = ToolError.TOOL_ERR_OK;
                    }
                    catch (Exception)
                    {
                        // Any exception from the JSON conversions becomes TOOL_ERR_CONFIG_LOAD and
                        // its details are not kept. Assignments made before the failing key stay
                        // in effect.
                        return ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    // The section lookup returned null, so nothing was read and the model and
                    // ToolConfig are unchanged.
                    return ToolError.TOOL_ERR_CONFIG_LOAD;
                }
            }
            else
            {
                // ToolConfig.ConfigObj was null, so the section was never looked up.
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            // Only the success path falls through to here, so this returns TOOL_ERR_OK.
            return error;
        }
        #endregion private Function
    }
}
