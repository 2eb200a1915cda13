/*
 * Builds a firmware configuration binary from the tool's register, table and ACL settings. First,
 * the chosen options of each valid configuration item are merged into a shared list of final
 * registers, bit field by bit field, and the build stops on conflicting defaults or values.
 * Whole-register OCP/SWR entries, packed ACL template words and the caller's MAC registers are
 * then added to that list. L2, VLAN and ACL settings become table records in a second shared list,
 * with L2 and VLAN entries placed into four-slot hash buckets tracked by occupancy bitmaps.
 * Finally the register list is logged and passed to gen_bin_file, and the result is chained
 * through MD5 and written as a 4 KB block into a copy of image.bin at an offset set by the boot
 * mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

using PeldaLor;
using Microsoft.Win32;



namespace PeldaLor.Utilities
{
    public partial class BinaryUtil
    {
        /// <summary>
        /// Returns 0 once fw_config.bin is written and 1 on any failure. Some failures only show a
        /// message box and leave errMsg unchanged. The OCP/SWR conflict, the length limit and
        /// exceptions in the file stage set errMsg instead. The configuration item, OCP/SWR and
        /// skip lists come from class fields, while L2, VLAN, ACL and MAC data come from the
        /// parameters.
        /// </summary>
        public int btn_finish_Click(LinkedList<struct_L2table_info_form> gL2TableHdr, LinkedList<struct_VlanTable_info_form> gVlanTableHdr, 
            struct_aclRule_info_form[] gACLRuleArray, struct_aclTemplate_info_form[] gACLTemplateArray, List<struct_final_reg> modifiedMacRegList, ref string errMsg)
        {
            int selIdx;
            bool f;
            uint val, mask;
            // Only the first 4 KB of this 32 KB buffer is ever written to the output file; the
            // rest only serves as space for gen_bin_file and the padding loop.
            byte[] fwConfig = new byte[32 * 1024];
            // Input for each MD5 block: up to 1024 bytes for the first block, or a 16-byte digest
            // followed by up to 1008 bytes for later blocks.
            byte[] tempBuf = new byte[32 * 1024];
            bool bit25to28, bit29to31;
            // Holds two packed words per ACL template, at index k*2 and k*2+1 for templates 0 and
            // 1.
            uint[] templateConfigArray = new uint[4];

            // When true for a register, the merge loop is bypassed and the entry is appended as a
            // separate final register, even if the same address is already in the list.
            bool foundInSkipList = false;

            StreamWriter sw;


            // ********** Parser Remained Configuration Items Part Start

            gPRIVEVIOCfgNodeNow = gPRIVEVIOCfgLstHdr.First;

            // The final register list is rebuilt on every call; each error return in the two merge
            // stages below clears it again before returning.
            gFinalRegLstHdr.Clear();

            while (gPRIVEVIOCfgNodeNow != null)
            {
                // Items whose valid flag is false contribute no registers.
                if (gPRIVEVIOCfgNodeNow.Value.valid == true)
                {
                    if (gPRIVEVIOCfgNodeNow.Value.selMode == (int)EditMode_en.ListType)
                    {
                        // Walks selectedIndex steps from the first option to reach the chosen one;
                        // every set_reg entry of that option is then processed in order.
                        selIdx = gPRIVEVIOCfgNodeNow.Value.selectedIndex;
                        gPRIVEVIOCfgNodeNow.Value.config_option_node_now = gPRIVEVIOCfgNodeNow.Value.config_option_list_header.First; ;
                        for (int i = 0; i < selIdx; i++)
                        {
                            gPRIVEVIOCfgNodeNow.Value.config_option_node_now = gPRIVEVIOCfgNodeNow.Value.config_option_node_now.Next;
                        }

                        LinkedListNode<set_reg_list> setRegNode;
                        setRegNode = gPRIVEVIOCfgNodeNow.Value.config_option_node_now.Value.setRegLstHdr.First;
                        while (setRegNode != null)
                        {
                            // Builds a mask covering bits bitMsb..bitLsb. Bit 31 is special-cased
                            // because C# masks an int shift count to five bits, so 1 << 32 would
                            // give 1. Example: bitMsb 7 and bitLsb 4 give 1 << 8 = 0x100, minus 1
                            // = 0xFF, and shifting right then left by 4 leaves 0xF0.
                            if (setRegNode.Value.bitMsb == 31)
                                mask = 0xffffffff;
                            else
                            {
                                mask = 0;
                                mask = (uint)(1 << (setRegNode.Value.bitMsb + 1));
                                mask -= 1;
                            }
                            mask = mask >> setRegNode.Value.bitLsb << setRegNode.Value.bitLsb;

                            // Domain 7 registers in two address windows, 4096..4607 and
                            // 4608..8703, set one of two flags. Either flag forces the entry to be
                            // written even when it equals the default, and makes a newly created
                            // final register start from 0 instead of regDefVal.
                            if (setRegNode.Value.regDomain == 7 && setRegNode.Value.regAddr >= 4096 && setRegNode.Value.regAddr < 4608 ) // OCPReg
                            {
                                bit25to28 = true;
                                bit29to31 = false;
                            }
                            else if (setRegNode.Value.regDomain == 7 && setRegNode.Value.regAddr >= 4608 && setRegNode.Value.regAddr < 8704)
                            {
                                bit25to28 = false;
                                bit29to31 = true;
                            }
                            else
                            {
                                bit25to28 = false;
                                bit29to31 = false;
                            }

                            // Outside those windows, a field whose value equals the default's bits
                            // in the same position adds nothing and is skipped. Example: mask
                            // 0xF0, regDefVal 0x35 and fieldVal 3 give (0x35 & 0xF0) >> 4 = 3, so
                            // the entry is dropped. fieldVal is cut to the field width before the
                            // comparison.
                            if (((setRegNode.Value.fieldVal & (mask >> setRegNode.Value.bitLsb)) == ((setRegNode.Value.regDefVal & mask) >> setRegNode.Value.bitLsb))
                                && (bit25to28 == false) && (bit29to31 == false)) 
                            //conditional exclusion 20170710
                            {
                                    setRegNode = setRegNode.Next;
                            }
                            else
                            {
                                // Check if the reg should skip the redundant check or not
                                gSkipChkNodeNow = gSkipChkLstHdr.First;
                                // Linear search of the skip list, matching both domain and
                                // address.
                                foundInSkipList = false;
                                while (gSkipChkNodeNow != null)
                                {
                                    if (setRegNode.Value.regDomain == (int)gSkipChkNodeNow.Value.regType &&
                                        setRegNode.Value.regAddr == gSkipChkNodeNow.Value.regAddr)
                                    {
                                        foundInSkipList = true;
                                        break;
                                    }
                                    gSkipChkNodeNow = gSkipChkNodeNow.Next;
                                }

                                f = false;
                                gFinalRegNodeNow = gFinalRegLstHdr.First;
                                // Merges into every existing final register with the same domain
                                // and address; f records whether any match was found.
                                while ((gFinalRegNodeNow != null) && (foundInSkipList == false))
                                {
                                    if ((gFinalRegNodeNow.Value.regDomain == setRegNode.Value.regDomain) &&
                                         (gFinalRegNodeNow.Value.regAddr == setRegNode.Value.regAddr))
                                    {
                                        // Two entries describing the same register must agree on
                                        // its default value, or the whole build stops.
                                        if (gFinalRegNodeNow.Value.regDefVal != setRegNode.Value.regDefVal)
                                        {
                                            MessageBox.Show("[sm]Defalut Value is Different at AD" + gFinalRegNodeNow.Value.regDomain
                                                + " Address 0x" + gFinalRegNodeNow.Value.regAddr.ToString("X8"), "Error");
                                            gFinalRegLstHdr.Clear();
                                            return 1;
                                        }
                                        if (setRegNode.Value.bitMsb == 31)
                                            mask = 0xffffffff;
                                        else
                                        {
                                            mask = 0;
                                            mask = (uint)(1 << (setRegNode.Value.bitMsb + 1));
                                            mask -= 1;
                                        }
                                        mask = mask >> setRegNode.Value.bitLsb << setRegNode.Value.bitLsb;

                                        // A mask bit that is missing from bitEn counts as already
                                        // assigned by an earlier entry, and such bits must carry
                                        // the same value in the new field. Example: bitEn
                                        // 0xFFFFFF0F and mask 0xF0 give val 0xF0, so bits 7..4 of
                                        // regCfgVal are compared with the new field. Bits still
                                        // present in bitEn may be overwritten freely.
                                        if (mask != (mask & gFinalRegNodeNow.Value.bitEn))
                                        {
                                            val = ~gFinalRegNodeNow.Value.bitEn;
                                            val = mask & val;
                                            if ((gFinalRegNodeNow.Value.regCfgVal & val) != ((setRegNode.Value.fieldVal << setRegNode.Value.bitLsb) & val))
                                            {
                                                MessageBox.Show("[sm]Redundant Value at AD" + gFinalRegNodeNow.Value.regDomain
                                                   + " Address 0x" + gFinalRegNodeNow.Value.regAddr.ToString("X8"), "Error");
                                                gFinalRegLstHdr.Clear();
                                                return 1;
                                            }
                                        }

                                        // Removes the field's bits from bitEn so that later
                                        // entries touching them are checked, then replaces those
                                        // bits of regCfgVal with the new field value cut to the
                                        // mask.
                                        gFinalRegNodeNow.Value.bitEn &= ~(mask);
                                        gFinalRegNodeNow.Value.regCfgVal &= ~(mask);
                                        gFinalRegNodeNow.Value.regCfgVal |= (setRegNode.Value.fieldVal << setRegNode.Value.bitLsb) & mask;

                                        f = true;
                                    }
                                    gFinalRegNodeNow = gFinalRegNodeNow.Next;
                                }
                                // Reached when no match exists or the address is in the skip list.
                                // A new final register starts from the default, or from 0 in the
                                // domain 7 windows, with only the field's bits replaced.
                                if (f == false)
                                {
                                    struct_final_reg newReg = new struct_final_reg();
                                    if (setRegNode.Value.bitMsb == 31)
                                        mask = 0xffffffff;
                                    else
                                    {
                                        mask = 0;
                                        mask = (uint)(1 << (setRegNode.Value.bitMsb + 1));
                                        mask -= 1;
                                    }
                                    mask = mask >> setRegNode.Value.bitLsb << setRegNode.Value.bitLsb;

                                    if (bit25to28 | bit29to31)
                                    {
                                        newReg.regDefVal = 0;
                                        val = 0;
                                    }
                                    else
                                    {
                                        newReg.regDefVal = setRegNode.Value.regDefVal;
                                        val = setRegNode.Value.regDefVal;
                                    }

                                    // Clears the field's bits from whatever bitEn the new object
                                    // starts with, so a later entry for the same register is
                                    // checked against this field.
                                    newReg.bitEn &= ~mask;
                                    val &= ~mask;
                                    // Example: regDefVal 0x35, mask 0xF0 and fieldVal 9 give 0x35
                                    // & ~0xF0 = 0x05, then 0x05 | 0x90 = 0x95.
                                    val |= (setRegNode.Value.fieldVal << setRegNode.Value.bitLsb) & mask;
                                    newReg.regCfgVal = val;

                                    newReg.regDomain = setRegNode.Value.regDomain;
                                    newReg.regAddr = setRegNode.Value.regAddr;
                                    newReg.valid = true;
                                    f = true;
                                    gFinalRegLstHdr.AddLast(newReg);
                                }

                                // Advances to the next entry, as the skip branch above also does,
                                // so every entry is visited once.
                                setRegNode = setRegNode.Next;
                            }
                        }

                    }
                    else
                    {
                        LinkedListNode<set_reg_list> setRegNode;
                        // Items that are not in list mode use only the first option, and only the
                        // first set_reg entry in it.
                        setRegNode = gPRIVEVIOCfgNodeNow.Value.config_option_list_header.First.Value.setRegLstHdr.First;

                        if (setRegNode.Value.bitMsb == 31)
                            mask = 0xffffffff;
                        else
                        {
                            mask = 0;
                            mask = (uint)(1 << (setRegNode.Value.bitMsb + 1));
                            mask -= 1;
                        }
                        mask = mask >> setRegNode.Value.bitLsb << setRegNode.Value.bitLsb;

                        if (setRegNode.Value.regDomain == 7 && setRegNode.Value.regAddr >= 4096 && setRegNode.Value.regAddr < 4608) // OCPReg
                        {
                            bit25to28 = true;
                            bit29to31 = false;
                        }
                        else if (setRegNode.Value.regDomain == 7 && setRegNode.Value.regAddr >= 4608 && setRegNode.Value.regAddr < 8704)
                        {
                            bit25to28 = false;
                            bit29to31 = true;
                        }
                        else
                        {
                            bit25to28 = false;
                            bit29to31 = false;
                        }

                        // Same default comparison as the list-mode path, but negated. Only fields
                        // that differ from the default, or that fall in the domain 7 windows, are
                        // processed.
                        if ((((setRegNode.Value.fieldVal & (mask >> setRegNode.Value.bitLsb)) == ((setRegNode.Value.regDefVal & mask) >> setRegNode.Value.bitLsb))
                            && (bit25to28 == false) && (bit29to31 == false))
                            == false) 
                        // conditional exclusion has to be effective in bit form only.
                        {
                            // Check if the reg should skip the redundant check or not
                            gSkipChkNodeNow = gSkipChkLstHdr.First;
                            foundInSkipList = false;
                            while (gSkipChkNodeNow != null)
                            {
                                if (setRegNode.Value.regDomain == (int)gSkipChkNodeNow.Value.regType &&
                                    setRegNode.Value.regAddr == gSkipChkNodeNow.Value.regAddr)
                                {
                                    foundInSkipList = true;
                                    break;
                                }
                                gSkipChkNodeNow = gSkipChkNodeNow.Next;
                            }

                            f = false;
                            gFinalRegNodeNow = gFinalRegLstHdr.First;
                            while ((gFinalRegNodeNow != null) && (foundInSkipList == false))
                            {
                                if ((gFinalRegNodeNow.Value.regDomain == setRegNode.Value.regDomain) &&
                                     (gFinalRegNodeNow.Value.regAddr == setRegNode.Value.regAddr))
                                {
                                    // Same default and overlap checks as the list-mode path; their
                                    // messages are tagged [fv] instead of [sm], which shows which
                                    // path failed.
                                    if (gFinalRegNodeNow.Value.regDefVal != setRegNode.Value.regDefVal)
                                    {
                                        MessageBox.Show("[fv]Defalut Value is Different at AD" + gFinalRegNodeNow.Value.regDomain
                                          + " Address 0x" + gFinalRegNodeNow.Value.regAddr.ToString("X8"), "Error");
                                        gFinalRegLstHdr.Clear();
                                        return 1;
                                    }
                                    if (setRegNode.Value.bitMsb == 31)
                                        mask = 0xffffffff;
                                    else
                                    {
                                        mask = 0;
                                        mask = (uint)(1 << (setRegNode.Value.bitMsb + 1));
                                        mask -= 1;
                                    }
                                    mask = mask >> setRegNode.Value.bitLsb << setRegNode.Value.bitLsb;

                                    if (mask != (mask & gFinalRegNodeNow.Value.bitEn))
                                    {
                                        val = ~gFinalRegNodeNow.Value.bitEn;
                                        val = mask & val;
                                        if ((gFinalRegNodeNow.Value.regCfgVal & val) !=
                                            ((setRegNode.Value.fieldVal << setRegNode.Value.bitLsb) & val))
                                        {
                                            MessageBox.Show("[fv]Redundant Value at AD" + gFinalRegNodeNow.Value.regDomain
                                              + " Address 0x" + gFinalRegNodeNow.Value.regAddr.ToString("X8"), "Error");
                                            gFinalRegLstHdr.Clear();
                                            return 1;
                                        }
                                    }

                                    gFinalRegNodeNow.Value.bitEn &= ~(mask);
                                    gFinalRegNodeNow.Value.regCfgVal &= ~(mask);
                                    gFinalRegNodeNow.Value.regCfgVal |= setRegNode.Value.fieldVal << setRegNode.Value.bitLsb;
                                    f = true;
                                }
                                gFinalRegNodeNow = gFinalRegNodeNow.Next;
                            }
                            // As in the list-mode path, a missing or skipped register becomes a
                            // new final register built from the default or from 0.
                            if (f == false)
                            {
                                struct_final_reg newReg = new struct_final_reg();
                                if (setRegNode.Value.bitMsb == 31)
                                    mask = 0xffffffff;
                                else
                                {
                                    mask = 0;
                                    mask = (uint)(1 << (setRegNode.Value.bitMsb + 1));
                                    mask -= 1;
                                }
                                mask = mask >> setRegNode.Value.bitLsb << setRegNode.Value.bitLsb;

                                if (bit25to28 | bit29to31)
                                {
                                    newReg.regDefVal = 0;
                                    val = 0;
                                }
                                else
                                {
                                    newReg.regDefVal = setRegNode.Value.regDefVal;
                                    val = setRegNode.Value.regDefVal;
                                }

                                newReg.bitEn &= ~(mask);
                                val &= ~mask;
                                val |= ((setRegNode.Value.fieldVal << setRegNode.Value.bitLsb) & mask);

                                newReg.regCfgVal = val;

                                newReg.regDomain = setRegNode.Value.regDomain;
                                newReg.regAddr = setRegNode.Value.regAddr;
                                newReg.valid = true;
                                f = true;
                                gFinalRegLstHdr.AddLast(newReg);
                            }
                        }

                    }       

                }

                // Advances to the next configuration item whether or not the current one was
                // valid.
                gPRIVEVIOCfgNodeNow = gPRIVEVIOCfgNodeNow.Next;
            }

            // ********** Parser Remained Configuration Items Part End

            // ********** Parser OCP / SWR Configuration Items Part Start

            gOCPSWRNodeNow = gOCPSWRLstHdr.First;

            while (gOCPSWRNodeNow != null)
            {
                // OCP/SWR entries set whole 32-bit registers. The mask is all ones, and a match
                // sets bitEn to 0, which marks every bit as assigned.
                if (gOCPSWRNodeNow.Value.valid == true)
                {
                    f = false;
                    gFinalRegNodeNow = gFinalRegLstHdr.First;
                    // Only final registers outside domains 0, 1 and 3 are candidates for merging.
                    // An OCP/SWR entry whose type is one of those domains never matches and is
                    // always treated as new.
                    while (gFinalRegNodeNow != null)
                    {
                        // OCP domain 1/Swr domain 3/MDC domain 0
                        if (gFinalRegNodeNow.Value.regDomain != 1 &&
                            gFinalRegNodeNow.Value.regDomain != 3 &&
                            gFinalRegNodeNow.Value.regDomain != 0)
                        {
                            // Check if the reg should skip the redundant check or not
                            gSkipChkNodeNow = gSkipChkLstHdr.First;
                            foundInSkipList = false;
                            while (gSkipChkNodeNow != null)
                            {
                                if (gFinalRegNodeNow.Value.regDomain == (int)gSkipChkNodeNow.Value.regType &&
                                    gFinalRegNodeNow.Value.regAddr == gSkipChkNodeNow.Value.regAddr)
                                {
                                    foundInSkipList = true;
                                    break;
                                }
                                gSkipChkNodeNow = gSkipChkNodeNow.Next;
                            }

                            if (foundInSkipList == false)
                            {
                                if ((gFinalRegNodeNow.Value.regDomain == gOCPSWRNodeNow.Value.regType) &&
                                    (gFinalRegNodeNow.Value.regAddr == gOCPSWRNodeNow.Value.regAddr))
                                {
                                    mask = 0xffffffff;

                                    // With an all-ones mask, every bit already cleared in bitEn
                                    // must hold the same value in both registers; a mismatch sets
                                    // errMsg and stops the build.
                                    if (mask != (mask & gFinalRegNodeNow.Value.bitEn))
                                    {
                                        val = ~gFinalRegNodeNow.Value.bitEn;
                                        val = mask & val;
                                        if ((gFinalRegNodeNow.Value.regCfgVal & val) != (gOCPSWRNodeNow.Value.regCfgVal & val))
                                        {
                                            errMsg = "filed error!!";
                                            gFinalRegLstHdr.Clear();
                                            return 1;
                                        }
                                    }
                                    // Replaces the whole value and marks all bits as assigned, so
                                    // any later whole-register entry for this address is checked
                                    // against it.
                                    gFinalRegNodeNow.Value.bitEn = 0;
                                    gFinalRegNodeNow.Value.regCfgVal = gOCPSWRNodeNow.Value.regCfgVal;
                                    f = true;
                                }
                            }


                        }
                        gFinalRegNodeNow = gFinalRegNodeNow.Next;

                    }
                    // No match was found, so the entry becomes a new final register holding the
                    // OCP/SWR value unchanged.
                    if (f == false)
                    {
                        struct_final_reg newReg = new struct_final_reg();
                        mask = 0xffffffff;

                        newReg.bitEn = 0;
                        newReg.regCfgVal = gOCPSWRNodeNow.Value.regCfgVal;
                        newReg.regDomain = gOCPSWRNodeNow.Value.regType;
                        newReg.regAddr = gOCPSWRNodeNow.Value.regAddr;
                        newReg.valid = true;
                        f = true;

                        string scanned_ver = "";
                        // Picks the scanned binary version for the selected switch unit 0..3. Any
                        // other unit number leaves the string empty, so the entry is always added.
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                scanned_ver = ToolConfig.ObrodexBinVer;
                                break;
                            case 1:
                                scanned_ver = ToolConfig.ObrodexBinVer_S1;
                                break;
                            case 2:
                                scanned_ver = ToolConfig.ObrodexBinVer_S2;
                                break;
                            case 3:
                                scanned_ver = ToolConfig.ObrodexBinVer_S3;
                                break;
                        }


                        // When that version is "VE", new SWRCoreRegister entries are dropped.
                        // Values merged into existing registers above are not affected.
                        if (!(scanned_ver == "VE" &&
                            newReg.regDomain ==
                            (int)RegisterType.SWRCoreRegister))
                        {
                            gFinalRegLstHdr.AddLast(newReg);
                        }
                    

                    }
                }

                gOCPSWRNodeNow = gOCPSWRNodeNow.Next;
            }

            // ********** Parser OCP / SWR Configuration Items Part End


            // ********** Parser L2TableHdr Items Part Start

            gTABLELstHdr.Clear();
            gL2TableNodeNow = gL2TableHdr.First;
            
            // Runs before any slot is claimed. Unlike the VLAN bitmap below,
            // g_l2Table_entry_occupied is not reset in this method, so marks already present stay
            // in effect.
            parse_occupiedL2TableEnt_toke(g_occupied_ent_list);  //set Occupied Entry

            while (gL2TableNodeNow != null)
            {
                uint hash_value;
                // Bit 0 of source_mac_addr[5] selects the multicast or unicast layout.
                // hashAlgorithm 0 picks the hash0 function and any other value picks hash1.
                if ((gL2TableNodeNow.Value.source_mac_addr[5] & 0x01) == 1)  //multicast list
                {
                    if (gL2TableNodeNow.Value.hashAlgorithm == 0)
                    {
                        hash_value = Table_API.hash0_multicast_index_get(gL2TableNodeNow.Value);
                    }
                    else
                    {
                        hash_value = Table_API.hash1_multicast_index_get(gL2TableNodeNow.Value);
                    }
                }
                else  //unicast list
                {
                    if (gL2TableNodeNow.Value.hashAlgorithm == 0)
                    {
                        hash_value = Table_API.hash0_unicast_index_get(gL2TableNodeNow.Value);
                    }
                    else
                    {

                        hash_value = Table_API.hash1_unicast_index_get(gL2TableNodeNow.Value);
                    }
                }
                 
                // Each occupancy word covers 32 consecutive table indices. The hash index and up
                // to three following indices are the candidate slots. Example: hash 70 maps to
                // word 2, bit 6; if bits 6 and 7 are taken, bit 8 is claimed and the entry goes to
                // index 72.
                uint bucketOffset = hash_value / 32;
                byte bitOffset = (byte)(hash_value % 32);
                byte i;

                for (i = 0; i < 4; i++)
                {
                    if (((g_l2Table_entry_occupied[bucketOffset] & (0x1 << (bitOffset + i))) == 0) )
                    {
                        g_l2Table_entry_occupied[bucketOffset] |= (uint)(1 << (bitOffset + i));
                        break;
                    }
                }

                // i reaches 4 only when all four candidate slots were already taken. The reported
                // bucket number is the hash index divided by 4.
                if (i >= 4)
                {
                    string str = "hash conflict in bucket ";
                    uint bucketId = hash_value / 4;
                    MessageBox.Show(str + bucketId.ToString());
                    return 1;
                }

                // The table address is the hash index plus the slot offset claimed above.
                hash_value += i;
                struct_table_reg table_ree = new struct_table_reg();
                table_ree.tabAddr = hash_value;
                table_ree.tabType = (uint)TableType_en.SpecAddr_TableType;
                table_ree.tabLen = (uint)SpecAddr_TableAttr_en.SpecAddrField_TableLength;
                // Clears the first three data words before the conversion call fills them.
                for (int j = 0; j < 3; j++)
                {
                    table_ree.data_array[j] = 0;
                }
                // Uses the same multicast test as the hash choice, so the record layout matches
                // the hash function that placed it.
                if ((gL2TableNodeNow.Value.source_mac_addr[5] & 0x01) == 1)  //multicast list
                {
                    Table_API.L2Table_struct_to_regList_multicast(gL2TableNodeNow.Value, table_ree.data_array);
                }
                else  //unicast list
                {
                    Table_API.L2Table_struct_to_regList_unicast(gL2TableNodeNow.Value, table_ree.data_array);
                }
                gTABLELstHdr.AddLast(table_ree);

                gL2TableNodeNow = gL2TableNodeNow.Next;

            } // while

            // ********** Parser L2TableHdr Items Part End

            // ********** Parser VlanTableHdr Items Part Start

            gVlanTableNodeNow = gVlanTableHdr.First;
            // The VLAN bitmap is reset on every call: 32 words of 32 bits hold 256 buckets of four
            // slots.
            for (int i = 0; i < 32; i++)
            {
                g_vlanTable_entry_occupied[i] = 0;
            }

            while (gVlanTableNodeNow != null)
            {
                // Only the low 8 bits of vlanID select a bucket, giving 256 buckets of 4 slots in
                // words 0..31. For example, vlanID 0x23 gives 0x23<<2 = 140, which is word 4, bits
                // 12..15.
                uint bucketOffset = (((gVlanTableNodeNow.Value.vlanID) & 0xff) << 2) / 32;
                byte bitOffset = (byte)((((gVlanTableNodeNow.Value.vlanID) & 0xff) << 2) % 32);
                int j;

                // Slots are searched from 3 down to 0, so the first VLAN in a bucket takes slot 3
                // and the fifth is rejected.
                for (j = 3; j >= 0; j--)
                {
                    if (((g_vlanTable_entry_occupied[bucketOffset] & (0x1 << (bitOffset + j))) == 0))
                    {
                        g_vlanTable_entry_occupied[bucketOffset] |= (uint)(1 << (bitOffset + j));
                        break;
                    }
                }

                // j becomes -1 only when all four slots are taken; the reported id is vlanID >> 2.
                if (j < 0)
                {
                    string str = "VLAN bucket is full ";
                    uint bucketId = (gVlanTableNodeNow.Value.vlanID >> 2);
                    MessageBox.Show(str + bucketId.ToString());
                    return 1;
                }

                struct_table_reg table_reg = new struct_table_reg();
                // Example: vlanID 0x23 in slot 3 gives (0x23 << 2) | 3 = 143.
                table_reg.tabAddr = (uint)(((gVlanTableNodeNow.Value.vlanID & 0xff) << 2) | j);
                table_reg.tabType = (uint)TableType_en.Vlan_TableType;
                table_reg.tabLen = (uint)Vlan_TableAttr_en.Vlan_TableAttrField_TableLength;
                Table_API.vlanTable_struct_to_regList(gVlanTableNodeNow.Value, table_reg.data_array);
                gTABLELstHdr.AddLast(table_reg);

                gVlanTableNodeNow = gVlanTableNodeNow.Next;

            } // while

            // ********** Parser vlanTableHdr Items Part End

            // ********** Parser aclTableHdr Items Part Start
            for (int i = 0; i < 64; i++)
            {
                // Rules with status 2 are written. The rule index is the table address for all of
                // its records, so gACLRuleArray must hold at least 64 entries.
                if (gACLRuleArray[i].ruleStatus == 2)
                {
                    struct_table_reg table_reg = new struct_table_reg();
                    table_reg.tabAddr = (uint)i;
                    table_reg.tabType = (uint)TableType_en.ACL_FilterAndNextHopTable_TableType;
                    table_reg.tabLen = (uint)ACL_FilterAndNextHopTable_TableAttr_en.ACL_FilterAndNextHopTable_TableAttrField_TableLength;
                    Table_API.aclTable_struct_to_regList(gACLRuleArray[i], table_reg.data_array);
                    gTABLELstHdr.AddLast(table_reg);

                    table_reg = new struct_table_reg();
                    table_reg.tabAddr = (uint)i;
                    table_reg.tabType = (uint)TableType_en.ACL_ActionInfoField_TableType;
                    table_reg.tabLen = (uint)ACL_ActionInfoField_TableAttr_en.ACL_ActionInfoField_TableAttrField_TableLength;
                    Table_API.aclActionInfoField_struct_to_regList(gACLRuleArray[i], table_reg.data_array);
                    gTABLELstHdr.AddLast(table_reg);

                    // A policer record is added only when enPolicer is true; the other two records
                    // are written for every active rule.
                    if (gACLRuleArray[i].enPolicer == true)
                    {
                        table_reg = new struct_table_reg();
                        table_reg.tabAddr = (uint)i;
                        table_reg.tabType = (uint)TableType_en.ACL_PolicerField_TableType;
                        table_reg.tabLen = (uint)ACL_PolicerField_TableAttr_en.ACL_PolicerField_TableAttrField_TableLength;
                        Table_API.aclPolicerField_struct_to_regList(gACLRuleArray[i], table_reg.data_array);
                        gTABLELstHdr.AddLast(table_reg);
                    }
                }
            }
            // ********** Parser aclTableHdr Items Part End

            // ********** ACL template
            for (int k = 0; k < 2; k++)
            {
                bool usedacl;
                usedacl = false;
                // A template is written when any of its nine statuses is 2; otherwise its two
                // words keep their initial value and no register is added.
                for (int j = 0; j < 9; j++)
                {
                    if(gACLTemplateArray[k].templateStatus[j] == 2)
                    {
                        usedacl = true;
                        break;
                    }
                }

                if(usedacl == true)
                {
                    // Packs nine 5-bit indices: 0..5 into the first word at shifts 0, 5, 10, 15,
                    // 20 and 25, and 6..8 into the second at 0, 5 and 10. Example: index values 1
                    // and 2 in positions 0 and 1 give 1 | 2 << 5 = 0x41.
                    templateConfigArray[k * 2] = gACLTemplateArray[k].templateIndex[0] | (gACLTemplateArray[k].templateIndex[1] << 5) |
                        (gACLTemplateArray[k].templateIndex[2] << 10) | (gACLTemplateArray[k].templateIndex[3] << 15) | 
                        (gACLTemplateArray[k].templateIndex[4] << 20) | (gACLTemplateArray[k].templateIndex[5] << 25);

                    templateConfigArray[1 + k * 2] = gACLTemplateArray[k].templateIndex[6] | (gACLTemplateArray[k].templateIndex[7] << 5) |
                        (gACLTemplateArray[k].templateIndex[8] << 10);

                    struct_final_reg newReg = new struct_final_reg();
                    newReg.bitEn = 0;
                    newReg.regCfgVal = templateConfigArray[k*2];
                    newReg.regDomain = (int)RegisterType.ACLRegister;
                    // Word addresses: template 0 uses 0x210000 and 0x210004, and template 1 uses
                    // 0x210008 and 0x21000C. Both are appended without merge or conflict checks.
                    newReg.regAddr = (uint)(0x210000 + k * 2 * 4);
                    newReg.valid = true;
                    gFinalRegLstHdr.AddLast(newReg);

                    newReg = new struct_final_reg();
                    newReg.bitEn = 0;
                    newReg.regCfgVal = templateConfigArray[1 + k * 2];
                    newReg.regDomain = (int)RegisterType.ACLRegister;
                    newReg.regAddr = (uint)(0x210000 + (k * 2 + 1) * 4);
                    newReg.valid = true;
                    gFinalRegLstHdr.AddLast(newReg);
                }
            }
            // ********** ACL template

            for (int i = 0; i < (32 * 1024); i++)
                fwConfig[i] = const_portRole_addr_in_fwConfig_verC;

            // The caller's MAC registers are appended last, without merge or conflict checks, so
            // they follow every other entry in the list.
            foreach (struct_final_reg regItem in modifiedMacRegList)
                gFinalRegLstHdr.AddLast(regItem);

            // Writes one line per final register to reg.log in the working directory, replacing
            // any earlier log; the writer is closed before the binary is built.
            sw = new StreamWriter(".//reg.log");
            gFinalRegNodeNow = gFinalRegLstHdr.First;
            while (gFinalRegNodeNow != null)
            {
                sw.WriteLine("Aregtype" + gFinalRegNodeNow.Value.regDomain.ToString("D2") + " address " + gFinalRegNodeNow.Value.regAddr.ToString("X8") + " config value = " + gFinalRegNodeNow.Value.regCfgVal.ToString("X8"));
                gFinalRegNodeNow = gFinalRegNodeNow.Next;
            }

            sw.Close();
            // gen_bin_file receives the padded buffer and the final register list;
            // g_final_config_length is read right after this call.
            gen_bin_file(fwConfig, gFinalRegLstHdr);

            System.Console.WriteLine("Final Config Length: " + g_final_config_length);

            // The limit keeps the configuration bytes below offset 4086, where the digest and
            // version bytes are stored further down.
            if (g_final_config_length > 4080)
            {
                errMsg = "Configuration Length is More Than 4080!!";
                return 1; //退出
            }



            try
            { 
                // The output starts as a full copy of image.bin, and only one 4 KB block inside it
                // is overwritten; an existing fw_config.bin is replaced.
                System.IO.File.Copy("image.bin", "fw_config.bin", true);
                FileStream m_writer = System.IO.File.Open("fw_config.bin", FileMode.Open);

                byte[] tmp = new byte[16];
                int configCount = 0, perBlockLength = 0;
                // Hashes the configuration as an MD5 chain. The first block is up to 1024 bytes,
                // and each later block is the previous 16-byte digest followed by up to 1008 more
                // bytes. Example: 2500 bytes give blocks of 1024, 1008 and 468 configuration
                // bytes.
                while (configCount < g_final_config_length)
                {
                    if (configCount == 0)
                    {
                        if (g_final_config_length >= 1024)
                            perBlockLength = 1024;
                        else
                            perBlockLength = g_final_config_length;

                        for (int j = 0; j < perBlockLength; j++)
                        {
                            tempBuf[j] = fwConfig[configCount];
                            configCount++;
                        }
                        tmp = getMD5Hash(tempBuf, perBlockLength);
                    }
                    else
                    {
                        if ((g_final_config_length - configCount) >= 1008)
                            perBlockLength = 1008;
                        else
                            perBlockLength = g_final_config_length - configCount;

                        for (int j = 0; j < 16; j++)
                        {
                            tempBuf[j] = tmp[j];
                        }
                        for (int j = 16; j < (perBlockLength + 16); j++)
                        {
                            tempBuf[j] = fwConfig[configCount];
                            configCount++;
                        }
                        tmp = getMD5Hash(tempBuf, perBlockLength + 16);
                    }

                }

                // The first four bytes of the last digest go to bytes 4086..4089 of the block.
                for (int j = (4096 - 10); j < (4096 - 6); j++)
                {
                    fwConfig[j] = tmp[j - 4086];
                }

                // Boot mode index 2 places the block at 28 KB and stores the four fwVer bytes at
                // 4090..4093. Any other mode places it at 32 KB and leaves those bytes as padded.
                if (gBootUpModeSelIdx == 2)
                {
                    m_writer.Seek(28 * 1024, SeekOrigin.Begin);
                    for (int j = 0; j < 4; j++)
                    {
                        fwConfig[(4096 - 6) + j] = fwVer[j];
                    }
                }
                else
                {
                    m_writer.Seek(32 * 1024, SeekOrigin.Begin);
                }

                // Writes the first 4 KB of the buffer, each byte ANDed with the same constant used
                // to pad it.
                for (int j = 0; j < (4 * 1024); j++)
                {
                    m_writer.WriteByte((byte)(fwConfig[j] & const_portRole_addr_in_fwConfig_verC));
                }
                m_writer.Close();

                // The CRC steps open the file by name, so they run only after the stream is
                // closed, and only for an ASIC version index above 1 outside ROM code mode.
                if (gAsicVerstionSelIdx > 1 && !gIsRomCodeMode)
                {
                    calCRC.crc_addFWCheckFlag("fw_config.bin");
                    calCRC.crc_addCaledCRC16("fw_config.bin");
                }

                MessageBox.Show("Binary file has been generated!!");

            }
            catch (Exception ex)
            {
                // Any exception while copying, hashing or writing returns 1, with the exception's
                // message in errMsg.
                errMsg = ex.Message;
                return 1;
            }

            // Success: the binary was written and the confirmation message was shown.
            return 0;
        }




    }
}
