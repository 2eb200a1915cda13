using System;
using System.Collections.Generic;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;

namespace RptBatchPrintAgent
{
    public partial class ConsoleSwitch
    {
        /// <summary>
        /// Console twin of the stacking page's manual "Save Bin" (GlobalStackingVM.manualGen): the
        /// loaded stacking list is checked and handed to the SDK. ToolConfig.IsSavedToBin tells
        /// GenerateBinary906x whether it succeeded.
        /// </summary>
        public void manualGen()
        {
            ToolConfig.IsSavedToBin = false;
            if (!CheckManual())
            {
                Console.WriteLine("Invalid Stacking List");
                return;
            }
            int ret = GlobalStackingVM.ManualStackingGen(StackingConfig.entryStackingVMs, StackingConfig.GroupID);
            if (ret != 0)
                Console.WriteLine("Save to Bin: " + Enum.GetName(typeof(ErrorCode.SdkError), ret));
        }

        /// <summary>
        /// Builds the image of one stack unit (0 to 3) from the unit's settings selected by Refresh:
        /// the SerDes writes of ports 10 and 11 for their interfaces (stacking ports take the
        /// stacking USXGMII writes), the version number in register 0x1B004C, then the shared
        /// BinaryUtil step. A failure prints its message.
        /// </summary>
        public void GenerateBinaryBtn906x(int unit, uint verNum)
        {
            LinkedList<pcs_serdis_struct> pcsLst;
            LinkedList<dphy_serdis_struct> dphyLst;
            switch (unit)
            {
                case 1: pcsLst = gPRIVEVIOPcsLst1Hdr; dphyLst = gPRIVEVIODphyLst1Hdr; break;
                case 2: pcsLst = gPRIVEVIOPcsLst2Hdr; dphyLst = gPRIVEVIODphyLst2Hdr; break;
                case 3: pcsLst = gPRIVEVIOPcsLst3Hdr; dphyLst = gPRIVEVIODphyLst3Hdr; break;
                default: pcsLst = gPRIVEVIOPcsLstHdr; dphyLst = gPRIVEVIODphyLstHdr; break;
            }
            pcsLst.Clear();
            dphyLst.Clear();

            List<struct_final_reg> sgMacRegList = new List<struct_final_reg>();
            string p10If = portMainList906X[10].portGeneral906xVM.SelectedPortIf;
            string p11If = portMainList906X[11].portGeneral906xVM.SelectedPortIf;
            // Only ports the unit's chip has (Refresh set ToolConfig.EnabledPorts for it).
            bool hasP10 = ToolConfig.EnabledPorts.Contains(10);
            bool hasP11 = ToolConfig.EnabledPorts.Contains(11);
            if (hasP10)
                AddXgmiiParams(10, p10If, dphyLst, pcsLst, sgMacRegList, unit);
            if (hasP11)
                AddXgmiiParams(11, p11If, dphyLst, pcsLst, sgMacRegList, unit);
            if (hasP10 && (JudgeifP10isStk(unit) || p10If == "USXGMII"))
                AddUsxgLastParams(0x4, dphyLst);
            if (hasP11 && (JudgeifP11isStk(unit) || p11If == "USXGMII"))
                AddUsxgLastParams(0x8, dphyLst);

            // SerDes writes go to domain 4 (24-bit address, 16-bit value): port mask in the top
            // address byte, then page and register (PCS) or the 16-bit register (direct PHY).
            foreach (pcs_serdis_struct pcs in pcsLst)
                sgMacRegList.Add(forceWrittenReg(0, (uint)(pcs.portMask << 16 | pcs.regPage << 8 | pcs.regAddr), 4, 0, (uint)(pcs.regData0 << 8 | pcs.regData1), true));
            foreach (dphy_serdis_struct dphy in dphyLst)
                sgMacRegList.Add(forceWrittenReg(0, (uint)(dphy.portMask << 16 | dphy.regAddr0 << 8 | dphy.regAddr1), 4, 0, (uint)(dphy.regData0 << 8 | dphy.regData1), true));
            sgMacRegList.Add(forceWrittenReg(0, 0x1B004C, 6, 0, verNum, true));

            string errMsg = "";
            if (binaryUtil.GenerateUnitBinary906x(globalMain906X.globalRoutingVM, sgMacRegList, ref errMsg) != 0)
                Console.WriteLine(errMsg);
        }
    }
}
