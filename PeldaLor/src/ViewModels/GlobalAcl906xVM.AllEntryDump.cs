/*
 * Dumps a range of ACL entries, and the templates that span them, from the device into
 * EntryAclList on a background task. For each entry index it reads the pie entry's combo fields,
 * the action-table entry chosen through entryidx, two registers, the policer and the reverse
 * state. It then queues one EntryAcl906xVM row onto the UI dispatcher. After polling until those
 * rows are in the list, it reads the 12 filter fields of each 32-entry template in the range,
 * updates the matching GlobalAclTg906xVmList item, and inserts a template row ahead of that
 * template's entries. Errors for a single entry or field are logged through ExecLogsWriter and the
 * dump goes on.
 */
using Newtonsoft.Json;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace PeldaLor.ViewModels
{
    public partial class GlobalAcl906xVM : ViewModelBase
    {
        /// <summary>
        /// The action array names the action-table fields that may fill the three Action/AIF slots;
        /// fields not named there are ignored even when set. The method is async void, so a caller
        /// cannot await it, and progress shows only through ExecutingResult.
        /// </summary>
        private async void ExecuteAllEntryDump(string[] action)
        {
            await Task.Run(() =>
            {
                int sdkRetCode;
                privevio_ACL_REVERSE_e reverse = new privevio_ACL_REVERSE_e();
                // Both bounds are inclusive: startIdx 40 and endIdx 100 give 61 rows, one per pie.
                for (ushort pie = Convert.ToUInt16(startIdx); pie < Convert.ToUInt16(endIdx) + 1; pie++)
                {
                    // Only the status text is posted here; the row itself is posted after all
                    // reads, so the list receives a filled model.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                        ExecutingResult = "Dumping Table...\r\nEntry Index " + pie;
                    }));

                    norvolio906x_tblAsic_templParam_t templ = new norvolio906x_tblAsic_templParam_t();
                    // The pie read fills two consecutive structs; each combo field shows the first
                    // struct's value, then the second's, so 0x0800 and 0xFFFF display as
                    // 0800/FFFF.
                    norvolio906x_tblAsic_templParam_t[] templ0Field = new norvolio906x_tblAsic_templParam_t[2];
                    norvolio906x_aclAction_entry_t aclActionTbl = new norvolio906x_aclAction_entry_t();
                    norvolio906x_policerTbl_param_s policerParam = new norvolio906x_policerTbl_param_s();
                    norvolio906x_tool_aclAct_aif_s actAif = new norvolio906x_tool_aclAct_aif_s();
                    actAif.val = new uint[12];

                    EntryAcl906xVM entryAclVM = new EntryAcl906xVM();
                    string aif = "";
                    string aif1 = "";
                    string aif2 = "";
                    string act = "";
                    string act1 = "";
                    string act2 = "";
                    entryAclVM.ComboIndex = pie.ToString();
                    // Valid starts as 1 and is replaced from the first struct once the pie read
                    // returns; if that read throws, the row keeps 1.
                    entryAclVM.Valid = "1";

                    bool acl = true;
                    try
                    {
                        unsafe
                        {
                            // The array is pinned so the native read can write both structs
                            // through one pointer, and templ0F + 1 addresses the second element.
                            fixed (norvolio906x_tblAsic_templParam_t* templ0F = templ0Field)
                            {
                                privevio_acl_gettingPieEntry(pie, templ0F);
                                entryAclVM.ComboField[0] = templ0F->field0.ToString("X4").ToString() + "/" + (templ0F + 1)->field0.ToString("X4").ToString();
                                entryAclVM.ComboField[1] = templ0F->field1.ToString("X4").ToString() + "/" + (templ0F + 1)->field1.ToString("X4").ToString();
                                entryAclVM.ComboField[2] = templ0F->field2.ToString("X4").ToString() + "/" + (templ0F + 1)->field2.ToString("X4").ToString();
                                entryAclVM.ComboField[3] = templ0F->field3.ToString("X4").ToString() + "/" + (templ0F + 1)->field3.ToString("X4").ToString();
                                entryAclVM.ComboField[4] = templ0F->field4.ToString("X4").ToString() + "/" + (templ0F + 1)->field4.ToString("X4").ToString();
                                entryAclVM.ComboField[5] = templ0F->field5.ToString("X4").ToString() + "/" + (templ0F + 1)->field5.ToString("X4").ToString();
                                entryAclVM.ComboField[6] = templ0F->field6.ToString("X4").ToString() + "/" + (templ0F + 1)->field6.ToString("X4").ToString();
                                entryAclVM.ComboField[7] = templ0F->field7.ToString("X4").ToString() + "/" + (templ0F + 1)->field7.ToString("X4").ToString();
                                entryAclVM.ComboField[8] = templ0F->field8.ToString("X4").ToString() + "/" + (templ0F + 1)->field8.ToString("X4").ToString();
                                entryAclVM.ComboField[9] = templ0F->field9.ToString("X4").ToString() + "/" + (templ0F + 1)->field9.ToString("X4").ToString();
                                entryAclVM.ComboField[10] = templ0F->field10.ToString("X4").ToString() + "/" + (templ0F + 1)->field10.ToString("X4").ToString();
                                entryAclVM.ComboField[11] = templ0F->field11.ToString("X4").ToString() + "/" + (templ0F + 1)->field11.ToString("X4").ToString();
                                entryAclVM.Valid = templ0F->valid == 1 ? "1" : "0";
                            }
                        }

                        // The action row is looked up through entryidx, not by pie directly, so
                        // that mapping decides which action each pie shows.
                        privevio_tool_acl_actTblEntry_get((ushort)entryidx[pie], out aclActionTbl, out actAif);
                        // val counts the Action/AIF slots filled so far, from 0 to 3.
                        byte val = 0;

                        // Fields are visited in the order GetFields returns them, and that order
                        // decides which enabled action lands in Action, Action1 or Action2.
                        foreach (FieldInfo field in typeof(norvolio906x_aclAction_entry_t).GetFields(BindingFlags.Instance | BindingFlags.Public))
                        {
                            if (action.Contains(field.Name))
                            {
                                // The unboxing cast needs each listed field to be a byte; a field
                                // of any other type throws, and the catch below abandons the rest
                                // of this entry.
                                if ((byte)field.GetValue(aclActionTbl) == 1)
                                {
                                    switch (val)
                                    {
                                        // val advances only for a real action, so a slot whose
                                        // converted name is None is overwritten by the next
                                        // enabled field. The first match also clears acl.
                                        case 0:
                                            actionConverter(field.Name, out act);
                                            aifToStrConverter(field.Name, actAif, out aif);
                                            acl = false;
                                            if (act != "None")
                                                val++;
                                            break;

                                        case 1:
                                            actionConverter(field.Name, out act1);
                                            aifToStrConverter(field.Name, actAif, out aif1);
                                            if (act1 != "None")
                                                val++;
                                            break;

                                        // The third slot advances without a check, so val reaches
                                        // 3; later enabled fields match no case and are dropped.
                                        case 2:
                                            actionConverter(field.Name, out act2);
                                            aifToStrConverter(field.Name, actAif, out aif2);
                                            val++;
                                            break;
                                    }
                                }
                            }
                        }

                        // A drop code outside 0 to 2 leaves Drop at whatever the new view model
                        // holds.
                        switch (aclActionTbl.drop)
                        {
                            case 0:
                                entryAclVM.Drop = "bypass";
                                break;
                            case 1:
                                entryAclVM.Drop = "drop";
                                break;
                            case 2:
                                entryAclVM.Drop = "withdraw drop";
                                break;
                        }
                        entryAclVM.Flow = aclActionTbl.fno == 1 ? "Flow 1" : "Flow 0";
                        // mirror0 wins when both mirror flags are set.
                        if (aclActionTbl.mirror0 != 0)
                            entryAclVM.Mirror = "Mirror 0";
                        else if (aclActionTbl.mirror1 != 0)
                            entryAclVM.Mirror = "Mirror 1";
                        else
                            entryAclVM.Mirror = "None";
                        entryAclVM.Copy = aclActionTbl.copytocpu == 1 ? "Copy2CPU" : "None";

                        // The first register is shown as lowercase hex without padding, so 0x1F
                        // becomes 1f.
                        NORVOLIO906X_REGISTER_GET(2293768, out uint value);
                        entryAclVM.DPM = Convert.ToString(value, 16);
                        NORVOLIO906X_REGISTER_GET(10682368, out value);
                        // DefaultAction is a shared setting, true when bit 1 is clear: 0x4 gives
                        // true and 0x6 gives false.
                        globalAcl906x.DefaultAction = (!((value & 0x00000002) == 0x00000002));

                        entryAclVM.Action = act;
                        entryAclVM.Action1 = act1;
                        entryAclVM.Action2 = act2;
                        // A slot with no AIF text shows eight zeros instead of a blank.
                        entryAclVM.AIF = aif == "" ? "00000000" : aif;
                        entryAclVM.AIF1 = aif1 == "" ? "00000000" : aif1;
                        entryAclVM.AIF2 = aif2 == "" ? "00000000" : aif2;

                        sdkRetCode = privevio_acl_ruleHitPolicer_get(pie, out policerParam);
                        // Only bit 0 of enable is kept, and rate loses its low 12 bits; enable 3
                        // with rate 0x5000 displays as 01:00005.
                        policerParam.enable &= 1;
                        policerParam.rate >>= 12;
                        entryAclVM.Policer = policerParam.enable.ToString("X2") + ":" + policerParam.rate.ToString("X5");

                        // The flag follows the shifted rate, so a raw rate below 0x1000 reads as
                        // disabled whatever enable holds.
                        if (policerParam.rate != 0)
                            entryAclVM.IsPolicerEnabled = true;
                        else
                            entryAclVM.IsPolicerEnabled = false;

                        privevio_acl_reverseGetting(pie, out reverse);
                        entryAclVM.Reserve = reverse == privevio_ACL_REVERSE_e.REVERSE ? "On" : "Off";
                    }
                    catch (Exception e)
                    {
                        // A failure above skips the remaining reads for this pie, but the partly
                        // filled row is still added below, which keeps one row per index.
                        ExecLogsWriter(e.ToString());
                    }

                    // BeginInvoke adds the rows on the UI thread in pie order, while this loop may
                    // already have moved on.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                        EntryAclList.Add(entryAclVM);
                    }));
                }
                // Template insert positions below assume that all entry rows are already in the
                // list, so this polls once a second until the count reaches the range size.
                while (EntryAclList.Count < (Convert.ToUInt16(endIdx) - Convert.ToUInt16(startIdx) + 1))
                {
                    Thread.Sleep(1000);
                }

                int tempIdx = 0;
                int insertedTemps = 0;
                // Each template covers 32 pies, so startIdx 40 and endIdx 100 give templates 1
                // through 3.
                for (byte amt = (byte)(Convert.ToInt32(globalAcl906x.startIdx) / 32); amt < (byte)((Convert.ToInt32(globalAcl906x.endIdx) / 32) + 1); amt++)
                {
                    // If a field read throws, that field is still shown from whatever filter holds
                    // at that point.
                    privevio_906x_filter_field_type_e filter = privevio_906x_filter_field_type_e.FILTER_FIELD_FMT;
                    EntryAcl906xVM entryAclVM = new EntryAcl906xVM();
                    entryAclVM.ComboIndex = "Temp " + amt;
                    string[] acl = new string[12];
                    string content = "";
                    for (byte k = 0; k < 12; k++)
                    {
                        try
                        {
                            sdkRetCode = privevio_acl_templeteGetting(amt, k, out filter);
                        }
                        catch (Exception e)
                        {
                            ExecLogsWriter("Template " + amt + "/field " + k + ":");
                            ExecLogsWriter(e.ToString());
                        }

                        // Plain OFFSET names drop the 13-character FILTER_FIELD_ prefix, so
                        // FILTER_FIELD_OFFSET2 would show as OFFSET2. OFFSETVALID names and all
                        // other names go through filterTypeConverter906x.
                        if (filter.ToString().StartsWith("FILTER_FIELD_OFFSET"))
                        {
                            if (filter.ToString().StartsWith("FILTER_FIELD_OFFSETVALID"))
                                content = filterTypeConverter906x(filter);
                            else
                                content = filter.ToString().Substring(13);
                        }
                        else
                            content = filterTypeConverter906x(filter);

                        acl[k] = content;
                        // The template's own view model is updated too, and the empty property
                        // name refreshes all of its bindings.
                        GlobalAclTg906xVmList[amt].SelectedFltr[k] = filter;
                        GlobalAclTg906xVmList[amt].DisplayedFltr[k] = content;
                        GlobalAclTg906xVmList[amt].RaisePropertyChanged("");
                    }
                    entryAclVM.ComboField = acl;
                    // Template rows carry a blank Valid instead of 0 or 1.
                    entryAclVM.Valid = "";
                    // The first template in the range is picked by amt on this thread, while
                    // tempIdx is only read and incremented inside dispatched lambdas, which run in
                    // order.
                    if (amt == (byte)(Convert.ToInt32(globalAcl906x.startIdx) / 32))
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                            // With tempIdx and insertedTemps both 0, the first template lands at
                            // index 0, the top of the list.
                            EntryAclList.Insert((tempIdx * 32) + insertedTemps, entryAclVM);
                            tempIdx++;
                            insertedTemps++;
                        }));
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Later templates subtract the first template's entries that lie
                            // before startIdx. With startIdx 40, template 2 lands at 32 + 1 - 8 =
                            // 25, just before pie 64, and template 3 lands at 64 + 2 - 8 = 58,
                            // just before pie 96.
                            EntryAclList.Insert((tempIdx * 32) + insertedTemps - Convert.ToInt32(globalAcl906x.startIdx) % 32, entryAclVM);
                            tempIdx++;
                            insertedTemps++;
                        }));
                    }
                }
                RaisePropertyChanged("");
                ExecLogsWriter("Table Dumping Finished");
                // The accumulated run log replaces the progress text once all template inserts
                // have been queued.
                ExecutingResult = RuntimeExecLogs.ToString();
            });
        }
    }
}
