/*
 * Reads the saved "GlobalAcl906x" section of the tool configuration into a GlobalAcl906x model and
 * into this view model's DefaultAct and ReverseAct display strings. The method first walks sixteen
 * numbered groups, copying fixed-length filter arrays and per-group options, and uses fixed
 * defaults where optional keys are absent. It then reads the top-level default, reverse and copy
 * settings, and finally appends entries from up to five optional lists to the model's collections.
 * Any exception raised while parsing is caught and reported as TOOL_ERR_CONFIG_LOAD, as is a
 * missing config object or missing section. Because parsing stops at the first exception, values
 * assigned before it stay in the model.
 */
using System;
using System.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.DataType;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Class GlobalAcl906xVM.
    /// Implements the <see cref="PeldaLor.ViewModels.ViewModelBase" />
    /// </summary>
    /// <seealso cref="PeldaLor.ViewModels.ViewModelBase" />
    public partial class GlobalAcl906xVM : ViewModelBase
    {
        /// <summary>
        /// Loads the config.
        /// </summary>
        /// <param name="globalAcl">The acl configuration.</param>
        /// <returns>ToolError.</returns>
        private ToolError loadJsonConfig(GlobalAcl906x globalAcl)
        {
            // Starts as success; only the three failure branches overwrite it, so a run that
            // finishes without an exception returns TOOL_ERR_OK.
            ToolError toolLoadConfig = ToolError.TOOL_ERR_OK;
            ConfigHandler config = new ConfigHandler();
            
            // Placeholder only; it is replaced by the fetched section before any read.
            JObject jsonObject = new JObject();

            // Without a loaded global configuration there is nothing to read, so the model is left
            // untouched and a load error is returned.
            if (ToolConfig.ConfigObj != null)
            {
                // A null result means the section is absent, which is treated as a load error in
                // the else branch below.
                jsonObject = config.GetGlobalConfig("GlobalAcl906x");

                if (jsonObject != null)
                {
  
                    // All parsing shares this one try block, so the first failing lookup, cast or
                    // parse stops the whole load rather than skipping just the bad item.
                    try
                    {
                        // Groups are stored under the string keys "0" through "15". A missing key
                        // makes the indexer return null, and the ToObject call then throws.
                        // GlobalAclTg906xVmList must also hold at least sixteen items.
                        for (int i = 0; i < 16; ++i)
                        {

                            JObject group = jsonObject[i.ToString()].ToObject<JObject>();
                            // These four arrays are required in every group. Each must hold at
                            // least fieldMax items, or the indexing in the inner loop throws.
                            JArray acl_filed_sel = group["SelectedFltr"].ToObject<JArray>();
                            JArray acl_DisplayedFltr = group["DisplayedFltr"].ToObject<JArray>();
                            JArray acl_filed_input = group["InputField"].ToObject<JArray>();
                            JArray acl_filed_mask = group["InputMask"].ToObject<JArray>();

                            // Position j of each array fills the same position in the item's four
                            // parallel arrays, so the saved order must match the order the item
                            // expects.
                            for (int j = 0; j < fieldMax; ++j)
                            {
                                // Enum.Parse accepts a stored member name or a numeric string. An
                                // unrecognised name throws, which fails the whole load.
                                globalAcl.GlobalAclTg906xVmList[i].SelectedFltr[j] = (privevio_906x_filter_field_type_e)Enum.Parse(typeof(privevio_906x_filter_field_type_e), acl_filed_sel[j].ToString());
                                globalAcl.GlobalAclTg906xVmList[i].DisplayedFltr[j] = acl_DisplayedFltr[j].ToString();
                                globalAcl.GlobalAclTg906xVmList[i].InputField[j] = acl_filed_input[j].ToString();
                                globalAcl.GlobalAclTg906xVmList[i].InputMask[j] = acl_filed_mask[j].ToString();
                            }

                            // The object cast makes this a plain reference check, so the branch
                            // depends only on whether the key exists. A key that is present with a
                            // JSON null value still counts as present.
                            if ((object)group["SelectedPie"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].SelectedPie = group["SelectedPie"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].SelectedPie = "PIE Entry";

                            // The explicit bool conversion throws if the stored value cannot be
                            // read as a boolean, which ends the load with an error.
                            if ((object)group["Policer"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].Policer = (bool)group["Policer"];
                            else
                                globalAcl.GlobalAclTg906xVmList[i].Policer = false;

                            if ((object)group["IsPolicerEnabled"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].IsPolicerEnabled = (bool)group["IsPolicerEnabled"];
                            else
                                globalAcl.GlobalAclTg906xVmList[i].IsPolicerEnabled = false;

                            // The three AIF inputs and the policer value are kept as text. Absent
                            // keys get zero-filled strings of fixed width: eight digits for AIF,
                            // five for the policer.
                            if ((object)group["InputAIF"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].InputAIF = group["InputAIF"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].InputAIF = "00000000";

                            if ((object)group["InputAIF1"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].InputAIF1 = group["InputAIF1"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].InputAIF1 = "00000000";

                            if ((object)group["InputAIF2"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].InputAIF2 = group["InputAIF2"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].InputAIF2 = "00000000";

                            if ((object)group["InputPolicerVal"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].InputPolicerVal = group["InputPolicerVal"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].InputPolicerVal = "00000";
                            
                            // An absent action falls back to TOOL_ACL_ACTION_NONE. A present but
                            // unknown name throws, as with the filter fields above.
                            if ((object)group["SelectedAction"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].SelectedAction = (norvolio906x_tool_acl_action)Enum.Parse(typeof(norvolio906x_tool_acl_action), group["SelectedAction"].ToString());
                            else
                                globalAcl.GlobalAclTg906xVmList[i].SelectedAction = norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;

                            if ((object)group["SelectedAction1"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].SelectedAction1 = (norvolio906x_tool_acl_action)Enum.Parse(typeof(norvolio906x_tool_acl_action), group["SelectedAction1"].ToString());
                            else
                                globalAcl.GlobalAclTg906xVmList[i].SelectedAction1 = norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;

                            if ((object)group["SelectedAction2"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].SelectedAction2 = (norvolio906x_tool_acl_action)Enum.Parse(typeof(norvolio906x_tool_acl_action), group["SelectedAction2"].ToString());
                            else
                                globalAcl.GlobalAclTg906xVmList[i].SelectedAction2 = norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;

                            // The displayed action labels fall back to the generic caption
                            // "Action" when they were not saved.
                            if ((object)group["DisplayedAction"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].DisplayedAction = group["DisplayedAction"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].DisplayedAction = "Action";

                            if ((object)group["DisplayedAction1"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].DisplayedAction1 = group["DisplayedAction1"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].DisplayedAction1 = "Action";

                            if ((object)group["DisplayedAction2"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].DisplayedAction2 = group["DisplayedAction2"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].DisplayedAction2 = "Action";

                            // The drop, flow, mirror and copy selections are stored as the
                            // selected text, with "Bypass", "Flow 0" and "None" used when absent.
                            if ((object)group["SelectedDrop"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].SelectedDrop = group["SelectedDrop"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].SelectedDrop = "Bypass";

                            if ((object)group["SelectedFlow"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].SelectedFlow = group["SelectedFlow"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].SelectedFlow = "Flow 0";

                            if ((object)group["SelectedMirror"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].SelectedMirror = group["SelectedMirror"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].SelectedMirror = "None";

                            if ((object)group["SelectedCopy"] != null)
                                globalAcl.GlobalAclTg906xVmList[i].SelectedCopy = group["SelectedCopy"].ToString();
                            else
                                globalAcl.GlobalAclTg906xVmList[i].SelectedCopy = "None";
                        }

                        // The global settings sit beside the numbered groups at the top level of
                        // the section and are read only after all sixteen groups parse.
                        var defact = jsonObject["DefaultAction"];
                        if ((object)defact != null)
                            globalAcl.DefaultAction = (bool)defact;
                        else
                            globalAcl.DefaultAction = true;

                        // DefaultAct belongs to this view model, not to the model, and mirrors the
                        // flag as text: true gives "Permit", false gives "Drop".
                        if (globalAcl.DefaultAction)
                            DefaultAct = "Permit";
                        else
                            DefaultAct = "Drop";

                        // The JSON key and model property are ReserveAction, while the view-model
                        // text is ReverseAct. An absent key means false, shown as "Off".
                        var rev_act = jsonObject["ReserveAction"];
                        if ((object)rev_act != null)
                            globalAcl.ReserveAction = (bool)rev_act;
                        else
                            globalAcl.ReserveAction = false;

                        if (globalAcl.ReserveAction)
                            ReverseAct = "On";
                        else
                            ReverseAct = "Off";

                        // The copy text is stored as a string, and "8000" is used when the key is
                        // absent.
                        var icopy = jsonObject["InputCopyText"];
                        if ((object)icopy != null)
                            globalAcl.InputCopyText = icopy.ToString();
                        else
                            globalAcl.InputCopyText = "8000";

                        // Entry Acl
                        if ((object)jsonObject["EntryAclList"] != null)
                        {
                            // Entries are added to the existing EntryAclList without clearing it
                            // first, so loading twice into the same model repeats every entry.
                            JArray items = jsonObject["EntryAclList"].ToObject<JArray>();

                            foreach (JToken item in items.Children())
                            {
                                EntryAcl906xVM entryAcl = new EntryAcl906xVM();
                                // Each property is found by name. FirstOrDefault returns null for
                                // an absent key, and reading .Value then throws, so every key in
                                // this item except IsPolicerEnabled is required.
                                var itemProps = item.Children<JProperty>();

                                var comboIndex = itemProps.FirstOrDefault(x => x.Name == "ComboIndex");
                                entryAcl.ComboIndex = comboIndex.Value.ToString();
                                // The JSON key "Reverse" fills the property named Reserve.
                                var reserve = itemProps.FirstOrDefault(x => x.Name == "Reverse");
                                entryAcl.Reserve = reserve.Value.ToString();
                                var action = itemProps.FirstOrDefault(x => x.Name == "Action");
                                entryAcl.Action = action.Value.ToString();
                                var action1 = itemProps.FirstOrDefault(x => x.Name == "Action1");
                                entryAcl.Action1 = action1.Value.ToString();
                                var action2 = itemProps.FirstOrDefault(x => x.Name == "Action2");
                                entryAcl.Action2 = action2.Value.ToString();
                                var drop = itemProps.FirstOrDefault(x => x.Name == "Drop");
                                entryAcl.Drop = drop.Value.ToString();
                                var fwd = itemProps.FirstOrDefault(x => x.Name == "Flow");
                                entryAcl.Flow = fwd.Value.ToString();
                                var mir = itemProps.FirstOrDefault(x => x.Name == "Mirror");
                                entryAcl.Mirror = mir.Value.ToString();
                                var copy = itemProps.FirstOrDefault(x => x.Name == "Copy");
                                entryAcl.Copy = copy.Value.ToString();
                                var dpm = itemProps.FirstOrDefault(x => x.Name == "DPM");
                                entryAcl.DPM = dpm.Value.ToString();
                                var aif = itemProps.FirstOrDefault(x => x.Name == "AIF");
                                entryAcl.AIF = aif.Value.ToString();
                                var aif1 = itemProps.FirstOrDefault(x => x.Name == "AIF1");
                                entryAcl.AIF1 = aif1.Value.ToString();
                                var aif2 = itemProps.FirstOrDefault(x => x.Name == "AIF2");
                                entryAcl.AIF2 = aif2.Value.ToString();
                                var policer = itemProps.FirstOrDefault(x => x.Name == "Policer");
                                entryAcl.Policer = policer.Value.ToString();
                                var IsPolicerEnabled = itemProps.FirstOrDefault(x => x.Name == "IsPolicerEnabled");
                                // This is the only optional key in an entry. Convert.ToBoolean
                                // goes through the token's value conversion, so text such as
                                // "true" is accepted.
                                if ((object)IsPolicerEnabled != null)
                                    entryAcl.IsPolicerEnabled = Convert.ToBoolean(IsPolicerEnabled.Value);
                                else
                                    entryAcl.IsPolicerEnabled = false;
                                var valid = itemProps.FirstOrDefault(x => x.Name == "Valid");
                                entryAcl.Valid = valid.Value.ToString();

                                // ComboField must be a JSON array, or the explicit JArray cast
                                // throws. Each element is then converted to a string.
                                var combofields = (JArray)itemProps.FirstOrDefault(x => x.Name == "ComboField").Value;
                                entryAcl.ComboField = combofields.ToObject<String[]>();

                                // The entry is added only after every field is set, so a throw
                                // part-way leaves no half-filled entry in the list.
                                globalAcl.EntryAclList.Add(entryAcl);
                            }
                        }

                        // DPM user UDF field
                        if ((object)jsonObject["EntryAclUdfList"] != null)
                        {
                            // In UDF items the Index, Type and Offset keys are all required. Index
                            // uses the token's explicit byte conversion and Offset its uint
                            // conversion, so the stored numbers must fit those types.
                            JArray items = jsonObject["EntryAclUdfList"].ToObject<JArray>();

                            foreach (JToken item in items.Children())
                            {
                                EntryAclUdfVM entryAclUdf = new EntryAclUdfVM();
                                var itemProps = item.Children<JProperty>();

                                var itemindex = itemProps.FirstOrDefault(x => x.Name == "Index");
                                entryAclUdf.Index = (byte)itemindex.Value;
                                var itemtype = itemProps.FirstOrDefault(x => x.Name == "Type");
                                entryAclUdf.Type = itemtype.Value.ToString();
                                var itemoffset = itemProps.FirstOrDefault(x => x.Name == "Offset");
                                entryAclUdf.Offset = (uint)itemoffset.Value;

                                globalAcl.EntryAclUdfList.Add(entryAclUdf);
                            }
                        }

                        // Range
                        if ((object)jsonObject["EntryAclRangeList"] != null)
                        {
                            // In range items only SubType is optional and defaults to an empty
                            // string. The upper and lower bounds are kept as text, not parsed into
                            // numbers.
                            JArray items = jsonObject["EntryAclRangeList"].ToObject<JArray>();

                            foreach (JToken item in items.Children())
                            {
                                EntryAclRangeVM entryAclRange = new EntryAclRangeVM();
                                var itemProps = item.Children<JProperty>();

                                var iType = itemProps.FirstOrDefault(x => x.Name == "Type");
                                entryAclRange.Type = iType.Value.ToString();
                                var iIndex = itemProps.FirstOrDefault(x => x.Name == "Index");
                                entryAclRange.Index = (uint)iIndex.Value;
                                var iSubType = itemProps.FirstOrDefault(x => x.Name == "SubType");
                                if ((object)iSubType != null)
                                    entryAclRange.SubType = iSubType.Value.ToString();
                                else
                                    entryAclRange.SubType = "";
                                var iUpper = itemProps.FirstOrDefault(x => x.Name == "UpperValue");
                                entryAclRange.UpperValue = iUpper.Value.ToString();
                                var iLower = itemProps.FirstOrDefault(x => x.Name == "LowerValue");
                                entryAclRange.LowerValue = iLower.Value.ToString();

                                globalAcl.EntryAclRangeList.Add(entryAclRange);
                            }
                        }

                        // Group
                        if ((object)jsonObject["EntryAclGroupList"] != null)
                        {
                            // In group items all four keys are required, with Index read as uint
                            // and SubType and Value as text.
                            JArray items = jsonObject["EntryAclGroupList"].ToObject<JArray>();

                            foreach (JToken item in items.Children())
                            {
                                EntryAclGroupVM entryAclGroup = new EntryAclGroupVM();
                                var itemProps = item.Children<JProperty>();

                                var gType = itemProps.FirstOrDefault(x => x.Name == "Type");
                                entryAclGroup.Type = gType.Value.ToString();
                                var gIndex = itemProps.FirstOrDefault(x => x.Name == "Index");
                                entryAclGroup.Index = (uint)gIndex.Value;
                                var gSubType = itemProps.FirstOrDefault(x => x.Name == "SubType");
                                entryAclGroup.SubType = gSubType.Value.ToString();
                                var gValue = itemProps.FirstOrDefault(x => x.Name == "Value");
                                entryAclGroup.Value = gValue.Value.ToString();

                                globalAcl.EntryAclGroupList.Add(entryAclGroup);
                            }
                        }

                        // aggregation
                        if ((object)jsonObject["EntryAclAggreList"] != null)
                        {
                            // In aggregation items every key is optional: Index and AggOper
                            // default to 0, and the info text is generated when absent.
                            JArray items = jsonObject["EntryAclAggreList"].ToObject<JArray>();

                            foreach (JToken item in items.Children())
                            {
                                EntryAclAggreVM entryAclAggre = new EntryAclAggreVM();
                                var itemProps = item.Children<JProperty>();

                                var iIndex = itemProps.FirstOrDefault(x => x.Name == "Index");
                                if ((object)iIndex != null)
                                    entryAclAggre.Index = (ushort)iIndex.Value;
                                else
                                    entryAclAggre.Index = 0;

                                var iAggre_oper = itemProps.FirstOrDefault(x => x.Name == "AggOper");
                                if ((object)iAggre_oper != null)
                                    entryAclAggre.Aggre_oper = (uint)iAggre_oper.Value;
                                else
                                    entryAclAggre.Aggre_oper = 0;

                                // When no info text was saved, it is built from Index. For Index 3
                                // the text is "Index 3 and Index 35 are aggregated". Adding 32
                                // promotes the ushort to int, so Index 65535 yields 65567 instead
                                // of wrapping.
                                var iAggre_info = itemProps.FirstOrDefault(x => x.Name == "Aggre_info");
                                if ((object)iAggre_info != null)
                                    entryAclAggre.Aggre_info = iAggre_info.Value.ToString();
                                else
                                {
                                    var aggrmsg = "Index" + " " + entryAclAggre.Index + " " + "and Index" + " " + (entryAclAggre.Index + 32) + " " + "are aggregated";
                                    entryAclAggre.Aggre_info = aggrmsg;
                                }

                                globalAcl.EntryAclAggreList.Add(entryAclAggre);
                            }
                        }
                    }

                    catch (Exception)
                    {
                        // Every exception type ends up here and maps to the same code, so callers
                        // cannot tell which key or item failed.
                        toolLoadConfig = ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    // The configuration object was loaded, but it had no GlobalAcl906x section.
                    toolLoadConfig = ToolError.TOOL_ERR_CONFIG_LOAD;
                }
            }
            else
            {
                toolLoadConfig = ToolError.TOOL_ERR_CONFIG_LOAD;
            }


            // TOOL_ERR_OK only when all groups, settings and present lists parsed without an
            // exception.
            return toolLoadConfig;
        }
    }
}
