/*
 * Builds a switch firmware configuration image in binfile. The image starts with a six-byte
 * header: two fixed bytes, then a bitmask of present domains in bytes 2 to 5. A run of per-domain
 * length fields follows, then each domain's body. The method first sizes every domain from the
 * final register list, the global 906x table list, the global L3 routing lists and ToolConfig
 * switches, then gives each domain a start offset equal to the previous domain's start plus its
 * length. It fills domains 0 to 10 through per-domain write cursors, then appends the SRAM config,
 * routing, PTP SRAM and register-field-write sections. Some of those sections are read from files
 * in the working directory, and ToolConfig.Cfglen decides whether each length field is 2 or 4
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PeldaLor.Utilities
{
    public partial class BinaryUtil
    {
        /// <summary>
        /// Takes the output buffer and the final register list; each entry's regDomain is used both
        /// as an index into 23-slot arrays and as a bit shift. Returns 0 on success. Returns 1 when
        /// a write would pass ConfigLen - 1 or a 4-byte length exceeds 0xfffffff, and 2 when a
        /// 2-byte length exceeds 65535. An early return leaves binfile partly written and
        /// g_final_config_length unchanged.
        /// </summary>
        private int gen_bin_file_906x(byte[] binfile, LinkedList<struct_final_reg> Final_RegLst_Hdr)
        {            
            // Total size in bytes of the length fields that follow the six-byte header: 2 or 4
            // bytes for each domain whose slot ends up above zero.
            int FWCfgLen = 0;
            // Write offset into the header's length-field area; it is reset to 6 before the fields
            // are written and moves forward only for domains with a non-zero length.
            int index = 4;
            int i;
            LinkedListNode<struct_final_reg> ptr;
            // Bit n set means domain n is announced in the header. Bits come from register
            // domains, non-empty global lists and ToolConfig switches.
            int FWCfg_pattern = 0;
            // For register-list domains the slot holds an entry count. For domains 7, 13 and 14 it
            // holds a byte total, and for domain 8 the value 1. The header loop turns each slot
            // into bytes with the matching entry size.
            int[] FWCfgLen_per_domain = new int[23];
            // Start offset of each domain's body in binfile, computed from domain 0 upward.
            int[] File_address_per_domain = new int[23];
            // Per-domain write cursor; it starts at the domain's address and advances as entries
            // are written, so after the fill passes it points just past that domain's data.
            int[] File_ptr_per_domain = new int[23];
            // Byte length of each domain's body as announced in the header; it stays zero for
            // domains that get no length field.
            int[] File_len_per_domain = new int[23];
            // Running write offset for the body sections; its last value becomes
            // g_final_config_length.
            int FILE_content_len;
            bool ptp_enable;
            uint Reg_Field_Write_len = 0;
            // Both shared flags are cleared at the start of every call.
            gFWCfgChanged = false;
            gFWCfgAdded = false;

            // Zeroes the first ConfigLen bytes, so binfile must hold at least ConfigLen bytes, and
            // any gap not written later stays zero. All bounds checks below compare against
            // ConfigLen - 1, the last valid index.
            for (i = 0; i < ConfigLen; i++)
            {
                binfile[i] = 0;
            }

            for (i = 0; i < 23; i++)
            {
                FWCfgLen_per_domain[i] = 0;
            }



            // First pass over the register list: each entry sets its domain bit and adds one to
            // its domain count. Example: entries in domains 0, 0 and 6 give bits 0 and 6 and
            // counts of 2 and 1.
            ptr = Final_RegLst_Hdr.First;
            while (ptr != null)
            {
                // Domain 8 entries are not counted; domain 8's bit and slot come only from the PTP
                // and SRAM settings further down.
                if (ptr.Value.regDomain == 8) { ptr = ptr.Next; continue; }
                FWCfg_pattern |= (int)(1 << ptr.Value.regDomain);
                FWCfgLen_per_domain[ptr.Value.regDomain]++;
                ptr = ptr.Next;
            }

            // Domain 7 carries the 906x tables, and its slot is rebuilt from zero as a byte total
            // rather than an entry count.
            if (gTABLELstHdr906x.Count != 0)
            {
                FWCfg_pattern |= (1 << 7);
                FWCfgLen_per_domain[7] = 0;

                gTABLENodeNow906x = gTABLELstHdr906x.First;
                while (gTABLENodeNow906x != null)
                {
                    // Lengths below 12 are raised to 12 in the list node's value, so the body pass
                    // below writes at least three data words per table.
                    if(gTABLENodeNow906x.Value.tabLen < 12){
                        gTABLENodeNow906x.Value.tabLen = 12;
                    }
                    // Each table costs a 4-byte header plus tabLen data bytes. Example: tables
                    // with tabLen 8 and 20 become 12 and 20, which gives 16 + 24 = 40 bytes.
                    FWCfgLen_per_domain[7] += Convert.ToInt32(gTABLENodeNow906x.Value.tabLen) + 4;
                    gTABLENodeNow906x = gTABLENodeNow906x.Next;
                }
            }

            //L3 route table
            if (gRoutingTableDataHdr.Count != 0)
            {
                // Each routing-table entry is a fixed 72-byte record, so the domain 13 length is
                // 72 times the list count; three entries give 216.
                FWCfg_pattern |= (1 << 13);
                FWCfgLen_per_domain[13] = 0;
                gRoutingTableDataNodeNow = gRoutingTableDataHdr.First;
                while (gRoutingTableDataNodeNow != null)
                {
                    // The record contents are not inspected here; only the node count matters for
                    // sizing.
                    FWCfgLen_per_domain[13] += 72;
                    gRoutingTableDataNodeNow = gRoutingTableDataNodeNow.Next;
                }
            }

            //L3 multicast
            if (gRoutingMcDataHdr.Count != 0)
            {
                // Multicast sets its bit but keeps a zero slot, so it gets no header length field;
                // its count is written in front of its records in the body instead.
                FWCfg_pattern |= (1 << 16);
                FWCfgLen_per_domain[16] = 0;
            }

            //L3 unicast
            if (gRoutingUniDataHdr.Count != 0)
            {
                // Unicast follows the same scheme as multicast: the bit is set, the header length
                // is zero, and the count is written in the body.
                FWCfg_pattern |= (1 << 18);
                FWCfgLen_per_domain[18] = 0;
            }

            //L3 interface
            if (gRoutingIntfDataHdr.Count != 0)
            {
                // Interface records are 32 bytes each, so two entries give domain 14 a length of
                // 64.
                FWCfg_pattern |= (1 << 14);
                FWCfgLen_per_domain[14] = 0;
                gRoutingIntfDataNodeNow = gRoutingIntfDataHdr.First;
                while (gRoutingIntfDataNodeNow != null)
                {
                    FWCfgLen_per_domain[14] += 32;
                    gRoutingIntfDataNodeNow = gRoutingIntfDataNodeNow.Next;
                }
            }

            //L3 net
            if (gRoutingNetDataHdr.Count != 0)
            {
                // The net list likewise keeps a zero header length; its count and 84-byte records
                // are appended in the body.
                FWCfg_pattern |= (1 << 21);
                FWCfgLen_per_domain[21] = 0;
                gRoutingNetDataNodeNow = gRoutingNetDataHdr.First;
            }

            // Rewrites reg.log in the working directory on each call, with one line per entry of
            // the global final register list. That list is walked through the shared
            // gFinalRegNodeNow cursor, not through the parameter.
            StreamWriter reglog = new StreamWriter(@".//reg.log");
            gFinalRegNodeNow = gFinalRegLstHdr.First;
            while(gFinalRegNodeNow != null)
            {
                // Example line: domain 6, address 0x1234 and value 0xABCD give "Aregtype06 address
                // 00001234 config value = 0000ABCD".
                reglog.WriteLine("Aregtype" + gFinalRegNodeNow.Value.regDomain.ToString("D2") +" address "+ gFinalRegNodeNow.Value.regAddr.ToString("X8") + " config value = " + gFinalRegNodeNow.Value.regCfgVal.ToString("X8"));
                gFinalRegNodeNow = gFinalRegNodeNow.Next;
            }
            reglog.Close();

            // PTP is taken from the setting of the selected switch unit; a unit other than 0 to 3
            // leaves it false.
            ptp_enable = false;
            if (ToolConfig.SelectedSwitchUnit == 0)
            {
                ptp_enable= ToolConfig.Ptpenable;
            }
            else if (ToolConfig.SelectedSwitchUnit == 1)
            {
                ptp_enable = ToolConfig.Ptpenable_S1;
            }
            else if (ToolConfig.SelectedSwitchUnit == 2)
            {
                ptp_enable = ToolConfig.Ptpenable_S2;
            }
            else if (ToolConfig.SelectedSwitchUnit == 3)
            {
                ptp_enable = ToolConfig.Ptpenable_S3;
            }
            // Either PTP or a pending SRAM change marks domain 8 as present.
            if ((ptp_enable == true) || (ToolConfig.IsSRAMchange == true))
            {
                FWCfg_pattern |= (1 << 8);
                // Domain 8 is marked with a count of 1 only so that it gets a header length slot.
                // The length actually written comes from gFWCfgLen_VA when PureFlashorPatch == 1,
                // otherwise from the firmware-config size read for an SRAM change.
                FWCfgLen_per_domain[8] = 1;
                // Bit 17 only flags the PTP SRAM block. Domain 17 gets no length field in the
                // header loop, and the block is written in the body behind its own fixed prefix.
                if (ptp_enable == true) FWCfg_pattern |= (1 << 17); //ptp sram
                
            }

            // Per-unit register-field-write length; only its zero or non-zero state is used here.
            // The data written later comes from reg_field_write.bin and uses that file's own
            // length.
            Reg_Field_Write_len = 0;
            if (ToolConfig.SelectedSwitchUnit == 0)
            {
                Reg_Field_Write_len = ToolConfig.Reg_Field_Write_len;
            }
            else if (ToolConfig.SelectedSwitchUnit == 1)
            {
                Reg_Field_Write_len = ToolConfig.Reg_Field_Write_len_S1;
            }
            else if (ToolConfig.SelectedSwitchUnit == 2)
            {
                Reg_Field_Write_len = ToolConfig.Reg_Field_Write_len_S2;
            }
            else if (ToolConfig.SelectedSwitchUnit == 3)
            {
                Reg_Field_Write_len = ToolConfig.Reg_Field_Write_len_S3;
            }

            


            // Bit 22 is set with a zero header length, so the register-field-write block carries
            // its own length prefix in the body.
            if (Reg_Field_Write_len != 0)
            {
                FWCfg_pattern |= (1 << 22);
                FWCfgLen_per_domain[22] = 0;
            }

            // Sizes the length-field area as one field per domain whose slot is above zero.
            // Example with 2-byte fields and domains 0, 6 and 7 populated: FWCfgLen is 6, so
            // domain 0's body starts at offset 12.
            FWCfgLen = 0;
            for (i = 0; i < 23; i++)
            {
                if (FWCfgLen_per_domain[i] > 0)
                {
                    if (ToolConfig.Cfglen)
                        FWCfgLen += 4;
                    else
                        FWCfgLen += 2;
                }
            }
            // Two fixed leading bytes come first, then the domain bitmask in bytes 2 to 5, low
            // byte first.
            binfile[0] = (byte)(0x99);
            binfile[1] = (byte)(0x88);
            // The low byte is masked with const_portRole_addr_in_fwConfig_verC and then cast,
            // which keeps at most bits 0 to 7.
            binfile[2] = (byte)((FWCfg_pattern & const_portRole_addr_in_fwConfig_verC));
            binfile[3] = (byte)((FWCfg_pattern & 0xff00) >> 8);
            binfile[4] = (byte)((FWCfg_pattern & 0xff0000) >> 16);
            binfile[5] = (byte)((FWCfg_pattern & 0xff000000) >> 24);
            // Length fields start right after the six-byte header.
            index = 6;
            // Header loop: for each domain it writes the byte length as a little-endian field at
            // index, records that length, computes the start address and advances index. One entry
            // is 4 bytes for domains 0-3, 5, 9 and 10, 5 for domain 4 and 7 for domain 6. The
            // multiplier is 1 for domains whose slot already holds bytes. Domains 11, 12, 15, 19,
            // 20 and 22 have no branch, so their length stays zero.
            for (i = 0; i < 23; i++)
            {

                // Domain 0 entries are 4 bytes each; example: 3 entries give a length of 12.
                if (i == 0)
                {
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        // There must be room for the two low bytes at index and index + 1 before
                        // anything is written.
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            // In 2-byte mode a length above 65535 cannot be stored, so the method
                            // stops with code 2.
                            if (FWCfgLen_per_domain[i] * 4 > 65535) { Console.WriteLine("domain 0 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 4 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff00) >> 8);

                        // In 4-byte mode the upper two bytes follow. Before them come a second
                        // bounds check and a limit of 0xfffffff, which returns code 1 when
                        // exceeded.
                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 4 > 0xfffffff) { Console.WriteLine("domain 0 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 4 & 0xff000000) >> 24));
                        }

                        // The recorded length feeds the next domain's start address below.
                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 4;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 1)
                {
                    // Domains 1, 2 and 3 use the same 4-byte entry size and the same checks as
                    // domain 0.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] * 4 > 65535) { Console.WriteLine("domain 1 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 4 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 4 > 0xfffffff) { Console.WriteLine("domain 1 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 4 & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 4;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 2)
                {
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] * 4 > 65535) { Console.WriteLine("domain 2 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 4 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 4 > 0xfffffff) { Console.WriteLine("domain 2 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 4 & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 4;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 3)
                {
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] * 4 > 65535) { Console.WriteLine("domain 3 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 4 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 4 > 0xfffffff) { Console.WriteLine("domain 3 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 4 & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 4;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 4)
                {
                    // Domain 4 entries are 5 bytes (24-bit address, 16-bit value), so 3 entries
                    // give a length of 15.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] * 5 > 65535) { Console.WriteLine("domain 4 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 5 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 5 & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 5 > 0xfffffff) { Console.WriteLine("domain 4 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 5 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 5 & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 5;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }


                else if (i == 5)
                {
                    // Domain 5 uses the 4-byte entry size, like domain 0.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] * 4 > 65535) { Console.WriteLine("domain 5 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 4 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 4 > 0xfffffff) { Console.WriteLine("domain 5 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 4 & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 4;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 6)
                {
                    // Domain 6 entries are 7 bytes (3 address bytes and 4 value bytes); 2 entries
                    // give 14.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] * 7 > 65535) { Console.WriteLine("domain 6 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 7 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 7 & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 7 > 0xfffffff) { Console.WriteLine("domain 6 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 7 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 7 & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 7;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 7)
                {
                    // Domain 7's slot already holds the table byte total, so it is written without
                    // a multiplier.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] > 65535) { Console.WriteLine("domain 7 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] > 0xfffffff) { Console.WriteLine("domain 7 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i];
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 8)
                {
                    // Domain 8's slot is above zero only when PTP or an SRAM change was requested.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        // When PureFlashorPatch is not 1 and there is no SRAM change, domain 8
                        // advances nothing in the header. Its File_len_per_domain entry keeps its
                        // default of zero.
                        int dom8Len = gFWCfgLen_VA;
                        // With PureFlashorPatch set to 1, gFWCfgLen_VA is used. Otherwise the
                        // length depends on the saved chip: 6538 for one group of chip models and
                        // gFWCfgLen_pureflash for all others. Outside that mode these are the same
                        // byte counts the SRAM body pass reads from the file.
                        if (ToolConfig.PureFlashorPatch != 1)
                        {
                            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
                                dom8Len = 6538;
                            else
                                dom8Len = gFWCfgLen_pureflash;
                        }
                        // The length field uses the same 2-byte or 4-byte limits and return codes
                        // as the other domains.
                        if (ToolConfig.PureFlashorPatch == 1 || ToolConfig.IsSRAMchange)
                        {
                            if (index + 1 > ConfigLen - 1) { return 1; }
                            if (!ToolConfig.Cfglen)
                            {
                                if (dom8Len > 65535) { Console.WriteLine("domain 8 out of range."); return 2; }
                            }

                            binfile[index] = (byte)(dom8Len & 0xff);
                            binfile[index + 1] = (byte)((dom8Len & 0xff00) >> 8);

                            if (ToolConfig.Cfglen)
                            {
                                if (index + 3 > ConfigLen - 1) { return 1; }
                                if (dom8Len > 0xfffffff) { Console.WriteLine("domain 8 out of range."); return 1; }
                                binfile[index + 2] = (byte)((dom8Len & 0xff0000) >> 16);
                                binfile[index + 3] = (byte)(((dom8Len & 0xff000000) >> 24));
                            }

                            // Domain 9's start address is computed from this length, which
                            // reserves the domain 8 space between domain 7 and domain 9.
                            File_len_per_domain[i] = dom8Len;
                        }

                    }

                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 9)
                {
                    // Domains 9 and 10 use the 4-byte entry size, like domain 0.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] * 4 > 65535) { Console.WriteLine("domain 9 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 4 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 4 > 0xfffffff) { Console.WriteLine("domain 9 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 4 & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 4;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 10)
                {
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] * 4 > 65535) { Console.WriteLine("domain 10 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] * 4 & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] * 4 > 0xfffffff) { Console.WriteLine("domain 10 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] * 4 & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] * 4 & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i] * 4;
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 13 || i == 14)
                {
                    // The routing-table and interface slots already hold byte totals (72 and 32
                    // per record), so they are written as is.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] > 65535) { Console.WriteLine("domain 13/14 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] & 0xff00) >> 8);
                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] > 0xfffffff) { Console.WriteLine("domain 13/14 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i];
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 16)
                {
                    // The multicast slot is zeroed whenever the multicast list is non-empty, so in
                    // that case nothing is written here and the count goes into the body instead.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] > 65535) { Console.WriteLine("domain 16 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] & 0xff00) >> 8);

                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] > 0xfffffff) { Console.WriteLine("domain 16 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i];
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 17)
                {
                    // Domain 17 is skipped outright: continue bypasses the address computation and
                    // the index advance, so its address and write cursor stay zero.
                    continue;
                }

                else if (i == 18)
                {
                    // Unicast is handled like multicast, with its count written in the body when
                    // the list is non-empty.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] > 65535) { Console.WriteLine("domain 18 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] & 0xff00) >> 8);
                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] > 0xfffffff) { Console.WriteLine("domain 18 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i];
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                else if (i == 21)
                {
                    // Net is handled like multicast and unicast.
                    if (FWCfgLen_per_domain[i] > 0)
                    {
                        if (index + 1 > ConfigLen - 1) { return 1; }
                        if (!ToolConfig.Cfglen)
                        {
                            if (FWCfgLen_per_domain[i] > 65535) { Console.WriteLine("domain 21 out of range."); return 2; }
                        }

                        binfile[index] = (byte)(FWCfgLen_per_domain[i] & const_portRole_addr_in_fwConfig_verC);
                        binfile[index + 1] = (byte)((FWCfgLen_per_domain[i] & 0xff00) >> 8);
                        if (ToolConfig.Cfglen)
                        {
                            if (index + 3 > ConfigLen - 1) { return 1; }
                            if (FWCfgLen_per_domain[i] > 0xfffffff) { Console.WriteLine("domain 21 out of range."); return 1; }
                            binfile[index + 2] = (byte)((FWCfgLen_per_domain[i] & 0xff0000) >> 16);
                            binfile[index + 3] = (byte)(((FWCfgLen_per_domain[i] & 0xff000000) >> 24));
                        }

                        File_len_per_domain[i] = FWCfgLen_per_domain[i];
                    }
                    else
                    {
                        File_len_per_domain[i] = 0;
                    }
                }

                // Domain 0 starts right after the header and the length fields, and each later
                // domain starts where the previous one ends. Example with FWCfgLen 6: domain 0
                // sits at 12 with length 12 and domains 1 to 5 at 24. Domain 6 is at 24 with
                // length 14, and domain 7 at 38.
                if (i == 0)
                {
                    File_address_per_domain[i] = 4 + 2 + FWCfgLen;
                }
                else
                {
                    File_address_per_domain[i] = File_address_per_domain[i - 1] + File_len_per_domain[i - 1];
                }

                // The write cursor starts at the domain's address, and the body passes advance it.
                File_ptr_per_domain[i] = File_address_per_domain[i];



                // Only domains with a non-zero length use up a field, so the fields appear in
                // ascending domain order with no gaps.
                if (File_len_per_domain[i] > 0)
                {
                    if (!ToolConfig.Cfglen)
                        index += 2;
                    else
                        index += 4;
                }
            }



            // Tables are written first, starting at domain 7's address.
            FILE_content_len = File_ptr_per_domain[7];

            //# domain === 7
            gTABLENodeNow906x = gTABLELstHdr906x.First;
            while (gTABLENodeNow906x != null)
            {
                /* boundary check */
                if (FILE_content_len + 3 + gTABLENodeNow906x.Value.tabLen > ConfigLen - 1) { return 1; }
                // Table header: a type byte and the low byte of tabLen, then the 16-bit table
                // address, low byte first.
                binfile[FILE_content_len + 0] = (byte)(gTABLENodeNow906x.Value.tabType & 0xff);
                binfile[FILE_content_len + 1] = (byte)(gTABLENodeNow906x.Value.tabLen & 0xff);
                binfile[FILE_content_len + 2] = (byte)(gTABLENodeNow906x.Value.tabAddr & 0xff);
                binfile[FILE_content_len + 3] = (byte)((gTABLENodeNow906x.Value.tabAddr & 0xff00) >> 8);
                FILE_content_len += 4;
                File_ptr_per_domain[7] += 4;

                // Writes tabLen / 4 data words, each 32-bit little-endian; the integer division
                // drops any remainder below 4 bytes.
                for (int j = 0; j < gTABLENodeNow906x.Value.tabLen / 4; j++)
                {
                    binfile[FILE_content_len + 0] = (byte)(gTABLENodeNow906x.Value.data_array[j] & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((gTABLENodeNow906x.Value.data_array[j] & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)((gTABLENodeNow906x.Value.data_array[j] & 0xff0000) >> 16);
                    binfile[FILE_content_len + 3] = (byte)((gTABLENodeNow906x.Value.data_array[j] & 0xff000000) >> 24);
                    FILE_content_len += 4;
                    File_ptr_per_domain[7] += 4;
                }
                gTABLENodeNow906x = gTABLENodeNow906x.Next;
            }


            // Second pass over the register list: each entry is written at its domain's cursor,
            // which then advances by the entry size. Entries therefore keep list order within a
            // domain, however the domains are interleaved in the list.
            ptr = Final_RegLst_Hdr.First;
            while (ptr != null)
            {
                // Reads the domain's cursor; for domains with no branch below nothing is written
                // and the cursor is left as is.
                FILE_content_len = File_ptr_per_domain[ptr.Value.regDomain];
                // 4-byte entry: the 16-bit address, then the 16-bit value, low bytes first, and
                // any higher bits are dropped. Example: address 0x0120 and value 0x00FF give 20 01
                // FF 00.
                if (ptr.Value.regDomain == 0)
                {
                    if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 3] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    File_ptr_per_domain[ptr.Value.regDomain] += 4;
                }
                else if (ptr.Value.regDomain == 1)
                {
                    if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 3] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    File_ptr_per_domain[ptr.Value.regDomain] += 4;
                }
                else if (ptr.Value.regDomain == 2)
                {
                    if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 3] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    File_ptr_per_domain[ptr.Value.regDomain] += 4;
                }
                else if (ptr.Value.regDomain == 3)
                {
                    if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 3] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    File_ptr_per_domain[ptr.Value.regDomain] += 4;
                }
                else if (ptr.Value.regDomain == 4)
                {
                    // 5-byte entry: the 24-bit address, then the 16-bit value; the check covers
                    // the last byte at offset 4.
                    if (FILE_content_len + 4 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)((ptr.Value.regAddr & 0xff0000) >> 16);
                    binfile[FILE_content_len + 3] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 4] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    File_ptr_per_domain[ptr.Value.regDomain] += 5;
                }
                else if (ptr.Value.regDomain == 5)
                {
                    if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 3] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    File_ptr_per_domain[ptr.Value.regDomain] += 4;
                }
                else if (ptr.Value.regDomain == 6) /* 32 bit reg config */
                {
                    // 7-byte entry: 3 address bytes, then all 4 value bytes; the check covers the
                    // last byte at offset 6.
                    if (FILE_content_len + 6 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)((ptr.Value.regAddr & 0xff0000) >> 16);
                    binfile[FILE_content_len + 3] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 4] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    binfile[FILE_content_len + 5] = (byte)((ptr.Value.regCfgVal & 0xff0000) >> 16);
                    binfile[FILE_content_len + 6] = (byte)(((ptr.Value.regCfgVal & 0xff000000) >> 24));
                    File_ptr_per_domain[ptr.Value.regDomain] += 7;
                }
                else if (ptr.Value.regDomain == 7)
                {
                    //# domain === 7
                }
                else if (ptr.Value.regDomain == 8)
                {
                }
                else if (ptr.Value.regDomain == 9)
                {
                    // Domains 9 and 10 use the 4-byte layout of domain 0.
                    if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 3] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    File_ptr_per_domain[ptr.Value.regDomain] += 4;
                }
                else if (ptr.Value.regDomain == 10)
                {
                    if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                    binfile[FILE_content_len + 0] = (byte)(ptr.Value.regAddr & 0xff);
                    binfile[FILE_content_len + 1] = (byte)((ptr.Value.regAddr & 0xff00) >> 8);
                    binfile[FILE_content_len + 2] = (byte)(ptr.Value.regCfgVal & 0xff);
                    binfile[FILE_content_len + 3] = (byte)((ptr.Value.regCfgVal & 0xff00) >> 8);
                    File_ptr_per_domain[ptr.Value.regDomain] += 4;
                }

                /* move to next reg */
                ptr = ptr.Next;
            }

            // Returns the shared table cursor to the head of the list, since the table pass left
            // it null.
            gTABLENodeNow906x = gTABLELstHdr906x.First;

            //# domain === 8
            if (ToolConfig.IsSRAMchange)
            {
                // On an SRAM change, the firmware config image is copied into the image.
                int fwCfgReadLen = 0;
                // After the table pass, the domain 7 cursor points just past the last table
                // written, and the SRAM data is placed there.
                FILE_content_len = File_ptr_per_domain[7];
                // Opens global_fwConfig.bin relative to the working directory. File.Open with
                // FileMode.Open throws if the file does not exist, so this path raises an
                // exception rather than returning a code.
                BinaryReader fwcfgread = new BinaryReader(File.Open("global_fwConfig.bin", FileMode.Open));
                // The number of bytes read depends on the patch mode and the saved chip group.
                // With PureFlashorPatch set to 1, a chip outside the three groups leaves
                // fwCfgReadLen at 0, and nothing is copied.
                if (ToolConfig.PureFlashorPatch == 1)
                {
                    if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV2)
                    {
                        // The newly allocated array is replaced by the array ReadBytes returns,
                        // whose length is the number of bytes actually read.
                        gFWCfgBuf = new byte[6296];
                        gFWCfgBuf = fwcfgread.ReadBytes(gFWCfgLen);
                        fwCfgReadLen = gFWCfgLen;
                    }
                    if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV3)
                    {
                        gFWCfgBuf = new byte[6688];
                        gFWCfgBuf = fwcfgread.ReadBytes(gFWCfgLen_ES3);
                        fwCfgReadLen = gFWCfgLen_ES3;
                    }
                    if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        gFWCfgBuf = new byte[6538];
                        gFWCfgBuf = fwcfgread.ReadBytes(6538);
                        fwCfgReadLen = 6538;
                    }
                }
                else
                {
                    // Outside PureFlashorPatch mode the count matches the domain 8 length chosen
                    // in the header loop: 6538 for one chip group and gFWCfgLen_pureflash
                    // otherwise.
                    if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
                    {
                        gFWCfgBuf = new byte[6538];
                        gFWCfgBuf = fwcfgread.ReadBytes(6538);
                        fwCfgReadLen = 6538;
                    }
                    else
                    {
                        gFWCfgBuf = new byte[7284];
                        gFWCfgBuf = fwcfgread.ReadBytes(gFWCfgLen_pureflash);
                        fwCfgReadLen = gFWCfgLen_pureflash;
                    }
                }
                // gFWCfgBuf is shared state and is overwritten again if the PTP block is loaded
                // below.
                fwcfgread.Close();
                // The whole image must fit before any byte is copied.
                if (FILE_content_len + fwCfgReadLen > ConfigLen - 1) { return 1; }
                for (int i_k = 0; i_k < fwCfgReadLen; i_k++)
                {
                    binfile[FILE_content_len + i_k] = gFWCfgBuf[i_k];
                }
            }

            // The appended sections start at the end of domain 10's entries, or at the end of
            // domain 9's when domain 10 is empty, rather than at their own computed addresses.
            // Example: if domain 9 starts at 40 and has two entries, its cursor ends at 48, so the
            // first routing record lands at 48.
            if (FWCfgLen_per_domain[10] > 0)
            {
                FILE_content_len = File_ptr_per_domain[10];
            }
            else
            {
                FILE_content_len = File_ptr_per_domain[9];
            }

            //# domain === 13
            gRoutingTableDataNodeNow = gRoutingTableDataHdr.First;
            //L3 route table
            while (gRoutingTableDataNodeNow != null)
            {
                // Each record needs 72 bytes, so the last byte written is at offset 71.
                if (FILE_content_len + (72 - 1) > ConfigLen - 1) { return 1; }


                for (int kk = 0; kk < 72; kk++)
                {
                    // Each data_array element is cast to a byte, which keeps only its low 8 bits.
                    binfile[FILE_content_len + kk] = (byte)gRoutingTableDataNodeNow.Value.data_array[kk];
                }

                FILE_content_len += 72;
                gRoutingTableDataNodeNow = gRoutingTableDataNodeNow.Next;
            }

            //# domain === 14
            gRoutingIntfDataNodeNow = gRoutingIntfDataHdr.First;
            //L3 route interface
            while (gRoutingIntfDataNodeNow != null)
            {
                // Interface records follow the routing-table records directly, 32 bytes each.
                if (FILE_content_len + (32 - 1) > ConfigLen - 1) { return 1; }


                for (int kk = 0; kk < 32; kk++)
                {
                    binfile[FILE_content_len + kk] = (byte)gRoutingIntfDataNodeNow.Value.data_array[kk];
                }

                FILE_content_len += 32;
                gRoutingIntfDataNodeNow = gRoutingIntfDataNodeNow.Next;
            }
            //# domain === 14

            //ptp sram
            if (ptp_enable == true)
            {
                // PTP SRAM block: a fixed prefix of 2 or 4 bytes, per Cfglen, followed by
                // ptpsramlen bytes from ptp_sram.bin. The bounds check covers ptpsramlen bytes
                // from the current offset.
                if (FILE_content_len + (ptpsramlen - 1) > ConfigLen - 1) { return 1; }
                binfile[FILE_content_len] = (byte)(20);
                binfile[FILE_content_len + 1] = (byte)(0);

                // In 4-byte mode two zero bytes extend the prefix.
                if (ToolConfig.Cfglen) {
                    binfile[FILE_content_len + 2] = (byte)(0);
                    binfile[FILE_content_len + 3] = (byte)(0);
                    
                    FILE_content_len += 4;
                }
                else
                    FILE_content_len += 2;

                // Reads ptp_sram.bin from the working directory; as with the SRAM config, a
                // missing file makes File.Open throw.
                BinaryReader sramread = new BinaryReader(File.Open("ptp_sram.bin", FileMode.Open));
                gFWCfgBuf = new byte[ptpsramlen];
                
                gFWCfgBuf = sramread.ReadBytes(ptpsramlen);
                sramread.Close();
                for (int i_k = 0; i_k < ptpsramlen; i_k++)
                {
                    binfile[FILE_content_len + i_k] = gFWCfgBuf[i_k];
                }
                FILE_content_len += ptpsramlen;
            }

            //# domain === 16
            gRoutingMcDataNodeNow = gRoutingMcDataHdr.First;
            // Counts the multicast entries so the count can be written ahead of the records.
            ushort gRoutingMcDataNum = 0;
            //L3 multicast        
            while (gRoutingMcDataNodeNow != null)
            {
                gRoutingMcDataNum++;
                gRoutingMcDataNodeNow = gRoutingMcDataNodeNow.Next;
            }
            // A count prefix is written only when there is at least one record.
            if (gRoutingMcDataNum != 0)
            {
                if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                //#number of Mc
                binfile[FILE_content_len] = (byte)(gRoutingMcDataNum & const_portRole_addr_in_fwConfig_verC);
                binfile[FILE_content_len + 1] = (byte)(gRoutingMcDataNum >> 8);
                if (ToolConfig.Cfglen)
                {
                    binfile[FILE_content_len + 2] = (byte)(0);
                    binfile[FILE_content_len + 3] = (byte)(0);
                    FILE_content_len += 4;
                }
                else
                {
                    FILE_content_len += 2;
                }


            }
            // Multicast records, 56 bytes each, follow the count. Example: 2 records take 2 + 112
            // bytes in 2-byte mode.
            gRoutingMcDataNodeNow = gRoutingMcDataHdr.First;
            int num_Mc = 0;
            while (gRoutingMcDataNodeNow != null)
            {
                if (FILE_content_len + (56 - 1) > ConfigLen - 1)
                    return 1;

                for (int kk = 0; kk < 56; kk++)
                {
                    binfile[FILE_content_len + kk] = (byte)gRoutingMcDataNodeNow.Value.data_array[kk];
                }



                FILE_content_len += 56;
                num_Mc++;
                gRoutingMcDataNodeNow = gRoutingMcDataNodeNow.Next;
            }
            //# domain === 16

            //# domain === 18
            gRoutingUniDataNodeNow = gRoutingUniDataHdr.First;
            // Unicast uses the same count-then-records layout as multicast.
            ushort gRoutingUniDataNum = 0;
            //L3 unicast        
            while (gRoutingUniDataNodeNow != null)
            {
                gRoutingUniDataNum++;
                gRoutingUniDataNodeNow = gRoutingUniDataNodeNow.Next;
            }
            if (gRoutingUniDataNum != 0)
            {
                if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                //#number of uni
                binfile[FILE_content_len] = (byte)(gRoutingUniDataNum & const_portRole_addr_in_fwConfig_verC);
                binfile[FILE_content_len + 1] = (byte)(gRoutingUniDataNum >> 8);

                if (ToolConfig.Cfglen)
                {
                    binfile[FILE_content_len + 2] = (byte)(0);
                    binfile[FILE_content_len + 3] = (byte)(0);
                    FILE_content_len += 4;
                }
                else
                {
                    FILE_content_len += 2;
                }
            }
            // Unicast records are 44 bytes each.
            gRoutingUniDataNodeNow = gRoutingUniDataHdr.First;
            while (gRoutingUniDataNodeNow != null)
            {
                if (FILE_content_len + (44 - 1) > ConfigLen - 1)
                    return 1;

                for (int kk = 0; kk < 44; kk++)
                {
                    binfile[FILE_content_len + kk] = (byte)gRoutingUniDataNodeNow.Value.data_array[kk];
                }

                FILE_content_len += 44;
                gRoutingUniDataNodeNow = gRoutingUniDataNodeNow.Next;
            }
            //# domain === 18

            //# domain === 21
            gRoutingNetDataNodeNow = gRoutingNetDataHdr.First;
            // Net uses the same count-then-records layout.
            ushort gRoutingNetDataNum = 0;
            //L3 net        
            while (gRoutingNetDataNodeNow != null)
            {
                gRoutingNetDataNum++;
                gRoutingNetDataNodeNow = gRoutingNetDataNodeNow.Next;
            }
            if (gRoutingNetDataNum != 0)
            {
                if (FILE_content_len + 3 > ConfigLen - 1) { return 1; }
                //#number of net
                binfile[FILE_content_len] = (byte)(gRoutingNetDataNum & const_portRole_addr_in_fwConfig_verC);
                binfile[FILE_content_len + 1] = (byte)(gRoutingNetDataNum >> 8);

                if (ToolConfig.Cfglen)
                {
                    binfile[FILE_content_len + 2] = (byte)(0);
                    binfile[FILE_content_len + 3] = (byte)(0);
                    FILE_content_len += 4;
                }
                else
                {
                    FILE_content_len += 2;
                }
            }
            // Net records are 84 bytes each; 3 records take 252 bytes after the count.
            gRoutingNetDataNodeNow = gRoutingNetDataHdr.First;
            int num_net = 0;
            //L3 net 
            while (gRoutingNetDataNodeNow != null)
            {
                if (FILE_content_len + (84 - 1) > ConfigLen - 1)
                    return 1;


                for (int kk = 0; kk < 84; kk++)
                {
                    binfile[FILE_content_len + kk] = (byte)gRoutingNetDataNodeNow.Value.data_array[kk];
                }

                FILE_content_len += 84;
                num_net++;
                gRoutingNetDataNodeNow = gRoutingNetDataNodeNow.Next;
            }
            //# domain === 21


            if (Reg_Field_Write_len != 0)
            {
                //reg_field_write
                byte[] reg_field_write_buf = File.ReadAllBytes("./reg_field_write.bin");

                // The file is read whole. The check compares its byte count, measured from the
                // current offset, against the buffer end.
                if (FILE_content_len + (reg_field_write_buf.Length - 1) > ConfigLen - 1)
                    return 1;

                // Writes the low 16 bits of the file length as the prefix, followed by two zero
                // bytes in 4-byte mode. Example: a 300-byte file gives a length of 300 followed by
                // 300 data bytes.
                binfile[FILE_content_len] = (byte)(reg_field_write_buf.Length & const_portRole_addr_in_fwConfig_verC);
                binfile[FILE_content_len + 1] = (byte)(reg_field_write_buf.Length >> 8);
                if (ToolConfig.Cfglen)
                {
                    binfile[FILE_content_len + 2] = (byte)(0);
                    binfile[FILE_content_len + 3] = (byte)(0);
                    FILE_content_len += 4;
                }
                else
                {
                    FILE_content_len += 2;
                }

                // Copies the file bytes directly after the prefix.
                for (int kk = 0; kk < reg_field_write_buf.Length; kk++)
                {
                    binfile[FILE_content_len + kk] = reg_field_write_buf[kk];
                }

                FILE_content_len += reg_field_write_buf.Length;
            }


            // Stores the end offset of the last section written as the image length in the shared
            // field.
            g_final_config_length = FILE_content_len;
            // This is reached only after every section has been written.
            return 0;
        }

    }
}
