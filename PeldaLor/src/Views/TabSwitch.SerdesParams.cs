/*
 * Turns text scripts of SerDes register calls into two in-memory write lists, and switches the tab
 * between stacked switch units. AddXgmiiParams picks one script by port (10 or 11), by whether
 * that port is a stack port for the given unit, and by the selected interface. It then parses each
 * call into a raw command and files it under the PCS list (source ports 8, 9, 1010, 1111) or the
 * DPHY list (any other source port). A command whose register and shifted value already sit in the
 * list only ORs another bit into that node's port mask, so one node can stand for several ports.
 * AddUsxgLastParams appends a further script to the DPHY list under a caller-given mask, with no
 * merging. The S0–S3 click handlers set the selected unit, restore that unit's saved chip and then
 * rebuild the view model.
 */
namespace PeldaLor.Views
{
    using System.Collections.Generic;
    using System;
    using System.Net.NetworkInformation;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Threading;
    using Utilities;
    using Newtonsoft.Json;
    using static Utilities.ToolConfig;

    /// <summary>
    /// TabSwitch.xaml 的交互逻辑
    /// </summary>
    public partial class TabSwitch : UserControl
    {
        /// <summary>
        /// Only ports 10 and 11 pick a script. For any other port the list stays empty and neither
        /// list changes. Both linked lists are changed in place, and entries from earlier calls
        /// take part in the duplicate search.
        /// </summary>
        public void AddXgmiiParams(int port, string selectedIf, LinkedList<dphy_serdis_struct> gPRIVEVIODphyLstHdr, LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLstHdr, List<struct_final_reg> sgMacRegList, int whichstkunit)
        {
            // Stays empty unless one of the branches below assigns it, and then the loop adds
            // nothing.
            List<string> xgmiiDefaultSerdesParamList = new List<string>();

            if (port == 10)
            {
                // When port 10 is flagged as a stack port for this unit, the stacked USXGMII
                // script is used and selectedIf is not consulted at all.
                if (JudgeifP10isStk(whichstkunit))
                {
                    xgmiiDefaultSerdesParamList = DataType.P10_stk_USXGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                }
                else
                {
                    // For every interface except PCIE_5G the PCIe-disable script is loaded first.
                    // SGMII, HISGMII and USXGMII then replace it below, so it is kept only for
                    // other interface names. For PCIE_5G nothing is loaded.
                    if (selectedIf != "PCIE_5G")
                    {
                        xgmiiDefaultSerdesParamList = DataType.PCIE_Disable_P10.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }

                    if (selectedIf == "SGMII")
                    {
                        xgmiiDefaultSerdesParamList = DataType.P10_SGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    else if (selectedIf == "HISGMII")
                    {
                        xgmiiDefaultSerdesParamList = DataType.P10_HISGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    else if (selectedIf == "USXGMII")
                    {
                        xgmiiDefaultSerdesParamList = DataType.P10_USXGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                }
            }
            else if (port == 11)
            {
                // Same choice as for port 10, but it reads the odd-indexed stack flag for the
                // unit.
                if (JudgeifP11isStk(whichstkunit))
                {
                    xgmiiDefaultSerdesParamList = DataType.P11_stk_USXGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                }
                else
                {
                    // Mirrors the port 10 rule: PCIE_5G loads nothing, unknown interface names
                    // keep the PCIe-disable script, and the three named interfaces override it.
                    if (selectedIf != "PCIE_5G")
                    {
                        xgmiiDefaultSerdesParamList = DataType.PCIE_Disable_P11.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }

                    if (selectedIf == "SGMII")
                    {
                        xgmiiDefaultSerdesParamList = DataType.P11_SGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    else if (selectedIf == "HISGMII")
                    {
                        xgmiiDefaultSerdesParamList = DataType.P11_HISGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    else if (selectedIf == "USXGMII")
                    {
                        xgmiiDefaultSerdesParamList = DataType.P11_USXGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                }
            }

            // Cursors shared by every item of the loop. Each search resets them to the head of its
            // list.
            LinkedListNode<pcs_serdis_struct> tPortPcsNode;
            LinkedListNode<dphy_serdis_struct> tPortdphysNode;

            // Each item has the form
            // norvolio906x_setSerdesRegBitsRange(port,page,reg,startBit,endBit,value). The items are
            // separated by ';' after line breaks and spaces have been removed. A trailing ';'
            // leaves an empty last item, and that item is skipped.
            foreach (var xgmiiDefaultSerdesParamListItem in xgmiiDefaultSerdesParamList)
            {
                if (xgmiiDefaultSerdesParamListItem == "")
                    continue;

                // Dropping the function name and the closing parenthesis leaves six
                // comma-separated fields. For example
                // "norvolio906x_setSerdesRegBitsRange(10,0,1A,4,7,3)" becomes "10,0,1A,4,7,3".
                string tempStr = xgmiiDefaultSerdesParamListItem.Trim().Replace("norvolio906x_setSerdesRegBitsRange(", "").Replace(")", "");
                List<string> defaultSerdesRegListItem = new List<string>();
                defaultSerdesRegListItem = tempStr.Split(',').ToList();
                serdis_command_raw serdisEntry = new serdis_command_raw();
                // Port, page, startBit and endBit are read as decimal, while reg and value are
                // read as hex. In the example above this gives port 10, page 0, reg 0x1A, startBit
                // 4, endBit 7, value 0x3. An item with fewer than six fields or a non-numeric
                // field throws, and the items before it stay in the lists.
                serdisEntry.port = Convert.ToUInt32(defaultSerdesRegListItem[0]);
                serdisEntry.page = Convert.ToUInt32(defaultSerdesRegListItem[1]);
                serdisEntry.reg = Convert.ToUInt32(defaultSerdesRegListItem[2], 16);
                serdisEntry.startBit = Convert.ToUInt32(defaultSerdesRegListItem[3]);
                serdisEntry.endBit = Convert.ToUInt32(defaultSerdesRegListItem[4]);
                serdisEntry.value = Convert.ToUInt32(defaultSerdesRegListItem[5], 16);

                // The PCS path takes source ports 8, 9, 1010 and 1111 and maps them to mask bits
                // 0, 1, 2 and 3. The values 1010 and 1111 are distinct literals. Plain 10 and 11
                // go to the DPHY path instead, where they take bits 2 and 3.
                if ((serdisEntry.port == 8) || (serdisEntry.port == 9) || (serdisEntry.port == 1010) || (serdisEntry.port == 1111))
                {
                    // On an empty list the search is skipped, and the else branch builds the same
                    // entry directly.
                    if (gPRIVEVIOPcsLstHdr.Count != 0)
                    {
                        tPortPcsNode = gPRIVEVIOPcsLstHdr.First;

                        bool isExist = false;
                        // Linear scan from the head that stops at the first matching node, so at
                        // most one node is updated per item.
                        while (tPortPcsNode != null)
                        {
                            if (checkIsExistingPcs(serdisEntry, tPortPcsNode))
                            {
                                switch (serdisEntry.port)
                                {
                                    // OR keeps bits already set by other ports. An entry first
                                    // created for port 8 has mask 0x01, and a matching item from
                                    // port 1010 turns it into 0x05.
                                    case 1010: tPortPcsNode.Value.portMask |= (1 << 2); break;
                                    case 1111: tPortPcsNode.Value.portMask |= (1 << 3); break;
                                    case 8: tPortPcsNode.Value.portMask |= (1 << 0); break;
                                    case 9: tPortPcsNode.Value.portMask |= (1 << 1); break;
                                    default: break;
                                }
                                isExist = true;
                                break;
                            }

                            tPortPcsNode = tPortPcsNode.Next;
                        }

                        // With no match a new node goes at the tail, so the list keeps script
                        // order for first occurrences.
                        if (isExist == false)
                        {
                            pcs_serdis_struct tPartPcsEntry = new pcs_serdis_struct();
                            switch (serdisEntry.port)
                            {
                                case 1010: tPartPcsEntry.portMask = Convert.ToByte(1 << 2); break;
                                case 1111: tPartPcsEntry.portMask = Convert.ToByte(1 << 3); break;
                                case 8: tPartPcsEntry.portMask = Convert.ToByte(1 << 0); break;
                                case 9: tPartPcsEntry.portMask = Convert.ToByte(1 << 1); break;
                                default: break;
                            }
                            // Convert.ToByte throws OverflowException if reg or page is above 255,
                            // so PCS registers must fit in one byte.
                            tPartPcsEntry.regAddr = Convert.ToByte(serdisEntry.reg);
                            tPartPcsEntry.regPage = Convert.ToByte(serdisEntry.page);
                            // The value is shifted left by startBit and split into a high byte
                            // (regData0) and a low byte (regData1). Value 0x3 with startBit 4
                            // gives 0x30, so regData0 is 0x00 and regData1 is 0x30. Bits above 15
                            // are dropped, and endBit plays no part in the stored data.
                            tPartPcsEntry.regData0 = (Byte)((((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF00) >> 8));
                            tPartPcsEntry.regData1 = (Byte)((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF);

                            gPRIVEVIOPcsLstHdr.AddLast(tPartPcsEntry);
                        }
                    }
                    else
                    {
                        pcs_serdis_struct tPartPcsEntry = new pcs_serdis_struct();
                        switch (serdisEntry.port)
                        {
                            case 1010: tPartPcsEntry.portMask = Convert.ToByte(1 << 2); break;
                            case 1111: tPartPcsEntry.portMask = Convert.ToByte(1 << 3); break;
                            case 8: tPartPcsEntry.portMask = Convert.ToByte(1 << 0); break;
                            case 9: tPartPcsEntry.portMask = Convert.ToByte(1 << 1); break;
                            default: break;
                        }
                        tPartPcsEntry.regAddr = Convert.ToByte(serdisEntry.reg);
                        tPartPcsEntry.regPage = Convert.ToByte(serdisEntry.page);
                        tPartPcsEntry.regData0 = (Byte)((((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF00) >> 8));
                        tPartPcsEntry.regData1 = (Byte)((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF);

                        gPRIVEVIOPcsLstHdr.AddLast(tPartPcsEntry);
                    }
                }
                else
                {
                    // Every port not routed to PCS lands here. Only 88, 99, 10 and 11 set a mask
                    // bit. Any other port leaves portMask as constructed, and when it matches an
                    // existing node it changes no mask but still prevents a new entry.
                    if (gPRIVEVIODphyLstHdr.Count != 0)
                    {
                        tPortdphysNode = gPRIVEVIODphyLstHdr.First;

                        bool isExist = false;
                        while (tPortdphysNode != null)
                        {
                            // A match needs the same 16-bit address and the same shifted value.
                            // The page is not compared here.
                            if (checkIsExistingDphy(serdisEntry, tPortdphysNode))
                            {
                                switch (serdisEntry.port)
                                {
                                    case 88: tPortdphysNode.Value.portMask |= (1 << 0); break;
                                    case 99: tPortdphysNode.Value.portMask |= (1 << 1); break;
                                    case 10: tPortdphysNode.Value.portMask |= (1 << 2); break;
                                    case 11: tPortdphysNode.Value.portMask |= (1 << 3); break;
                                    default: break;
                                }
                                isExist = true;
                                break;
                            }
                            tPortdphysNode = tPortdphysNode.Next;
                        }

                        if (isExist == false)
                        {
                            dphy_serdis_struct tPartdphysEntry = new dphy_serdis_struct();
                            switch (serdisEntry.port)
                            {
                                case 88: tPartdphysEntry.portMask = Convert.ToByte(1 << 0); break;
                                case 99: tPartdphysEntry.portMask = Convert.ToByte(1 << 1); break;
                                case 10: tPartdphysEntry.portMask = Convert.ToByte(1 << 2); break;
                                case 11: tPartdphysEntry.portMask = Convert.ToByte(1 << 3); break;
                                default: break;
                            }
                            // The 16-bit register address is split into a high byte and a low
                            // byte. Reg 0x1A2B gives regAddr0 0x1A and regAddr1 0x2B. The explicit
                            // byte casts truncate, so bits above 15 are lost.
                            tPartdphysEntry.regAddr0 = (Byte)((serdisEntry.reg) >> 8);
                            tPartdphysEntry.regAddr1 = (Byte)((serdisEntry.reg) & 0xFF);
                            tPartdphysEntry.regData0 = (Byte)((((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF00)) >> 8);
                            tPartdphysEntry.regData1 = (Byte)((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF);

                            gPRIVEVIODphyLstHdr.AddLast(tPartdphysEntry);
                        }
                    }
                    else
                    {
                        dphy_serdis_struct tPartdphysEntry = new dphy_serdis_struct();
                        // When the list starts empty, the same mapping is used as when the list
                        // already has entries.
                        switch (serdisEntry.port)
                        {
                            case 88: tPartdphysEntry.portMask = Convert.ToByte(1 << 0); break;
                            case 99: tPartdphysEntry.portMask = Convert.ToByte(1 << 1); break;
                            case 10: tPartdphysEntry.portMask = Convert.ToByte(1 << 2); break;
                            case 11: tPartdphysEntry.portMask = Convert.ToByte(1 << 3); break;
                            default: break;
                        }
                        tPartdphysEntry.regAddr0 = (Byte)((serdisEntry.reg) >> 8);
                        tPartdphysEntry.regAddr1 = (Byte)((serdisEntry.reg) & 0xFF);
                        tPartdphysEntry.regData0 = (Byte)((((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF00)) >> 8);
                        tPartdphysEntry.regData1 = (Byte)((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF);

                        gPRIVEVIODphyLstHdr.AddLast(tPartdphysEntry);
                    }
                }
            }
        }

        /// <summary>
        /// Parses the USXGMII tail script the same way as AddXgmiiParams. Every item gets the
        /// caller's portMask and is appended without any duplicate check. The parsed port, page and
        /// endBit are not used here.
        /// </summary>
        private void AddUsxgLastParams(byte portMask, LinkedList<dphy_serdis_struct> gPRIVEVIODphyLstHdr)
        {
            List<string> usxgLastSerdesParamList = new List<string>();

            // Line breaks and spaces are removed before splitting, so a call may be wrapped across
            // lines in the script.
            usxgLastSerdesParamList = DataType.USXGMII_Last_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();

            foreach (var usxgLastSerdesParamListItem in usxgLastSerdesParamList)
            {
                if (usxgLastSerdesParamListItem == "")
                    continue;

                string tempStr = usxgLastSerdesParamListItem.Trim().Replace("norvolio906x_setSerdesRegBitsRange(", "").Replace(")", "");
                List<string> defaultSerdesRegListItem = new List<string>();
                defaultSerdesRegListItem = tempStr.Split(',').ToList();
                serdis_command_raw serdisEntry = new serdis_command_raw();
                serdisEntry.port = Convert.ToUInt32(defaultSerdesRegListItem[0]);
                serdisEntry.page = Convert.ToUInt32(defaultSerdesRegListItem[1]);
                serdisEntry.reg = Convert.ToUInt32(defaultSerdesRegListItem[2], 16);
                serdisEntry.startBit = Convert.ToUInt32(defaultSerdesRegListItem[3]);
                serdisEntry.endBit = Convert.ToUInt32(defaultSerdesRegListItem[4]);
                serdisEntry.value = Convert.ToUInt32(defaultSerdesRegListItem[5], 16);

                // A fresh node per item, so calling this twice appends the whole script twice.
                dphy_serdis_struct tPartdphysEntry = new dphy_serdis_struct();
                tPartdphysEntry.portMask = portMask;
                tPartdphysEntry.regAddr0 = (Byte)((serdisEntry.reg) >> 8);
                tPartdphysEntry.regAddr1 = (Byte)((serdisEntry.reg) & 0xFF);
                tPartdphysEntry.regData0 = (Byte)((((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF00)) >> 8);
                tPartdphysEntry.regData1 = (Byte)((serdisEntry.value << ((int)serdisEntry.startBit)) & 0xFF);

                gPRIVEVIODphyLstHdr.AddLast(tPartdphysEntry);
            }
        }

        /// <summary>
        /// Reports whether a PCS node already holds the same write. The page must equal the low
        /// byte of the command's page, the address must equal the node's address byte, and the
        /// command's 16-bit shifted value must equal the node's stored data. The node's existing
        /// port mask is not considered.
        /// </summary>
        private bool checkIsExistingPcs(serdis_command_raw serdisEntry, LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNodeNow)
        {
            if ((serdisEntry.page & 0xFF) != gPRIVEVIOPcsNodeNow.Value.regPage)
            {
                return false;
            }
            if ((serdisEntry.reg & 0xFFFF) != gPRIVEVIOPcsNodeNow.Value.regAddr)
            {
                return false;
            }

            UInt16 gPRIVEVIOPcsRegData = 0;
            // Rebuilds the 16-bit data from the high and low bytes in the same order
            // AddXgmiiParams stored them.
            gPRIVEVIOPcsRegData = (UInt16)((UInt16)(gPRIVEVIOPcsNodeNow.Value.regData0 << 8) | gPRIVEVIOPcsNodeNow.Value.regData1);

            int tMask = ~(-(1 << ((int)(serdisEntry.endBit - serdisEntry.startBit) + 1)));
            int tempData = (int)((serdisEntry.value >> ((int)serdisEntry.startBit)) & tMask);

            // The cast to 16 bits mirrors the truncation applied when the node was built. Value
            // 0x3 with startBit 4 compares 0x0030 with the stored data.
            if ((UInt16)(serdisEntry.value << ((int)serdisEntry.startBit)) != gPRIVEVIOPcsRegData)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// DPHY counterpart of checkIsExistingPcs. It compares the command's low 16 address bits
        /// with the node's two address bytes joined high-then-low, then compares the shifted value
        /// truncated to 16 bits.
        /// </summary>
        private bool checkIsExistingDphy(serdis_command_raw serdisEntry, LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNodeNow)
        {
            if ((serdisEntry.reg & 0xFFFF) != ((gPRIVEVIODphyNodeNow.Value.regAddr0 << 8) | gPRIVEVIODphyNodeNow.Value.regAddr1))
            {
                return false;
            }

            UInt16 gPRIVEVIODphyRegData = 0;
            // High byte regData0 and low byte regData1 are joined back into the 16-bit value the
            // node was built from.
            gPRIVEVIODphyRegData = (UInt16)((UInt16)(gPRIVEVIODphyNodeNow.Value.regData0 << 8) | gPRIVEVIODphyNodeNow.Value.regData1);

            int tMask = ~(-(1 << ((int)(serdisEntry.endBit - serdisEntry.startBit) + 1)));
            int tempData = (int)((serdisEntry.value >> ((int)serdisEntry.startBit)) & tMask);

            if ((UInt16)(serdisEntry.value << ((int)serdisEntry.startBit)) != gPRIVEVIODphyRegData)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Packs its six arguments into a new struct_final_reg and returns it. No value is checked
        /// or masked.
        /// </summary>
        private struct_final_reg forceWrittenReg(UInt32 bitEn, UInt32 regAddr, int regDomain, UInt32 regDefVal, UInt32 regCfgVal, bool valid)
        {
            struct_final_reg tempstruct_final_reg = new struct_final_reg();
            tempstruct_final_reg.bitEn = bitEn;
            tempstruct_final_reg.regAddr = regAddr;
            tempstruct_final_reg.regDomain = regDomain;
            tempstruct_final_reg.regDefVal = regDefVal;
            tempstruct_final_reg.regCfgVal = regCfgVal;
            tempstruct_final_reg.valid = valid;

            return tempstruct_final_reg;
        }

        /// <summary>
        /// Replaces only the selected unit's list with fifteen port objects, P0 through P14, tagged
        /// with that unit. The other units' lists are left as they are. A SelectedSwitchUnit
        /// outside 0 to 3 matches no case and changes nothing.
        /// </summary>
        private void init906xPortMain()
        {
            switch (SelectedSwitchUnit)
            {
                case 0:
                    portMainListS0 = new List<PortMain906x>
                    {
                        new PortMain906x(PortIndex.P0, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P1, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P2, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P3, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P4, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P5, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P6, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P7, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P8, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P9, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P10, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P11, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P12, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P13, SwitchIndex.S0),
                        new PortMain906x(PortIndex.P14, SwitchIndex.S0),
                    };
                    break;

                case 1:
                    portMainListS1 = new List<PortMain906x>
                    {
                        new PortMain906x(PortIndex.P0, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P1, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P2, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P3, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P4, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P5, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P6, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P7, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P8, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P9, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P10, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P11, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P12, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P13, SwitchIndex.S1),
                        new PortMain906x(PortIndex.P14, SwitchIndex.S1),
                    };
                    break;

                case 2:
                    portMainListS2 = new List<PortMain906x>
                    {
                        new PortMain906x(PortIndex.P0, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P1, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P2, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P3, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P4, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P5, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P6, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P7, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P8, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P9, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P10, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P11, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P12, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P13, SwitchIndex.S2),
                        new PortMain906x(PortIndex.P14, SwitchIndex.S2),
                    };
                    break;

                case 3:
                    portMainListS3 = new List<PortMain906x>
                    {
                        new PortMain906x(PortIndex.P0, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P1, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P2, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P3, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P4, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P5, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P6, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P7, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P8, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P9, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P10, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P11, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P12, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P13, SwitchIndex.S3),
                        new PortMain906x(PortIndex.P14, SwitchIndex.S3),
                    };
                    break;
            }
        }

        /// <summary>
        /// The unit index is written both to this view and to ToolConfig.StackUnit, and the saved
        /// chip for unit 1 is restored. The new view model is created only after these are set.
        /// </summary>
        private void S1_Click(Object sender, RoutedEventArgs e)
        {
            SelectedSwitchUnit = 1;
            ToolConfig.StackUnit = 1;
            chip = SavedS1Chip;
            RefreshContext(new ViewModels.TabSwitchVM());
        }
        /// <summary>
        /// Same sequence as S1_Click for unit 0.
        /// </summary>
        private void S0_Click(Object sender, RoutedEventArgs e)
        {
            SelectedSwitchUnit = 0;
            ToolConfig.StackUnit = 0;
            chip = SavedS0Chip;
            RefreshContext(new ViewModels.TabSwitchVM());
        }
        /// <summary>
        /// Same sequence as S1_Click for unit 2.
        /// </summary>
        private void S2_Click(Object sender, RoutedEventArgs e)
        {
            SelectedSwitchUnit = 2;
            ToolConfig.StackUnit = 2;
            chip = SavedS2Chip;
            RefreshContext(new ViewModels.TabSwitchVM());
        }
        /// <summary>
        /// Same sequence as S1_Click for unit 3.
        /// </summary>
        private void S3_Click(Object sender, RoutedEventArgs e)
        {
            SelectedSwitchUnit = 3;
            ToolConfig.StackUnit = 3;
            chip = SavedS3Chip;
            RefreshContext(new ViewModels.TabSwitchVM());
        }

        /// <summary>
        /// StkPortEnbl holds two flags per unit: index 2*unit is for port 10 and index 2*unit+1 for
        /// port 11. Unit 2 reads index 4 here. A unit past the end of the flags throws.
        /// </summary>
        private bool JudgeifP10isStk(int judge)
        {
            if (ToolConfig.StkPortEnbl[judge * 2] == true)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Reads the second flag of the unit's pair. Unit 2 reads index 5.
        /// </summary>
        private bool JudgeifP11isStk(int judge)
        {
            if (ToolConfig.StkPortEnbl[judge * 2 + 1] == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads length pairs of hex digits from the start of name, one byte per pair. "1AFF" with
        /// length 2 gives {0x1A, 0xFF}, and length 0 gives an empty array. Characters after the
        /// first 2*length are ignored.
        /// </summary>
        private static byte[] string_to_byte(string name, int length)
        {
            byte[] bt = new byte[length];
            string sk = "";

            for (int i = 0; i < length; i++)
            {
                // Substring throws if name is shorter than 2*length characters, and Convert.ToByte
                // throws on a pair that is not hex.
                sk = name.Substring(2 * i, 2);
                bt[i] = Convert.ToByte(sk, 16);
            }

            return bt;
        }
    }
}
