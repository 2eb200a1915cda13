/*
 * Holds the editing state of two ACL templates and a table of rows built from them, and persists
 * both under the "GlobalAcl" config key. Commands arrive as strings that name a template
 * ("Tmpl0_…", "Tmpl1_…" or a "_Tmpl0"/"_Tmpl1" suffix). They are parsed to an index into tmpl and
 * update that template's PIE entry, filter slots or action. inputFltr consults FltrAvbl, which
 * updateFltrAvbl recomputes from the templates' SelectedFltr arrays. addEntry checks one
 * template's inputs as hex, builds an EntryAclVM row and places it in EntryAclList by numeric
 * ComboIndex. The constructor loads saved state or falls back to defaults, and SaveConfig writes
 * the same keys back with enums stored by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the 904x ACL page (GlobalAcl view): two templates, each with its PIE entry,
    /// nine filter fields with their values and masks, an action and its AIF word, and the ACL
    /// table kept on the tool, under "GlobalAcl". The PIE has two blocks of ObroDex_PIEPHY_BLKENTRY
    /// entries: template 0 owns entries 0-31, template 1 entries 32-63. The 904x SDK declares no
    /// ACL entry point, so the table is edited and checked here only.
    /// </summary>
    public class GlobalAclVM : ViewModelBase
    {
        /// <summary>
        /// Number of filter slots per template; it sizes SelectedFltr, DisplayedFltr, InputField
        /// and InputMask, and every per-slot loop below runs 0 to fieldMax-1.
        /// </summary>
        private const int fieldMax = PRIVEVIO_ACL_TEMPLFIELD_MAX;

        /// <summary>
        /// Text shown for each action; setAction copies it into DisplayedAction, and addEntry
        /// copies that into a row's Action. The lookup is an indexer, so an action that is not a
        /// key here throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<norvolio9040_tool_acl_action, string> actionNames =
            new Dictionary<norvolio9040_tool_acl_action, string>
            {
                { norvolio9040_tool_acl_action.TOOL_ACL_ACTION_NONE, "None" },
                { norvolio9040_tool_acl_action.TOOL_ACL_ACTION_DROP, "Drop" },
                { norvolio9040_tool_acl_action.TOOL_ACL_ACTION_BYPASS, "Bypass" },
                { norvolio9040_tool_acl_action.TOOL_ACL_ACTION_FORWARD, "Forward" },
                { norvolio9040_tool_acl_action.TOOL_ACL_ACTION_COPY, "Copy" },
                { norvolio9040_tool_acl_action.TOOL_ACL_ACTION_VID_REMARK, "VID Remark" },
                { norvolio9040_tool_acl_action.TOOL_ACL_ACTION_PRI_REMARK, "Priority Remark" },
                { norvolio9040_tool_acl_action.TOOL_ACL_ACTION_FLOW_1, "Flow" },
            };

        /// <summary>The settings of one template, index 0 or 1.</summary>
        private class Template
        {
            public string SelectedPie;
            /// <summary>
            /// Enum value per slot; DisplayedFltr holds the same slots as text, and setFltr keeps
            /// the two in step.
            /// </summary>
            public privevio_filter_field_type_e[] SelectedFltr = new privevio_filter_field_type_e[fieldMax];
            public ObservableCollection<string> DisplayedFltr;
            public ObservableCollection<string> InputField;
            public ObservableCollection<string> InputMask;
            /// <summary>
            /// Indexed by the integer value of privevio_filter_field_type_e, one flag per type up
            /// to FILTER_FIELD_END; true means the type may still be put in a slot of this
            /// template.
            /// </summary>
            public ObservableCollection<bool> FltrAvbl;
            public norvolio9040_tool_acl_action SelectedAction;
            public string DisplayedAction;
            public string InputAIF;
        }

        /// <summary>
        /// Index 0 and 1 match the "Tmpl0"/"Tmpl1" prefixes and suffixes parsed by the commands;
        /// both entries are filled by loadJsonConfig or by the constructor's default branch.
        /// </summary>
        private Template[] tmpl = new Template[2];
        private ObservableCollection<EntryAclVM> entryAclList;
        private string executingResult;

        public GlobalAclVM()
        {
            entryAclList = new ObservableCollection<EntryAclVM>();
            // Subscribed before loading, so rows added by loadJsonConfig already raise
            // EntryListChanged.
            entryAclList.CollectionChanged += EntryListChanged;
            if (loadJsonConfig() != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                // Drops any rows the failed load had already added before the templates are
                // rebuilt with defaults.
                entryAclList.Clear();
                for (int t = 0; t < 2; t++)
                {
                    // The default PIE entry of template t is the first entry of its block, t *
                    // ObroDex_PIEPHY_BLKENTRY, which inputPie accepts for that template.
                    tmpl[t] = newTemplate((t * ObroDex_PIEPHY_BLKENTRY).ToString());
                    for (int i = 0; i < fieldMax; i++)
                        setFltr(t, i, privevio_filter_field_type_e.FILTER_FIELD_UNSET);
                    setAction(t, norvolio9040_tool_acl_action.TOOL_ACL_ACTION_NONE);
                    tmpl[t].InputAIF = "00000000";
                }
            }
            // Runs after both the load and the default branch, because newTemplate leaves every
            // FltrAvbl flag false.
            updateFltrAvbl();
        }

        private Template newTemplate(string pie)
        {
            Template t = new Template();
            t.SelectedPie = pie;
            // Starts as null strings; setFltr fills each slot with text right after construction.
            t.DisplayedFltr = new ObservableCollection<string>(new string[fieldMax]);
            t.InputField = new ObservableCollection<string>(Enumerable.Repeat("0", fieldMax));
            t.InputMask = new ObservableCollection<string>(Enumerable.Repeat("0", fieldMax));
            t.FltrAvbl = new ObservableCollection<bool>(new bool[(int)privevio_filter_field_type_e.FILTER_FIELD_END]);
            t.DisplayedFltr.CollectionChanged += EntryListChanged;
            t.InputField.CollectionChanged += EntryListChanged;
            t.InputMask.CollectionChanged += EntryListChanged;
            t.FltrAvbl.CollectionChanged += EntryListChanged;
            return t;
        }

        private void setFltr(int t, int slot, privevio_filter_field_type_e field)
        {
            tmpl[t].SelectedFltr[slot] = field;
            // Drops the enum prefix for display, so FILTER_FIELD_UNSET shows as "UNSET". Assigning
            // by index makes the ObservableCollection raise a Replace change.
            tmpl[t].DisplayedFltr[slot] = field.ToString().Replace("FILTER_FIELD_", "");
        }

        private void setAction(int t, norvolio9040_tool_acl_action action)
        {
            tmpl[t].SelectedAction = action;
            tmpl[t].DisplayedAction = actionNames[action];
        }

        #region Properties
        public string Tmpl0SelectedPie { get { return tmpl[0].SelectedPie; } }
        public string Tmpl1SelectedPie { get { return tmpl[1].SelectedPie; } }
        public ObservableCollection<string> Tmpl0DisplayedFltr { get { return tmpl[0].DisplayedFltr; } }
        public ObservableCollection<string> Tmpl1DisplayedFltr { get { return tmpl[1].DisplayedFltr; } }
        public ObservableCollection<string> Tmpl1InputField { get { return tmpl[1].InputField; } }
        public ObservableCollection<string> Tmpl1InputMask { get { return tmpl[1].InputMask; } }

        public string InputTmpl0AIF
        {
            get { return tmpl[0].InputAIF; }
            set { tmpl[0].InputAIF = value; RaisePropertyChanged("InputTmpl0AIF"); }
        }

        public string InputTmpl1AIF
        {
            get { return tmpl[1].InputAIF; }
            set { tmpl[1].InputAIF = value; RaisePropertyChanged("InputTmpl1AIF"); }
        }

        public ObservableCollection<EntryAclVM> EntryAclList
        {
            get { return entryAclList; }
            set { entryAclList = value; RaisePropertyChanged("EntryAclList"); }
        }

        public string ExecutingResult
        {
            get { return executingResult; }
            set { executingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Splits "Tmpl1_..." into the template number and the rest; null when the template is not
        /// 0 or 1.
        /// </summary>
        private static string[] splitParam(string param, out int t)
        {
            t = -1;
            // Splits only at the first underscore, so "Tmpl0_3_FILTER_FIELD_UNSET" gives "Tmpl0"
            // and "3_FILTER_FIELD_UNSET", and inputFltr can split the rest again.
            string[] parts = param.Split(new[] { '_' }, 2);
            if (parts.Length == 2 && (parts[0] == "Tmpl0" || parts[0] == "Tmpl1"))
            {
                // The character after "Tmpl" is the digit, so '1' - '0' gives t = 1; the check
                // above has already limited it to 0 or 1.
                t = parts[0][4] - '0';
                return parts;
            }
            return null;
        }

        /// <summary>
        /// Takes the PIE entry of a template; an entry outside the template's block (0-31 for
        /// template 0, 32-63 for template 1) is refused with a message.
        /// </summary>
        public void inputPie(object param)
        {
            int t;
            string[] parts = splitParam(param.ToString(), out t);
            int pie;
            // A bad template prefix or a non-integer entry is ignored without changing
            // ExecutingResult.
            if (parts == null || !int.TryParse(parts[1], out pie))
                return;
            int first = t * ObroDex_PIEPHY_BLKENTRY;
            // Block bounds follow from first: template 1 accepts 1 * ObroDex_PIEPHY_BLKENTRY up to
            // 2 * ObroDex_PIEPHY_BLKENTRY - 1, and the upper bound is exclusive.
            if (pie < first || pie >= first + ObroDex_PIEPHY_BLKENTRY)
            {
                ExecutingResult = "Template " + t + " PIE entry must be " + first + "-" + (first + ObroDex_PIEPHY_BLKENTRY - 1);
                return;
            }
            tmpl[t].SelectedPie = pie.ToString();
            // The property name is built from t, so it only matches while the properties keep the
            // "Tmpl0SelectedPie"/"Tmpl1SelectedPie" names.
            RaisePropertyChanged("Tmpl" + t + "SelectedPie");
            // Clears any earlier error message once the input is accepted.
            ExecutingResult = "";
        }
        /// <summary>
        /// Puts a filter field type into a slot (0-8) of a template. A field type already used by
        /// another slot of the same template is refused with a message.
        /// </summary>
        public void inputFltr(object param)
        {
            int t;
            string[] parts = splitParam(param.ToString(), out t);
            if (parts == null)
                return;
            // "3_FILTER_FIELD_UNSET" becomes slot "3" and the enum name "FILTER_FIELD_UNSET",
            // which Enum.TryParse matches case-sensitively.
            string[] slotField = parts[1].Split(new[] { '_' }, 2);
            int slot;
            privevio_filter_field_type_e field;
            if (slotField.Length != 2 || !int.TryParse(slotField[0], out slot) || slot < 0 || slot >= fieldMax
                || !Enum.TryParse(slotField[1], out field))
                return;
            // Refreshes the flags first, so the check below reflects the slots as they are now.
            updateFltrAvbl();
            // A type held by this very slot is marked unavailable by its own slot, so choosing it
            // again for the same slot is let through by the first test.
            if (tmpl[t].SelectedFltr[slot] != field && !tmpl[t].FltrAvbl[(int)field])
            {
                ExecutingResult = field.ToString().Replace("FILTER_FIELD_", "") + " is already a field of template " + t;
                return;
            }
            setFltr(t, slot, field);
            // Recomputes the flags again so the old type of this slot becomes available and the
            // new one unavailable.
            updateFltrAvbl();
            ExecutingResult = "";
        }

        /// <summary>
        /// Sets a template's action from a key such as "TOOL_ACL_ACTION_VID_REMARK_Tmpl0": the
        /// norvolio9040_tool_acl_action name followed by the template. Unknown keys change nothing.
        /// </summary>
        public void genericlInputAction(string key)
        {
            // LastIndexOf finds the final "_Tmpl", so "TOOL_ACL_ACTION_VID_REMARK_Tmpl0" splits
            // into the enum name before it and "0" after it.
            int pos = key.LastIndexOf("_Tmpl");
            norvolio9040_tool_acl_action action;
            if (pos < 0 || !Enum.TryParse(key.Substring(0, pos), out action))
                return;
            // pos + 5 skips the five characters of "_Tmpl"; anything but a single "0" or "1" after
            // them is ignored.
            string template = key.Substring(pos + 5);
            if (template != "0" && template != "1")
                return;
            // Sets the action but raises no property change here.
            setAction(template[0] - '0', action);
        }

        /// <summary>
        /// Recomputes, for each template, which filter field types can still be chosen: a type
        /// that is in none of the template's slots, or the unset/unused types.
        /// </summary>
        public void updateFltrAvbl()
        {
            for (int t = 0; t < 2; t++)
            {
                for (int f = 0; f < tmpl[t].FltrAvbl.Count; f++)
                {
                    privevio_filter_field_type_e field = (privevio_filter_field_type_e)f;
                    // UNSET and UNUSED stay available in any number of slots; any other type is
                    // available only if Array.IndexOf finds it in none of the template's slots.
                    tmpl[t].FltrAvbl[f] = field == privevio_filter_field_type_e.FILTER_FIELD_UNSET
                        || field == privevio_filter_field_type_e.FILTER_FIELD_UNUSED
                        || Array.IndexOf(tmpl[t].SelectedFltr, field) < 0;
                }
            }
        }

        private static bool isHex(string text, int digits)
        {
            // The pattern anchors the whole text and allows 1 to `digits` hex characters, so with
            // 4 digits "0" and "ffff" pass while "" and "12345" fail; null fails before the regex
            // runs.
            return text != null && Regex.IsMatch(text, "^[0-9a-fA-F]{1," + digits + "}$");
        }

        /// <summary>
        /// Adds the template's PIE entry to the table: each set field's value and mask must be 1-4
        /// hex digits and the AIF word 1-8 hex digits, else a message is shown and nothing is
        /// added. A row of the same PIE entry is replaced; the table stays in entry order.
        /// </summary>
        public void addEntry(int t)
        {
            if (t != 0 && t != 1)
                return;
            Template tp = tmpl[t];
            EntryAclVM entry = new EntryAclVM();
            for (int i = 0; i < fieldMax; i++)
            {
                // Slots holding UNSET or UNUSED are skipped by validation and stored as an empty
                // string in the row.
                bool isSet = tp.SelectedFltr[i] != privevio_filter_field_type_e.FILTER_FIELD_UNSET
                    && tp.SelectedFltr[i] != privevio_filter_field_type_e.FILTER_FIELD_UNUSED;
                if (isSet && (!isHex(tp.InputField[i], 4) || !isHex(tp.InputMask[i], 4)))
                {
                    ExecutingResult = "Template " + t + " field " + i + ": value and mask must be 1-4 hex digits";
                    return;
                }
                // A set slot is stored as "value/mask", for example value "1a" and mask "ff" give
                // "1a/ff".
                entry.ComboField[i] = isSet ? tp.InputField[i] + "/" + tp.InputMask[i] : "";
            }
            if (!isHex(tp.InputAIF, 8))
            {
                ExecutingResult = "Template " + t + " AIF must be 1-8 hex digits";
                return;
            }
            entry.ComboIndex = tp.SelectedPie;
            entry.Action = tp.DisplayedAction;
            entry.AIF = tp.InputAIF;
            // Rows built here are marked valid as "1".
            entry.Valid = "1";

            // At most one row exists per PIE entry, so a second add for the same entry replaces
            // the row in place and keeps its position.
            EntryAclVM duplicate = EntryAclList.FirstOrDefault(x => x.ComboIndex == entry.ComboIndex);
            if (duplicate != null)
                EntryAclList[EntryAclList.IndexOf(duplicate)] = entry;
            else
            {
                int pos = 0;
                // Compared as integers, not strings, because "10" sorts before "3" as text. With
                // rows "3", "10" and "40", a new "12" stops at pos 2 and is inserted before "40".
                while (pos < EntryAclList.Count && Convert.ToInt32(EntryAclList[pos].ComboIndex) < Convert.ToInt32(entry.ComboIndex))
                    pos++;
                EntryAclList.Insert(pos, entry);
            }
            ExecutingResult = "";
        }
        #endregion

        #region JSON
        /// <summary>
        /// Reads "Tmpl0"/"Tmpl1" (SelectedPie, SelectedFltr by name, InputField, InputMask,
        /// SelectedAction by name, InputAIF) and "EntryAclList". Any missing key gives
        /// TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        private ToolError loadJsonConfig()
        {
            return loadGlobalConfig("GlobalAcl", config =>
            {
                for (int t = 0; t < 2; t++)
                {
                    JToken obj = config["Tmpl" + t];
                    // newTemplate gives fresh, subscribed collections, so the loaded values below
                    // replace its "0" defaults.
                    tmpl[t] = newTemplate(obj["SelectedPie"].ToString());
                    string[] fields = obj["SelectedFltr"].ToObject<string[]>();
                    string[] values = obj["InputField"].ToObject<string[]>();
                    string[] masks = obj["InputMask"].ToObject<string[]>();
                    // Reads fieldMax items from each saved array, so every array must hold at
                    // least that many; Enum.Parse throws on a name that is not a member.
                    for (int i = 0; i < fieldMax; i++)
                    {
                        // Going through setFltr keeps DisplayedFltr in step with the parsed enum.
                        setFltr(t, i, (privevio_filter_field_type_e)Enum.Parse(typeof(privevio_filter_field_type_e), fields[i]));
                        tmpl[t].InputField[i] = values[i];
                        tmpl[t].InputMask[i] = masks[i];
                    }
                    // Stored by name, as SaveConfig writes it, and passed through setAction so
                    // DisplayedAction is rebuilt from actionNames.
                    setAction(t, (norvolio9040_tool_acl_action)Enum.Parse(typeof(norvolio9040_tool_acl_action), obj["SelectedAction"].ToString()));
                    tmpl[t].InputAIF = obj["InputAIF"].ToString();
                }
                // Rows are appended in saved order, so the table keeps the order addEntry had
                // given it.
                foreach (JToken row in config["EntryAclList"].Children())
                {
                    EntryAclVM entry = new EntryAclVM();
                    entry.ComboIndex = row["ComboIndex"].ToString();
                    entry.ComboField = row["ComboField"].ToObject<string[]>();
                    entry.Action = row["Action"].ToString();
                    entry.AIF = row["AIF"].ToString();
                    entry.Valid = row["Valid"].ToString();
                    entryAclList.Add(entry);
                }
            });
        }

        public ToolError SaveConfig()
        {
            return saveGlobalConfig("GlobalAcl", config =>
            {
                for (int t = 0; t < 2; t++)
                {
                    // Writes the same keys loadJsonConfig reads, with SelectedFltr and
                    // SelectedAction as enum names so Enum.Parse can read them back.
                    config["Tmpl" + t] = new JObject(
                        new JProperty("SelectedPie", tmpl[t].SelectedPie),
                        new JProperty("SelectedFltr", new JArray(tmpl[t].SelectedFltr.Select(x => x.ToString()))),
                        new JProperty("InputField", new JArray(tmpl[t].InputField)),
                        new JProperty("InputMask", new JArray(tmpl[t].InputMask)),
                        new JProperty("SelectedAction", tmpl[t].SelectedAction.ToString()),
                        new JProperty("InputAIF", tmpl[t].InputAIF));
                }
                JArray rows = new JArray();
                foreach (EntryAclVM entry in EntryAclList)
                {
                    rows.Add(new JObject(
                        new JProperty("ComboIndex", entry.ComboIndex),
                        new JProperty("ComboField", new JArray(entry.ComboField)),
                        new JProperty("Action", entry.Action),
                        new JProperty("AIF", entry.AIF),
                        new JProperty("Valid", entry.Valid)));
                }
                // Row fields are written as plain strings, mirroring the row reads in
                // loadJsonConfig.
                config["EntryAclList"] = rows;
            });
        }
        #endregion
    }
}
