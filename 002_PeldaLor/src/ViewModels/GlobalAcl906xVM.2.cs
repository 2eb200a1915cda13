using MahApps.Metro.Controls;
using Newtonsoft.Json;
using PeldaLor.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    public partial class GlobalAcl906xVM : ViewModelBase
    {
        public String Selected_Aggre_tg_1
        {
            get { return globalAcl906x.Selected_Aggre_tg_1; }
            set { globalAcl906x.Selected_Aggre_tg_1 = value; RaisePropertyChanged("Selected_Aggre_tg_1"); }
        }

        public String Selected_Aggre_pie
        {
            get { return globalAcl906x.Selected_Aggre_pie; }
            set { globalAcl906x.Selected_Aggre_pie = value; RaisePropertyChanged("Selected_Aggre_pie"); }
        }

        public String Selected_Aggre_pie_1
        {
            get { return globalAcl906x.Selected_Aggre_pie_1; }
            set { globalAcl906x.Selected_Aggre_pie_1 = value; RaisePropertyChanged("Selected_Aggre_pie_1"); }
        }

        public String Selected_Oper
        {
            get { return globalAcl906x.Selected_Oper; }
            set { globalAcl906x.Selected_Oper = value; RaisePropertyChanged("Selected_Oper"); }
        }

        /// <summary>
        /// Always the inverse of NotBinaryMode; it has no state of its own, so no change
        /// notification is raised for it here.
        /// </summary>
        public bool IsBinaryMode
        {
            get { return !NotBinaryMode; }
        }

        //AclAction
        public ICommand UpdateDefaultAction
        {
            // Each read of this property builds a new RelayCommand, unlike the parameter commands
            // below, which are created once and cached.
            get { return new RelayCommand(updateDefaultAction, CanExecute); }
        }

        //AclTool
        public ICommand AddToolEntry
        {
            get { return new RelayCommand(addToolEntry, CanExecute); }
        }

        public ICommand UpdateEntry
        {
            get { return new RelayCommand(updateEntry, CanExecute); }
        }

        public ICommand DeleteEntry
        {
            get
            {
                // The handler is chosen each time the property is read: binary-image mode removes
                // the row from the local list only, any other interface also clears the entry on
                // the device.
                return ToolConfig.SavedIF == ToolConfig.Interface.BINARY ? new RelayCommand(deleteToolEntry, CanExecute) : new RelayCommand(deleteRegEntry, CanExecute);
            }
        }

        public ICommand GetEntries
        {
            get { return new RelayCommand(getEntries, CanExecute); }
        }

        public ICommand SetDumpIdx
        {
            get { return new RelayCommand(setDumpIdx, CanExecute); }
        }

        public ICommand ClearTable
        {
            get { return new RelayCommand(clearTable, CanExecute); }
        }

        private ICommand _addToolUdfOrCheck;
        public ICommand AddToolUdfOrCheck
        {
            get
            {
                // Built lazily on first read and reused afterwards, so bindings always see the
                // same command instance.
                _addToolUdfOrCheck = _addToolUdfOrCheck ?? new RelayCommandParam((param) => addToolUdfOrCheck(param));
                return _addToolUdfOrCheck;
            }
        }

        private ICommand _deleteToolUdfOrCheck;
        public ICommand DeleteToolUdfOrCheck
        {
            get
            {
                _deleteToolUdfOrCheck = _deleteToolUdfOrCheck ?? new RelayCommandParam((param) => deleteToolUdfOrCheck(param));
                return _deleteToolUdfOrCheck;
            }
        }

        private ICommand _clearToolUdfOrCheck;
        public ICommand ClearToolUdfOrCheck
        {
            get
            {
                _clearToolUdfOrCheck = _clearToolUdfOrCheck ?? new RelayCommandParam((param) => clearToolUdfOrCheck(param));
                return _clearToolUdfOrCheck;
            }
        }

        private ICommand _input_AggreTg;
        public ICommand Input_AggreTg
        {
            get
            {
                _input_AggreTg = _input_AggreTg ?? new RelayCommandParam((param) => input_AggreTg(param));
                return _input_AggreTg;
            }
        }

        private ICommand _input_AggrePie;
        public ICommand Input_AggrePie
        {
            get
            {
                _input_AggrePie = _input_AggrePie ?? new RelayCommandParam((param) => input_AggrePie(param));
                return _input_AggrePie;
            }
        }

        private ICommand _input_Oper;
        public ICommand Input_Oper
        {
            get
            {
                _input_Oper = _input_Oper ?? new RelayCommandParam((param) => input_Oper(param));
                return _input_Oper;
            }
        }

        //UserDefinedField
        private ICommand _addRegUdfOrCheck;
        public ICommand AddRegUdfOrCheck
        {
            get
            {
                _addRegUdfOrCheck = _addRegUdfOrCheck ?? new RelayCommandParam((param) => addRegUdfOrCheck(param));
                return _addRegUdfOrCheck;
            }
        }

        private ICommand _deleteRegUdfOrCheck;
        public ICommand DeleteRegUdfOrCheck
        {
            get
            {
                _deleteRegUdfOrCheck = _deleteRegUdfOrCheck ?? new RelayCommandParam((param) => deleteRegUdfOrCheck(param));
                return _deleteRegUdfOrCheck;
            }
        }

        private ICommand _dumpUdfOrCheck;
        public ICommand DumpUdfOrCheck
        {
            get
            {
                _dumpUdfOrCheck = _dumpUdfOrCheck ?? new RelayCommandParam((param) => dumpUdfOrCheck(param));
                return _dumpUdfOrCheck;
            }
        }

        //Aggregation
        public ICommand AddToolAggre
        {
            get { return new RelayCommand(addToolAggre, CanExecute); }
        }

        public ICommand DeleteToolAggre
        {
            get { return new RelayCommand(deleteToolAggre, CanExecute); }
        }

        public ICommand ClearToolAggre
        {
            get { return new RelayCommand(clearToolAggre, CanExecute); }
        }

        public ICommand AddRegAggre
        {
            get { return new RelayCommand(addRegAggre, CanExecute); }
        }

        public ICommand DeleteRegAggre
        {
            get { return new RelayCommand(deleteRegAggre, CanExecute); }
        }

        public ICommand DumpAggre
        {
            get { return new RelayCommand(dumpAggre, CanExecute); }
        }

        /// <summary>
        /// Builds an entry in the local list from the inputs of the selected template group.
        /// Nothing is written to a device here.
        /// </summary>
        public void addToolEntry()
        {
            ExecutingResult = "";
            BinaryExecLogs = new StringWriter();

            // Throws if SelectedTg is not numeric. The result also indexes GlobalAclTg906xVmList
            // and must be within its range.
            int cur_tg = Convert.ToInt32(SelectedTg);

            string errMsg = null;
            if (!checkAddEntryCondition(out errMsg))
            {
                ExecutingResult = errMsg;
                return;
            }

            GlobalAclTg906xVM globalAclTg906xVM = GlobalAclTg906xVmList[cur_tg];
            EntryAcl906xVM entryAclVM = new EntryAcl906xVM();
            int pie = Convert.ToInt32(globalAclTg906xVM.SelectedPie);
            // Flat entry index: 32 pies per template group. For example, group 2 and pie 5 give 2
            // * 32 + 5 = 69.
            int idx = cur_tg * 32 + pie;

            for (int i = 0; i < 12; i++)
            {
                // Each field is stored as "value/mask" text, for example "0800/FFFF".
                entryAclVM.ComboField[i] = globalAclTg906xVM.InputField[i] + "/" + globalAclTg906xVM.InputMask[i];
            }

            entryAclVM.ComboIndex = idx.ToString();

            entryAclVM.Action = globalAclTg906xVM.DisplayedAction;
            entryAclVM.Action1 = globalAclTg906xVM.DisplayedAction1;
            entryAclVM.Action2 = globalAclTg906xVM.DisplayedAction2;
            entryAclVM.Drop = globalAclTg906xVM.SelectedDrop;
            entryAclVM.Flow = globalAclTg906xVM.SelectedFlow;
            entryAclVM.Mirror = globalAclTg906xVM.SelectedMirror;
            entryAclVM.Copy = globalAclTg906xVM.SelectedCopy;
            // The Copy2CPU test here reads SelectedDrop, and it returns before the entry is added
            // or the reverse flag is stored.
            if ((InputCopyText == "" || InputCopyText == null) && globalAclTg906xVM.SelectedDrop == "Copy2CPU")
            {
                MessageBox.Show("Please input Drop Action value");
                return;
            }
            entryAclVM.DPM = InputCopyText;
            entryAclVM.AIF = globalAclTg906xVM.InputAIF;
            entryAclVM.AIF1 = globalAclTg906xVM.InputAIF1;
            entryAclVM.AIF2 = globalAclTg906xVM.InputAIF2;
            entryAclVM.IsPolicerEnabled = globalAclTg906xVM.Policer;
            entryAclVM.Reserve = globalAcl906x.ReserveAction ? "On" : "Off";

            // The reverse array uses the same flat index as ComboIndex, so each entry keeps its
            // own reversal flag.
            if (entryAclVM.Reserve == "On") reverse[cur_tg * 32 + pie] = 1;
            else reverse[cur_tg * 32 + pie] = 0;

            // The hex policer text is capped at 0x1FFFF and written back to the input. Text that
            // is not hex throws here.
            if (Convert.ToUInt32(globalAclTg906xVM.InputPolicerVal, 16) > 0x1FFFF)
                globalAclTg906xVM.InputPolicerVal = "1FFFF";


            // The "01:" or "00:" prefix records the policer enable state in front of the hex rate.
            if(entryAclVM.IsPolicerEnabled)
                entryAclVM.Policer = "01:" + globalAclTg906xVM.InputPolicerVal;
            else
                entryAclVM.Policer = "00:" + globalAclTg906xVM.InputPolicerVal;
            entryAclVM.Valid = "1";

            // ComboIndex is the key. An existing row with the same index is replaced in place, so
            // the list never holds two rows for one pie.
            EntryAcl906xVM duplicateEntry = EntryAclList.FirstOrDefault(i => i.ComboIndex == entryAclVM.ComboIndex);
            if (duplicateEntry != null)
            {
                int pos = EntryAclList.IndexOf(duplicateEntry);
                EntryAclList[pos] = entryAclVM;
            }
            else
            {
                int pos = Convert.ToInt32(entryAclVM.ComboIndex);
                EntryAclList.Add(entryAclVM);
            }


                try
                {
                    // The list is re-sorted after every add, and any exception from the sort is
                    // ignored so the add itself is kept.
                    OrderAclList(EntryAclList);
                }
                catch (Exception e) { }
        }

        /// <summary>
        /// Writes the selected pie to the device or image in this order: match fields, actions,
        /// policer, template, then result reversal. Each step logs its own outcome.
        /// </summary>
        public unsafe void updateEntry()
        {
            int sdkRetCode = 0;
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();

            int cur_tg = Convert.ToInt32(SelectedTg);

            string errMsg = null;

            // The connection is checked only against a live device, because binary-image mode has
            // nothing to connect to.
            if (NotBinaryMode)
            {
                bool succeed = ToolConfig.CheckConn();
                if (succeed == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            if (!checkAddEntryCondition(out errMsg, cur_tg))
            {
                ExecLogsWriter(errMsg);
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }

            string pie = GlobalAclTg906xVmList[cur_tg].SelectedPie;
            norvolio906x_tool_acl_action act0 = GlobalAclTg906xVmList[cur_tg].SelectedAction;
            norvolio906x_tool_acl_action act1 = GlobalAclTg906xVmList[cur_tg].SelectedAction1;
            norvolio906x_tool_acl_action act2 = GlobalAclTg906xVmList[cur_tg].SelectedAction2;
            privevio_ACL_REVERSE_e reverseLog = ReserveAction ? privevio_ACL_REVERSE_e.REVERSE : privevio_ACL_REVERSE_e.NORMAL;
            ushort pie_idx = Convert.ToUInt16(pie);
            // Same flat index as in addToolEntry. For example, group 1 and pie 3 give tbl_idx 35.
            ushort tbl_idx = (ushort)(cur_tg * 32 + pie_idx);

            byte i;
            bool policerEnable = false;
            uint policerVal = 0;
            privevio_906x_filter_field_type_e[] templateField = new privevio_906x_filter_field_type_e[fieldMax];
            // Element 0 carries the match values and element 1 the masks. Only element 0 is marked
            // valid.
            norvolio906x_tblAsic_templParam_t[] tmplFieldEntry = new norvolio906x_tblAsic_templParam_t[2];
            norvolio906x_aclAction_entry_t asic_act_bin = new norvolio906x_aclAction_entry_t();
            norvolio906x_tool_aclAct_aif_s tool_act_aif_bin = new norvolio906x_tool_aclAct_aif_s() { val = new uint[12] };
            norvolio906x_policerTbl_param_s policer_bin = new norvolio906x_policerTbl_param_s();
            //Field
            tmplFieldEntry[0].field0 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[0], 16);
            tmplFieldEntry[1].field0 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[0], 16);
            tmplFieldEntry[0].field1 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[1], 16);
            tmplFieldEntry[1].field1 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[1], 16);
            tmplFieldEntry[0].field2 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[2], 16);
            tmplFieldEntry[1].field2 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[2], 16);
            tmplFieldEntry[0].field3 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[3], 16);
            tmplFieldEntry[1].field3 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[3], 16);
            tmplFieldEntry[0].field4 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[4], 16);
            tmplFieldEntry[1].field4 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[4], 16);
            tmplFieldEntry[0].field5 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[5], 16);
            tmplFieldEntry[1].field5 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[5], 16);
            tmplFieldEntry[0].field6 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[6], 16);
            tmplFieldEntry[1].field6 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[6], 16);
            tmplFieldEntry[0].field7 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[7], 16);
            tmplFieldEntry[1].field7 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[7], 16);
            tmplFieldEntry[0].field8 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[8], 16);
            tmplFieldEntry[1].field8 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[8], 16);
            tmplFieldEntry[0].field9 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[9], 16);
            tmplFieldEntry[1].field9 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[9], 16);
            tmplFieldEntry[0].field10 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[10], 16);
            tmplFieldEntry[1].field10 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[10], 16);
            tmplFieldEntry[0].field11 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[11], 16);
            tmplFieldEntry[1].field11 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputMask[11], 16);
            tmplFieldEntry[0].valid = 1;

            //Policer
            policerEnable = GlobalAclTg906xVmList[cur_tg].IsPolicerEnabled;
            // The cap is 0xFFFFF here, and the capped value is written back to the input field.
            if (Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputPolicerVal, 16) > 0xFFFFF)
                GlobalAclTg906xVmList[cur_tg].InputPolicerVal = "FFFFF";
            policerVal = Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputPolicerVal, 16);

            for (byte i1 = 0; i1 < 12; i1++)
            {
                // A zero filter type means the slot is left unchanged, and the template step later
                // skips those slots.
                if (GlobalAclTg906xVmList[cur_tg].SelectedFltr[i1] != 0)
                    templateField[i1] = GlobalAclTg906xVmList[cur_tg].SelectedFltr[i1];
            }

            // Drop codes: 2 = Drop Withdraw, 1 = Drop, 0 = Bypass. Any other text leaves the field
            // at its default of zero.
            switch (GlobalAclTg906xVmList[cur_tg].SelectedDrop)
            {
                case "Drop Withdraw":
                    asic_act_bin.drop = 2;
                    break;
                case "Drop":
                    asic_act_bin.drop = 1;
                    break;
                case "Bypass":
                    asic_act_bin.drop = 0;
                    break;
                default: break;
            }

            // Flow 0 leaves fno at its default of zero, and only Flow 1 sets it.
            switch (GlobalAclTg906xVmList[cur_tg].SelectedFlow)
            {
                case "Flow 0":
                    break;
                case "Flow 1":
                    asic_act_bin.fno = 1;
                    break;
                default: break;
            }

            switch (GlobalAclTg906xVmList[cur_tg].SelectedMirror)
            {
                case "Mirror 0":
                    asic_act_bin.mirror0 = 1;
                    break;
                case "Mirror 1":
                    asic_act_bin.mirror1 = 1;
                    break;
                case "None":
                    break;
                default: break;
            }

            switch (GlobalAclTg906xVmList[cur_tg].SelectedCopy)
            {
                case "Copy2CPU":
                    asic_act_bin.copytocpu = 1;
                    if (InputCopyText == "")
                    {
                        MessageBox.Show("Please input Copy Action number");
                        return;
                    }
                    // The Copy2CPU reason is written to a single shared register, so every entry
                    // that copies to the CPU uses the most recent value. The text is parsed as
                    // hex.
                    NORVOLIO906X_REGISTER_SET((uint)norvolio906x_regAddr_e.ACL_COPYTOCPU_REASON_CTRL_PIE_2051, Convert.ToUInt32(InputCopyText, 16));
                    break;
                case "None":
                    break;
                default: break;
            }

            norvolio906x_tool_acl_action[] aclActions = { act0, act1, act2 };

            foreach (var action in aclActions)
            {
                uint inputAIF = 0;
                // The slot is matched by enum value, not by position. If two slots hold the same
                // action, the first branch that matches supplies the AIF for both, and the same
                // AIF slot is written twice.
                if (action == act0)
                    inputAIF = Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputAIF, 16);
                else if (action == act1)
                    inputAIF = Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputAIF1, 16);
                else if (action == act2)
                    inputAIF = Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputAIF2, 16);

                // Each action sets its enable bit and stores its AIF at a fixed index in the
                // 12-entry val array. Actions not listed are ignored.
                switch (action)
                {
                    case norvolio906x_tool_acl_action.TOOL_ACL_ACTION_OVID_REMARK:
                        asic_act_bin.otag = 1;
                        tool_act_aif_bin.val[BPI_AIF_OTAG] = inputAIF;
                        break;
                    case norvolio906x_tool_acl_action.TOOL_ACL_ACTION_IVID_REMARK:
                        asic_act_bin.itag = 1;
                        tool_act_aif_bin.val[BPI_AIF_ITAG] = inputAIF;
                        break;
                    case norvolio906x_tool_acl_action.TOOL_ACL_ACTION_PRI_REMARK:
                        asic_act_bin.priormk = 1;
                        tool_act_aif_bin.val[BPI_AIF_PRIORMK] = inputAIF;
                        break;
                    case norvolio906x_tool_acl_action.TOOL_ACL_ACTION_FORWARD:
                        asic_act_bin.redir = 1;
                        tool_act_aif_bin.val[BPI_AIF_REDIR] = inputAIF;
                        break;
                    case norvolio906x_tool_acl_action.TOOL_ACL_ACTION_DSCP:
                        asic_act_bin.dscprmk = 1;
                        tool_act_aif_bin.val[BPI_AIF_DSCP] = inputAIF;
                        break;
                    case norvolio906x_tool_acl_action.TOOL_ACL_ACTION_PRIOASN:
                        asic_act_bin.prioasn = 1;
                        tool_act_aif_bin.val[BPI_AIF_PRIORASN] = inputAIF;
                        break;
                    default: break;
                }
            }

            try
            {
                ExecLogsWriter("Add Pie: " + tbl_idx);
                ExecLogsNewLine();
                ExecLogsWriter("Set Pie Entry:");
                // The array is pinned so that the native call receives a stable pointer to both
                // elements.
                fixed (norvolio906x_tblAsic_templParam_t* tmplFieldEntryPtr = tmplFieldEntry)
                {
                    privevio_acl_settingPieEntry(tbl_idx, tmplFieldEntryPtr);
                }
                ExecLogsWriter("OK");
                ExecLogsNewLine();
                
                ExecLogsWriter("Set Pie Action:");
                // The action table is addressed through entryidx[tbl_idx], while the policer and
                // reversal calls use tbl_idx directly.
                sdkRetCode = privevio_tool_acl_settingActionEntry((ushort)entryidx[tbl_idx], out asic_act_bin, ref tool_act_aif_bin);
                ExecLogsWriter("OK");
                ExecLogsNewLine();

                ExecLogsWriter("Set Pie Action:");
                if (policerEnable)
                {
                    policer_bin.enable |= 81;
                    policer_bin.rate = Convert.ToUInt32(policerVal);
                    // The rate is shifted left by 12 bits. For example, 0x10 becomes 0x10000.
                    policer_bin.rate <<= 12;
                    sdkRetCode = privevio_acl_ruleHitPolicer_set((ushort)tbl_idx, ref policer_bin);
                }
                // When the policer is disabled, sdkRetCode still holds the result of the action
                // call.
                if(sdkRetCode == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), sdkRetCode));
                ExecLogsNewLine();

                ExecLogsWriter("Set Template:");
                // Templates are set per template group, not per pie, so this step affects every
                // pie in the group.
                for (i = 0; i < 12; i++)
                {
                    if (templateField[i] != 0)
                    {
                        privevio_acl_templeteSetting((byte)cur_tg, i, templateField[i]);
                    }
                }
                ExecLogsWriter("OK");
                ExecLogsNewLine();

                ExecLogsWriter("Set Hit Result Reverse:");
                sdkRetCode = privevio_acl_reverseSetting((ushort)tbl_idx, reverseLog);
                if(sdkRetCode == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), sdkRetCode));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Clears only the local list. Device contents are left unchanged.
        /// </summary>
        public void clearTable()
        {
            EntryAclList.Clear();
        }

        public void deleteToolEntry()
        {
            if (SelectedEntry != null)
                EntryAclList.Remove(SelectedEntry);
        }

        /// <summary>
        /// Resets one pie on the device or image: it writes zeroed fields and actions and a
        /// disabled policer.
        /// </summary>
        public unsafe void deleteRegEntry()
        {

            if (SelectedEntry == null) return;
            
            // Template rows cannot be removed this way. This message is written to the log from
            // the previous run, because the writer is only replaced further down.
            if (SelectedEntry.ComboIndex.ToString().StartsWith("Temp"))
            {
                ExecLogsWriter("Template Can't Be Deleted directly");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }


            int sdkRetCode = 0;
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();

            if (NotBinaryMode)
            {
                bool succeed = ToolConfig.CheckConn();
                if (succeed == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // ComboIndex is used directly as the pie index. Text that is not numeric, or a value
            // above 65535, throws before the try block.
            ushort pie = Convert.ToUInt16(SelectedEntry.ComboIndex);
            norvolio906x_tblAsic_templParam_t[] tmplFieldEntry = new norvolio906x_tblAsic_templParam_t[2];
            norvolio906x_aclAction_entry_t asic_act_bin = new norvolio906x_aclAction_entry_t();
            norvolio906x_tool_aclAct_aif_s tool_act_aif_bin = new norvolio906x_tool_aclAct_aif_s() { val = new uint[12] };
            norvolio906x_policerTbl_param_s policer_bin = new norvolio906x_policerTbl_param_s();

            //Field
            for (int i1 = 0; i1 < 2; i1++)
            {
                tmplFieldEntry[i1].field0 = 0;
                tmplFieldEntry[i1].field1 = 0;
                tmplFieldEntry[i1].field2 = 0;
                tmplFieldEntry[i1].field3 = 0;
                tmplFieldEntry[i1].field4 = 0;
                tmplFieldEntry[i1].field5 = 0;
                tmplFieldEntry[i1].field6 = 0;
                tmplFieldEntry[i1].field7 = 0;
                tmplFieldEntry[i1].field8 = 0;
                tmplFieldEntry[i1].field9 = 0;
                tmplFieldEntry[i1].field10 = 0;
                tmplFieldEntry[i1].field11 = 0;
            }
            // The valid flag is cleared, so the pie stops matching even though its fields are
            // zero.
            tmplFieldEntry[0].valid = 0;

            // Every action bit is cleared explicitly, so the written entry carries no action.
            asic_act_bin.byratelmt = 0;
            asic_act_bin.copytocpu = 0;
            asic_act_bin.drop = 0;
            asic_act_bin.dscprmk = 0;
            asic_act_bin.fno = 0;
            asic_act_bin.itag = 0;
            asic_act_bin.mirror0 = 0;
            asic_act_bin.mirror1 = 0;
            asic_act_bin.otag = 0;
            asic_act_bin.prioasn = 0;
            asic_act_bin.priormk = 0;
            asic_act_bin.redir = 0;

            try
            {
                ExecLogsWriter("Delete Pie: " + pie);
                ExecLogsNewLine();
                ExecLogsWriter("Reset Pie Entry:");
                fixed (norvolio906x_tblAsic_templParam_t* tmplFieldEntryPtr = tmplFieldEntry)
                {
                    privevio_acl_settingPieEntry(pie, tmplFieldEntryPtr);
                }
                ExecLogsWriter("OK");
                ExecLogsNewLine();

                ExecLogsWriter("Reset Pie Action:");
                privevio_tool_acl_settingActionEntry(pie, out asic_act_bin, ref tool_act_aif_bin);
                ExecLogsWriter("OK");
                ExecLogsNewLine();

                ExecLogsWriter("Reset Pie Policer:");
                policer_bin.enable = 0;
                policer_bin.rate = 0;
                sdkRetCode = privevio_tool_acl_policer_setAsicEntry(pie, ref policer_bin);
                if (sdkRetCode == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), sdkRetCode));
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Reads the index range back from the device or image into the list, on a background task.
        /// </summary>
        public void getEntries()
        {
            // The list is emptied before validation, so a rejected range still leaves the view
            // empty.
            EntryAclList.Clear();
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int sdkRetCode = 0;

            if (NotBinaryMode)
            {
                bool succeed = ToolConfig.CheckConn();
                if (succeed == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            if (startIdx == "" || startIdx == null)
            {
                MessageBox.Show("Please input Start Index");
            }
            else if (endIdx == "" || endIdx == null)
            {
                MessageBox.Show("Please input End Index");
            }
            else
            {
                decimal result;
                if (decimal.TryParse(startIdx, out result))
                {
                    // Both indices are limited to 0..0x1FF, which is 0..511.
                    if (Convert.ToUInt32(startIdx) > 0x1FF)
                    {
                        MessageBox.Show("Start Index out of range");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Start Index format error");
                    return;
                }
                if (decimal.TryParse(endIdx, out result))
                {
                    if (Convert.ToUInt32(endIdx) > 0x1FF)
                    {
                        MessageBox.Show("End Index out of range");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("End Index format error");
                    return;
                }

                if (Convert.ToUInt32(endIdx) < Convert.ToUInt32(startIdx))
                {
                    MessageBox.Show("End Index can't be smaller than Start Index");
                    return;
                }

                string[] action = new string[]{
                    "fno",
                    "drop",
                    "copytocpu",
                    "mirror",
                    "otag",
                    "itag",
                    "priormk",
                    "redir",
                    "dscprmk",
                    "prioasn",
                    "byratelmt",
                    "actNum"
                };

                // The dump itself (each PIE entry, then the template rows) runs in
                // ExecuteAllEntryDump on a pool thread.
                ExecuteAllEntryDump(action);
            }
        }

        /// <summary>
        /// Checks only that the start index is 0..3. Nothing is stored, and non-numeric text passes
        /// without a message.
        /// </summary>
        public void setDumpIdx()
        {
            if (startIdx == "" || startIdx == null)
            {
                MessageBox.Show("Please input Start Index");
            }
            else if (endIdx == "" || endIdx == null)
            {
                MessageBox.Show("Please input End Index");
            }
            else
            {
                decimal result;
                if (decimal.TryParse(startIdx, out result))
                {
                    if (Convert.ToUInt32(startIdx) > 3)
                    {
                        MessageBox.Show("L3 Format Out of Range");
                        return;
                    }
                }

                
            }
        }

        /// <summary>
        /// The companion group is always the next one. For example, "3" sets the second group to
        /// "4". Non-numeric input throws.
        /// </summary>
        public void input_AggreTg(object param)
        {
            Selected_Aggre_tg = param.ToString();
            UInt32 next = Convert.ToUInt32(param);
            next++;
            Selected_Aggre_tg_1 = next.ToString();
        }

        public void input_AggreTg_1(object param)
        {
            UInt32 next = Convert.ToUInt32(param);
            next++;
            Selected_Aggre_tg_1 = next.ToString();
        }

        public void input_AggrePie(object param)
        {
            Selected_Aggre_pie = param.ToString();
        }

        public void input_Oper(object param)
        {
            Selected_Oper = param.ToString();
        }
    }
}
