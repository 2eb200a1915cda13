using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PeldaLor.Utilities;

namespace PeldaLor.ViewModels
{
    public partial class GlobalStackingVM
    {
        /// <summary>
        /// Manual stacking "Save Bin": the manual list must pass CheckManual, then the SDK builds
        /// the stacking configuration of its members. ToolConfig.IsSavedToBin records whether it
        /// did, which binary generation of two or more units requires.
        /// </summary>
        public void manualGen()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ToolConfig.IsSavedToBin = false;
            if (!CheckManual())
                return;
            int ret = ManualStackingGen(StackingList, GroupID);
            ExecLogsWriter("Save to Bin:");
            if (ret == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), ret));
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// The page's manual list is the stacking list TabSwitch imports and exports
        /// (StackingConfig.entryStackingVMs): a row added or deleted here is copied there, and the
        /// rows are the same objects, so an edited cell is seen by both.
        /// </summary>
        private void stackingListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            StackingConfig.entryStackingVMs.Clear();
            StackingConfig.entryStackingVMs.AddRange(StackingList);
        }

        /// <summary>
        /// Run when the Stacking tab is shown: a stacking list (and group ID) TabSwitch imported
        /// into StackingConfig replaces the page's, so the page shows it and Save Bin and Save
        /// Config check it.
        /// </summary>
        public void TakeStackingConfig()
        {
            GroupID = StackingConfig.GroupID;
            if (StackingList.SequenceEqual(StackingConfig.entryStackingVMs))
                return;
            List<EntryStackingVM> imported = new List<EntryStackingVM>(StackingConfig.entryStackingVMs);
            StackingList.Clear();
            foreach (EntryStackingVM entry in imported)
                StackingList.Add(entry);
        }

        /// <summary>
        /// Hands up to four manual stacking members to norvolio906x_stacking_manual_gen, one array
        /// slot each in list order, and sets ToolConfig.IsSavedToBin when it returns 0. Shared by
        /// the stacking page and the console converter (ConsoleSwitch.manualGen).
        /// </summary>
        public static unsafe int ManualStackingGen(IList<EntryStackingVM> members, string groupId)
        {
            // norvolio906x_stkSwitchManual_s as the SDK reads it: model[4] and mac[4] (16-bit),
            // isMaster[4], id[4], s0to[4], s1to[4], unitmap_id[16], unitmap_port[16], reg[16]
            // (32-bit). It is laid out here byte by byte because Mono cannot marshal the struct's
            // two-dimensional arrays (its marshaller aborts the process).
            byte[] devs = new byte[128];
            uint masterCfg;

            for (int index = 0; index < members.Count; index++)
            {
                EntryStackingVM member = members[index];
                BitConverter.GetBytes((UInt16)member.Model).CopyTo(devs, 2 * index);
                // The MAC's last two bytes, e.g. "00:E0:4C:00:12:34" gives 0x1234.
                string mac = member.Mac_addr.Replace(":", "").Replace("-", "");
                BitConverter.GetBytes(Convert.ToUInt16(mac.Substring(mac.Length - 4), 16)).CopyTo(devs, 8 + 2 * index);
                devs[16 + index] = (byte)(member.Master ? 1 : 0);
                devs[20 + index] = Convert.ToByte(member.Uid);
                // A link holds the neighbour's unit ID; "OFF" and "N/A" link to nothing (0).
                byte linkTo;
                devs[24 + index] = byte.TryParse(member.S0, out linkTo) ? linkTo : (byte)0;
                devs[28 + index] = byte.TryParse(member.S1, out linkTo) ? linkTo : (byte)0;
            }

            int ret = norvolio906x_stacking_manual_gen((uint)members.Count, Convert.ToUInt16(groupId), devs, &masterCfg);
            ToolConfig.IsSavedToBin = (ret == 0);
            return ret;
        }

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        private static unsafe extern int norvolio906x_stacking_manual_gen(uint switchNum, ushort groupId, byte[] devs, uint* masterCfg);
    }
}
