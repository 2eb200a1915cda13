/*
 * Supplies the ACL page's support routines and its settings save. The built-in defaults reset the
 * model's five lists and main options. The default action is written by reading its register,
 * changing bit 1 and writing it back, with the result logged. Template group inputs are checked as
 * hex text before an entry is built, and SDK values are turned into the labels and eight-digit hex
 * the dump shows. The rule list is sorted by numeric index, SaveConfig writes every template group
 * and list into the "GlobalAcl906x" settings object, and IPv4 and IPv6 addresses are converted
 * between text, 32-bit integers and 16-byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// The helpers the ACL page calls: the defaults used when no saved setup loads, the default
    /// action write, the checks run before a tool entry is added, the display conversions of the
    /// dump, and the IPv4/IPv6 text conversions of the range and group entries.
    /// </summary>
    public partial class GlobalAcl906xVM : ViewModelBase
    {
        /// <summary>Register whose bit 1 set means the default action is Drop (read back by the dump).</summary>
        private const uint ACL_DEFAULT_ACTION_REG = 10682368;

        /// <summary>Registers the ACL page accesses by name.</summary>
        public enum norvolio906x_regAddr_e : uint
        {
            /// <summary>Copy-to-CPU reason, the register the dump reads back into DPM.</summary>
            ACL_COPYTOCPU_REASON_CTRL_PIE_2051 = 2293768,
        }

        /// <summary>Words of the AIF array each action keeps its value in (as the dump reads them).</summary>
        private const int BPI_AIF_OTAG = 4;
        private const int BPI_AIF_ITAG = 5;
        private const int BPI_AIF_PRIORMK = 6;
        private const int BPI_AIF_REDIR = 7;
        private const int BPI_AIF_DSCP = 8;
        /// <summary>
        /// Index 9 is the highest used, so the val array of an AIF read must hold at least ten
        /// words.
        /// </summary>
        private const int BPI_AIF_PRIORASN = 9;

        /// <summary>
        /// Defaults when no saved setup is loaded: empty lists, Permit as default action, no
        /// result reversal and the copy reason 8000, as the loader uses for missing keys.
        /// </summary>
        private void loadBuiltInConfig(Models.GlobalAcl906x globalAcl906x)
        {
            // Clear empties the model's collections in place, so any view already bound to them
            // keeps its reference and sees them empty.
            globalAcl906x.EntryAclList.Clear();
            globalAcl906x.EntryAclUdfList.Clear();
            globalAcl906x.EntryAclRangeList.Clear();
            globalAcl906x.EntryAclGroupList.Clear();
            globalAcl906x.EntryAclAggreList.Clear();
            // true means Permit: updateDefaultAction clears bit 1 for true and sets it for false.
            DefaultAction = true;
            // ReserveAction and InputCopyText are set on the model, while DefaultAction and
            // ReverseAct go through the page's own properties.
            globalAcl906x.ReserveAction = false;
            ReverseAct = "Off";
            globalAcl906x.InputCopyText = "8000";
        }

        /// <summary>
        /// Writes the default action (Permit or Drop) to bit 1 of the default action register,
        /// keeping its other bits.
        /// </summary>
        public void updateDefaultAction()
        {
            // A fresh writer is made on each call, so ExecutingResult shows only this call's
            // lines.
            RuntimeExecLogs = new StringWriter();
            // The connection is checked only when NotBinaryMode is true. On failure the message is
            // published, and nothing is read or written.
            if (NotBinaryMode && !ToolConfig.CheckConn())
            {
                ExecLogsWriter("Connection Failed");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            try
            {
                ExecLogsWriter("Set Default Action " + DefaultAct + ": ");
                uint value;
                // The register is read first so the write can keep every bit except bit 1. When
                // the read fails (non-zero ret), no write is attempted and the read's code is
                // logged.
                int ret = NORVOLIO906X_REGISTER_GET(ACL_DEFAULT_ACTION_REG, out value);
                if (ret == 0)
                {
                    // Worked example: register 0x0000000F with Permit gives 0x0000000D, and
                    // 0x00000005 with Drop gives 0x00000007. The other bits pass through
                    // unchanged.
                    value = DefaultAction ? (value & ~0x2u) : (value | 0x2u);
                    ret = NORVOLIO906X_REGISTER_SET(ACL_DEFAULT_ACTION_REG, value);
                }
                // Zero logs OK, and any other code is logged by its SdkError name. Enum.GetName
                // gives null for a code that the enum does not define.
                ExecLogsWriter(ret == 0 ? "OK" : Enum.GetName(typeof(ErrorCode.SdkError), ret));
            }
            catch (Exception e)
            {
                // Exceptions are logged as text and not rethrown, so the log below is still
                // published.
                ExecLogsWriter(e.ToString());
            }
            ExecLogsNewLine();
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Checks the inputs of a template group before an entry is built from it: a PIE entry
        /// 0-31 picked, each field value and mask of 1 to 4 hex digits, each AIF of 1 to 8 hex
        /// digits and a hex policer value. cur_tg -1 means the selected template group. Gives the
        /// message for the first fault.
        /// </summary>
        private bool checkAddEntryCondition(out string errMsg, int cur_tg = -1)
        {
            errMsg = null;
            // int.TryParse sets cur_tg to 0 when SelectedTg is not a number, so it is reset to -1
            // here. Without this, a bad selection would quietly check template group 0.
            if (cur_tg < 0 && !int.TryParse(SelectedTg, out cur_tg))
                cur_tg = -1;
            // Valid groups are 0 to Length - 1 of GlobalAclTg906xVmList; with 16 groups, for
            // example, 15 passes and 16 fails.
            if (cur_tg < 0 || cur_tg >= GlobalAclTg906xVmList.Length)
            {
                errMsg = "Invalid Template Group";
                return false;
            }
            GlobalAclTg906xVM tg = GlobalAclTg906xVmList[cur_tg];
            int pie;
            // The order of the tests matters: pie is range-tested only after it parsed. An empty
            // or non-numeric SelectedPie fails just as 32 does.
            if (!int.TryParse(tg.SelectedPie, out pie) || pie < 0 || pie > 31)
            {
                errMsg = "Please select a PIE Entry (0 - 31)";
                return false;
            }
            // InputMask is indexed with the same i as InputField, so it must be at least as long.
            // The first bad pair stops the loop, and its index goes into the message.
            for (int i = 0; i < tg.InputField.Length; i++)
            {
                if (!isHex(tg.InputField[i], 4) || !isHex(tg.InputMask[i], 4))
                {
                    errMsg = "Invalid Field " + i + " Value or Mask Format";
                    return false;
                }
            }
            // All three AIF inputs are checked even if the matching action is not picked, so an
            // unused one must still hold 1 to 8 hex digits.
            if (!isHex(tg.InputAIF, 8) || !isHex(tg.InputAIF1, 8) || !isHex(tg.InputAIF2, 8))
            {
                errMsg = "Invalid AIF Format";
                return false;
            }
            if (!isHex(tg.InputPolicerVal, 8))
            {
                errMsg = "Invalid Policer Format";
                return false;
            }
            return true;
        }

        private static bool isHex(string text, int maxDigits)
        {
            // Example with maxDigits 4: "1A2b" passes, while "12345", "0x1F" and "" fail. Null
            // fails before the regex runs.
            return text != null && Regex.IsMatch(text, "^[0-9a-fA-F]{1," + maxDigits + "}$");
        }

        /// <summary>Menu label of a template filter field, as the template group page names them.</summary>
        private string filterTypeConverter906x(privevio_906x_filter_field_type_e filter)
        {
            // Listed fields get the template page's labels. Any other member falls to default,
            // which shows its enum name without the "FILTER_FIELD_" prefix.
            switch (filter)
            {
                case privevio_906x_filter_field_type_e.FILTER_FIELD_UNSET: return "--";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_FMT: return "Customized";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_DMAC0: return "DMAC[15:0]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_DMAC1: return "DMAC[31:16]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_DMAC2: return "DMAC[47:32]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_SMAC0: return "SMAC[15:0]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_SMAC1: return "SMAC[31:16]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_SMAC2: return "SMAC[47:32]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_DIP0: return "DIP[15:0]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_DIP1: return "DIP[31:16]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_SIP0: return "SIP[15:0]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_SIP1: return "SIP[31:16]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_L4DPORT: return "L4 DPORT";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_L4SPORT: return "L4 SPORT";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_ETHERTYPE: return "Ether Type";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_ORGPORT: return "SPMASK[15:0]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_ITAG: return "ITAG";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_OTAG: return "OTAG";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_L4HDR: return "L4 HDR";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_ICMPCODETYPE: return "ICMPCODETYPE";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_RANGE0: return "RANGE0";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_RANGE1: return "RANGE1";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_RANGE2: return "RANGE/MemberCheck";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_OFFSETVALID0TO15: return "OFFSET[0:15]";
                case privevio_906x_filter_field_type_e.FILTER_FIELD_OFFSETVALID16TO31: return "OFFSET[16:31]";
                default: return filter.ToString().Substring("FILTER_FIELD_".Length);
            }
        }

        /// <summary>
        /// The names the template group page's action buttons show for each tool action ("Action"
        /// when none is picked): the dump names a rule's three actions with them.
        /// </summary>
        private static readonly Dictionary<norvolio906x_tool_acl_action, string> AclActionName = new Dictionary<norvolio906x_tool_acl_action, string>
        {
            { norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE, "Action" },
            { norvolio906x_tool_acl_action.TOOL_ACL_ACTION_FORWARD, "Forward" },
            { norvolio906x_tool_acl_action.TOOL_ACL_ACTION_OVID_REMARK, "OVID Remark" },
            { norvolio906x_tool_acl_action.TOOL_ACL_ACTION_IVID_REMARK, "IVID Remark" },
            { norvolio906x_tool_acl_action.TOOL_ACL_ACTION_PRI_REMARK, "PRI Remark" },
            { norvolio906x_tool_acl_action.TOOL_ACL_ACTION_DSCP, "DSCP Remark" },
            { norvolio906x_tool_acl_action.TOOL_ACL_ACTION_PRIOASN, "Priority" },
        };

        /// <summary>
        /// The action template field id the SDK's AIF read takes: the field number in the high
        /// half, the second number (28 for every action the dump reads) in the low half.
        /// </summary>
        private static UInt32 AclActionTempFiledId(int field, int size)
        {
            // Example: field 5 with 28 gives (5 << 16) | 28 = 0x0005001C. Both numbers must fit in
            // 16 bits, since a larger second number would spill into the field half.
            return ((UInt32)field << 16) | (UInt32)size;
        }

        private void actionConverter(string actionVal, out string displayAction)
        {
            // Maps the short action names to their display labels. Any other text, null included,
            // is passed through unchanged as its own label.
            switch (actionVal)
            {
                case "fno":
                    displayAction = "Flow 1";
                    break;
                case "drop":
                    displayAction = "Drop";
                    break;
                case "copytocpu":
                    displayAction = "Copy";
                    break;
                case "priormk":
                    displayAction = "PRI Remark";
                    break;
                case "itag":
                    displayAction = "VID Remark";
                    break;
                case "redir":
                    displayAction = "Forward";
                    break;
                default:
                    displayAction = actionVal;
                    break;
            }
        }
        private void aifToStrConverter(string fieldName, norvolio906x_tool_aclAct_aif_s pActAif, out string displayAif)
        {
            // Picks the AIF word that belongs to the named action and formats it as eight
            // upper-case hex digits; 0x1F, for example, gives "0000001F". An unknown name gives an
            // empty string.
            switch (fieldName)
            {
                case "otag":
                    displayAif = pActAif.val[BPI_AIF_OTAG].ToString("X8");
                    break;
                case "itag":
                    displayAif = pActAif.val[BPI_AIF_ITAG].ToString("X8");
                    break;
                case "priormk":
                    displayAif = pActAif.val[BPI_AIF_PRIORMK].ToString("X8");
                    break;
                case "redir":
                    displayAif = pActAif.val[BPI_AIF_REDIR].ToString("X8");
                    break;
                case "dscprmk":
                    displayAif = pActAif.val[BPI_AIF_DSCP].ToString("X8");
                    break;
                case "prioasn":
                    displayAif = pActAif.val[BPI_AIF_PRIORASN].ToString("X8");
                    break;
                default:
                    displayAif = "";
                    break;
            }
        }
        public ObservableCollection<EntryAcl906xVM> OrderAclList(ObservableCollection<EntryAcl906xVM> aclListToOrder)
        {
            // SingleOrDefault throws if two rows share the same template label, so at most one
            // "Template 0" row and one "Template 1" row may exist. Both are dropped and not put
            // back, which lets Convert.ToInt32 below run; every other ComboIndex must be numeric
            // text, or it throws FormatException.
            var template0 = aclListToOrder.SingleOrDefault(x => x.ComboIndex == "Template 0");
            if (template0 != null)
                aclListToOrder.Remove(template0);
            var template1 = aclListToOrder.SingleOrDefault(x => x.ComboIndex == "Template 1");
            if (template1 != null)
                aclListToOrder.Remove(template1);

            // Sorts numerically, so "1", "2" and "10" stay in that order, where a text sort would
            // give "1", "10", "2". The ObservableCollection constructor runs the sort before Clear
            // empties the source, which is why the copy is made first.
            var sortedList = new ObservableCollection<EntryAcl906xVM>(aclListToOrder.OrderBy(p => Convert.ToInt32(p.ComboIndex)));
            // Clearing and refilling keeps the same collection instance, so the caller's reference
            // and any bound view see the new order; that same instance is returned.
            aclListToOrder.Clear();

            foreach (var item in sortedList)
                aclListToOrder.Add(item);

            return aclListToOrder;
        }

        /// <summary>
        /// Writes the ACL page back under "GlobalAcl906x" with the keys loadJsonConfig reads: the
        /// 16 template groups under "0" to "15", the default action, reversal and copy reason,
        /// and the rule, UDF, range, group and aggregation lists.
        /// </summary>
        public ErrorCode.ToolError SaveConfig()
        {
            ConfigHandler configHandler = new ConfigHandler();
            Newtonsoft.Json.Linq.JObject obj = configHandler.GetGlobalConfig("GlobalAcl906x");
            // Without the "GlobalAcl906x" section, nothing is written and the save error is
            // returned.
            if (obj == null)
                return ErrorCode.ToolError.TOOL_ERR_CONFIG_SAVE;
            try
            {
                for (int i = 0; i < GlobalAclTg906xVmList.Length; i++)
                {
                    GlobalAclTg906xVM tg = GlobalAclTg906xVmList[i];
                    // Each group's object is replaced whole under its index text. The filter and
                    // action enums are stored by their names through ToString.
                    obj[i.ToString()] = new Newtonsoft.Json.Linq.JObject
                    {
                        ["SelectedFltr"] = new Newtonsoft.Json.Linq.JArray(tg.SelectedFltr.Select(x => x.ToString())),
                        ["DisplayedFltr"] = new Newtonsoft.Json.Linq.JArray(tg.DisplayedFltr),
                        ["InputField"] = new Newtonsoft.Json.Linq.JArray(tg.InputField),
                        ["InputMask"] = new Newtonsoft.Json.Linq.JArray(tg.InputMask),
                        ["SelectedPie"] = tg.SelectedPie,
                        ["Policer"] = tg.Policer,
                        ["IsPolicerEnabled"] = tg.IsPolicerEnabled,
                        ["InputAIF"] = tg.InputAIF,
                        ["InputAIF1"] = tg.InputAIF1,
                        ["InputAIF2"] = tg.InputAIF2,
                        ["InputPolicerVal"] = tg.InputPolicerVal,
                        ["SelectedAction"] = tg.SelectedAction.ToString(),
                        ["SelectedAction1"] = tg.SelectedAction1.ToString(),
                        ["SelectedAction2"] = tg.SelectedAction2.ToString(),
                        ["DisplayedAction"] = tg.DisplayedAction,
                        ["DisplayedAction1"] = tg.DisplayedAction1,
                        ["DisplayedAction2"] = tg.DisplayedAction2,
                        ["SelectedDrop"] = tg.SelectedDrop,
                        ["SelectedFlow"] = tg.SelectedFlow,
                        ["SelectedMirror"] = tg.SelectedMirror,
                        ["SelectedCopy"] = tg.SelectedCopy,
                    };
                }
                // DefaultAction, ReserveAction and InputCopyText are read from the page's own
                // properties, not from the model.
                obj["DefaultAction"] = DefaultAction;
                obj["ReserveAction"] = ReserveAction;
                obj["InputCopyText"] = InputCopyText;
                // Each rule's Reserve value is stored under the key "Reverse".
                obj["EntryAclList"] = new Newtonsoft.Json.Linq.JArray(EntryAclList.Select(x => new Newtonsoft.Json.Linq.JObject
                {
                    ["ComboIndex"] = x.ComboIndex,
                    ["Reverse"] = x.Reserve,
                    ["Action"] = x.Action,
                    ["Action1"] = x.Action1,
                    ["Action2"] = x.Action2,
                    ["Drop"] = x.Drop,
                    ["Flow"] = x.Flow,
                    ["Mirror"] = x.Mirror,
                    ["Copy"] = x.Copy,
                    ["DPM"] = x.DPM,
                    ["AIF"] = x.AIF,
                    ["AIF1"] = x.AIF1,
                    ["AIF2"] = x.AIF2,
                    ["Policer"] = x.Policer,
                    ["IsPolicerEnabled"] = x.IsPolicerEnabled,
                    ["Valid"] = x.Valid,
                    ["ComboField"] = new Newtonsoft.Json.Linq.JArray(x.ComboField),
                }));
                obj["EntryAclUdfList"] = new Newtonsoft.Json.Linq.JArray(EntryAclUdfList.Select(x => new Newtonsoft.Json.Linq.JObject
                {
                    ["Index"] = x.Index,
                    ["Type"] = x.Type,
                    ["Offset"] = x.Offset,
                }));
                obj["EntryAclRangeList"] = new Newtonsoft.Json.Linq.JArray(EntryAclRangeList.Select(x => new Newtonsoft.Json.Linq.JObject
                {
                    ["Type"] = x.Type,
                    ["Index"] = x.Index,
                    ["SubType"] = x.SubType,
                    ["UpperValue"] = x.UpperValue,
                    ["LowerValue"] = x.LowerValue,
                }));
                obj["EntryAclGroupList"] = new Newtonsoft.Json.Linq.JArray(EntryAclGroupList.Select(x => new Newtonsoft.Json.Linq.JObject
                {
                    ["Type"] = x.Type,
                    ["Index"] = x.Index,
                    ["SubType"] = x.SubType,
                    ["Value"] = x.Value,
                }));
                // Aggre_oper is stored under the key "AggOper", while Aggre_info keeps its own
                // name.
                obj["EntryAclAggreList"] = new Newtonsoft.Json.Linq.JArray(EntryAclAggreList.Select(x => new Newtonsoft.Json.Linq.JObject
                {
                    ["Index"] = x.Index,
                    ["AggOper"] = x.Aggre_oper,
                    ["Aggre_info"] = x.Aggre_info,
                }));
                // The settings are written only here, as the last step, and this call's result is
                // returned as is.
                return configHandler.SetGlobalConfig("GlobalAcl906x", obj);
            }
            catch (Exception)
            {
                // Any exception while the object is built, such as from a null list, returns the
                // save error before SetGlobalConfig is reached.
                return ErrorCode.ToolError.TOOL_ERR_CONFIG_SAVE;
            }
        }

        #region IP text conversions
        /// <summary>True for a dotted IPv4 address of four parts.</summary>
        private bool CheckIPValid(string ip)
        {
            IPAddress address;
            return ip != null && ip.Split('.').Length == 4 && IPAddress.TryParse(ip, out address)
                && address.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>"192.168.1.2" gives 0xC0A80102.</summary>
        private UInt32 convertFromIpAddressToInteger(string ip)
        {
            // Expects IPv4 text, since IPAddress.Parse throws FormatException on bad input, so
            // check with CheckIPValid first. Only the first four bytes are used, with the first
            // one landing in the top byte.
            byte[] bytes = IPAddress.Parse(ip).GetAddressBytes();
            return ((UInt32)bytes[0] << 24) | ((UInt32)bytes[1] << 16) | ((UInt32)bytes[2] << 8) | bytes[3];
        }

        private string convertFromIntegerToIpAddress(UInt32 ip)
        {
            return (ip >> 24) + "." + ((ip >> 16) & 0xFF) + "." + ((ip >> 8) & 0xFF) + "." + (ip & 0xFF);
        }

        /// <summary>
        /// Writes the groups of an IPv6 address (its text split on ':') into the 16 bytes, two
        /// bytes per group, high byte first. An empty group from "::" stands for as many zero
        /// groups as are missing.
        /// </summary>
        private void ip6addresstobyteArray(string[] groups, ref byte[] ipv6)
        {
            string[] full = new string[8];
            // head stops on the first empty group, the one that "::" produces, or on groups.Length
            // when there is none.
            int head = 0;
            while (head < groups.Length && groups[head] != "")
                head++;
            if (head == groups.Length)
            {
                // With no "::", the groups are copied in order; a missing one stays null and is
                // read as 0 below.
                for (int i = 0; i < 8 && i < groups.Length; i++)
                    full[i] = groups[i];
            }
            else
            {
                int tail = groups.Length - 1;
                // tail stops on the last empty group. For "::1" (split to "", "", "1"), this gives
                // head 0, tail 1 and the single tail group "1", which lands in full[7].
                while (tail > head && groups[tail] != "")
                    tail--;
                string[] tailGroups = groups.Skip(tail + 1).ToArray();
                for (int i = 0; i < 8; i++)
                    full[i] = "0";
                // Groups before the gap keep their places and groups after it are right-aligned.
                // For example, "2001:db8::1" gives 2001, db8, five zeros, then 1 in the last slot.
                for (int i = 0; i < head && i < 8; i++)
                    full[i] = groups[i];
                for (int i = 0; i < tailGroups.Length && i < 8; i++)
                    full[8 - tailGroups.Length + i] = tailGroups[i];
            }
            for (int i = 0; i < 8; i++)
            {
                // Each group is read as base 16; "db8", for example, is 0x0DB8 and yields the
                // bytes 0x0D then 0xB8. Non-hex text throws FormatException, and a value over FFFF
                // throws OverflowException.
                ushort value = Convert.ToUInt16(string.IsNullOrEmpty(full[i]) ? "0" : full[i], 16);
                ipv6[2 * i] = (byte)(value >> 8);
                ipv6[2 * i + 1] = (byte)(value & 0xFF);
            }
        }

        /// <summary>Appends the 16 bytes to address as eight four-digit groups, "2001:0DB8:...".</summary>
        private void ip6byteArraytoAddress(ref string address, byte[] ipv6)
        {
            string[] groups = new string[8];
            for (int i = 0; i < 8; i++)
                groups[i] = ((ipv6[2 * i] << 8) | ipv6[2 * i + 1]).ToString("X4");
            // Appends rather than assigns, so address should come in empty or already holding a
            // prefix. No "::" shortening is done, so "::1" comes out as
            // 0000:0000:0000:0000:0000:0000:0000:0001.
            address += string.Join(":", groups);
        }
        #endregion
    }
}
