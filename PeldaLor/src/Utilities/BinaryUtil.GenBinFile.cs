/*
 * Builds a packed binary configuration image from a list of register records and the table list
 * gTABLELstHdr, writing into a caller-supplied buffer. A first pass counts records per domain (0
 * to 9) and sets a presence bit for each in a 16-bit main table. For ASIC selection 5 it also puts
 * a port-disable record, and possibly per-port records, at the front of gFinalRegLstHdr. The
 * header then gets a magic pair, the main table and one 2-byte length per present domain, and the
 * sections are laid out back to back in domain order. A second pass writes each record at its
 * domain's cursor, tables follow in the domain 8 section, and the end offset of the image is
 * stored in g_final_config_length.
 */
using System.Collections.Generic;
using System.IO;

namespace PeldaLor.Utilities {
    /// <summary>
    /// 二進位配置檔產生器
    /// </summary>
    public partial class BinaryUtil {
        /// <summary>
        /// 產生二進位檔
        /// </summary>
        private void gen_bin_file(byte[] binfile, LinkedList<struct_final_reg> Final_RegLst_Hdr)
        {
            // Bytes 0 to 3 hold the magic pair and the main table, so the per-domain length fields
            // start at 4.
            int offset = 4;
            int i;
            int dlen = 0;
            LinkedListNode<struct_final_reg> regnownode;
            ushort main_table = 0;
            // These arrays are indexed by domain number, so a regDomain above 9 throws
            // IndexOutOfRangeException when it is used as an index.
            int[] reg_len = new int[10];
            int[] doffset = new int[10];
            int[] reg_offset = new int[10];
            int[] reg_item_size = new int[10];
            // The firmware config bank starts erased, 0xFF, as flash does: no port reads as
            // disabled until a byte says so.
            byte[] fw_data_bankN = new byte[gFWCfgLen];
            for (int i1 = 0; i1 < gFWCfgLen; i1++)
                fw_data_bankN[i1] = 0xFF;
            gFWCfgChanged = false;
            gFWCfgAdded = false;
            ushort portdisable;
            ushort porttmp;
            // The buffer must hold at least 32768 bytes; any byte not written below keeps the 0xFF
            // erased value.
            for (int i1 = 0; i1 < 32768; i1++)
                binfile[i1] = 0xFF;
            for (int i1 = 0; i1 < 10; i1++)
                reg_len[i1] = 0x0;
            regnownode = Final_RegLst_Hdr.First;
            while (regnownode != null)
            {
                // Domain 9 records are not counted here, so reg_len[9] gets no entries from this
                // pass.
                if (regnownode.Value.regDomain != 9)
                {
                    main_table |= (ushort)(0x0001 << (int)regnownode.Value.regDomain);
                    reg_len[(int)regnownode.Value.regDomain]++;
                }
                regnownode = regnownode.Next;
            } // end of while irow
            // Domain 8's length is already a byte count: each table takes a 3-byte header plus 4
            // bytes per data word, so a type with table_data_len 4 adds 4*4+3 = 19 bytes.
            if (gTABLELstHdr.Count != 0)
            {
                main_table |= 0x100;
                reg_len[8] = 0;
                gTABLENodeNow = gTABLELstHdr.First;
                while (gTABLENodeNow != null)
                {
                    reg_len[8] += table_data_len[gTABLENodeNow.Value.tabType] * 4 + 3;
                    gTABLENodeNow = gTABLENodeNow.Next;
                }
            }

            // Used when gFinalRegLstHdr, the field rather than the parameter, has no domain 7
            // record at address 0x80C; the loop stops at the first match.
            portdisable = 0x9000;
            porttmp = 0x0000;

            gFinalRegNodeNow = gFinalRegLstHdr.First;
            while (gFinalRegNodeNow != null)
            {
                if (gFinalRegNodeNow.Value.regDomain == 7 && gFinalRegNodeNow.Value.regAddr == 0x80C)
                {
                    portdisable = (ushort)gFinalRegNodeNow.Value.regCfgVal;
                    break;
                }
                gFinalRegNodeNow = gFinalRegNodeNow.Next;
            }//while

            if (gAsicVerstionSelIdx == 5) {
                struct_final_reg final_reg_obj = new struct_final_reg();

                // A byte of 0xFF or 0x1F leaves all five port bits set, so only a byte with a
                // clear bit among the low five enters this branch.
                if (fw_data_bankN[const_portDis_addr_in_fwConfig_verC] != 0xFF && fw_data_bankN[const_portDis_addr_in_fwConfig_verC] != 0x1F)
                {
                    // Each port whose bit is clear gets two domain 6 records. Because both go in
                    // with AddFirst, the 0x590090 record ends up ahead of the 0x590094 one.
                    for (int tempi = 0; tempi < 5; tempi++) //check which port disabled. So we need to disable EEE inside SPCfg
                    {
                        if ((fw_data_bankN[const_portDis_addr_in_fwConfig_verC] & (1 << tempi)) == 0)
                        {
                            final_reg_obj = new struct_final_reg();
                            final_reg_obj.bitEn = 0x00000000;
                            final_reg_obj.regCfgVal = 0x430000C4;
                            final_reg_obj.regDomain = 6;
                            final_reg_obj.regAddr = 0x00590094;
                            final_reg_obj.valid = true;
                            gFinalRegLstHdr.AddFirst(final_reg_obj);
                            reg_len[6]++;
                            final_reg_obj = new struct_final_reg();
                            final_reg_obj.bitEn = 0x00000000;
                            // Port number plus one goes into bits 16 and up; for tempi 2 the value
                            // is 0x0003BCD2.
                            final_reg_obj.regCfgVal = (uint)((tempi + 1) << 16 | (uint)0x000BCD2);
                            final_reg_obj.regDomain = 6;
                            final_reg_obj.regAddr = 0x00590090;
                            final_reg_obj.valid = true;
                            gFinalRegLstHdr.AddFirst(final_reg_obj);
                            reg_len[6]++;
                        } // end of if
                    } // end of for 
                    // Inverting and masking turns clear bits into set bits: a byte of 0x1D gives
                    // 0x02, and portdisable 0x9000 becomes 0x9002.
                    porttmp = fw_data_bankN[const_portDis_addr_in_fwConfig_verC];
                    porttmp = (ushort)~porttmp;
                    porttmp &= 0x1F;
                    portdisable |= porttmp;
                    // ANDing with the disable byte clears the role bits of the disabled ports.
                    fw_data_bankN[const_portRole_addr_in_fwConfig_verC] &= fw_data_bankN[const_portDis_addr_in_fwConfig_verC];
                }
                // The disable byte is reset to 0xFF because that state is now carried by the
                // domain 7 record.
                fw_data_bankN[const_portDis_addr_in_fwConfig_verC] = 0xFF;
                final_reg_obj = new struct_final_reg();
                final_reg_obj.bitEn = 0x00000000;
                final_reg_obj.regCfgVal = portdisable;
                final_reg_obj.regDomain = 7;
                final_reg_obj.regAddr = 0x080C;
                final_reg_obj.valid = true;
                // The count and main table bit 7 are raised here so that the header and section
                // sizes include this added record.
                gFinalRegLstHdr.AddFirst(final_reg_obj);
                reg_len[7]++;
                main_table |= 0x80;
            }
            // Print register information to log file. For information only
            StreamWriter sw = new StreamWriter(".//reg.log");
            // Each log line gives the domain as two decimal digits and the address and value as
            // eight hex digits; the writer is closed before the image is built.
            gFinalRegNodeNow = gFinalRegLstHdr.First;
            while (gFinalRegNodeNow != null)
            {
                sw.WriteLine("Aregtype" + gFinalRegNodeNow.Value.regDomain.ToString("D2") + 
                    " address " + gFinalRegNodeNow.Value.regAddr.ToString("X8") + 
                    " config value = " + gFinalRegNodeNow.Value.regCfgVal.ToString("X8")); 
                    gFinalRegNodeNow = gFinalRegNodeNow.Next;
            }
            sw.Close();
            // Start populating file content
            dlen = 0;
            // Each domain with entries gets one 2-byte length field, so dlen is the size of the
            // length block after the 4-byte header.
            for (i = 0; i < 10; i++)
            {
                if (reg_len[i] > 0)
                    dlen += 2;
            }
            binfile[0] = 0x88;
            binfile[1] = 0x99;
            // The main table is stored high byte first, unlike the length fields and record
            // fields, which are low byte first.
            binfile[3] = (byte)(main_table & 0x00FF);
            binfile[2] = (byte)((main_table & 0xFF00) >> 8);
            offset = 4;
            // Length fields are packed in domain order and empty domains are left out, so they
            // follow the bits set in main_table.
            for (i = 0; i < 10; i++)
            {
                if (i == 6)
                {
                    if (reg_len[i] > 0)
                    {
                        // A domain 6 record is 7 bytes: a 3-byte address and a 4-byte value.
                        binfile[offset] = (byte)((reg_len[i] * 7) & 0x00FF);
                        binfile[offset + 1] = (byte)(((reg_len[i] * 7) & 0xFF00) >> 8);
                        reg_item_size[i] = (reg_len[i] * 7);
                    }
                    else
                    {
                        reg_item_size[i] = 0;
                    }
                }
                else if (i == 9)
                {
                    if (reg_len[i] > 0)
                    {
                        // Domain 9 holds the whole firmware bank, so its size is gFWCfgLen
                        // whatever the record count.
                        binfile[offset] = (byte)(gFWCfgLen);
                        binfile[offset + 1] = (byte)((gFWCfgLen & 0xFF00) >> 8);
                        reg_item_size[i] = gFWCfgLen;
                    }
                    else
                    {
                        reg_item_size[i] = 0;
                    }
                }
                else if (i == 8)
                {
                    if (reg_len[i] > 0)
                    {
                        binfile[offset] = (byte)(reg_len[i] & 0x00FF);
                        binfile[offset + 1] = (byte)((reg_len[i] & 0xFF00) >> 8);
                        reg_item_size[i] = reg_len[i];
                    }
                    else
                    {
                        reg_item_size[i] = 0;
                    }
                }
                else
                {
                    if (reg_len[i] > 0)
                    {
                        // The remaining domains use 4-byte records: a 2-byte address and a 2-byte
                        // value.
                        binfile[offset] = (byte)((reg_len[i] * 4) & 0x00FF);
                        binfile[offset + 1] = (byte)(((reg_len[i]*4) & 0xFF00) >> 8);
                        reg_item_size[i] = reg_len[i] * 4;
                    } 
                    else
                    {
                        reg_item_size[i] = 0;
                    }
                } // end of if else

                // Sections follow the length block back to back. With 3 records in domain 0 and 2
                // in domain 6, dlen is 4, domain 0 starts at 8, domains 1 to 6 start at 20 and
                // domain 7 at 34.
                if (i == 0)
                    reg_offset[i] = 4 + dlen;
                else
                    reg_offset[i] = reg_offset[i - 1] + reg_item_size[i - 1];
                doffset[i] = reg_offset[i];
                // The header offset moves only for domains that got a length field, so each field
                // sits right after the previous one.
                if (reg_item_size[i] > 0)
                    offset += 2;
            }//for
            regnownode = Final_RegLst_Hdr.First;
            while (regnownode != null)
            {
                // doffset is the write cursor for each domain; it starts at the section offset and
                // grows by each record's size.
                offset = doffset[(int)regnownode.Value.regDomain];
                if (regnownode.Value.regDomain == 6)
                {
                    // Domain 6 writes the address low byte first, then the full 32-bit value low
                    // byte first.
                    binfile[offset] = (byte)(regnownode.Value.regAddr & 0x000000FF);
                    binfile[offset + 1] = (byte)((regnownode.Value.regAddr & 0x0000FF00) >> 8);
                    binfile[offset + 2] = (byte)((regnownode.Value.regAddr & 0x00FF0000) >> 16);
                    binfile[offset + 3] = (byte)((regnownode.Value.regCfgVal & 0x000000FF));
                    binfile[offset + 4] = (byte)((regnownode.Value.regCfgVal & 0x0000FF00) >> 8);
                    binfile[offset + 5] = (byte)((regnownode.Value.regCfgVal & 0x00FF0000) >> 16);
                    binfile[offset + 6] = (byte)((regnownode.Value.regCfgVal & 0xFF000000) >> 24);
                    doffset[regnownode.Value.regDomain] += 7;
                }
                else
                {
                    if (regnownode.Value.regDomain == 8)
                    { // TABLE_CONTENT,が別途saveするかんで,JUMPする。
                    }
                    else if (regnownode.Value.regDomain == 9)
                    { // Chip specific information to FW. Need to be stored in fw parameter data memory
                        // gFWCfgAdded makes the bank go in at most once, even if several domain 9
                        // records appear.
                        if (gFWCfgChanged && (gFWCfgAdded == false))
                        {
                            gFWCfgAdded = true;
                            for (int tempi = 0; tempi < gFWCfgLen; tempi++)
                            {
                                binfile[offset + tempi] = fw_data_bankN[tempi];
                            }
                            doffset[regnownode.Value.regDomain] += gFWCfgLen;
                        }
                    }
                    else
                    {
                        // Only the low 16 bits of the address and of the value are kept in this
                        // format.
                        binfile[offset] = (byte)(regnownode.Value.regAddr & 0x00000FF);
                        binfile[offset + 1] = (byte)((regnownode.Value.regAddr & 0x000FF00) >> 8);
                        binfile[offset + 2] = (byte)((regnownode.Value.regCfgVal & 0x0000000FF));
                        binfile[offset + 3] = (byte)((regnownode.Value.regCfgVal & 0x000FF00) >> 8);
                        doffset[regnownode.Value.regDomain] += 4;
                    } // end of regDomain 9
                } // end of regDomain 6
                regnownode = regnownode.Next;
            } // end of while Final_irow
            gTABLENodeNow = gTABLELstHdr.First;
            offset = doffset[8];
            while (gTABLENodeNow != null)
            {
                // The type fills the low nibble and address bits 8 to 11 fill the high nibble:
                // tabType 3 with tabAddr 0x2A5 gives 0x23, then 0xA5 in the next byte.
                binfile[offset] = (byte)((gTABLENodeNow.Value.tabType & 0x0000000F)
                    | (gTABLENodeNow.Value.tabAddr& 0x00000F00)>>4);
                binfile[offset + 1] = (byte)(gTABLENodeNow.Value.tabAddr & 0x000000FF);
                binfile[offset + 2] = (byte)(gTABLENodeNow.Value.tabLen & 0x000000FF);
                offset += 3;
                // tabLen is in bytes and is written as tabLen/4 words. The section length fits
                // only when that equals table_data_len for the table's type.
                for (int tempi = 0; tempi < gTABLENodeNow.Value.tabLen / 4; tempi++)
                {
                    binfile[offset] = (byte)(gTABLENodeNow.Value.data_array[tempi] & 0x000000FF);
                    binfile[offset + 1] = (byte)((gTABLENodeNow.Value.data_array[tempi] & 0x0000FF00) >> 8);
                    binfile[offset + 2] = (byte)((gTABLENodeNow.Value.data_array[tempi] & 0x00FF0000) >> 16);
                    binfile[offset + 3] = (byte)((gTABLENodeNow.Value.data_array[tempi] & 0xFF000000) >> 24);
                    offset += 4;
                } // end of for tempi
                gTABLENodeNow = gTABLENodeNow.Next;
            }
            // Domain 9 is laid out last, so its cursor after writing marks the end of all data,
            // which is the image length.
            g_final_config_length = doffset[9];
        } //end of void
    } // end of class
} // end of namespace
