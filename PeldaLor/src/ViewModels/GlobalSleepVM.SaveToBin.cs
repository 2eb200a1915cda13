/*
 * Pushes the sleep and wake-up port settings for the selected switch unit to the native SDK and
 * records each call's outcome in a text log. For each feature, bool2ushort turns the per-port bool
 * array into two bit masks: one for ticked ports and one for unticked ports. The SDK setter is
 * then called with the ticked mask and flag 1, and with the unticked mask and flag 0. A zero mask
 * skips its call. Each SDK status is negated and then looked up by name in ErrorCode.SdkError,
 * with 0 logged as OK. The whole-chip enable is a single call. Remote wake-up is sent per entry,
 * paired with a separate enable byte.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using System;
using System.IO;

namespace PeldaLor.ViewModels
{
    public partial class GlobalSleepVM : ViewModelBase
    {
        /// <summary>
        /// Runs the sections in a fixed order: TC10 sleep capability, accepting the sleep request,
        /// forwarding the sleep request, the whole-chip sleep mask, local wake forwarding,
        /// disabling remote wake-up detect, the whole-chip sleep enable, and then remote wake
        /// forwarding for entries 0 to 7, 9 and 10. Each SDK call has its own try/catch, and a
        /// nonzero code is only logged. So one failing call never stops the later ones, and the
        /// method returns no status of its own.
        /// </summary>
        public void saveToBin()
        {
            /********************************************************************************/
            /*  初始化 API Command                                                         */
            /********************************************************************************/
            ExecutingResult = "";
            // A fresh StringWriter is created on every run, so nothing from a previous save is
            // carried over. ExecutingResult is cleared above and only receives the collected log
            // text after the last section, so it stays empty while the calls run.
            BinaryExecLogs = new StringWriter();
            // e is reused for every SDK status. AllPorts receives the ticked-port mask and
            // AllPorts1 the unticked one. Both start at 0.
            Int32 e; UInt16 AllPorts = 0; UInt16 AllPorts1 = 0;
            //TC10 Sleep Capability(tx_sleep_cap) on Port
            ExecLogsWriter("TC10 Sleep Capability:");
            // SelectedSwitchUnit chooses which of the four per-unit arrays feeds the masks: the
            // one without a suffix, or _S1, _S2 or _S3. For any other value this first switch
            // leaves both masks at 0, so neither TC10 call below runs.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    // bool2ushort writes through to the ToolConfig array it is given. On the
                    // NORVOLIO9068 chips it clears entries 0 to 3 there, so this call changes the
                    // stored selection, not only the masks.
                    bool2ushort(ToolConfig.TC10SC_Ports, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.TC10SC_Ports_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.TC10SC_Ports_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.TC10SC_Ports_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Ticked ports get flag 1. A mask of 0 means no port was ticked, and the call is
            // skipped rather than sent with an empty mask.
            if (AllPorts != 0)
            {
                try
                {
                    // The SDK reports failure as a negative number. After negation, a return of -3
                    // becomes 3 and is logged as the SdkError member with value 3, while a return
                    // of 0 stays 0 and logs OK.
                    e = privevio_phy_sleep_cap_set(AllPorts, 1);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK");
                    else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    // An exception from the native call, such as one raised when the entry point
                    // cannot be loaded, is logged in full. Execution then continues with the next
                    // call instead of leaving saveToBin.
                    ExecLogsWriter(ex.ToString());
                }
            }
            // Unticked ports get flag 0 in a second call, so every port that bool2ushort visits is
            // written one way or the other. Bit 8, and bit 10 on NORVOLIO9054AVA, is in neither
            // mask and keeps whatever the chip already had.
            if (AllPorts1 != 0)
            {
                try
                {
                    e = privevio_phy_sleep_cap_set(AllPorts1, 0);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK");
                    else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            //Accept the Sleep Request from LP
            ExecLogsWriter("Accept the Sleep Request from LP:");
            // This uses the same split into ticked and unticked masks as the TC10 section, fed
            // here by the AcceptLP_Ports arrays.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.AcceptLP_Ports, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.AcceptLP_Ports_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.AcceptLP_Ports_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.AcceptLP_Ports_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Ticked ports are passed to privevio_op_AccpetSleepRequest_cap_set with flag 1.
            if (AllPorts != 0)
            {
                try
                {
                    e = privevio_op_AccpetSleepRequest_cap_set(AllPorts, 1);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            // Unticked ports are passed with flag 0. If every counted port is ticked, AllPorts1 is
            // 0 and this call is skipped.
            if (AllPorts1 != 0)
            {
                try
                {
                    e = privevio_op_AccpetSleepRequest_cap_set(AllPorts1, 0);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            //Forward the Sleep Request
            ExecLogsWriter("Forward the Sleep Request:");
            // The ForwardSR_Ports arrays feed privevio_op_Txsleepportmsk_set using the same
            // two-call pattern.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.ForwardSR_Ports, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.ForwardSR_Ports_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.ForwardSR_Ports_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.ForwardSR_Ports_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Ticked ports get flag 1. For example, ticking only ports 4 and 5 on a chip outside
            // the NORVOLIO9068 group gives AllPorts = 16 + 32 = 48.
            if (AllPorts != 0)
            {
                try
                {
                    e = privevio_op_Txsleepportmsk_set(AllPorts, 1);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            // The remaining counted ports go out with flag 0, so a port unticked in the view is
            // actively cleared rather than left as it was.
            if (AllPorts1 != 0)
            {
                try
                {
                    e = privevio_op_Txsleepportmsk_set(AllPorts1, 0);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            //Whole Chip Sleep
            ExecLogsWriter("Whole Chip Sleep when These Ports Sleep:");
            // The WholeChipS_Ports arrays select the ports passed to
            // privevio_op_WholechipSleepmsk_set. This only sets the port masks. Enabling
            // whole-chip sleep is a separate call further down.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.WholeChipS_Ports, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.WholeChipS_Ports_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.WholeChipS_Ports_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.WholeChipS_Ports_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Ticked ports get flag 1 in privevio_op_WholechipSleepmsk_set.
            if (AllPorts != 0)
            {
                try
                {
                    e = privevio_op_WholechipSleepmsk_set(AllPorts, 1);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            // Unticked ports get flag 0 in privevio_op_WholechipSleepmsk_set.
            if (AllPorts1 != 0)
            {
                try
                {
                    e = privevio_op_WholechipSleepmsk_set(AllPorts1, 0);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            //Forward the Local Wake Up to LP
            ExecLogsWriter("Forward the Local Wake Up to LP:");
            // The ForwardLP_Ports arrays feed privevio_op_lwake_to_rwake_set with the same ticked
            // and unticked split.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.ForwardLP_Ports, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.ForwardLP_Ports_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.ForwardLP_Ports_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.ForwardLP_Ports_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Ticked ports are passed to privevio_op_lwake_to_rwake_set with flag 1.
            if (AllPorts != 0)
            {
                try
                {
                    e = privevio_op_lwake_to_rwake_set(AllPorts, 1);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            // Unticked ports are passed to privevio_op_lwake_to_rwake_set with flag 0.
            if (AllPorts1 != 0)
            {
                try
                {
                    e = privevio_op_lwake_to_rwake_set(AllPorts1, 0);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            //Disable Remote Wake-Up Detect
            ExecLogsWriter("Disable Remote Wake-Up Detect:");
            // The DisableRWD_Ports arrays feed privevio_op_disable_rwake_set. Here flag 1 goes
            // with the ticked ports, so a tick in the view turns the disable setting on for that
            // port.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.DisableRWD_Ports, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.DisableRWD_Ports_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.DisableRWD_Ports_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.DisableRWD_Ports_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Ticked ports are passed to privevio_op_disable_rwake_set with flag 1.
            if (AllPorts != 0)
            {
                try
                {
                    e = privevio_op_disable_rwake_set(AllPorts, 1);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            // Unticked ports are passed to privevio_op_disable_rwake_set with flag 0.
            if (AllPorts1 != 0)
            {
                try
                {
                    e = privevio_op_disable_rwake_set(AllPorts1, 0);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            //Whole Chip Sleep Enable
            ExecLogsWriter("Whole Chip Sleep Enable:");
            ExecLogsNewLine();
            try
            {
                // Unlike the port sections, this is one chip-wide call driven by the
                // WholeChipSleep property rather than ToolConfig. It is sent on every save, with 1
                // or 0, so it has no skip case.
                if (WholeChipSleep)
                {
                    e = privevio_op_WholechipSleepEnable_set(1);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                    // Only the true branch adds this extra line break, so it leaves one more blank
                    // line in the log than the false branch before the break below.
                    ExecLogsNewLine();
                }

                else
                {
                    e = privevio_op_WholechipSleepEnable_set(0);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
            }
            catch (System.Exception ex)
            {
                // A single catch covers both branches, because only one of the two calls can run.
                ExecLogsWriter(ex.ToString());
            }
            ExecLogsNewLine();
            //Remote Wake
            ExecLogsWriter("Remote Wake:");
            ExecLogsNewLine();

            // Remote wake uses one port array per entry, RemoteWakePorts_N, plus a shared per-unit
            // RemoteWakeEnable array. Only the ticked mask AllPorts is sent in this part.
            // AllPorts1 is computed but not passed to any remote wake call.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_0, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_0_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_0_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_0_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // set holds one enable byte per entry: 1 where RemoteWakeEnable[i] is true and 0
            // otherwise. A new byte array starts zeroed, so an unmatched SelectedSwitchUnit leaves
            // every entry at 0. Each RemoteWakeEnable array needs at least 11 elements, or the
            // loop throws outside any try.
            byte[] set = new byte[11];
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    for (int i = 0; i < 11; i++)
                    {
                        if (ToolConfig.RemoteWakeEnable[i])
                            set[i] = (byte)1;
                    }
                    break;
                case 1:
                    for (int i = 0; i < 11; i++)
                    {
                        if (ToolConfig.RemoteWakeEnable_S1[i])
                            set[i] = (byte)1;
                    }
                    break;
                case 2:
                    for (int i = 0; i < 11; i++)
                    {
                        if (ToolConfig.RemoteWakeEnable_S2[i])
                            set[i] = (byte)1;
                    }
                    break;
                case 3:
                    for (int i = 0; i < 11; i++)
                    {
                        if (ToolConfig.RemoteWakeEnable_S3[i])
                            set[i] = (byte)1;
                    }
                    break;
            }

            // The call is made when ports are ticked or the entry is off. With set[0] = 1 and an
            // empty mask it is skipped. With set[0] = 0 it is always sent, even with mask 0, so
            // turning an entry off does not depend on any port being ticked.
            if (AllPorts != 0 || set[0] == 0)
            {
                try
                {
                    // The first argument is the entry index. It matches both the index into set
                    // and the number in the RemoteWakePorts_N name, so all three must change
                    // together.
                    e = privevio_op_rwake_forward_pxcfg_set(0, AllPorts, set[0]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_1, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_1_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_1_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_1_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 1 follows the same rule: it is sent if its mask is nonzero or set[1] is 0.
            if (AllPorts != 0 || set[1] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(1, AllPorts, set[1]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_2, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_2_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_2_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_2_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 2 reads RemoteWakePorts_2 and set[2] and applies the same send rule.
            if (AllPorts != 0 || set[2] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(2, AllPorts, set[2]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_3, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_3_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_3_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_3_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 3 is skipped only when set[3] is 1 and no port is ticked in RemoteWakePorts_3.
            if (AllPorts != 0 || set[3] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(3, AllPorts, set[3]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_4, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_4_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_4_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_4_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 4 is sent with the mask from RemoteWakePorts_4 and the enable byte set[4].
            if (AllPorts != 0 || set[4] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(4, AllPorts, set[4]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_5, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_5_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_5_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_5_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 5 uses RemoteWakePorts_5 and set[5] with the same send rule.
            if (AllPorts != 0 || set[5] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(5, AllPorts, set[5]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_6, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_6_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_6_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_6_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 6 uses RemoteWakePorts_6 and set[6] with the same send rule.
            if (AllPorts != 0 || set[6] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(6, AllPorts, set[6]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_7, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_7_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_7_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_7_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 7 is the last entry before the gap at 8.
            if (AllPorts != 0 || set[7] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(7, AllPorts, set[7]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            // No call is made for entry 8, so the sequence goes from 7 to 9. This matches
            // bool2ushort never setting bit 8. set[8] is still filled from RemoteWakeEnable but is
            // never read.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_9, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_9_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_9_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_9_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 9 is sent with RemoteWakePorts_9 and set[9].
            if (AllPorts != 0 || set[9] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(9, AllPorts, set[9]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            ExecLogsNewLine();
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    bool2ushort(ToolConfig.RemoteWakePorts_10, out AllPorts, out AllPorts1);
                    break;
                case 1:
                    bool2ushort(ToolConfig.RemoteWakePorts_10_S1, out AllPorts, out AllPorts1);
                    break;
                case 2:
                    bool2ushort(ToolConfig.RemoteWakePorts_10_S2, out AllPorts, out AllPorts1);
                    break;
                case 3:
                    bool2ushort(ToolConfig.RemoteWakePorts_10_S3, out AllPorts, out AllPorts1);
                    break;
            }
            // Entry 10 is the final call. On NORVOLIO9054AVA, bool2ushort leaves bit 10 out of
            // every mask, so other entries never include port 10 there, while this entry itself is
            // still sent.
            if (AllPorts != 0 || set[10] == 0)
            {
                try
                {
                    e = privevio_op_rwake_forward_pxcfg_set(10, AllPorts, set[10]);
                    e = e * -1;
                    if (e == 0) ExecLogsWriter("OK"); else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), e));
                }
                catch (System.Exception ex)
                {
                    ExecLogsWriter(ex.ToString());
                }
            }
            // This closes the last remote wake entry. After it, the collected log text becomes
            // ExecutingResult.
            ExecLogsNewLine();

            /********************************************************************************/
            /* 紀錄來源Data                                                                */
            /********************************************************************************/
            ExecutingResult = BinaryExecLogs.ToString();
        }
        /********************************************************************************/
        /*  bool2ushort                                                                 */
        /********************************************************************************/
        private void bool2ushort(bool[] ports, out UInt16 portmask_1, out UInt16 portmask_2)
        {
            // Both masks start at 0, so any bit the loop skips stays clear in both of them.
            portmask_1 = 0; portmask_2 = 0;
            // The loop reads ports[0] to ports[10], so ports needs at least 11 entries, or 10 on
            // NORVOLIO9054AVA, where index 10 is skipped before the read. A shorter array throws
            // IndexOutOfRangeException, and in saveToBin these calls are not inside a try.
            for (int i = 0; i < 11; i++)
            {
                // Index 8 is never placed in either mask, so bit 8 (value 256) is never passed to
                // any SDK call.
                if (i == 8) continue;
                else
                {
                    // On NORVOLIO9054AVA, port 10 is left out of both masks.
                    if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA && i == 10) continue;
                    if (i < 4)
                    {
                        // On the NORVOLIO9068 variants this writes false into the caller's array,
                        // so ports 0 to 3 stay unticked in ToolConfig as well and always land in
                        // portmask_2.
                        if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) ports[i] = false;
                    }
                    // Each counted index lands in exactly one mask. For example, with ports 0 and
                    // 2 ticked on a chip outside the NORVOLIO9068 and NORVOLIO9054AVA cases,
                    // portmask_1 = 1 + 4 = 5. portmask_2 gets bits 1, 3 to 7, 9 and 10: 2 + 8 + 16
                    // + 32 + 64 + 128 + 512 + 1024 = 1786.
                    if (ports[i]) portmask_1 |= (UInt16)(1 << i); else portmask_2 |= (UInt16)(1 << i);
                }
            }

        }
    }
}
