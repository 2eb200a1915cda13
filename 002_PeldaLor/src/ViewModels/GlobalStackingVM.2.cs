using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;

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
            norvolio906x_stkSwitchManual_s devs = new norvolio906x_stkSwitchManual_s();
            devs.model = new UInt16[4];
            devs.mac = new UInt16[4];
            devs.isMaster = new byte[4];
            devs.id = new byte[4];
            devs.s0to = new byte[4];
            devs.s1to = new byte[4];
            devs.unitmap_id = new byte[4, 4];
            devs.unitmap_port = new byte[4, 4];
            devs.reg = new UInt32[4, 6];
            uint masterCfg;

            for (int index = 0; index < members.Count; index++)
            {
                EntryStackingVM member = members[index];
                devs.model[index] = (UInt16)member.Model;
                // The MAC's last two bytes, e.g. "00:E0:4C:00:12:34" gives 0x1234.
                string mac = member.Mac_addr.Replace(":", "").Replace("-", "");
                devs.mac[index] = Convert.ToUInt16(mac.Substring(mac.Length - 4), 16);
                devs.isMaster[index] = (byte)(member.Master ? 1 : 0);
                devs.id[index] = Convert.ToByte(member.Uid);
                // A link holds the neighbour's unit ID; "OFF" and "N/A" link to nothing (0).
                byte linkTo;
                devs.s0to[index] = byte.TryParse(member.S0, out linkTo) ? linkTo : (byte)0;
                devs.s1to[index] = byte.TryParse(member.S1, out linkTo) ? linkTo : (byte)0;
            }

            int ret = norvolio906x_stacking_manual_gen((uint)members.Count, Convert.ToUInt16(groupId), ref devs, &masterCfg);
            ToolConfig.IsSavedToBin = (ret == 0);
            return ret;
        }
    }
}
