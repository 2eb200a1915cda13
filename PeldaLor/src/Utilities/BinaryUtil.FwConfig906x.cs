/*
 * Builds a switch configuration image from the tool's register options, table entries and ACL
 * rules, and writes it into fw_config.bin. The single method first merges every selected register
 * setting into gFinalRegLstHdr, checking that overlapping bit fields agree. It then turns the Qbv,
 * FRER, PSFP, L2, VLAN, routing and ACL inputs into records on shared lists; L2 placement must
 * come before the routing tables, which translate L2 serial numbers into slots. gen_bin_file_906x
 * receives a zeroed buffer and the register list, and the bytes left there, together with
 * g_final_config_length, are written into one of two places: a stack-unit slot of an existing
 * file, or a copy of the firmware padded to a fixed image size with a header block. It returns 0
 * on success and 1 on failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PeldaLor.Utilities
{
    public partial class BinaryUtil
    {
        /// <summary>
        /// Returns 0 when an image was written and 1 on any failure. Merge conflicts in the
        /// register options are reported through a message box and leave errMsg unchanged. The
        /// whole-register conflict, the length errors and I/O exceptions set errMsg. gACLRuleArray
        /// is indexed up to 511 and must hold at least 512 rules. The firmware-image path reads 16
        /// bytes of phyFlashHeader.
        /// </summary>
        public int btn_finish_Click_906x(LinkedList<struct_L2table_info_form> gL2TableHdr, 
            LinkedList<struct_VlanTable_info_form> gVlanTableHdr, 
            LinkedList<struct_RoutingTable_info_form_906x> gRoutingTableHdr, 
            LinkedList<struct_RoutingIntf_info_form_906x> gRoutingIntfHdr, 
            LinkedList<DataType.rt_hwmc_tbl_s> gRoutingMcHdr, 
            LinkedList<struct_RoutingNet_info_form_906x> gRoutingNetHdr, 
            LinkedList<DataType.rt_static_host_tbl_s> gRoutingUniHdr, 
            struct_aclRule_info_form_906x[] gACLRuleArray, 
            struct_aclTemplate_info_form_906x[] gACLTemplateArray, 
            List<struct_final_reg> modifiedMacRegList, byte[] phyFlashHeader, ref string errMsg)
        {
            // These sizes and slot addresses are written to shared state on every call, so later
            // code here and anything reading ConfigLen or ToolConfig afterwards sees them.
            // ConfigLen is 131072 bytes. It sizes the output buffer and the MD5 work buffer, and,
            // minus 64, it caps the accepted configuration length.
            ConfigLen = 65536 * 2;
            ToolConfig.Addr_S1 = 0x60060;
            ToolConfig.Addr_S2 = 0x80060;
            ToolConfig.Addr_S3 = 0xA0060;
            // Image_len_nostk and Image_len_stk are the lengths the copied firmware file is filled
            // up to with 0xFF: 0x60000 bytes when GenImagecount is 1, otherwise 0xC0000.
            Image_len_nostk = 0x60000;
            Image_len_stk = 0xC0000;
            int j;
            byte[] reset_flash = new byte[ConfigLen];
            byte[] headMD5_array = new byte[ConfigLen];
            uint i;
            uint temp_32;
            bool find_multi_reg;
            bool skip_check;
            // Stack_Data is the 32-byte header block written after the calibration area, and
            // calpat holds up to 32 calibration bytes read from file. final_l2_index maps an L2
            // entry's serialNumber to the slot it was placed in, so serial numbers must stay below
            // 4096.
            byte[] Stack_Data = new byte[32];
            ushort[] final_l2_index = new ushort[4096];
            byte[] calpat = new byte[32]; 
            StreamWriter reg_log = null;
            // The register list is rebuilt from scratch on each call. Each option node marked
            // valid contributes either its chosen option's settings (selMode 0) or the first
            // setting of its first option (any other selMode).
            gPRIVEVIOCfgNodeNow = this.gPRIVEVIOCfgLstHdr.First;
            this.gFinalRegLstHdr.Clear();
            while (gPRIVEVIOCfgNodeNow != null)
            {
                // Nodes with valid set to false are skipped entirely and leave no register
                // entries.
                if (gPRIVEVIOCfgNodeNow.Value.valid == true)
                {
                    //parse array index. If index is 0 then is array
                    //as there are two type of config (array and list) 
                    //then there has to be a way to tell when we are 
                    //using array or list config methods (for some reason)
                    if (gPRIVEVIOCfgNodeNow.Value.selMode == 0)
                    {
                        // selectedIndex counts options from the head of the option list, so 0
                        // picks First and 2 picks First.Next.Next. An index at or past the list
                        // length leaves the node null, and the following dereference throws a
                        // NullReferenceException, which nothing in this part of the method
                        // catches.
                        j = gPRIVEVIOCfgNodeNow.Value.selectedIndex;

                        //select user selected COs profile since
                        //config option is an array, this is just the index
                        gPRIVEVIOCfgNodeNow.Value.config_option_node_now = gPRIVEVIOCfgNodeNow.Value.config_option_list_header.First;
                        for (int k = 0; k < j; k++)
                        {
                            //this gets nth profile the user selected
                            gPRIVEVIOCfgNodeNow.Value.config_option_node_now = gPRIVEVIOCfgNodeNow.Value.config_option_node_now.Next;
                        }

                        // Each set_reg_list entry describes one bit field, bitLsb through bitMsb,
                        // of a register identified by regDomain and regAddr. It carries the
                        // register's default value and the requested field value.
                        LinkedListNode<set_reg_list> setRegNodeNow = gPRIVEVIOCfgNodeNow.Value.config_option_node_now.Value.setRegLstHdr.First;
                        while (setRegNodeNow != null)
                        {
                            // Builds a mask covering bits bitLsb..bitMsb. Bit 31 needs its own
                            // case because C# masks an int shift count to five bits: 1 << 32 would
                            // equal 1, and the subtraction would give 0 instead of all ones.
                            // Example: bitMsb 7 gives 1 << 8 = 0x100, minus 1 = 0xFF, and with
                            // bitLsb 4 the shift pair then clears the low four bits to leave 0xF0.
                            if (setRegNodeNow.Value.bitMsb == 0x1f)
                            {
                                i = 0xFFFFFFFF;
                            }
                            else
                            {
                                i = 0x00000000;
                                // The same mask is rebuilt later for the merge check and for a new
                                // entry, and each copy keeps the bit-31 case.
                                i = (uint)(0x00000001 << (setRegNodeNow.Value.bitMsb + 1));
                                i = (i - 1);
                            }
                            // Shifting right and then left by bitLsb zeroes every bit below the
                            // field, turning the all-ones-up-to-bitMsb value into the field mask.
                            i = (((i >> setRegNodeNow.Value.bitLsb) << setRegNodeNow.Value.bitLsb));
                            // field_value is the requested value cut to the field width, and
                            // default_value is the register default's field shifted down to bit 0.
                            // With mask 0xF0, fieldVal 0x3 and regDefVal 0x35, both are 3, so the
                            // setting is dropped and no register entry is created for it.
                            uint field_value = ((setRegNodeNow.Value.fieldVal & ((uint)(i >> setRegNodeNow.Value.bitLsb))));
                            uint default_value = (((setRegNodeNow.Value.regDefVal & ((uint)i)) >> setRegNodeNow.Value.bitLsb));
                            if (field_value == default_value)
                            {
                                setRegNodeNow = setRegNodeNow.Next;
                                continue;
                            }
                            // Registers listed in gSkipChkLstHdr, matched on domain and address,
                            // bypass the merge search below. A setting for one of them is always
                            // appended as a new entry, even when the list already holds that
                            // address.
                            gSkipChkNodeNow = gSkipChkLstHdr.First;
                            skip_check = false;
                            while (gSkipChkNodeNow != null)
                            {
                                if ((setRegNodeNow.Value.regDomain == gSkipChkNodeNow.Value.regType) && (setRegNodeNow.Value.regAddr == gSkipChkNodeNow.Value.regAddr))
                                {
                                    skip_check = true;
                                    break;
                                }
                                gSkipChkNodeNow = gSkipChkNodeNow.Next;
                            }
                            // find_multi_reg records whether any existing entry for the same
                            // domain and address was merged into. The scan does not stop at the
                            // first match, so every matching entry is updated.
                            find_multi_reg = false;
                            this.gFinalRegNodeNow = this.gFinalRegLstHdr.First;
                            while ((gFinalRegNodeNow != null) && (!(skip_check)))
                            {
                                if ((this.gFinalRegNodeNow.Value.regDomain == setRegNodeNow.Value.regDomain) && (this.gFinalRegNodeNow.Value.regAddr == setRegNodeNow.Value.regAddr))
                                {
                                    // Two settings for the same register must agree on its default
                                    // value, because a merged value starts from that default. A
                                    // mismatch clears the whole register list and returns 1 after
                                    // a message box, leaving errMsg untouched.
                                    if (this.gFinalRegNodeNow.Value.regDefVal != setRegNodeNow.Value.regDefVal)
                                    {
                                        System.Windows.MessageBox.Show("[sm]Defalut Value is Different at AD" + this.gFinalRegNodeNow.Value.regDomain + " Address 0x" + this.gFinalRegNodeNow.Value.regAddr.ToString("X8"), "Error");
                                        this.gFinalRegLstHdr.Clear();
                                        return 1;
                                    }
                                    // The field mask is rebuilt here from the same setting and is
                                    // identical to the one used for the default check.
                                    if (setRegNodeNow.Value.bitMsb == 0x1f)
                                    {
                                        i = 0xFFFFFFFF;
                                    }
                                    else
                                    {
                                        i = 0x00000000;
                                        i = (uint)(0x00000001 << (setRegNodeNow.Value.bitMsb + 1));
                                        i = (i - 1);
                                    }
                                    i = (((i >> setRegNodeNow.Value.bitLsb) << setRegNodeNow.Value.bitLsb));
                                    // bitEn marks bits that no setting has claimed yet. If any bit
                                    // of this field is already cleared in bitEn, an earlier
                                    // setting wrote it, and the overlapping bits must carry the
                                    // same value. Example: with bitEn 0xFFFFFF0F and mask 0xF0,
                                    // writtenBits is 0xF0, so the existing regCfgVal bits 7..4
                                    // must equal fieldVal << 4 or the merge fails.
                                    if (i != (i & this.gFinalRegNodeNow.Value.bitEn))
                                    {
                                        // newFieldBits is the requested value limited to the
                                        // overlapping bits. Only bits that both settings write are
                                        // compared; bits this setting writes for the first time
                                        // are not checked.
                                        uint writtenBits = (i & (~this.gFinalRegNodeNow.Value.bitEn));
                                        uint newFieldBits = ((setRegNodeNow.Value.fieldVal << (setRegNodeNow.Value.bitLsb)) & writtenBits);
                                        if ((this.gFinalRegNodeNow.Value.regCfgVal & writtenBits) != newFieldBits)
                                        {
                                            // A conflicting value for already-written bits is
                                            // rejected the same way as a default mismatch: a
                                            // message box, a cleared list and a return of 1.
                                            System.Windows.MessageBox.Show("[sm]Redundant Value at AD" + this.gFinalRegNodeNow.Value.regDomain + " Address 0x" + this.gFinalRegNodeNow.Value.regAddr.ToString("X8"), "Error");
                                            this.gFinalRegLstHdr.Clear();
                                            return 1;
                                        }
                                    }

                                    // After the checks, the field's bits are claimed in bitEn and
                                    // replaced in regCfgVal. The register's other bits keep the
                                    // values earlier settings gave them.
                                    this.gFinalRegNodeNow.Value.bitEn &= ~i;
                                    this.gFinalRegNodeNow.Value.regCfgVal &= ~i;
                                    this.gFinalRegNodeNow.Value.regCfgVal |= ((setRegNodeNow.Value.fieldVal << (setRegNodeNow.Value.bitLsb)) & i);
                                    find_multi_reg = true;
                                }
                                this.gFinalRegNodeNow = this.gFinalRegNodeNow.Next;
                            }

                            // No entry held this register, or it is on the skip list, so a new
                            // entry starts from the register default with only this field
                            // replaced. Example: regDefVal 0x35, mask 0xF0 and fieldVal 0xA give
                            // regCfgVal 0xA5.
                            if (!(find_multi_reg))
                            {
                                struct_final_reg temp_reg = new struct_final_reg();
                                if (setRegNodeNow.Value.bitMsb == 0x1f)
                                {
                                    i = 0xFFFFFFFF;
                                }
                                else
                                {
                                    i = 0x00000000;
                                    i = (uint)(0x00000001 << (setRegNodeNow.Value.bitMsb + 1));
                                    i = (i - 1);
                                }
                                i = (((i >> setRegNodeNow.Value.bitLsb) << setRegNodeNow.Value.bitLsb));
                                temp_32 = temp_reg.regDefVal = setRegNodeNow.Value.regDefVal;
                                // The new entry's bitEn has this field's bits cleared, so a later
                                // setting that touches the same bits is checked against this
                                // value.
                                temp_reg.bitEn &= ~(i);
                                temp_32 &= ~(i);
                                temp_32 |= ((setRegNodeNow.Value.fieldVal << (setRegNodeNow.Value.bitLsb)) & i);
                                temp_reg.regCfgVal = temp_32;
                                temp_reg.regDomain = setRegNodeNow.Value.regDomain;
                                temp_reg.regAddr = setRegNodeNow.Value.regAddr;
                                temp_reg.valid = true;
                                find_multi_reg = true;
                                this.gFinalRegLstHdr.AddLast(temp_reg);
                            }

                            setRegNodeNow = setRegNodeNow.Next;
                        }
                    }
                    else
                    {
                        // For a non-zero selMode, only the first setting of the first option is
                        // used. It goes through the same default check, skip-list bypass,
                        // agreement checks and append, and its messages carry a different
                        // bracketed tag so the two paths can be told apart. An option list with no
                        // options or no settings makes First null and throws here.
                        LinkedListNode<set_reg_list> firstSetRegNode = this.gPRIVEVIOCfgNodeNow.Value.config_option_list_header.First.Value.setRegLstHdr.First;
                        if (firstSetRegNode.Value.bitMsb == 0x1f)
                        {
                            i = 0xFFFFFFFF;
                        }
                        else
                        {
                            i = 0x00000000;
                            i = (uint)(0x00000001 << (firstSetRegNode.Value.bitMsb + 1));
                            i = (i - 1);
                        }

                        i = (((i >> firstSetRegNode.Value.bitLsb) << firstSetRegNode.Value.bitLsb));
                        if ((firstSetRegNode.Value.fieldVal & ((uint)(i >> firstSetRegNode.Value.bitLsb))) != (((uint)firstSetRegNode.Value.regDefVal & ((uint)i)) >> firstSetRegNode.Value.bitLsb))
                        {
                            gSkipChkNodeNow = gSkipChkLstHdr.First;
                            skip_check = false;
                            while (gSkipChkNodeNow != null)
                            {
                                if ((firstSetRegNode.Value.regDomain == gSkipChkNodeNow.Value.regType) && (firstSetRegNode.Value.regAddr == gSkipChkNodeNow.Value.regAddr))
                                {
                                    skip_check = true;
                                    break;
                                }
                                gSkipChkNodeNow = gSkipChkNodeNow.Next;
                            }
                            find_multi_reg = false;
                            this.gFinalRegNodeNow = this.gFinalRegLstHdr.First;
                            while ((gFinalRegNodeNow != null) && (!(skip_check)))
                            {
                                if ((this.gFinalRegNodeNow.Value.regDomain == firstSetRegNode.Value.regDomain) && (this.gFinalRegNodeNow.Value.regAddr == firstSetRegNode.Value.regAddr))
                                {
                                    if (this.gFinalRegNodeNow.Value.regDefVal != firstSetRegNode.Value.regDefVal)
                                    {
                                        System.Windows.MessageBox.Show("[fv]Defalut Value is Different at AD" + this.gFinalRegNodeNow.Value.regDomain + " Address 0x" + this.gFinalRegNodeNow.Value.regAddr.ToString("X8"), "Error");
                                        this.gFinalRegLstHdr.Clear();
                                        return 1;
                                    }

                                    if (firstSetRegNode.Value.bitMsb == 0x1f)
                                    {
                                        i = 0xFFFFFFFF;
                                    }
                                    else
                                    {
                                        i = 0x00000000;
                                        i = (uint)(0x00000001 << (firstSetRegNode.Value.bitMsb + 1));
                                        i = (i - 1);
                                    }
                                    i = (((i >> firstSetRegNode.Value.bitLsb) << firstSetRegNode.Value.bitLsb));
                                    if (i != (i & this.gFinalRegNodeNow.Value.bitEn))
                                    {
                                        uint writtenBits = (i & (~this.gFinalRegNodeNow.Value.bitEn));
                                        uint newFieldBits = ((firstSetRegNode.Value.fieldVal << (firstSetRegNode.Value.bitLsb)) & writtenBits);
                                        if ((this.gFinalRegNodeNow.Value.regCfgVal & writtenBits) != newFieldBits)
                                        {
                                            System.Windows.MessageBox.Show("[fv]Redundant Value at AD" + this.gFinalRegNodeNow.Value.regDomain + " Address 0x" + this.gFinalRegNodeNow.Value.regAddr.ToString("X8"), "Error");
                                            this.gFinalRegLstHdr.Clear();
                                            return 1;
                                        }
                                    }

                                    this.gFinalRegNodeNow.Value.bitEn &= ~i;
                                    this.gFinalRegNodeNow.Value.regCfgVal &= ~i;
                                    this.gFinalRegNodeNow.Value.regCfgVal |= (firstSetRegNode.Value.fieldVal << (firstSetRegNode.Value.bitLsb));
                                    find_multi_reg = true;
                                }
                                this.gFinalRegNodeNow = this.gFinalRegNodeNow.Next;
                            }

                            if (!(find_multi_reg))
                            {
                                struct_final_reg temp_reg = new struct_final_reg();
                                if (firstSetRegNode.Value.bitMsb == 0x1f)
                                {
                                    i = 0xFFFFFFFF;
                                }
                                else
                                {
                                    i = 0x00000000;
                                    i = (uint)(0x00000001 << (firstSetRegNode.Value.bitMsb + 1));
                                    i = (i - 1);
                                }
                                i = (((i >> firstSetRegNode.Value.bitLsb) << firstSetRegNode.Value.bitLsb));
                                temp_32 = temp_reg.regDefVal = firstSetRegNode.Value.regDefVal;
                                temp_reg.bitEn &= ~(i);
                                temp_32 &= ~(i);
                                temp_32 |= ((firstSetRegNode.Value.fieldVal << (firstSetRegNode.Value.bitLsb)) & i);
                                temp_reg.regCfgVal = temp_32;
                                temp_reg.regDomain = firstSetRegNode.Value.regDomain;
                                temp_reg.regAddr = firstSetRegNode.Value.regAddr;
                                temp_reg.valid = true;
                                find_multi_reg = true;
                                this.gFinalRegLstHdr.AddLast(temp_reg);
                            }
                        }
                    }
                }
                gPRIVEVIOCfgNodeNow = gPRIVEVIOCfgNodeNow.Next;
            }

            // Each entry in gOCPSWRLstHdr sets a whole 32-bit register. These entries are applied
            // after all field settings, so they override them, but any bits a field setting
            // already claimed must hold the same value as the override.
            this.gOCPSWRNodeNow = this.gOCPSWRLstHdr.First;
            while (this.gOCPSWRNodeNow != null)
            {
                if (this.gOCPSWRNodeNow.Value.valid)
                {
                    find_multi_reg = false;
                    this.gFinalRegNodeNow = this.gFinalRegLstHdr.First;
                    while (this.gFinalRegNodeNow != null)
                    {
                        // Existing entries in domains 0, 1 and 3, and those on the skip list, are
                        // never matched here. An override aimed at such a register never merges
                        // and is appended as a separate entry.
                        if ((gFinalRegNodeNow.Value.regDomain == 1) || (gFinalRegNodeNow.Value.regDomain == 3) || (gFinalRegNodeNow.Value.regDomain == 0))
                        {
                            this.gFinalRegNodeNow = this.gFinalRegNodeNow.Next;
                            continue;
                        }

                        gSkipChkNodeNow = gSkipChkLstHdr.First;
                        skip_check = false;
                        while (gSkipChkNodeNow != null)
                        {
                            if ((gFinalRegNodeNow.Value.regDomain == gSkipChkNodeNow.Value.regType) && (gFinalRegNodeNow.Value.regAddr == gSkipChkNodeNow.Value.regAddr))
                            {
                                skip_check = true;
                                break;
                            }
                            gSkipChkNodeNow = gSkipChkNodeNow.Next;
                        }

                        if (skip_check)
                        {
                            gFinalRegNodeNow = gFinalRegNodeNow.Next;
                            continue;
                        }

                        // The full mask 0xFFFFFFFF means every bit is compared wherever bitEn is
                        // clear. Example: an entry with bitEn 0xFFFF00FF and regCfgVal 0x00001200
                        // accepts an override of 0xABCD12EF, because only bits 15..8 were claimed
                        // and both hold 0x12. The entry then takes the override value, with bitEn
                        // 0.
                        if ((this.gFinalRegNodeNow.Value.regDomain == this.gOCPSWRNodeNow.Value.regType) && (this.gFinalRegNodeNow.Value.regAddr == this.gOCPSWRNodeNow.Value.regAddr))
                        {
                            i = 0xFFFFFFFF;
                            if (i != (i & this.gFinalRegNodeNow.Value.bitEn))
                            {
                                uint writtenBits = (i & (~this.gFinalRegNodeNow.Value.bitEn));
                                if ((this.gFinalRegNodeNow.Value.regCfgVal & writtenBits) != (this.gOCPSWRNodeNow.Value.regCfgVal & writtenBits))
                                {
                                    // This conflict, unlike the field merges, is reported only
                                    // through errMsg; the list is cleared and 1 is returned.
                                    errMsg = "filed error!!";
                                    this.gFinalRegLstHdr.Clear();
                                    return 1;
                                }
                            }
                            this.gFinalRegNodeNow.Value.bitEn = 0;
                            this.gFinalRegNodeNow.Value.regCfgVal = this.gOCPSWRNodeNow.Value.regCfgVal;
                            find_multi_reg = true;
                        }
                        this.gFinalRegNodeNow = this.gFinalRegNodeNow.Next;
                    }
                    // With no matching entry, the override is appended as it is, with every bit
                    // claimed.
                    if (!(find_multi_reg))
                    {
                        struct_final_reg temp_reg = new struct_final_reg();
                        i = 0xFFFFFFFF;
                        temp_reg.bitEn = 0;
                        temp_reg.regCfgVal = this.gOCPSWRNodeNow.Value.regCfgVal;
                        temp_reg.regDomain = this.gOCPSWRNodeNow.Value.regType;
                        temp_reg.regAddr = this.gOCPSWRNodeNow.Value.regAddr;
                        temp_reg.valid = true;
                        find_multi_reg = true;
                        this.gFinalRegLstHdr.AddLast(temp_reg);
                    }
                }
                this.gOCPSWRNodeNow = this.gOCPSWRNodeNow.Next;
            }

            // Every table list is cleared here, after the register merge, so each call produces
            // only this call's tables. Each record carries an address, a type code and a byte
            // length. Where the data words are filled in this method, tabLen is four bytes per
            // word: for example, 8 for two words and 36 for nine.
            this.gTABLELstHdr906x.Clear();
            this.gRoutingTableDataHdr.Clear();
            this.gRoutingIntfDataHdr.Clear();
            this.gRoutingArpDataHdr.Clear();
            this.gRoutingMcDataHdr.Clear();
            this.gRoutingUniDataHdr.Clear();
            this.gRoutingNetDataHdr.Clear();
            temp_32 = 0;
            int qbvGCL_Length = 0;
            // The selected switch unit, 0 to 3, picks which ToolConfig length and table set feeds
            // each section. Any other value leaves the length at 0, and the section is skipped.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    qbvGCL_Length = ToolConfig.QbvGCL_Len;
                    break;
                case 1:
                    qbvGCL_Length = ToolConfig.QbvGCL_Len_S1;
                    break;
                case 2:
                    qbvGCL_Length = ToolConfig.QbvGCL_Len_S2;
                    break;
                case 3:
                    qbvGCL_Length = ToolConfig.QbvGCL_Len_S3;
                    break;
                default:
                    break;
            }
            // The length only decides whether this section runs; the loops walk each table's full
            // Length. GCL rows become type 9 records of two words, and SGOT rows become type 10
            // records of nine words.
            if (qbvGCL_Length != 0)
            {
                try
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            for (j = 0; j < ToolConfig.QbvGCL_Table.Length; j++)
                            {
                                struct_table_reg_906x temp_Qbv = new struct_table_reg_906x();
                                temp_Qbv.tabAddr = ToolConfig.QbvGCL_Table[j].addr;
                                temp_Qbv.tabType = 9;
                                temp_Qbv.tabLen = 8;
                                temp_Qbv.data_array[0] = ToolConfig.QbvGCL_Table[j].data0;
                                temp_Qbv.data_array[1] = ToolConfig.QbvGCL_Table[j].data1;
                                this.gTABLELstHdr906x.AddLast(temp_Qbv);
                                // temp_32 keeps the index of the last GCL row added, so the catch
                                // block can show how far the copy got before an exception.
                                temp_32 = (uint)j;
                            }
                            for (j = 0; j < ToolConfig.QbvSGOT_Table.Length; j++)
                            {
                                struct_table_reg_906x temp_QbvSGOT = new struct_table_reg_906x();
                                temp_QbvSGOT.tabAddr = ToolConfig.QbvSGOT_Table[j].addr;
                                temp_QbvSGOT.tabType = 10;
                                temp_QbvSGOT.tabLen = 36;
                                temp_QbvSGOT.data_array[0] = ToolConfig.QbvSGOT_Table[j].data0;
                                temp_QbvSGOT.data_array[1] = ToolConfig.QbvSGOT_Table[j].data1;
                                temp_QbvSGOT.data_array[2] = ToolConfig.QbvSGOT_Table[j].data2;
                                temp_QbvSGOT.data_array[3] = ToolConfig.QbvSGOT_Table[j].data3;
                                temp_QbvSGOT.data_array[4] = ToolConfig.QbvSGOT_Table[j].data4;
                                temp_QbvSGOT.data_array[5] = ToolConfig.QbvSGOT_Table[j].data5;
                                temp_QbvSGOT.data_array[6] = ToolConfig.QbvSGOT_Table[j].data6;
                                temp_QbvSGOT.data_array[7] = ToolConfig.QbvSGOT_Table[j].data7;
                                temp_QbvSGOT.data_array[8] = ToolConfig.QbvSGOT_Table[j].data8;
                                this.gTABLELstHdr906x.AddLast(temp_QbvSGOT);
                            }
                            break;
                        case 1:
                            for (j = 0; j < ToolConfig.QbvGCL_Table_S1.Length; j++)
                            {
                                struct_table_reg_906x temp_Qbv = new struct_table_reg_906x();
                                temp_Qbv.tabAddr = ToolConfig.QbvGCL_Table_S1[j].addr;
                                temp_Qbv.tabType = 9;
                                temp_Qbv.tabLen = 8;
                                temp_Qbv.data_array[0] = ToolConfig.QbvGCL_Table_S1[j].data0;
                                temp_Qbv.data_array[1] = ToolConfig.QbvGCL_Table_S1[j].data1;
                                this.gTABLELstHdr906x.AddLast(temp_Qbv);
                                temp_32 = (uint)j;
                            }
                            for (j = 0; j < ToolConfig.QbvSGOT_Table_S1.Length; j++)
                            {
                                struct_table_reg_906x temp_QbvSGOT = new struct_table_reg_906x();
                                temp_QbvSGOT.tabAddr = ToolConfig.QbvSGOT_Table_S1[j].addr;
                                temp_QbvSGOT.tabType = 10;
                                temp_QbvSGOT.tabLen = 36;
                                temp_QbvSGOT.data_array[0] = ToolConfig.QbvSGOT_Table_S1[j].data0;
                                temp_QbvSGOT.data_array[1] = ToolConfig.QbvSGOT_Table_S1[j].data1;
                                temp_QbvSGOT.data_array[2] = ToolConfig.QbvSGOT_Table_S1[j].data2;
                                temp_QbvSGOT.data_array[3] = ToolConfig.QbvSGOT_Table_S1[j].data3;
                                temp_QbvSGOT.data_array[4] = ToolConfig.QbvSGOT_Table_S1[j].data4;
                                temp_QbvSGOT.data_array[5] = ToolConfig.QbvSGOT_Table_S1[j].data5;
                                temp_QbvSGOT.data_array[6] = ToolConfig.QbvSGOT_Table_S1[j].data6;
                                temp_QbvSGOT.data_array[7] = ToolConfig.QbvSGOT_Table_S1[j].data7;
                                temp_QbvSGOT.data_array[8] = ToolConfig.QbvSGOT_Table_S1[j].data8;
                                this.gTABLELstHdr906x.AddLast(temp_QbvSGOT);
                            }
                            break;
                        case 2:
                            for (j = 0; j < ToolConfig.QbvGCL_Table_S2.Length; j++)
                            {
                                struct_table_reg_906x temp_Qbv = new struct_table_reg_906x();
                                temp_Qbv.tabAddr = ToolConfig.QbvGCL_Table_S2[j].addr;
                                temp_Qbv.tabType = 9;
                                temp_Qbv.tabLen = 8;
                                temp_Qbv.data_array[0] = ToolConfig.QbvGCL_Table_S2[j].data0;
                                temp_Qbv.data_array[1] = ToolConfig.QbvGCL_Table_S2[j].data1;
                                this.gTABLELstHdr906x.AddLast(temp_Qbv);
                                temp_32 = (uint)j;
                            }
                            for (j = 0; j < ToolConfig.QbvSGOT_Table_S2.Length; j++)
                            {
                                struct_table_reg_906x temp_QbvSGOT = new struct_table_reg_906x();
                                temp_QbvSGOT.tabAddr = ToolConfig.QbvSGOT_Table_S2[j].addr;
                                temp_QbvSGOT.tabType = 10;
                                temp_QbvSGOT.tabLen = 36;
                                temp_QbvSGOT.data_array[0] = ToolConfig.QbvSGOT_Table_S2[j].data0;
                                temp_QbvSGOT.data_array[1] = ToolConfig.QbvSGOT_Table_S2[j].data1;
                                temp_QbvSGOT.data_array[2] = ToolConfig.QbvSGOT_Table_S2[j].data2;
                                temp_QbvSGOT.data_array[3] = ToolConfig.QbvSGOT_Table_S2[j].data3;
                                temp_QbvSGOT.data_array[4] = ToolConfig.QbvSGOT_Table_S2[j].data4;
                                temp_QbvSGOT.data_array[5] = ToolConfig.QbvSGOT_Table_S2[j].data5;
                                temp_QbvSGOT.data_array[6] = ToolConfig.QbvSGOT_Table_S2[j].data6;
                                temp_QbvSGOT.data_array[7] = ToolConfig.QbvSGOT_Table_S2[j].data7;
                                temp_QbvSGOT.data_array[8] = ToolConfig.QbvSGOT_Table_S2[j].data8;
                                this.gTABLELstHdr906x.AddLast(temp_QbvSGOT);
                            }
                            break;
                        case 3:
                            for (j = 0; j < ToolConfig.QbvGCL_Table_S3.Length; j++)
                            {
                                struct_table_reg_906x temp_Qbv = new struct_table_reg_906x();
                                temp_Qbv.tabAddr = ToolConfig.QbvGCL_Table_S3[j].addr;
                                temp_Qbv.tabType = 9;
                                temp_Qbv.tabLen = 8;
                                temp_Qbv.data_array[0] = ToolConfig.QbvGCL_Table_S3[j].data0;
                                temp_Qbv.data_array[1] = ToolConfig.QbvGCL_Table_S3[j].data1;
                                this.gTABLELstHdr906x.AddLast(temp_Qbv);
                                temp_32 = (uint)j;
                            }
                            for (j = 0; j < ToolConfig.QbvSGOT_Table_S3.Length; j++)
                            {
                                struct_table_reg_906x temp_QbvSGOT = new struct_table_reg_906x();
                                temp_QbvSGOT.tabAddr = ToolConfig.QbvSGOT_Table_S3[j].addr;
                                temp_QbvSGOT.tabType = 10;
                                temp_QbvSGOT.tabLen = 36;
                                temp_QbvSGOT.data_array[0] = ToolConfig.QbvSGOT_Table_S3[j].data0;
                                temp_QbvSGOT.data_array[1] = ToolConfig.QbvSGOT_Table_S3[j].data1;
                                temp_QbvSGOT.data_array[2] = ToolConfig.QbvSGOT_Table_S3[j].data2;
                                temp_QbvSGOT.data_array[3] = ToolConfig.QbvSGOT_Table_S3[j].data3;
                                temp_QbvSGOT.data_array[4] = ToolConfig.QbvSGOT_Table_S3[j].data4;
                                temp_QbvSGOT.data_array[5] = ToolConfig.QbvSGOT_Table_S3[j].data5;
                                temp_QbvSGOT.data_array[6] = ToolConfig.QbvSGOT_Table_S3[j].data6;
                                temp_QbvSGOT.data_array[7] = ToolConfig.QbvSGOT_Table_S3[j].data7;
                                temp_QbvSGOT.data_array[8] = ToolConfig.QbvSGOT_Table_S3[j].data8;
                                this.gTABLELstHdr906x.AddLast(temp_QbvSGOT);
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception in this section is shown in message boxes and then swallowed.
                    // Records added before it stay in the list, and the method carries on with the
                    // next section.
                    System.Windows.MessageBox.Show(temp_32.ToString());
                    System.Windows.MessageBox.Show(ex.ToString());
                }
            }
            int frerstream_length = 0;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    frerstream_length = ToolConfig.FrerStream_Len;
                    break;
                case 1:
                    frerstream_length = ToolConfig.FrerStream_Len_S1;
                    break;
                case 2:
                    frerstream_length = ToolConfig.FrerStream_Len_S2;
                    break;
                case 3:
                    frerstream_length = ToolConfig.FrerStream_Len_S3;
                    break;
                default:
                    break;
            }
            // These loops run to the FrerStream length value rather than to the array length, so
            // that value must not exceed the table size; otherwise indexing throws and is caught
            // below. Each row becomes a type 0x0B record of 32 words, 128 bytes.
            if (frerstream_length != 0)
            {
                try
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            for (j = 0; j < ToolConfig.FrerStream_Len; j++)
                            {
                                struct_table_reg_906x temp_frer = new struct_table_reg_906x();
                                temp_frer.tabAddr = ToolConfig.FrerStream_Table[j].addr;
                                temp_frer.tabType = 0x0B;
                                temp_frer.tabLen = 128;
                                temp_frer.data_array[0] = ToolConfig.FrerStream_Table[j].data0;
                                temp_frer.data_array[1] = ToolConfig.FrerStream_Table[j].data1;
                                temp_frer.data_array[2] = ToolConfig.FrerStream_Table[j].data2;
                                temp_frer.data_array[3] = ToolConfig.FrerStream_Table[j].data3;
                                temp_frer.data_array[4] = ToolConfig.FrerStream_Table[j].data4;
                                temp_frer.data_array[5] = ToolConfig.FrerStream_Table[j].data5;
                                temp_frer.data_array[6] = ToolConfig.FrerStream_Table[j].data6;
                                temp_frer.data_array[7] = ToolConfig.FrerStream_Table[j].data7;
                                temp_frer.data_array[8] = ToolConfig.FrerStream_Table[j].data8;
                                temp_frer.data_array[9] = ToolConfig.FrerStream_Table[j].data9;
                                temp_frer.data_array[10] = ToolConfig.FrerStream_Table[j].data10;
                                temp_frer.data_array[11] = ToolConfig.FrerStream_Table[j].data11;
                                temp_frer.data_array[12] = ToolConfig.FrerStream_Table[j].data12;
                                temp_frer.data_array[13] = ToolConfig.FrerStream_Table[j].data13;
                                temp_frer.data_array[14] = ToolConfig.FrerStream_Table[j].data14;
                                temp_frer.data_array[15] = ToolConfig.FrerStream_Table[j].data15;
                                temp_frer.data_array[16] = ToolConfig.FrerStream_Table[j].data16;
                                temp_frer.data_array[17] = ToolConfig.FrerStream_Table[j].data17;
                                temp_frer.data_array[18] = ToolConfig.FrerStream_Table[j].data18;
                                temp_frer.data_array[19] = ToolConfig.FrerStream_Table[j].data19;
                                temp_frer.data_array[20] = ToolConfig.FrerStream_Table[j].data20;
                                temp_frer.data_array[21] = ToolConfig.FrerStream_Table[j].data21;
                                temp_frer.data_array[22] = ToolConfig.FrerStream_Table[j].data22;
                                temp_frer.data_array[23] = ToolConfig.FrerStream_Table[j].data23;
                                temp_frer.data_array[24] = ToolConfig.FrerStream_Table[j].data24;
                                temp_frer.data_array[25] = ToolConfig.FrerStream_Table[j].data25;
                                temp_frer.data_array[26] = ToolConfig.FrerStream_Table[j].data26;
                                temp_frer.data_array[27] = ToolConfig.FrerStream_Table[j].data27;
                                temp_frer.data_array[28] = ToolConfig.FrerStream_Table[j].data28;
                                temp_frer.data_array[29] = ToolConfig.FrerStream_Table[j].data29;
                                temp_frer.data_array[30] = ToolConfig.FrerStream_Table[j].data30;
                                temp_frer.data_array[31] = ToolConfig.FrerStream_Table[j].data31;
                                this.gTABLELstHdr906x.AddLast(temp_frer);
                            }
                            break;
                        case 1:
                            for (j = 0; j < ToolConfig.FrerStream_Len_S1; j++)
                            {
                                struct_table_reg_906x temp_frer = new struct_table_reg_906x();
                                temp_frer.tabAddr = ToolConfig.FrerStream_Table_S1[j].addr;
                                temp_frer.tabType = 0x0B;
                                temp_frer.tabLen = 128;
                                temp_frer.data_array[0] = ToolConfig.FrerStream_Table_S1[j].data0;
                                temp_frer.data_array[1] = ToolConfig.FrerStream_Table_S1[j].data1;
                                temp_frer.data_array[2] = ToolConfig.FrerStream_Table_S1[j].data2;
                                temp_frer.data_array[3] = ToolConfig.FrerStream_Table_S1[j].data3;
                                temp_frer.data_array[4] = ToolConfig.FrerStream_Table_S1[j].data4;
                                temp_frer.data_array[5] = ToolConfig.FrerStream_Table_S1[j].data5;
                                temp_frer.data_array[6] = ToolConfig.FrerStream_Table_S1[j].data6;
                                temp_frer.data_array[7] = ToolConfig.FrerStream_Table_S1[j].data7;
                                temp_frer.data_array[8] = ToolConfig.FrerStream_Table_S1[j].data8;
                                temp_frer.data_array[9] = ToolConfig.FrerStream_Table_S1[j].data9;
                                temp_frer.data_array[10] = ToolConfig.FrerStream_Table_S1[j].data10;
                                temp_frer.data_array[11] = ToolConfig.FrerStream_Table_S1[j].data11;
                                temp_frer.data_array[12] = ToolConfig.FrerStream_Table_S1[j].data12;
                                temp_frer.data_array[13] = ToolConfig.FrerStream_Table_S1[j].data13;
                                temp_frer.data_array[14] = ToolConfig.FrerStream_Table_S1[j].data14;
                                temp_frer.data_array[15] = ToolConfig.FrerStream_Table_S1[j].data15;
                                temp_frer.data_array[16] = ToolConfig.FrerStream_Table_S1[j].data16;
                                temp_frer.data_array[17] = ToolConfig.FrerStream_Table_S1[j].data17;
                                temp_frer.data_array[18] = ToolConfig.FrerStream_Table_S1[j].data18;
                                temp_frer.data_array[19] = ToolConfig.FrerStream_Table_S1[j].data19;
                                temp_frer.data_array[20] = ToolConfig.FrerStream_Table_S1[j].data20;
                                temp_frer.data_array[21] = ToolConfig.FrerStream_Table_S1[j].data21;
                                temp_frer.data_array[22] = ToolConfig.FrerStream_Table_S1[j].data22;
                                temp_frer.data_array[23] = ToolConfig.FrerStream_Table_S1[j].data23;
                                temp_frer.data_array[24] = ToolConfig.FrerStream_Table_S1[j].data24;
                                temp_frer.data_array[25] = ToolConfig.FrerStream_Table_S1[j].data25;
                                temp_frer.data_array[26] = ToolConfig.FrerStream_Table_S1[j].data26;
                                temp_frer.data_array[27] = ToolConfig.FrerStream_Table_S1[j].data27;
                                temp_frer.data_array[28] = ToolConfig.FrerStream_Table_S1[j].data28;
                                temp_frer.data_array[29] = ToolConfig.FrerStream_Table_S1[j].data29;
                                temp_frer.data_array[30] = ToolConfig.FrerStream_Table_S1[j].data30;
                                temp_frer.data_array[31] = ToolConfig.FrerStream_Table_S1[j].data31;
                                this.gTABLELstHdr906x.AddLast(temp_frer);
                            }
                            break;
                        case 2:
                            for (j = 0; j < ToolConfig.FrerStream_Len_S2; j++)
                            {
                                struct_table_reg_906x temp_frer = new struct_table_reg_906x();
                                temp_frer.tabAddr = ToolConfig.FrerStream_Table_S2[j].addr;
                                temp_frer.tabType = 0x0B;
                                temp_frer.tabLen = 128;
                                temp_frer.data_array[0] = ToolConfig.FrerStream_Table_S2[j].data0;
                                temp_frer.data_array[1] = ToolConfig.FrerStream_Table_S2[j].data1;
                                temp_frer.data_array[2] = ToolConfig.FrerStream_Table_S2[j].data2;
                                temp_frer.data_array[3] = ToolConfig.FrerStream_Table_S2[j].data3;
                                temp_frer.data_array[4] = ToolConfig.FrerStream_Table_S2[j].data4;
                                temp_frer.data_array[5] = ToolConfig.FrerStream_Table_S2[j].data5;
                                temp_frer.data_array[6] = ToolConfig.FrerStream_Table_S2[j].data6;
                                temp_frer.data_array[7] = ToolConfig.FrerStream_Table_S2[j].data7;
                                temp_frer.data_array[8] = ToolConfig.FrerStream_Table_S2[j].data8;
                                temp_frer.data_array[9] = ToolConfig.FrerStream_Table_S2[j].data9;
                                temp_frer.data_array[10] = ToolConfig.FrerStream_Table_S2[j].data10;
                                temp_frer.data_array[11] = ToolConfig.FrerStream_Table_S2[j].data11;
                                temp_frer.data_array[12] = ToolConfig.FrerStream_Table_S2[j].data12;
                                temp_frer.data_array[13] = ToolConfig.FrerStream_Table_S2[j].data13;
                                temp_frer.data_array[14] = ToolConfig.FrerStream_Table_S2[j].data14;
                                temp_frer.data_array[15] = ToolConfig.FrerStream_Table_S2[j].data15;
                                temp_frer.data_array[16] = ToolConfig.FrerStream_Table_S2[j].data16;
                                temp_frer.data_array[17] = ToolConfig.FrerStream_Table_S2[j].data17;
                                temp_frer.data_array[18] = ToolConfig.FrerStream_Table_S2[j].data18;
                                temp_frer.data_array[19] = ToolConfig.FrerStream_Table_S2[j].data19;
                                temp_frer.data_array[20] = ToolConfig.FrerStream_Table_S2[j].data20;
                                temp_frer.data_array[21] = ToolConfig.FrerStream_Table_S2[j].data21;
                                temp_frer.data_array[22] = ToolConfig.FrerStream_Table_S2[j].data22;
                                temp_frer.data_array[23] = ToolConfig.FrerStream_Table_S2[j].data23;
                                temp_frer.data_array[24] = ToolConfig.FrerStream_Table_S2[j].data24;
                                temp_frer.data_array[25] = ToolConfig.FrerStream_Table_S2[j].data25;
                                temp_frer.data_array[26] = ToolConfig.FrerStream_Table_S2[j].data26;
                                temp_frer.data_array[27] = ToolConfig.FrerStream_Table_S2[j].data27;
                                temp_frer.data_array[28] = ToolConfig.FrerStream_Table_S2[j].data28;
                                temp_frer.data_array[29] = ToolConfig.FrerStream_Table_S2[j].data29;
                                temp_frer.data_array[30] = ToolConfig.FrerStream_Table_S2[j].data30;
                                temp_frer.data_array[31] = ToolConfig.FrerStream_Table_S2[j].data31;
                                this.gTABLELstHdr906x.AddLast(temp_frer);
                            }
                            break;
                        case 3:
                            for (j = 0; j < ToolConfig.FrerStream_Len_S3; j++)
                            {
                                struct_table_reg_906x temp_frer = new struct_table_reg_906x();
                                temp_frer.tabAddr = ToolConfig.FrerStream_Table_S3[j].addr;
                                temp_frer.tabType = 0x0B;
                                temp_frer.tabLen = 128;
                                temp_frer.data_array[0] = ToolConfig.FrerStream_Table_S3[j].data0;
                                temp_frer.data_array[1] = ToolConfig.FrerStream_Table_S3[j].data1;
                                temp_frer.data_array[2] = ToolConfig.FrerStream_Table_S3[j].data2;
                                temp_frer.data_array[3] = ToolConfig.FrerStream_Table_S3[j].data3;
                                temp_frer.data_array[4] = ToolConfig.FrerStream_Table_S3[j].data4;
                                temp_frer.data_array[5] = ToolConfig.FrerStream_Table_S3[j].data5;
                                temp_frer.data_array[6] = ToolConfig.FrerStream_Table_S3[j].data6;
                                temp_frer.data_array[7] = ToolConfig.FrerStream_Table_S3[j].data7;
                                temp_frer.data_array[8] = ToolConfig.FrerStream_Table_S3[j].data8;
                                temp_frer.data_array[9] = ToolConfig.FrerStream_Table_S3[j].data9;
                                temp_frer.data_array[10] = ToolConfig.FrerStream_Table_S3[j].data10;
                                temp_frer.data_array[11] = ToolConfig.FrerStream_Table_S3[j].data11;
                                temp_frer.data_array[12] = ToolConfig.FrerStream_Table_S3[j].data12;
                                temp_frer.data_array[13] = ToolConfig.FrerStream_Table_S3[j].data13;
                                temp_frer.data_array[14] = ToolConfig.FrerStream_Table_S3[j].data14;
                                temp_frer.data_array[15] = ToolConfig.FrerStream_Table_S3[j].data15;
                                temp_frer.data_array[16] = ToolConfig.FrerStream_Table_S3[j].data16;
                                temp_frer.data_array[17] = ToolConfig.FrerStream_Table_S3[j].data17;
                                temp_frer.data_array[18] = ToolConfig.FrerStream_Table_S3[j].data18;
                                temp_frer.data_array[19] = ToolConfig.FrerStream_Table_S3[j].data19;
                                temp_frer.data_array[20] = ToolConfig.FrerStream_Table_S3[j].data20;
                                temp_frer.data_array[21] = ToolConfig.FrerStream_Table_S3[j].data21;
                                temp_frer.data_array[22] = ToolConfig.FrerStream_Table_S3[j].data22;
                                temp_frer.data_array[23] = ToolConfig.FrerStream_Table_S3[j].data23;
                                temp_frer.data_array[24] = ToolConfig.FrerStream_Table_S3[j].data24;
                                temp_frer.data_array[25] = ToolConfig.FrerStream_Table_S3[j].data25;
                                temp_frer.data_array[26] = ToolConfig.FrerStream_Table_S3[j].data26;
                                temp_frer.data_array[27] = ToolConfig.FrerStream_Table_S3[j].data27;
                                temp_frer.data_array[28] = ToolConfig.FrerStream_Table_S3[j].data28;
                                temp_frer.data_array[29] = ToolConfig.FrerStream_Table_S3[j].data29;
                                temp_frer.data_array[30] = ToolConfig.FrerStream_Table_S3[j].data30;
                                temp_frer.data_array[31] = ToolConfig.FrerStream_Table_S3[j].data31;
                                this.gTABLELstHdr906x.AddLast(temp_frer);
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.ToString());
                }
            }
            int psfpGcl_Length = 0;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    psfpGcl_Length = ToolConfig.PsfpGcl_Len;
                    break;
                case 1:
                    psfpGcl_Length = ToolConfig.PsfpGcl_Len_S1;
                    break;
                case 2:
                    psfpGcl_Length = ToolConfig.PsfpGcl_Len_S2;
                    break;
                case 3:
                    psfpGcl_Length = ToolConfig.PsfpGcl_Len_S3;
                    break;
                default:
                    break;
            }
            // PSFP GCL rows become type 0x1E records of three words. The unit switch sits inside
            // the loop, so one loop serves all four table sets.
            if (psfpGcl_Length != 0)
            {
                try
                {
                    for (j = 0; j < psfpGcl_Length; j++)
                    {
                        struct_table_reg_906x temp_psfpGcl = new struct_table_reg_906x();
                        temp_psfpGcl.tabType = 0x1E;
                        temp_psfpGcl.tabLen = 12;
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                temp_psfpGcl.tabAddr = ToolConfig.PsfpGcl_Table[j].addr;
                                temp_psfpGcl.data_array[0] = ToolConfig.PsfpGcl_Table[j].data0;
                                temp_psfpGcl.data_array[1] = ToolConfig.PsfpGcl_Table[j].data1;
                                temp_psfpGcl.data_array[2] = ToolConfig.PsfpGcl_Table[j].data2;
                                break;
                            case 1:
                                temp_psfpGcl.tabAddr = ToolConfig.PsfpGcl_Table_S1[j].addr;
                                temp_psfpGcl.data_array[0] = ToolConfig.PsfpGcl_Table_S1[j].data0;
                                temp_psfpGcl.data_array[1] = ToolConfig.PsfpGcl_Table_S1[j].data1;
                                temp_psfpGcl.data_array[2] = ToolConfig.PsfpGcl_Table_S1[j].data2;
                                break;
                            case 2:
                                temp_psfpGcl.tabAddr = ToolConfig.PsfpGcl_Table_S2[j].addr;
                                temp_psfpGcl.data_array[0] = ToolConfig.PsfpGcl_Table_S2[j].data0;
                                temp_psfpGcl.data_array[1] = ToolConfig.PsfpGcl_Table_S2[j].data1;
                                temp_psfpGcl.data_array[2] = ToolConfig.PsfpGcl_Table_S2[j].data2;
                                break;
                            case 3:
                                temp_psfpGcl.tabAddr = ToolConfig.PsfpGcl_Table_S3[j].addr;
                                temp_psfpGcl.data_array[0] = ToolConfig.PsfpGcl_Table_S3[j].data0;
                                temp_psfpGcl.data_array[1] = ToolConfig.PsfpGcl_Table_S3[j].data1;
                                temp_psfpGcl.data_array[2] = ToolConfig.PsfpGcl_Table_S3[j].data2;
                                break;
                            default:
                                break;
                        }
                        this.gTABLELstHdr906x.AddLast(temp_psfpGcl);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.ToString());
                }
            }
            // The count here comes from the PsfpGateWindow length, while the rows are read from
            // the PsfpBaseTime tables. Each row becomes a type 0x1D record of six words.
            int psfpGateWindow_Length = 0;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    psfpGateWindow_Length = ToolConfig.PsfpGateWindow_Len;
                    break;
                case 1:
                    psfpGateWindow_Length = ToolConfig.PsfpGateWindow_Len_S1;
                    break;
                case 2:
                    psfpGateWindow_Length = ToolConfig.PsfpGateWindow_Len_S2;
                    break;
                case 3:
                    psfpGateWindow_Length = ToolConfig.PsfpGateWindow_Len_S3;
                    break;
                default:
                    break;
            }
            if (psfpGateWindow_Length != 0)
            {
                try
                {
                    for (j = 0; j < psfpGateWindow_Length; j++)
                    {
                        struct_table_reg_906x temp_psfpBaseTime = new struct_table_reg_906x();
                        temp_psfpBaseTime.tabType = 0x1D;
                        temp_psfpBaseTime.tabLen = 24;
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                temp_psfpBaseTime.tabAddr = ToolConfig.PsfpBaseTime_Table[j].addr;
                                temp_psfpBaseTime.data_array[0] = ToolConfig.PsfpBaseTime_Table[j].data0;
                                temp_psfpBaseTime.data_array[1] = ToolConfig.PsfpBaseTime_Table[j].data1;
                                temp_psfpBaseTime.data_array[2] = ToolConfig.PsfpBaseTime_Table[j].data2;
                                temp_psfpBaseTime.data_array[3] = ToolConfig.PsfpBaseTime_Table[j].data3;
                                temp_psfpBaseTime.data_array[4] = ToolConfig.PsfpBaseTime_Table[j].data4;
                                temp_psfpBaseTime.data_array[5] = ToolConfig.PsfpBaseTime_Table[j].data5;
                                break;
                            case 1:
                                temp_psfpBaseTime.tabAddr = ToolConfig.PsfpBaseTime_Table_S1[j].addr;
                                temp_psfpBaseTime.data_array[0] = ToolConfig.PsfpBaseTime_Table_S1[j].data0;
                                temp_psfpBaseTime.data_array[1] = ToolConfig.PsfpBaseTime_Table_S1[j].data1;
                                temp_psfpBaseTime.data_array[2] = ToolConfig.PsfpBaseTime_Table_S1[j].data2;
                                temp_psfpBaseTime.data_array[3] = ToolConfig.PsfpBaseTime_Table_S1[j].data3;
                                temp_psfpBaseTime.data_array[4] = ToolConfig.PsfpBaseTime_Table_S1[j].data4;
                                temp_psfpBaseTime.data_array[5] = ToolConfig.PsfpBaseTime_Table_S1[j].data5;
                                break;
                            case 2:
                                temp_psfpBaseTime.tabAddr = ToolConfig.PsfpBaseTime_Table_S2[j].addr;
                                temp_psfpBaseTime.data_array[0] = ToolConfig.PsfpBaseTime_Table_S2[j].data0;
                                temp_psfpBaseTime.data_array[1] = ToolConfig.PsfpBaseTime_Table_S2[j].data1;
                                temp_psfpBaseTime.data_array[2] = ToolConfig.PsfpBaseTime_Table_S2[j].data2;
                                temp_psfpBaseTime.data_array[3] = ToolConfig.PsfpBaseTime_Table_S2[j].data3;
                                temp_psfpBaseTime.data_array[4] = ToolConfig.PsfpBaseTime_Table_S2[j].data4;
                                temp_psfpBaseTime.data_array[5] = ToolConfig.PsfpBaseTime_Table_S2[j].data5;
                                break;
                            case 3:
                                temp_psfpBaseTime.tabAddr = ToolConfig.PsfpBaseTime_Table_S3[j].addr;
                                temp_psfpBaseTime.data_array[0] = ToolConfig.PsfpBaseTime_Table_S3[j].data0;
                                temp_psfpBaseTime.data_array[1] = ToolConfig.PsfpBaseTime_Table_S3[j].data1;
                                temp_psfpBaseTime.data_array[2] = ToolConfig.PsfpBaseTime_Table_S3[j].data2;
                                temp_psfpBaseTime.data_array[3] = ToolConfig.PsfpBaseTime_Table_S3[j].data3;
                                temp_psfpBaseTime.data_array[4] = ToolConfig.PsfpBaseTime_Table_S3[j].data4;
                                temp_psfpBaseTime.data_array[5] = ToolConfig.PsfpBaseTime_Table_S3[j].data5;
                                break;
                            default:
                                break;
                        }
                        this.gTABLELstHdr906x.AddLast(temp_psfpBaseTime);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.ToString());
                }
            }
            // L2 entries are placed into hashed slots. parse_occupiedL2TableEnt_toke runs first,
            // and g_l2Table_entry_occupied is not cleared in this method, so any bits already set
            // when the loop starts count as occupied slots.
            this.gL2TableNodeNow = gL2TableHdr.First;
            parse_occupiedL2TableEnt_toke(g_occupied_ent_list);
            while (gL2TableNodeNow != null)
            {
                // Bit 0 of source_mac_addr[5] chooses the multicast or the unicast hash, and a
                // hashAlgorithm of 0 or non-zero chooses between the two hash functions. The
                // result is the first slot the scan below tries.
                if ((gL2TableNodeNow.Value.source_mac_addr[5] & 0x01) == 1)
                {
                    if (gL2TableNodeNow.Value.hashAlgorithm == 0)
                    {
                        temp_32 = BinaryUtil.Table_API.hash0_multicast_index_get(gL2TableNodeNow.Value);
                    }
                    else
                    {
                        temp_32 = BinaryUtil.Table_API.hash1_multicast_index_get(gL2TableNodeNow.Value);
                    }
                }
                else
                {
                    if (gL2TableNodeNow.Value.hashAlgorithm == 0)
                    {
                        temp_32 = BinaryUtil.Table_API.hash0_unicast_index_get(gL2TableNodeNow.Value);
                    }
                    else
                    {
                        temp_32 = BinaryUtil.Table_API.hash1_unicast_index_get(gL2TableNodeNow.Value);
                    }
                }
                // The occupancy vector holds one bit per slot, 32 slots per word, and the scan
                // takes the first free bit from the hashed slot upward. Example: index 40 gives
                // word 1, bit 8. If bits 8 and 9 are set, j ends at 2, bit 10 is set, and the
                // entry is placed at slot 42.
                uint bucketOffset = temp_32 / 32;
                byte bitOffset = (byte)(temp_32 % 32);

                // LUT bucket size = 8 entries
                for (j = 0; j < 8; j++)
                {
                    if ((g_l2Table_entry_occupied[bucketOffset] & (0x1 << (bitOffset + j))) == 0)
                    {
                        g_l2Table_entry_occupied[bucketOffset] |= (uint)(0x1 << (bitOffset + j));
                        break;
                    }
                }

                // When all eight slots are taken, the entry is skipped with a message box. No
                // record is produced for it, and its serialNumber keeps slot 0 in final_l2_index.
                if (j >= 8)
                {
                    System.Windows.MessageBox.Show("hash conflict in bucket " + (temp_32 / 4));
                    gL2TableNodeNow = gL2TableNodeNow.Next;
                    continue;
                }
                // The placed slot, not the hash index, becomes the table address. It is saved
                // under serialNumber so the routing network and static host tables can refer to
                // it.
                temp_32 += (uint)j;

                final_l2_index[gL2TableNodeNow.Value.serialNumber] = (ushort)temp_32;
                struct_table_reg_906x tmpReg = new struct_table_reg_906x();

                tmpReg.tabAddr = temp_32;
                tmpReg.tabType = 2;
                tmpReg.tabLen = 12;
                // The three data words are zeroed before being passed to the multicast or unicast
                // converter, matching the 12-byte tabLen.
                for (i = 0; i < 3; i++)
                {
                    tmpReg.data_array[i] = 0;
                }

                if ((gL2TableNodeNow.Value.source_mac_addr[5] & 0x1) == 1)
                {
                    BinaryUtil.Table_API.L2Table_struct_to_regList_multicast_906x(gL2TableNodeNow.Value, tmpReg.data_array);
                }
                else
                {
                    BinaryUtil.Table_API.L2Table_struct_to_regList_unicast_906x(gL2TableNodeNow.Value, tmpReg.data_array);
                }

                this.gTABLELstHdr906x.AddLast(tmpReg);

                gL2TableNodeNow = gL2TableNodeNow.Next;
            }

            this.gVlanTableNodeNow = gVlanTableHdr.First;

            // Unlike the L2 vector, the VLAN occupancy vector is reset on every call. Its 32 words
            // of 32 bits cover 256 buckets of four slots.
            for (j = 0; j < 32; j++)
            {
                //VLAN_occupied_bit_vector = 32 * uint32s = 32 uint32 * 32 bits per uint32s = 32 * 32 / 4
                g_vlanTable_entry_occupied[j] = 0;
            }
            while (gVlanTableNodeNow != null)
            {
                //VLAN_bucket_size = 4
                uint bucketOffset = ((gVlanTableNodeNow.Value.vlanID & 0xFF) * 4) / 32;
                byte bitOffset = (byte)(((gVlanTableNodeNow.Value.vlanID & 0xFF) * 4) % 32);
                for (j = (4 - 1); j >= 0; j--)
                {
                    if ((g_vlanTable_entry_occupied[bucketOffset] & (0x1 << (bitOffset + j))) == 0)
                    {
                        g_vlanTable_entry_occupied[bucketOffset] |= (uint)(0x1 << (bitOffset + j));
                        break;
                    }
                }

                // j drops below 0 only when all four slots were taken. That VLAN is reported and
                // skipped, so at most four VLANs that share the same low eight bits get a record.
                if (j < 0)
                {
                    System.Windows.MessageBox.Show("VLAN bucket is full " + (gVlanTableNodeNow.Value.vlanID / 4));
                    gVlanTableNodeNow = gVlanTableNodeNow.Next;
                    continue;
                }

                struct_table_reg_906x tmpReg = new struct_table_reg_906x();

                // The table address is the VLAN ID itself. The bucket check above only limits how
                // many VLANs may share the same low eight bits.
                tmpReg.tabAddr = gVlanTableNodeNow.Value.vlanID;
                // VLAN records carry type 0 and three data words, passed to the VLAN converter.
                tmpReg.tabType = 0;
                tmpReg.tabLen = 12;
                BinaryUtil.Table_API.vlanTable_struct_to_regList_906x(gVlanTableNodeNow.Value, tmpReg.data_array);

                this.gTABLELstHdr906x.AddLast(tmpReg);

                gVlanTableNodeNow = gVlanTableNodeNow.Next;
            }

            // Each routing entry is packed into a byte record, with multi-byte numbers stored
            // little-endian. The layout is: destination IP at 0-15, mask at 16-31, next-hop
            // interface, IP version, hit and valid at 32-35, next-hop IP at 36-51, sp and dp at
            // 52-55, and spi at 56-71, for 72 bytes in all. temp_32 is reused as the running byte
            // offset.
            this.gRoutingTableNodeNow = gRoutingTableHdr.First;
            while (gRoutingTableNodeNow != null)
            {

                struct_routing_table_reg rtable = new struct_routing_table_reg();

                rtable.valid = true;
                temp_32 = 0;

                for (j = 0; j < 16; j++)
                {
                    rtable.data_array[temp_32 + j] = gRoutingTableNodeNow.Value.dest_ip_addr[j];
                }
                temp_32 += 16;

                for (j = 0; j < 16; j++)
                {
                    rtable.data_array[temp_32 + j] = gRoutingTableNodeNow.Value.subnet_mask[j];
                }
                temp_32 += 16;

                rtable.data_array[temp_32] = gRoutingTableNodeNow.Value.next_hop_intf_id;
                rtable.data_array[temp_32 + 1] = gRoutingTableNodeNow.Value.ip_ver;
                rtable.data_array[temp_32 + 2] = gRoutingTableNodeNow.Value.hit;
                rtable.data_array[temp_32 + 3] = gRoutingTableNodeNow.Value.valid;
                temp_32 += 4;

                for (j = 0; j < 16; j++)
                {
                    rtable.data_array[temp_32 + j] = gRoutingTableNodeNow.Value.next_hop_ip[j];
                }
                temp_32 += 16;

                rtable.data_array[temp_32] = (byte)(gRoutingTableNodeNow.Value.sp & 0xFF);
                rtable.data_array[temp_32 + 1] = (byte)(gRoutingTableNodeNow.Value.sp >> 8);
                rtable.data_array[temp_32 + 2] = (byte)(gRoutingTableNodeNow.Value.dp & 0xFF);
                rtable.data_array[temp_32 + 3] = (byte)(gRoutingTableNodeNow.Value.dp >> 8);
                temp_32 += 4;

                for (j = 0; j < 16; j++)
                {
                    rtable.data_array[temp_32 + j] = gRoutingTableNodeNow.Value.spi[j];
                }
                temp_32 += 16;

                this.gRoutingTableDataHdr.AddLast(rtable);
                this.gRoutingTableNodeNow = this.gRoutingTableNodeNow.Next;
            }
            // Interface records are 32 bytes: IVID at 0-1, MAC at 2-7, gateway IP at 8-23, valid
            // and physical_PN at 24-25, MTU_IDX at 26-27, and sp and dp at 28-31, all
            // little-endian.
            this.gRoutingIntfNodeNow = gRoutingIntfHdr.First;
            while (this.gRoutingIntfNodeNow != null)
            {
                struct_routing_intf_reg rintf = new struct_routing_intf_reg();

                rintf.valid = true;
                temp_32 = 0;

                rintf.data_array[temp_32] = (byte)(gRoutingIntfNodeNow.Value.IVID & 0xFF);
                rintf.data_array[temp_32 + 1] = (byte)(gRoutingIntfNodeNow.Value.IVID >> 8);
                temp_32 += 2;

                for (j = 0; j < 6; j++)
                {
                    rintf.data_array[temp_32 + j] = gRoutingIntfNodeNow.Value.MAC[j];
                }
                temp_32 += 6;

                for (j = 0; j < 16; j++)
                {
                    rintf.data_array[temp_32 + j] = gRoutingIntfNodeNow.Value.gateway_ip_addr[j];
                }
                temp_32 += 16;

                rintf.data_array[temp_32] = gRoutingIntfNodeNow.Value.valid;
                rintf.data_array[temp_32 + 1] = gRoutingIntfNodeNow.Value.physical_PN;
                rintf.data_array[temp_32 + 2] = (byte)(gRoutingIntfNodeNow.Value.MTU_IDX & 0xFF);
                rintf.data_array[temp_32 + 3] = (byte)(gRoutingIntfNodeNow.Value.MTU_IDX >> 8);
                temp_32 += 4;

                rintf.data_array[temp_32] = (byte)(gRoutingIntfNodeNow.Value.sp & 0xFF);
                rintf.data_array[temp_32 + 1] = (byte)(gRoutingIntfNodeNow.Value.sp >> 8);
                rintf.data_array[temp_32 + 2] = (byte)(gRoutingIntfNodeNow.Value.dp & 0xFF);
                rintf.data_array[temp_32 + 3] = (byte)(gRoutingIntfNodeNow.Value.dp >> 8);
                temp_32 += 4;

                this.gRoutingIntfDataHdr.AddLast(rintf);
                this.gRoutingIntfNodeNow = this.gRoutingIntfNodeNow.Next;
            }

            // Multicast routing records are 56 bytes: source and destination IP at 0-31, ports at
            // 32-35, IP version, hit, valid and config at 36-39, next_hop_if at 40-47, rhTblGrp at
            // 48-51 and hostTblIdx at 52-55.
            this.gRoutingMcNodeNow = gRoutingMcHdr.First;
            while (this.gRoutingMcNodeNow != null)
            {
                struct_routing_mc_reg rintf = new struct_routing_mc_reg();

                rintf.valid = true;
                temp_32 = 0;

                for (j = 0; j < 16; j++)
                {
                    rintf.data_array[temp_32 + j] = gRoutingMcNodeNow.Value.mc_sip_addr[j];
                }
                temp_32 += 16;

                for (j = 0; j < 16; j++)
                {
                    rintf.data_array[temp_32 + j] = gRoutingMcNodeNow.Value.mc_dip_addr[j];
                }
                temp_32 += 16;

                rintf.data_array[temp_32] = (byte)(gRoutingMcNodeNow.Value.mc_sp & 0xFF);
                rintf.data_array[temp_32 + 1] = (byte)(gRoutingMcNodeNow.Value.mc_sp >> 8);
                rintf.data_array[temp_32 + 2] = (byte)(gRoutingMcNodeNow.Value.mc_dp & 0xFF);
                rintf.data_array[temp_32 + 3] = (byte)(gRoutingMcNodeNow.Value.mc_dp >> 8);
                temp_32 += 4;

                rintf.data_array[temp_32] = gRoutingMcNodeNow.Value.ip_ver;
                rintf.data_array[temp_32 + 1] = gRoutingMcNodeNow.Value.hit;
                rintf.data_array[temp_32 + 2] = gRoutingMcNodeNow.Value.valid;
                rintf.data_array[temp_32 + 3] = gRoutingMcNodeNow.Value.config;
                temp_32 += 4;

                // next_hop_if is stored in reverse, so its element 7 lands at byte 40 and element
                // 0 at byte 47.
                for (j = 0; j < 8; j++)
                {
                    rintf.data_array[temp_32 + j] = gRoutingMcNodeNow.Value.next_hop_if[7 - j];
                }
                temp_32 += 8;

                rintf.data_array[temp_32] = (byte)((gRoutingMcNodeNow.Value.rhTblGrp) & 0xFF);
                rintf.data_array[temp_32 + 1] = (byte)((gRoutingMcNodeNow.Value.rhTblGrp >> 8) & 0xFF);
                rintf.data_array[temp_32 + 2] = (byte)((gRoutingMcNodeNow.Value.rhTblGrp >> 16) & 0xFF);
                rintf.data_array[temp_32 + 3] = (byte)((gRoutingMcNodeNow.Value.rhTblGrp >> 24) & 0xFF);
                temp_32 += 4;

                rintf.data_array[temp_32] = (byte)((gRoutingMcNodeNow.Value.hostTblIdx) & 0xFF);
                rintf.data_array[temp_32 + 1] = (byte)((gRoutingMcNodeNow.Value.hostTblIdx >> 8) & 0xFF);
                rintf.data_array[temp_32 + 2] = (byte)((gRoutingMcNodeNow.Value.hostTblIdx >> 16) & 0xFF);
                rintf.data_array[temp_32 + 3] = (byte)((gRoutingMcNodeNow.Value.hostTblIdx >> 24) & 0xFF);
                temp_32 += 4;

                this.gRoutingMcDataHdr.AddLast(rintf);
                this.gRoutingMcNodeNow = this.gRoutingMcNodeNow.Next;
            }

            // Network records are 84 bytes. Destination IP and its care mask fill 0-31, and source
            // IP and its care mask fill 32-63. ip_ver, hit, valid, egrif_idx, sp, dp, sp_care,
            // dp_care, l2_idx, ttl_chk and ttl_dec fill 64-79, and four zero bytes fill 80-83.
            this.gRoutingNetNodeNow = gRoutingNetHdr.First;

            while (gRoutingNetNodeNow != null)
            {
                struct_routing_network_tbl rinfo = new struct_routing_network_tbl();
                rinfo.valid = true;
                temp_32 = 0;

                // l2_idx arrives as an L2 serialNumber and is replaced by the slot placed earlier,
                // so the L2 loop must run first. The write goes into the caller's entry, which
                // holds the slot after this call. A serial whose L2 entry was not placed maps to
                // 0, and a serial of 4096 or more throws.
                gRoutingNetNodeNow.Value.l2_idx = final_l2_index[gRoutingNetNodeNow.Value.l2_idx];

                for (j = 0; j < 16; j++)
                {
                    rinfo.data_array[temp_32] = gRoutingNetNodeNow.Value.dip_addr[j];
                    temp_32++;
                }

                for (j = 0; j < 16; j++)
                {
                    rinfo.data_array[temp_32] = gRoutingNetNodeNow.Value.dip_care[j];
                    temp_32++;
                }

                for (j = 0; j < 16; j++)
                {
                    rinfo.data_array[temp_32] = gRoutingNetNodeNow.Value.sip_addr[j];
                    temp_32++;
                }

                for (j = 0; j < 16; j++)
                {
                    rinfo.data_array[temp_32] = gRoutingNetNodeNow.Value.sip_care[j];
                    temp_32++;
                }

                rinfo.data_array[temp_32] = gRoutingNetNodeNow.Value.ip_ver;
                rinfo.data_array[temp_32 + 1] = gRoutingNetNodeNow.Value.hit;
                rinfo.data_array[temp_32 + 2] = gRoutingNetNodeNow.Value.valid;
                rinfo.data_array[temp_32 + 3] = gRoutingNetNodeNow.Value.egrif_idx;
                rinfo.data_array[temp_32 + 4] = (byte)(gRoutingNetNodeNow.Value.sp & 0xFF);
                rinfo.data_array[temp_32 + 5] = (byte)(gRoutingNetNodeNow.Value.sp >> 8);
                rinfo.data_array[temp_32 + 6] = (byte)(gRoutingNetNodeNow.Value.dp & 0xFF);
                rinfo.data_array[temp_32 + 7] = (byte)(gRoutingNetNodeNow.Value.dp >> 8);
                rinfo.data_array[temp_32 + 8] = (byte)(gRoutingNetNodeNow.Value.sp_care & 0xFF);
                rinfo.data_array[temp_32 + 9] = (byte)(gRoutingNetNodeNow.Value.sp_care >> 8);
                rinfo.data_array[temp_32 + 10] = (byte)(gRoutingNetNodeNow.Value.dp_care & 0xFF);
                rinfo.data_array[temp_32 + 11] = (byte)(gRoutingNetNodeNow.Value.dp_care >> 8);
                rinfo.data_array[temp_32 + 12] = (byte)(gRoutingNetNodeNow.Value.l2_idx & 0xFF);
                rinfo.data_array[temp_32 + 13] = (byte)(gRoutingNetNodeNow.Value.l2_idx >> 8);
                rinfo.data_array[temp_32 + 14] = gRoutingNetNodeNow.Value.ttl_chk;
                rinfo.data_array[temp_32 + 15] = gRoutingNetNodeNow.Value.ttl_dec;
                temp_32 += 16;

                for (j = 0; j < 4; j++)
                {
                    rinfo.data_array[temp_32] = 0;
                    temp_32++;
                }

                this.gRoutingNetDataHdr.AddLast(rinfo);
                gRoutingNetNodeNow = gRoutingNetNodeNow.Next;
            }

            // Static host records are 44 bytes: source and destination IP at 0-31, sport and dport
            // at 32-35, the translated l2_idx and config_info at 36-39, and hostTblIdx at 40-43.
            this.gRoutingUniNodeNow = gRoutingUniHdr.First;

            while (gRoutingUniNodeNow != null)
            {
                struct_routing_static_host_tbl_s rinfo = new struct_routing_static_host_tbl_s();

                rinfo.valid = true;
                temp_32 = 0;

                // Like the network table, this replaces the caller's serial number with the placed
                // L2 slot.
                // The entry is a struct, so it is changed through a copy and stored back.
                DataType.rt_static_host_tbl_s uniEntry = gRoutingUniNodeNow.Value;
                uniEntry.l2_idx = final_l2_index[uniEntry.l2_idx];
                gRoutingUniNodeNow.Value = uniEntry;

                for (j = 0; j < 16; j++)
                {
                    rinfo.data_array[temp_32 + j] = gRoutingUniNodeNow.Value.sip_addr[j];
                }
                temp_32 += 16;

                for (j = 0; j < 16; j++)
                {
                    rinfo.data_array[temp_32 + j] = gRoutingUniNodeNow.Value.dip_addr[j];
                }
                temp_32 += 16;

                rinfo.data_array[temp_32] = (byte)(gRoutingUniNodeNow.Value.sport & 0xFF);
                rinfo.data_array[temp_32 + 1] = (byte)(gRoutingUniNodeNow.Value.sport >> 8);
                rinfo.data_array[temp_32 + 2] = (byte)(gRoutingUniNodeNow.Value.dport & 0xFF);
                rinfo.data_array[temp_32 + 3] = (byte)(gRoutingUniNodeNow.Value.dport >> 8);
                temp_32 += 4;

                rinfo.data_array[temp_32] = (byte)(gRoutingUniNodeNow.Value.l2_idx & 0xFF);
                rinfo.data_array[temp_32 + 1] = (byte)(gRoutingUniNodeNow.Value.l2_idx >> 8);
                rinfo.data_array[temp_32 + 2] = (byte)(gRoutingUniNodeNow.Value.config_info & 0xFF);
                rinfo.data_array[temp_32 + 3] = (byte)(gRoutingUniNodeNow.Value.config_info >> 8);
                temp_32 += 4;

                rinfo.data_array[temp_32] = (byte)((gRoutingUniNodeNow.Value.hostTblIdx) & 0xFF);
                rinfo.data_array[temp_32 + 1] = (byte)((gRoutingUniNodeNow.Value.hostTblIdx >> 8) & 0xFF);
                rinfo.data_array[temp_32 + 2] = (byte)((gRoutingUniNodeNow.Value.hostTblIdx >> 16) & 0xFF);
                rinfo.data_array[temp_32 + 3] = (byte)((gRoutingUniNodeNow.Value.hostTblIdx >> 24) & 0xFF);
                temp_32 += 4;

                this.gRoutingUniDataHdr.AddLast(rinfo);
                gRoutingUniNodeNow = this.gRoutingUniNodeNow.Next;
            }

            // ACL rules are checked by position, 0 to 511. A ruleStatus of 2 produces a rule
            // record of type 0x07 (56 bytes) and an action record of type 0x04 (16 bytes), plus a
            // policer record of type 0x06 (8 bytes) when enPolicer is set. All three are addressed
            // by the rule's index.
            for (j = 0; j < 512; j++)
            {
                if (gACLRuleArray[j].ruleStatus == 2)
                {
                    //write ACL Rule Field Table
                    struct_table_reg_906x tmpReg = new struct_table_reg_906x();
                    tmpReg.tabAddr = (uint)j;
                    tmpReg.tabType = 0x07;
                    tmpReg.tabLen = 56;
                    BinaryUtil.Table_API.aclTable_struct_to_regList_906x(gACLRuleArray[j], tmpReg.data_array);
                    this.gTABLELstHdr906x.AddLast(tmpReg);

                    //write ACL Action Field Table
                    tmpReg = new struct_table_reg_906x();
                    tmpReg.tabAddr = (uint)j;
                    tmpReg.tabType = 0x04;
                    tmpReg.tabLen = 16;
                    BinaryUtil.Table_API.aclActionInfoField_struct_to_regList_906x(gACLRuleArray[j], tmpReg.data_array);
                    this.gTABLELstHdr906x.AddLast(tmpReg);

                    //write ACL Policer Field Table
                    if (gACLRuleArray[j].enPolicer)
                    {
                        tmpReg = new struct_table_reg_906x();
                        tmpReg.tabAddr = (uint)j;
                        tmpReg.tabType = 0x06;
                        tmpReg.tabLen = 8;
                        BinaryUtil.Table_API.aclPolicerField_struct_to_regList_906x(gACLRuleArray[j], tmpReg.data_array);
                        this.gTABLELstHdr906x.AddLast(tmpReg);
                    }
                }
            }

            // The reverse flags of all 512 rules are packed into 16 register words in domain 6:
            // bit l of word j stands for rule j * 32 + l, and word j goes to address 0x4A2100C0 +
            // 4 * j. Example: flagging rules 33 and 35 gives 0x0000000A at 0x4A2100C4. Only
            // non-zero words are added, and they are appended after the merge with no agreement
            // check against earlier entries.
            for (j = 0; j < 16; j++)
            {
                temp_32 = 0;
                struct_final_reg temp_reg = new struct_final_reg();
                for (int l = 0; l < 32; l++)
                {
                    // reverse must equal 1 exactly; any other non-zero value leaves the bit clear.
                    if (gACLRuleArray[j * 32 + l].reverse == 1)
                        temp_32 |= 1u << l;
                }
                if (temp_32 != 0)
                {
                    temp_reg.bitEn = 0;
                    temp_reg.regCfgVal = temp_32;
                    temp_reg.regDomain = 0x06;
                    temp_reg.regAddr = (uint)(0x4A2100C0 + j * 4);
                    temp_reg.valid = true;
                    this.gFinalRegLstHdr.AddLast(temp_reg);
                }
            }
            // reset_flash is cleared before gen_bin_file_906x receives it, and the image bytes
            // written later are read from this buffer.
            for (i = 0; i < ConfigLen; i++)
            {
                reset_flash[i] = 0x00;
            }


            // The caller's MAC register entries go onto the end of the list without checks, so
            // they follow every merged setting and reverse word.
            foreach (struct_final_reg temp_reg in modifiedMacRegList)
            {
                gFinalRegLstHdr.AddLast(temp_reg);
            }
            // reg.log is created or overwritten in the working directory, with one line per final
            // register: the domain as two digits, and the address and config value as eight hex
            // digits each.
            reg_log = new StreamWriter("reg.log");
            this.gFinalRegNodeNow = this.gFinalRegLstHdr.First;
            while (gFinalRegNodeNow != null)
            {
                reg_log.WriteLine("Aregtype" + gFinalRegNodeNow.Value.regDomain.ToString("D2") + " address " + gFinalRegNodeNow.Value.regAddr.ToString("X8") + " config value = " + gFinalRegNodeNow.Value.regCfgVal.ToString("X8"));
                gFinalRegNodeNow = gFinalRegNodeNow.Next;
            }

            reg_log.Close();
            // gen_bin_file_906x receives the cleared buffer and the final register list, and the
            // output that follows reads reset_flash and g_final_config_length. A result of 2 is
            // reported as a header length problem and any other non-zero result as a data length
            // problem; both return 1.
            int generated905xBin = gen_bin_file_906x(reset_flash, this.gFinalRegLstHdr);
            if (generated905xBin != 0)
            {
                if (generated905xBin == 2)
                {
                    errMsg = "Configuration Header length out of range. Please Modify the 'Config Length' as 4 Bytes in 'Make Image' Window";
                }
                else
                {
                    errMsg = "Configuration Data length out of range.";
                }
                // These length failures return without clearing gFinalRegLstHdr, so the merged
                // list is kept.
                return 1;
            }

            FileStream fstream = null;
            try
            {
                System.Console.WriteLine("Final Config Length: " + g_final_config_length);
                // The configuration must leave 64 bytes of ConfigLen free, so at most 131008 bytes
                // pass this check.
                if (g_final_config_length > ConfigLen - 64)
                {
                    errMsg = "Configuration Length is More Than 8192!!";
                    return 1;
                }
                // StackUnit 1, 2 or 3 writes only the configuration into fw_config.bin in the
                // working directory, at Addr_S1, Addr_S2 or Addr_S3 respectively, and returns 0.
                // It then stores the length as a count of 16-byte blocks, low byte first, at
                // 0x40030, 0x40032 or 0x40034. Example: 100 bytes get 12 zero bytes of padding and
                // a block count of (100 + 15) >> 4 = 7.
                if (ToolConfig.StackUnit == 1)
                {
                    // FileMode.OpenOrCreate keeps the existing contents and does not shorten the
                    // file, so only the ranges written here change.
                    FileStream fstr = new FileStream("fw_config.bin", FileMode.OpenOrCreate);
                    fstr.Seek(ToolConfig.Addr_S1, SeekOrigin.Begin);
                    for (int k = 0; k < g_final_config_length; k++)
                    {
                        fstr.WriteByte((byte)(reset_flash[k] & 0xFF));
                    }
                    // When the length is already a multiple of 16, the computed padding is 16 and
                    // nothing is written.
                    uint padding_size = (uint)(16 - (g_final_config_length % 16));
                    if (padding_size != 16)
                    {
                        for (uint k = 0; k < padding_size; k++)
                            fstr.WriteByte(0x00);
                    }
                    fstr.Seek(0x40030, SeekOrigin.Begin);
                    // (length + 15) >> 4 rounds up to whole 16-byte blocks, and the two bytes are
                    // written low byte first.
                    fstr.WriteByte((byte)(((g_final_config_length + 15) >> 4) & 0xFF));
                    fstr.WriteByte((byte)((((g_final_config_length + 15) >> 4) & 0xFF00) >> 8));
                    fstr.Close();
                    // GenImagecount counts down across calls, and the completion message appears
                    // only when it reaches 0.
                    ToolConfig.GenImagecount--;
                    if (ToolConfig.GenImagecount == 0)
                        System.Windows.MessageBox.Show("Binary file has been generated!!");
                    return 0;
                }
                else if (ToolConfig.StackUnit == 2)
                {
                    FileStream fstr = new FileStream("fw_config.bin", FileMode.OpenOrCreate);
                    fstr.Seek(ToolConfig.Addr_S2, SeekOrigin.Begin);
                    for (int k = 0; k < g_final_config_length; k++)
                    {
                        fstr.WriteByte((byte)(reset_flash[k] & 0xFF));
                    }
                    uint padding_size = (uint)(16 - (g_final_config_length % 16));
                    if (padding_size != 16)
                    {
                        for (uint k = 0; k < padding_size; k++)
                            fstr.WriteByte(0x00);
                    }
                    fstr.Seek(0x40032, SeekOrigin.Begin);
                    fstr.WriteByte((byte)(((g_final_config_length + 15) >> 4) & 0xFF));
                    fstr.WriteByte((byte)((((g_final_config_length + 15) >> 4) & 0xFF00) >> 8));
                    fstr.Close();
                    ToolConfig.GenImagecount--;
                    if (ToolConfig.GenImagecount == 0)
                        System.Windows.MessageBox.Show("Binary file has been generated!!");
                    return 0;
                }
                else if (ToolConfig.StackUnit == 3)
                {
                    FileStream fstr = new FileStream("fw_config.bin", FileMode.OpenOrCreate);
                    fstr.Seek(ToolConfig.Addr_S3, SeekOrigin.Begin);
                    for (int k = 0; k < g_final_config_length; k++)
                    {
                        fstr.WriteByte((byte)(reset_flash[k] & 0xFF));
                    }
                    uint padding_size = (uint)(16 - (g_final_config_length % 16));
                    if (padding_size != 16)
                    {
                        for (uint k = 0; k < padding_size; k++)
                            fstr.WriteByte(0x00);
                    }
                    fstr.Seek(0x40034, SeekOrigin.Begin);
                    fstr.WriteByte((byte)(((g_final_config_length + 15) >> 4) & 0xFF));
                    fstr.WriteByte((byte)((((g_final_config_length + 15) >> 4) & 0xFF00) >> 8));
                    fstr.Close();
                    ToolConfig.GenImagecount--;
                    if (ToolConfig.GenImagecount == 0)
                        System.Console.WriteLine("Binary file has been generated!!");
                    return 0;
                }

                // Any other StackUnit builds the full image from a fresh copy of the firmware file
                // in the executable's folder.
                string newFilePath = Application.StartupPath + "//fw_config.bin";

                // With overwrite set to true, File.Copy replaces any earlier fw_config.bin at that
                // path each time.
                File.Copy(ToolConfig.FirmwarePath, newFilePath, true);
                fstream = new FileStream(newFilePath, FileMode.OpenOrCreate);

                int cal_error = 0;
                // temp_32 is the firmware size in 16-byte blocks, taken before padding; it goes
                // into the header when gBootUpModeSelIdx is non-zero. Example: 0x3F05 bytes give
                // (0x3F05 + 15) >> 4 = 0x3F1, and 11 zero bytes then bring the file to 0x3F10.
                temp_32 = (uint)(fstream.Length + 15) >> 4;
                fstream.Seek(fstream.Length, SeekOrigin.Begin);
                uint padding_size1 = (uint)(16 - (fstream.Length % 16));
                if (padding_size1 != 16)
                {
                    for (uint k = 0; k < padding_size1; k++)
                        fstream.WriteByte(0x00);
                }
                fstream.Seek(0, SeekOrigin.End);
                
                // The file is then filled with 0xFF up to the image length: 0x60000 when
                // GenImagecount is 1, otherwise 0xC0000. A file already that long is left as it
                // is.
                int paddingSize = Image_len_stk;

                if (ToolConfig.GenImagecount == 1)
                {
                    paddingSize = Image_len_nostk;
                }

                for (int k = (int)fstream.Length; k < paddingSize; k++)
                {
                    fstream.WriteByte(0xff);
                }

                // The 16 bytes of flash_speed_channel go at 0x40000. Unless Calibrate9075 is set,
                // the 16-byte default pattern follows at 0x40010.
                fstream.Seek(0x40000, SeekOrigin.Begin);
                for (j = 0; j < 16; j++)
                    fstream.WriteByte(flash_speed_channel[j]);

                if (!ToolConfig.Calibrate9075)
                {
                    fstream.Seek(0x40010, SeekOrigin.Begin);
                    for (j = 0; j < 16; j++)
                        fstream.WriteByte(flash_cal_pattern[j]);
                }
                else
                {
                    // The calibration file is calibrate.bin in the working directory, unless
                    // Caliselect is set, in which case ToolConfig.Califile is used. Its second 16
                    // bytes must equal flash_cal_pattern, and bytes 13 to 15 must hold the three
                    // fixed values checked below. A file shorter than 32 bytes yields a short
                    // array, the indexing throws, and the outer catch returns 1.
                    if (!ToolConfig.Caliselect)
                    {
                        BinaryReader binReader = new BinaryReader(File.Open("calibrate.bin", FileMode.Open));
                        calpat = binReader.ReadBytes(32);
                        binReader.Close();
                    }
                    else
                    {
                        BinaryReader binReader = new BinaryReader(File.Open(ToolConfig.Califile, FileMode.Open));
                        calpat = binReader.ReadBytes(32);
                        binReader.Close();
                    }
                    for (j = 0; j < 16; j++)
                    {
                        if (calpat[j + 16] != flash_cal_pattern[j])
                        {
                            cal_error = 1;
                        }
                    }

                    if (!((calpat[13] == 0x99) && (calpat[14] == 0x88) && (calpat[15] == 0xFE)))
                    {
                        cal_error = 1;
                    }

                    // A valid file replaces all 32 bytes from 0x40000, including the speed channel
                    // bytes. An invalid one keeps the speed channel and writes the default pattern
                    // after a message box.
                    if (cal_error == 0)
                    {
                        fstream.Seek(0x40000, SeekOrigin.Begin);
                        for (j = 0; j < 32; j++)
                        {
                            fstream.WriteByte(calpat[j]);
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Calibrated pattern incorrect. Use Default flash pattern. ");
                        fstream.Seek(0x40010, SeekOrigin.Begin);
                        for (j = 0; j < 16; j++)
                            fstream.WriteByte(flash_cal_pattern[j]);
                    }
                }

                // Every path above leaves the stream at 0x40020, where this 32-byte block is
                // written. Bytes not set below stay 0xFF, and bytes 6 and 7 hold the configuration
                // length in 16-byte blocks, low byte first.
                for (j = 0; j < 32; j++)
                {
                    Stack_Data[j] = 0xFF;
                }

                Stack_Data[0] = 0x99;
                Stack_Data[1] = 0x88;
                // Cfglen changes only byte 3.
                if (ToolConfig.Cfglen)
                {
                    Stack_Data[3] = 0xFB;
                }
                // Bytes 4 and 5 get the firmware block count computed earlier only when
                // gBootUpModeSelIdx is non-zero; otherwise they are 0.
                if (gBootUpModeSelIdx == 0)
                {
                    Stack_Data[4] = 0;
                    Stack_Data[5] = 0;
                }
                else
                {
                    Stack_Data[4] = (byte)(temp_32 & 0xFF);
                    Stack_Data[5] = (byte)((temp_32 & 0xFF00) >> 8);
                    Stack_Data[2] &= 0xFF;
                }
                Stack_Data[6] = (byte)(((g_final_config_length + 15) >> 4) & 0xFF);
                Stack_Data[7] = (byte)((((g_final_config_length + 15) >> 4) & 0xFF00) >> 8);
                // A non-empty configuration clears bit 1 of byte 2, giving 0xFD; otherwise byte 2
                // stays 0xFF.
                if (g_final_config_length != 0)
                {
                    Stack_Data[2] &= 0xFD;
                }
                for (j = 0; j < 32; j++)
                {
                    fstream.WriteByte(Stack_Data[j]);
                }

                // phyFlashHeader fills 0x40040 to 0x4004F, so it must hold at least 16 bytes.
                fstream.Seek(0x40040, SeekOrigin.Begin);
                for (j = 0; j < 16; j++)
                {
                    fstream.WriteByte(phyFlashHeader[j]);
                }

                // Stackmem 2 zeroes the four bytes from 0x40032, and Stackmem 3 the two bytes from
                // 0x40034; both ranges lie inside the block just written at 0x40020. Other values
                // change nothing.
                switch (ToolConfig.Stackmem)
                {
                    case 1:
                        break;
                    case 2:
                        fstream.Seek(0x40032, SeekOrigin.Begin);
                        for (j = 0; j < 4; j++)
                        {
                            fstream.WriteByte(0x00);
                        }
                        break;
                    case 3:
                        fstream.Seek(0x40034, SeekOrigin.Begin);
                        for (j = 0; j < 2; j++)
                        {
                            fstream.WriteByte(0x00);
                        }
                        break;
                    case 4:
                        break;
                }
                // Four bytes at 0x3F80 of the original firmware file are copied to 0x4004A, over
                // bytes 10 to 13 of the phyFlashHeader written above.
                FileStream firmware_stream = new FileStream(ToolConfig.FirmwarePath, FileMode.Open, FileAccess.Read);
                byte[] firmvareHeader = new byte[4];
                firmware_stream.Seek(0x3f80, SeekOrigin.Begin);
                firmware_stream.Read(firmvareHeader, 0, 4);
                firmware_stream.Close();
                fstream.Seek(0x4004a, SeekOrigin.Begin);

                for (j = 0; j < 4; j++)
                    fstream.WriteByte(firmvareHeader[j]);

                //MD5 of Config Settings
                byte[] md5Result = new byte[16];
                // The digest is chained. The first pass hashes up to 1024 configuration bytes, and
                // each later pass hashes the previous 16-byte digest followed by up to 1008 more
                // bytes. Example: 2500 bytes are hashed as 1024, then 16 + 1008, then 16 + 468. An
                // empty configuration skips the loop.
                int lengthOfInput = 0;
                int l = 0;

                while (l < g_final_config_length)
                {
                    if (l == 0)
                    {
                        if (g_final_config_length >= 1024)
                        {
                            lengthOfInput = 1024;
                        }
                        else
                        {
                            lengthOfInput = g_final_config_length;
                        }

                        // The copy loop is bounded by both the chunk size and the total length, so
                        // l ends at the number of bytes consumed.
                        for (j = 0; j < lengthOfInput && l < g_final_config_length; j++, l++)
                        {
                            headMD5_array[j] = reset_flash[l];
                        }

                        //Get first value
                        md5Result = getMD5Hash(headMD5_array, lengthOfInput);

                    }
                    else
                    {

                        // After the first pass, each chunk is at most 1008 bytes, so with the
                        // 16-byte digest in front no input is longer than 1024 bytes.
                        if ((g_final_config_length - l) >= 1008)
                        {
                            lengthOfInput = 1008;
                        }
                        else
                        {
                            lengthOfInput = g_final_config_length - l;
                        }

                        //Read first 16 bytes of md5 result
                        for (j = 0; j < 16; j++)
                        {
                            headMD5_array[j] = md5Result[j];
                        }

                        //Provide index of 16 in md5_array and copy relevant amount + 16 from input_array
                        for (j = 16; j < (lengthOfInput + 16) && l < g_final_config_length; j++, l++)
                        {
                            headMD5_array[j] = reset_flash[l];
                        }

                        //Update md5Result
                        md5Result = getMD5Hash(headMD5_array, lengthOfInput + 16);

                    }

                }

                // With StackUnit 0, the configuration follows at 262240 (0x40060) with zero
                // padding to 16 bytes, and GenImagecount drops by one. Other StackUnit values
                // reaching here close the file without writing the configuration.
                if (ToolConfig.StackUnit == 0)
                {
                    fstream.Seek(262240, SeekOrigin.Begin);
                    for (int k = 0; k < g_final_config_length; k++)
                    {
                        fstream.WriteByte((byte)(reset_flash[k] & 0xFF));
                    }
                    uint padding_size = (uint)(16 - (g_final_config_length % 16));
                    if (padding_size != 16)
                    {
                        for (uint k = 0; k < padding_size; k++)
                            fstream.WriteByte(0x00);
                    }

                    fstream.Close();
                    ToolConfig.GenImagecount--;
                }
                else
                {
                    fstream.Close();
                }

                // A non-empty CustomizedNumber is parsed as hexadecimal and written as eight
                // bytes, low byte first, at 262224 (0x40050) of fw_config.bin, opened by its
                // relative name. Parse or write errors go only to the console, and the method
                // continues.
                if (ToolConfig.CustomizedNumber != null && ToolConfig.CustomizedNumber != "")
                {
                    try
                    {
                        // A non-hex character or a value wider than 64 bits makes the conversion
                        // throw, and the exception is caught below.
                        UInt64 number = Convert.ToUInt64(ToolConfig.CustomizedNumber, 16);
                        byte[] number_array = new byte[8];
                        // Bytes are taken low first, so 0x1122334455667788 is written as 88 77 66
                        // 55 44 33 22 11.
                        number_array[0] = (byte)(number & 0x00000000000000FF);
                        number_array[1] = (byte)((number & 0x000000000000FF00) >> 8);
                        number_array[2] = (byte)((number & 0x0000000000FF0000) >> 16);
                        number_array[3] = (byte)((number & 0x00000000FF000000) >> 24);
                        number_array[4] = (byte)((number & 0x000000FF00000000) >> 32);
                        number_array[5] = (byte)((number & 0x0000FF0000000000) >> 40);
                        number_array[6] = (byte)((number & 0x00FF000000000000) >> 48);
                        number_array[7] = (byte)((number & 0xFF00000000000000) >> 56);

                        FileStream customized_stream = new FileStream("fw_config.bin", FileMode.OpenOrCreate);
                        customized_stream.Seek(262224, SeekOrigin.Begin);
                        for (int k = 0; k < 8; k++)
                        {
                            customized_stream.WriteByte(number_array[k]);
                        }

                        customized_stream.Close();
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.ToString());
                    }

                }
                // The programmer copy duplicates fw_config.bin and clears bit 0 of the byte at
                // 262178 (0x40022), which is byte 2 of the header block written at 0x40020.
                if (ToolConfig.Programmer)
                {
                    int dat = 0;
                    FileStream programmer_stream = new FileStream("fw_config_ForProgrammer.bin", FileMode.Create);
                    programmer_stream.Close();
                    File.Copy("fw_config.bin", "fw_config_ForProgrammer.bin", true);

                    programmer_stream = new FileStream("fw_config_ForProgrammer.bin", FileMode.OpenOrCreate);
                    programmer_stream.Seek(262178, SeekOrigin.Begin);
                    // Reads the byte, clears bit 0 and writes it back at the same offset. The
                    // second seek is needed because ReadByte advanced the position.
                    dat = programmer_stream.ReadByte();
                    dat &= 0xFE;
                    programmer_stream.Seek(262178, SeekOrigin.Begin);
                    programmer_stream.WriteByte((byte)dat);
                    programmer_stream.Close();

                    System.Windows.MessageBox.Show("Binary file for Programmer has been generated!!");
                }

                // When GenImagecount has reached 0, completion is reported on the console.
                if (ToolConfig.GenImagecount == 0)
                {
                    System.Console.WriteLine("Binary file has been generated!!");
                }
            }
            catch (Exception ex)
            {
                // Any exception in the output steps closes the image stream if it is open and
                // returns 1, with the exception message in errMsg.
                if (fstream != null)
                    fstream.Close();
                errMsg = ex.Message;
                return 1;
            }
            // ToolConfig.StartDate is used as a tick count, so dividing the difference by
            // 10,000,000 gives whole seconds.
            System.Console.WriteLine("Total Time: " + ((DateTime.Now.Ticks - ToolConfig.StartDate) / 10000000));
            return 0;
        }
    }
}
