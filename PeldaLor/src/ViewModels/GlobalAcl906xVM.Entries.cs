/*
 * Keeps the ACL editor's entry table and the device's ACL tables in step, and holds the bindable
 * selections and commands the view uses for them. Data starts in the per-group view models in
 * GlobalAclTg906xVmList, picked by SelectedTg. addToolEntry turns those inputs into a row of
 * EntryAclList without touching the device. updateEntry turns the same inputs into native structs
 * and writes them through the privevio_ calls. deleteRegEntry writes zeroed structs, and
 * getEntries reads an index range back on a worker task, posting each row to the UI thread through
 * Global.context. The device paths share RuntimeExecLogs and ExecutingResult as a step log, and in
 * NotBinaryMode each checks the connection before any device call.
 */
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
        /// <summary>
        /// Each selection property below stores nothing itself and forwards to the shared
        /// globalAcl906x model. A value set here is seen by every other view model that reads the
        /// same model instance.
        /// </summary>
        public String Selected_Aggre_tg_1
        {
            get { return globalAcl906x.Selected_Aggre_tg_1; }
            // Notification is raised after the model is updated, so a listener that reads the
            // property back gets the new value.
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
        /// Derived on each read from NotBinaryMode, with no setter or backing field, so it can
        /// never disagree with it. Nothing in this code raises PropertyChanged for it.
        /// </summary>
        public bool IsBinaryMode
        {
            get { return !NotBinaryMode; }
        }

        //AclAction
        public ICommand UpdateDefaultAction
        {
            // This getter and the other RelayCommand getters without a backing field build a new
            // command object on every read, each gated by CanExecute. A binding therefore gets a
            // fresh instance whenever it re-reads the property.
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
                // The handler is chosen when the property is read, not when the command runs. With
                // ToolConfig.SavedIF equal to BINARY, the selected row is only removed from the
                // local list. Otherwise deleteRegEntry clears that index on the device. A binding
                // that read the property before the interface changed keeps the old handler until
                // it reads again.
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

        /// <summary>
        /// Unlike the RelayCommand properties above, the parameter commands are built once on first
        /// read and cached in their backing field. The command parameter is passed to the handler
        /// unchanged, and no CanExecute predicate is supplied.
        /// </summary>
        private ICommand _addToolUdfOrCheck;
        public ICommand AddToolUdfOrCheck
        {
            get
            {
                // The null-coalescing assignment creates the command only when the field is still
                // null, so every later read returns the same instance.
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
                // input_AggreTg sets both Selected_Aggre_tg and Selected_Aggre_tg_1 from one
                // parameter, so this one command drives two bound values.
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
                // Same lazy caching as the tool-side commands above, for the register-side
                // handlers.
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
            // The aggregation commands use the uncached pattern, so each read returns a new
            // RelayCommand gated by CanExecute.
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
        /// Builds one table row from the current group's inputs and stores it in EntryAclList keyed
        /// by ComboIndex, then re-sorts the list. No device call is made, so this is the local
        /// editing path used when the delete command removes rows locally.
        /// </summary>
        public void addToolEntry()
        {
            // The result text and the binary log are reset before validation, so a message from an
            // earlier run cannot remain on screen after this one fails.
            ExecutingResult = "";
            BinaryExecLogs = new StringWriter();

            // Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
            // text. The same group number both selects the per-group view model and feeds the
            // index arithmetic below.
            int cur_tg = Convert.ToInt32(SelectedTg);

            string errMsg = null;
            // On a failed check only the message is shown. The list and the reverse array are left
            // untouched.
            if (!checkAddEntryCondition(out errMsg))
            {
                ExecutingResult = errMsg;
                return;
            }

            // The list is indexed directly by group number, so it must hold an element at cur_tg
            // or an ArgumentOutOfRangeException is thrown.
            GlobalAclTg906xVM globalAclTg906xVM = GlobalAclTg906xVmList[cur_tg];
            EntryAcl906xVM entryAclVM = new EntryAcl906xVM();
            int pie = Convert.ToInt32(globalAclTg906xVM.SelectedPie);
            // The row index packs group and pie as cur_tg * 32 + pie. For example, group 2 and pie
            // 5 give 2 * 32 + 5 = 69. updateEntry computes tbl_idx with the same formula, so both
            // paths key the same slot.
            int idx = cur_tg * 32 + pie;

            for (int i = 0; i < 12; i++)
            {
                // Each of the 12 fields is stored as "value/mask" taken from the raw input
                // strings. For example, "0800" and "FFFF" become "0800/FFFF".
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
            // When the drop selection is "Copy2CPU" and no copy text is entered, the method
            // returns before the row is stored. At that point the reverse array has not yet been
            // written.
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
            // The reserve flag comes from the shared globalAcl906x model, not the per-group view
            // model, so it applies to whatever group is selected when the row is added.
            entryAclVM.Reserve = globalAcl906x.ReserveAction ? "On" : "Off";

            // The reverse array slot at the same packed index mirrors the row's Reserve text: 1
            // for "On" and 0 for "Off".
            if (entryAclVM.Reserve == "On") reverse[cur_tg * 32 + pie] = 1;
            else reverse[cur_tg * 32 + pie] = 0;

            // The policer input is parsed as hex and capped at 0x1FFFF. The cap is written back
            // into the group view model, so the UI shows the clamped value. Text that is not hex
            // throws FormatException here, after the reverse slot has already been written.
            if (Convert.ToUInt32(globalAclTg906xVM.InputPolicerVal, 16) > 0x1FFFF)
                globalAclTg906xVM.InputPolicerVal = "1FFFF";


            // The policer column joins an enable prefix and the hex value. For example, enabled
            // with 1FFFF gives "01:1FFFF", and disabled with 20 gives "00:20".
            if(entryAclVM.IsPolicerEnabled)
                entryAclVM.Policer = "01:" + globalAclTg906xVM.InputPolicerVal;
            else
                entryAclVM.Policer = "00:" + globalAclTg906xVM.InputPolicerVal;
            entryAclVM.Valid = "1";

            // Rows are matched by exact ComboIndex string. idx.ToString never adds leading zeros,
            // so rows made by this method always compare consistently.
            EntryAcl906xVM duplicateEntry = EntryAclList.FirstOrDefault(i => i.ComboIndex == entryAclVM.ComboIndex);
            if (duplicateEntry != null)
            {
                int pos = EntryAclList.IndexOf(duplicateEntry);
                // A matching row is replaced at its current position rather than removed and
                // appended, so there is never more than one row per index from this path.
                EntryAclList[pos] = entryAclVM;
            }
            else
            {
                int pos = Convert.ToInt32(entryAclVM.ComboIndex);
                EntryAclList.Add(entryAclVM);
            }


                try
                {
                    // Any exception thrown while ordering is swallowed, so the new or replaced row
                    // stays in the list in its insertion position.
                    OrderAclList(EntryAclList);
                }
                catch (Exception e) { }
        }

        /// <summary>
        /// Writes the selected group's pie to the device in this order: field/mask pair, action
        /// entry with its AIF values, optional policer, template field selections, then the reverse
        /// flag. Each step is logged into RuntimeExecLogs, and the full log is published to
        /// ExecutingResult at the end, including when an exception stops the sequence.
        /// </summary>
        public unsafe void updateEntry()
        {
            int sdkRetCode = 0;
            ExecutingResult = "";
            // A new writer per run means the published log covers only this update.
            RuntimeExecLogs = new StringWriter();

            int cur_tg = Convert.ToInt32(SelectedTg);

            string errMsg = null;

            // The connection is checked only when not in binary mode. On failure the method
            // returns before any struct is built or any register is written.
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

            // This overload receives the group number, unlike the one in addToolEntry. On failure
            // the message goes into the log instead of being assigned directly.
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
            // This reads the view model's own ReserveAction, mapped to REVERSE when set and NORMAL
            // otherwise. addToolEntry reads globalAcl906x.ReserveAction instead.
            privevio_ACL_REVERSE_e reverseLog = ReserveAction ? privevio_ACL_REVERSE_e.REVERSE : privevio_ACL_REVERSE_e.NORMAL;
            ushort pie_idx = Convert.ToUInt16(pie);
            // Same packing as in addToolEntry. For example, group 1 and pie 3 give tbl_idx 35.
            ushort tbl_idx = (ushort)(cur_tg * 32 + pie_idx);

            byte i;
            bool policerEnable = false;
            uint policerVal = 0;
            // templateField is sized fieldMax, but only the first 12 positions are filled. Zero
            // entries are skipped when the template is written.
            privevio_906x_filter_field_type_e[] templateField = new privevio_906x_filter_field_type_e[fieldMax];
            // Element 0 carries the match values and element 1 the masks. Both are handed to
            // native code as one contiguous pair through a pinned pointer.
            norvolio906x_tblAsic_templParam_t[] tmplFieldEntry = new norvolio906x_tblAsic_templParam_t[2];
            norvolio906x_aclAction_entry_t asic_act_bin = new norvolio906x_aclAction_entry_t();
            // The AIF values live in 12 slots addressed by the BPI_AIF_* constants. A slot not set
            // by an action below stays 0.
            norvolio906x_tool_aclAct_aif_s tool_act_aif_bin = new norvolio906x_tool_aclAct_aif_s() { val = new uint[12] };
            norvolio906x_policerTbl_param_s policer_bin = new norvolio906x_policerTbl_param_s();
            //Field
            tmplFieldEntry[0].field0 = Convert.ToUInt16(GlobalAclTg906xVmList[cur_tg].InputField[0], 16);
            // Every input and mask is parsed as hex into 16 bits. Text above FFFF throws
            // OverflowException, and non-hex text throws FormatException. These lines run outside
            // the try block, so such an exception leaves the method before anything is logged or
            // written.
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
            // Only the value half is flagged valid. The mask element keeps its default valid value
            // of 0.
            tmplFieldEntry[0].valid = 1;

            //Policer
            policerEnable = GlobalAclTg906xVmList[cur_tg].IsPolicerEnabled;
            // Here the policer value is capped at 0xFFFFF, written back to the group view model,
            // and then parsed again. The cap in addToolEntry is 0x1FFFF.
            if (Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputPolicerVal, 16) > 0xFFFFF)
                GlobalAclTg906xVmList[cur_tg].InputPolicerVal = "FFFFF";
            policerVal = Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputPolicerVal, 16);

            for (byte i1 = 0; i1 < 12; i1++)
            {
                // Only non-zero filter selections are copied. Zero means no field is chosen, and
                // that position stays at its default of 0.
                if (GlobalAclTg906xVmList[cur_tg].SelectedFltr[i1] != 0)
                    templateField[i1] = GlobalAclTg906xVmList[cur_tg].SelectedFltr[i1];
            }

            // Drop encoding is "Drop Withdraw" = 2, "Drop" = 1 and "Bypass" = 0. Any other text
            // leaves drop at its default of 0. getEntries decodes the same three values back into
            // these strings.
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

            // Only "Flow 1" sets fno. "Flow 0" relies on the default of 0.
            switch (GlobalAclTg906xVmList[cur_tg].SelectedFlow)
            {
                case "Flow 0":
                    break;
                case "Flow 1":
                    asic_act_bin.fno = 1;
                    break;
                default: break;
            }

            // Mirror uses one bit per target: "Mirror 0" sets mirror0 and "Mirror 1" sets mirror1.
            // getEntries reads the selector back as 1 for Mirror 0 and 2 for Mirror 1.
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
                // Copy2CPU writes InputCopyText, parsed as hex, straight to the copy-reason
                // register. This happens before and outside the try block, so the register changes
                // even if a later pie step fails. An empty copy text returns before the register
                // write and before any pie write.
                case "Copy2CPU":
                    asic_act_bin.copytocpu = 1;
                    if (InputCopyText == "")
                    {
                        MessageBox.Show("Please input Copy Action number");
                        return;
                    }
                    NORVOLIO906X_REGISTER_SET((uint)norvolio906x_regAddr_e.ACL_COPYTOCPU_REASON_CTRL_PIE_2051, Convert.ToUInt32(InputCopyText, 16));
                    break;
                case "None":
                    break;
                default: break;
            }

            // The three action slots are processed in order. The AIF input is chosen by comparing
            // the action value with act0, then act1, then act2. If two slots hold the same action,
            // the first match wins, and act0's InputAIF is used for both.
            norvolio906x_tool_acl_action[] aclActions = { act0, act1, act2 };

            foreach (var action in aclActions)
            {
                uint inputAIF = 0;
                if (action == act0)
                    inputAIF = Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputAIF, 16);
                else if (action == act1)
                    inputAIF = Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputAIF1, 16);
                else if (action == act2)
                    inputAIF = Convert.ToUInt32(GlobalAclTg906xVmList[cur_tg].InputAIF2, 16);

                // Each recognised action sets its enable bit and stores its AIF in the matching
                // slot. A repeated action writes the same slot again, so the last write stands.
                // Unrecognised values, including none, change nothing.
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

            // Inside the try, an exception at any step stops the remaining steps. Its text is
            // appended to the log.
            try
            {
                ExecLogsWriter("Add Pie: " + tbl_idx);
                ExecLogsNewLine();
                ExecLogsWriter("Set Pie Entry:");
                // fixed pins the managed array so the native call gets a stable pointer to both
                // elements. The pointer is valid only inside this block.
                fixed (norvolio906x_tblAsic_templParam_t* tmplFieldEntryPtr = tmplFieldEntry)
                {
                    // The return value of this call is not examined, so "OK" is logged whenever
                    // the call returns without throwing.
                    privevio_acl_settingPieEntry(tbl_idx, tmplFieldEntryPtr);
                }
                ExecLogsWriter("OK");
                ExecLogsNewLine();
                
                ExecLogsWriter("Set Pie Action:");
                // The action entry is addressed through entryidx[tbl_idx] rather than tbl_idx
                // itself. "OK" is logged whatever code the call returns.
                sdkRetCode = privevio_tool_acl_settingActionEntry((ushort)entryidx[tbl_idx], out asic_act_bin, ref tool_act_aif_bin);
                ExecLogsWriter("OK");
                ExecLogsNewLine();

                ExecLogsWriter("Set Pie Action:");
                // With the policer enabled, 81 is ORed into enable and the value is shifted left
                // 12 bits. For example, 0x3 becomes a rate of 0x3000. With it disabled, no policer
                // call is made, and the code reported next is the one kept from the action-entry
                // call.
                if (policerEnable)
                {
                    policer_bin.enable |= 81;
                    policer_bin.rate = Convert.ToUInt32(policerVal);
                    policer_bin.rate <<= 12;
                    sdkRetCode = privevio_acl_ruleHitPolicer_set((ushort)tbl_idx, ref policer_bin);
                }
                // A non-zero code is logged by its SdkError name. Enum.GetName returns null for a
                // code not defined in that enum, so nothing readable is written in that case.
                if(sdkRetCode == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), sdkRetCode));
                ExecLogsNewLine();

                ExecLogsWriter("Set Template:");
                // Each non-zero field selection is written for this group at its position i. Zero
                // positions are left as they are on the device.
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
                // The reverse flag is written per table index, so it applies to this pie only.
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
            // The log is published on both the normal path and the exception path.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        public void clearTable()
        {
            // Only the local list is cleared. Nothing is written to the device.
            EntryAclList.Clear();
        }

        public void deleteToolEntry()
        {
            // A null selection is ignored, and removal affects the local list only.
            if (SelectedEntry != null)
                EntryAclList.Remove(SelectedEntry);
        }

        /// <summary>
        /// Clears one device index by writing a zeroed field/mask pair, zeroed action bits and a
        /// disabled policer. The index is taken from the selected row, and rows whose index starts
        /// with "Temp" are refused.
        /// </summary>
        public unsafe void deleteRegEntry()
        {

            if (SelectedEntry == null) return;
            
            // This refusal runs before RuntimeExecLogs is replaced below, so its message is
            // appended to the previous run's log.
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

            // The row's ComboIndex is parsed as a 16-bit number. Non-numeric text throws
            // FormatException outside the try block.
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
            // With all values and masks zero and valid 0, the written entry is flagged invalid.
            tmplFieldEntry[0].valid = 0;

            // Every action bit is set to 0, which matches the default of a newly created struct.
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
                    // Here the selected index is used directly for the pie, and the next call uses
                    // the same index for the action reset. updateEntry maps the action write
                    // through entryidx.
                    privevio_acl_settingPieEntry(pie, tmplFieldEntryPtr);
                }
                ExecLogsWriter("OK");
                ExecLogsNewLine();

                ExecLogsWriter("Reset Pie Action:");
                privevio_tool_acl_settingActionEntry(pie, out asic_act_bin, ref tool_act_aif_bin);
                ExecLogsWriter("OK");
                ExecLogsNewLine();

                ExecLogsWriter("Reset Pie Policer:");
                // The policer is reset through privevio_tool_acl_policer_setAsicEntry with enable
                // and rate both 0. Only this step's return code decides between "OK" and an error
                // name.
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
        /// Reads the device entries from startIdx to endIdx into EntryAclList. Indices are decimal
        /// and limited to 0–0x1FF. The reads run on a background task, so the method returns before
        /// any row arrives.
        /// </summary>
        public void getEntries()
        {
            // The list is cleared before the connection check, so a failed connection leaves the
            // table empty.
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

            // A missing start or end index only shows a message box. The log stays empty, and no
            // task is started.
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
                uint startVal;
                // uint.TryParse accepts decimal digits only, so hex text such as "1F" is reported
                // as a format error. "511" (0x1FF) is accepted, and "512" is out of range.
                if (uint.TryParse(startIdx, out startVal))
                {
                    if (startVal > 0x1FF)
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
                uint endVal;
                if (uint.TryParse(endIdx, out endVal))
                {
                    if (endVal > 0x1FF)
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

                // Both strings have already passed TryParse, so these conversions cannot throw. A
                // start of 10 with an end of 5 is rejected here.
                if (Convert.ToUInt32(endIdx) < Convert.ToUInt32(startIdx))
                {
                    MessageBox.Show("End Index can't be smaller than Start Index");
                    return;
                }

                // The order of the names matters: the position in this array is actionIdx. It
                // selects the switch branch, the offset 36 + actionIdx * 8 and the action number
                // passed to the AIF read.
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

                // The loop runs off the UI thread. Log writes and ExecutingResult are set from the
                // worker. EntryAclList is changed only through Global.context.Send, which blocks
                // the worker until the UI thread has run the delegate, so rows are added in index
                // order.
                Task.Factory.StartNew(() =>
                {
                    // startIdx and endIdx are converted again on every pass, so an edit made while
                    // the task runs changes the loop bounds.
                    for (uint idx = Convert.ToUInt32(startIdx); idx <= Convert.ToUInt32(endIdx); idx++)
                    {
                        var watch = System.Diagnostics.Stopwatch.StartNew();
                        ExecLogsWriter("index " + idx + " ");

                        EntryAcl906xVM entryAclVM = new EntryAcl906xVM();
                        entryAclVM.ComboIndex = idx.ToString();

                        // Indices 2048–2303 take the template path. Only multiples of 32 fetch a
                        // template, numbered (idx - 2048) / 32. For example, 2080 gives template
                        // 1. Other indices in this range produce a row with no fields filled.
                        if (idx <= 2303 && idx >= 2048)
                        {
                            if (idx % 32 == 0)
                            {
                                UInt64 fieldVal, maskVal, valid;
                                sdkRetCode = privevio_acl_tmplt_get((idx - 2048) / 32, out fieldVal, out maskVal, out valid);
                                if (sdkRetCode != 0)
                                    ExecLogsWriter(Enum.GetName(typeof(SdkError), sdkRetCode));
                                else
                                    ExecLogsWriter("Get Template: OK");

                                ExecLogsWriter("Get Template: ");

                                // The field names come from the first template in the shared
                                // model, whichever template number was read.
                                ComboAclTemplate globalAclTmpl = globalAcl906x.GetFirstAclTmpl;

                                // fieldVal holds 12 four-bit selections: field k is bits 4k to
                                // 4k+3. For example, fieldVal 0x21 gives 1 for field 0 and 2 for
                                // field 1.
                                entryAclVM.ComboField[0] = globalAclTmpl.GetFieldList(fieldVal & 0xf, 4);
                                entryAclVM.ComboField[1] = globalAclTmpl.GetFieldList(fieldVal >> 4 & 0xf, 4);
                                entryAclVM.ComboField[2] = globalAclTmpl.GetFieldList(fieldVal >> 8 & 0xf, 4);
                                entryAclVM.ComboField[3] = globalAclTmpl.GetFieldList(fieldVal >> 12 & 0xf, 4);
                                entryAclVM.ComboField[4] = globalAclTmpl.GetFieldList(fieldVal >> 16 & 0xf, 4);
                                entryAclVM.ComboField[5] = globalAclTmpl.GetFieldList(fieldVal >> 20 & 0xf, 4);
                                entryAclVM.ComboField[6] = globalAclTmpl.GetFieldList(fieldVal >> 24 & 0xf, 4);
                                entryAclVM.ComboField[7] = globalAclTmpl.GetFieldList(fieldVal >> 28 & 0xf, 4);
                                entryAclVM.ComboField[8] = globalAclTmpl.GetFieldList(fieldVal >> 32 & 0xf, 4);
                                entryAclVM.ComboField[9] = globalAclTmpl.GetFieldList(fieldVal >> 36 & 0xf, 4);
                                entryAclVM.ComboField[10] = globalAclTmpl.GetFieldList(fieldVal >> 40 & 0xf, 4);
                                entryAclVM.ComboField[11] = globalAclTmpl.GetFieldList(fieldVal >> 44 & 0xf, 4);
                            }
                        }
                        else
                        {
                            // dataVal is shared by all 12 action reads. Each read assigns it
                            // through its out parameter.
                            UInt32 dataVal = 0;

                            for (byte actionIdx = 0; actionIdx < 12; actionIdx++)
                            {
                                sdkRetCode = 0;
                                // A selector of 0 makes the branch below hit continue. That skips
                                // the status and newline for this action, so its "pie action n"
                                // label is followed directly by the next label.
                                ExecLogsWriter("pie action " + actionIdx + " ");

                                switch (action[actionIdx])
                                {
                                    case "fno":
                                        // The selector offset grows by 8 per position. For
                                        // example, fno at position 0 reads offset 36, drop at 1
                                        // reads 44, and mirror at 3 reads 60.
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);

                                        if (action[actionIdx] == "fno")
                                            entryAclVM.Flow = dataVal.ToString();
                                        ExecLogsWriter("Get fno: ");
                                        break;

                                    case "drop":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);

                                        // This decodes the same values updateEntry writes. Any
                                        // value other than 0, 1 or 2 leaves Drop unset.
                                        if (dataVal == 2)
                                            entryAclVM.Drop = "Drop Withdraw";
                                        else if (dataVal == 1)
                                            entryAclVM.Drop = "Drop";
                                        else if (dataVal == 0)
                                            entryAclVM.Drop = "Bypass";
                                        ExecLogsWriter("Get drop: ");
                                        break;

                                    case "mirror":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        // A selector of 1 shows "Mirror 0" and 2 shows "Mirror 1".
                                        // Other non-zero values leave Mirror unset but are still
                                        // logged.
                                        if (dataVal == 1)
                                            entryAclVM.Mirror = "Mirror 0";
                                        else if (dataVal == 2)
                                            entryAclVM.Mirror = "Mirror 1";
                                        ExecLogsWriter("Get mirror: ");
                                        break;

                                    case "copytocpu":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        UInt32 copyParam = 0;
                                        NORVOLIO906X_REGISTER_GET((uint)norvolio906x_regAddr_e.ACL_COPYTOCPU_REASON_CTRL_PIE_2051, out copyParam);
                                        // The copy-reason register is read once for each index
                                        // that has copy enabled. It is appended with += as a
                                        // four-digit hex value. For example, 0x1A gives "Copy2CPU,
                                        // 001A".
                                        entryAclVM.Copy += "Copy2CPU, " + copyParam.ToString("X4");
                                        ExecLogsWriter("Get Copy: ");
                                        break;

                                    case "actNum":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        // actNum is read only to log its status. No field of the
                                        // row is set from it.
                                        ExecLogsWriter("Get actNum: ");
                                        break;

                                    case "otag":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        // For each enabled remark or forward action, its AIF is
                                        // read and stored in AIF, so a later action overwrites an
                                        // earlier one's value. The action name from the array
                                        // fills the first of Action, Action1 or Action2 that
                                        // equals the empty string.
                                        sdkRetCode = privevio_aclTool_aif_get((uint)idx, AclActionTempFiledId(18, 28), actionIdx, out dataVal);
                                        entryAclVM.AIF = dataVal.ToString();
                                        if (entryAclVM.Action == "")
                                        {
                                            ExecLogsWriter("Get otag: ");
                                            entryAclVM.Action = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action1 == "")
                                        {
                                            ExecLogsWriter("Get otag1: ");
                                            entryAclVM.Action1 = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action2 == "")
                                        {
                                            ExecLogsWriter("Get otag2: ");
                                            entryAclVM.Action2 = action[actionIdx];
                                        }
                                        break;

                                    case "itag":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        // Same slot filling as otag, with the AIF read for itag.
                                        // The array name "itag" is what lands in the slot.
                                        sdkRetCode = privevio_aclTool_aif_get((uint)idx, AclActionTempFiledId(17, 28), actionIdx, out dataVal);
                                        entryAclVM.AIF = dataVal.ToString();
                                        if (entryAclVM.Action == "")
                                        {
                                            ExecLogsWriter("Get itag: ");
                                            entryAclVM.Action = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action1 == "")
                                        {
                                            ExecLogsWriter("Get itag1: ");
                                            entryAclVM.Action1 = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action2 == "")
                                        {
                                            ExecLogsWriter("Get itag2: ");
                                            entryAclVM.Action2 = action[actionIdx];
                                        }
                                        break;

                                    case "priormk":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        // Same pattern for priormk. Because the slots fill in
                                        // array order, an entry with both otag and priormk shows
                                        // otag in Action and priormk in Action1.
                                        sdkRetCode = privevio_aclTool_aif_get((uint)idx, AclActionTempFiledId(22, 28), actionIdx, out dataVal);
                                        entryAclVM.AIF = dataVal.ToString();
                                        if (entryAclVM.Action == "")
                                        {
                                            ExecLogsWriter("Get priority mark: ");
                                            entryAclVM.Action = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action1 == "")
                                        {
                                            ExecLogsWriter("Get priority mark1: ");
                                            entryAclVM.Action1 = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action2 == "")
                                        {
                                            ExecLogsWriter("Get priority mark2: ");
                                            entryAclVM.Action2 = action[actionIdx];
                                        }
                                        break;

                                    case "redir":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        // Same pattern for redir. Its AIF overwrites any earlier
                                        // value in AIF.
                                        sdkRetCode = privevio_aclTool_aif_get((uint)idx, AclActionTempFiledId(21, 28), actionIdx, out dataVal);
                                        entryAclVM.AIF = dataVal.ToString();
                                        if (entryAclVM.Action == "")
                                        {
                                            ExecLogsWriter("Get forward: ");
                                            entryAclVM.Action = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action1 == "")
                                        {
                                            ExecLogsWriter("Get forward1: ");
                                            entryAclVM.Action1 = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action2 == "")
                                        {
                                            ExecLogsWriter("Get forward2: ");
                                            entryAclVM.Action2 = action[actionIdx];
                                        }
                                        break;

                                    case "dscprmk":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        // Same pattern for dscprmk, which sits at position 8 of
                                        // the array.
                                        sdkRetCode = privevio_aclTool_aif_get((uint)idx, AclActionTempFiledId(19, 28), actionIdx, out dataVal);
                                        entryAclVM.AIF = dataVal.ToString();
                                        if (entryAclVM.Action == "")
                                        {
                                            ExecLogsWriter("Get dscp: ");
                                            entryAclVM.Action = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action1 == "")
                                        {
                                            ExecLogsWriter("Get dscp1: ");
                                            entryAclVM.Action1 = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action2 == "")
                                        {
                                            ExecLogsWriter("Get dscp2: ");
                                            entryAclVM.Action2 = action[actionIdx];
                                        }
                                        break;

                                    case "prioasn":
                                        sdkRetCode = privevio_acl_fieldSelect_get((UInt16)idx, 36 + actionIdx * 8, out dataVal);
                                        if (dataVal == 0)
                                        {
                                            continue;
                                        }

                                        // Same pattern for prioasn, the last of the AIF-carrying
                                        // actions in the array.
                                        sdkRetCode = privevio_aclTool_aif_get((uint)idx, AclActionTempFiledId(23, 28), actionIdx, out dataVal);
                                        entryAclVM.AIF = dataVal.ToString();
                                        if (entryAclVM.Action == "")
                                        {
                                            ExecLogsWriter("Get priority asign: ");
                                            entryAclVM.Action = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action1 == "")
                                        {
                                            ExecLogsWriter("Get priority asign1: ");
                                            entryAclVM.Action1 = action[actionIdx];
                                        }
                                        else if (entryAclVM.Action2 == "")
                                        {
                                            ExecLogsWriter("Get priority asign2: ");
                                            entryAclVM.Action2 = action[actionIdx];
                                        }
                                        break;


                                    default:
                                        break;
                                }

                                // Each action that was not skipped logs its own status: the
                                // SdkError name of the last call in its branch, or "OK".
                                if (sdkRetCode != 0)
                                    ExecLogsWriter(Enum.GetName(typeof(SdkError), sdkRetCode));
                                else
                                    ExecLogsWriter("OK");

                                ExecLogsNewLine();
                            }


                        }
                        watch.Stop();
                        var elapsedMs = watch.ElapsedMilliseconds;
                        // The elapsed time covers only the reads for this index. It is logged
                        // before the row is posted to the UI.
                        ExecLogsWriter("Index Process Time: " + elapsedMs + "ms");
                        ExecLogsNewLine();
                        // Publishing after each index lets the on-screen log grow while the range
                        // is being read.
                        ExecutingResult = RuntimeExecLogs.ToString();

                        if (idx <= 2303 && idx >= 2048)
                        {
                            Global.context.Send(new SendOrPostCallback(delegate (object state)
                            {
                                // Template-range rows are added exactly as filled above.
                                // Non-multiples of 32 appear with blank fields.
                                EntryAclList.Add(entryAclVM);
                            }), null);

                        }
                        else
                        {
                            norvolio906x_tool_acl_action win_act0 = norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;
                            norvolio906x_tool_acl_action win_act1 = norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;
                            norvolio906x_tool_acl_action win_act2 = norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;
                            string win_selectedAction0 = null;
                            string win_selectedAction1 = null;
                            string win_selectedAction2 = null;

                            norvolio906x_tblAsic_templParam_t field = new norvolio906x_tblAsic_templParam_t();
                            norvolio906x_tblAsic_templParam_t mask = new norvolio906x_tblAsic_templParam_t();

                            // The action selection is read again here, and the names from
                            // AclActionName replace the Action values set in the loop above when
                            // the row is built on the UI thread.
                            NORVOLIO906X_tool_ACL_ACTION_SELECT((ushort)idx, out win_act0, out win_act1, out win_act2);
                            win_selectedAction0 = AclActionName[win_act0];
                            win_selectedAction1 = AclActionName[win_act1];
                            win_selectedAction2 = AclActionName[win_act2];
                            // On a failed read the row is still added, with field and mask at
                            // their zero defaults, shown as "0000:0000".
                            sdkRetCode = privevio_acl_settingPieEntryGet((uint)idx, out field, out mask);
                            if (sdkRetCode != 0)
                            {
                                ExecLogsWriter(Enum.GetName(typeof(SdkError), sdkRetCode));
                                ExecutingResult = RuntimeExecLogs.ToString();
                            }
                            else
                            {
                                ExecLogsWriter("Get Pie OK");
                                ExecLogsNewLine();
                                ExecutingResult = RuntimeExecLogs.ToString();
                            }

                            Global.context.Send(new SendOrPostCallback(delegate (object state)
                            {
                                // Each field is shown as four-digit hex "value:mask". For example,
                                // a value of 0x800 and a mask of 0xFFFF give "0800:FFFF". Rows
                                // made by addToolEntry use "/" as the separator instead.
                                entryAclVM.ComboField[0] = (field.field0).ToString("X4") + ":" + mask.field0.ToString("X4");
                                entryAclVM.ComboField[1] = (field.field1).ToString("X4") + ":" + mask.field1.ToString("X4");
                                entryAclVM.ComboField[2] = (field.field2).ToString("X4") + ":" + mask.field2.ToString("X4");
                                entryAclVM.ComboField[3] = (field.field3).ToString("X4") + ":" + mask.field3.ToString("X4");
                                entryAclVM.ComboField[4] = (field.field4).ToString("X4") + ":" + mask.field4.ToString("X4");
                                entryAclVM.ComboField[5] = (field.field5).ToString("X4") + ":" + mask.field5.ToString("X4");
                                entryAclVM.ComboField[6] = (field.field6).ToString("X4") + ":" + mask.field6.ToString("X4");
                                entryAclVM.ComboField[7] = (field.field7).ToString("X4") + ":" + mask.field7.ToString("X4");
                                entryAclVM.ComboField[8] = (field.field8).ToString("X4") + ":" + mask.field8.ToString("X4");
                                entryAclVM.ComboField[9] = (field.field9).ToString("X4") + ":" + mask.field9.ToString("X4");
                                entryAclVM.ComboField[10] = (field.field10).ToString("X4") + ":" + mask.field10.ToString("X4");
                                entryAclVM.ComboField[11] = (field.field11).ToString("X4") + ":" + mask.field11.ToString("X4");

                                entryAclVM.Action = win_selectedAction0;
                                entryAclVM.Action1 = win_selectedAction1;
                                entryAclVM.Action2 = win_selectedAction2;

                                EntryAclList.Add(entryAclVM);
                            }), null);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Uses the same startIdx and endIdx as getEntries and reports only through message boxes.
        /// A start value from 0 to 3 passes, 4 or more is reported as out of range, and non-numeric
        /// text passes without a message.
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
                uint startVal;
                if (uint.TryParse(startIdx, out startVal))
                {
                    if (startVal > 3)
                    {
                        MessageBox.Show("L3 Format Out of Range");
                        return;
                    }
                }

                
            }
        }

        /// <summary>
        /// The parameter is stored as text, and the next number goes into Selected_Aggre_tg_1. For
        /// example, 3 gives "3" and "4". A null parameter throws at ToString, and non-numeric text
        /// throws at Convert.ToUInt32 after the first property has been set.
        /// </summary>
        public void input_AggreTg(object param)
        {
            Selected_Aggre_tg = param.ToString();
            UInt32 next = Convert.ToUInt32(param);
            next++;
            Selected_Aggre_tg_1 = next.ToString();
        }

        /// <summary>
        /// Sets only Selected_Aggre_tg_1, to the parameter plus one. For example, 7 gives "8".
        /// </summary>
        public void input_AggreTg_1(object param)
        {
            UInt32 next = Convert.ToUInt32(param);
            next++;
            Selected_Aggre_tg_1 = next.ToString();
        }

        public void input_AggrePie(object param)
        {
            // The parameter's text is stored as is, with no range check. A null parameter throws
            // NullReferenceException.
            Selected_Aggre_pie = param.ToString();
        }

        public void input_Oper(object param)
        {
            // Same as input_AggrePie, for the operation selection.
            Selected_Oper = param.ToString();
        }
    }
}
