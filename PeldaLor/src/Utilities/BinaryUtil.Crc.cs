/*
 * Stamps a 32 KB firmware image file in place. crc_addCaledCRC16 reverses the bit order of each of
 * the first 32768 bytes in memory and masks them, then runs a CRC-16 (polynomial 0x1021, seed
 * 0xFFFF) over them and writes the bit-reversed checksum at offset 32766. crc_addFWCheckFlag
 * writes the marker bytes 0x88 0x99 at offset 256. The two methods share no state, and each opens
 * the file itself.
 */
using System;
using System.Windows;
using System.IO;
using System.Text;
using System.Windows.Controls;

namespace PeldaLor.Utilities
{
    public partial class BinaryUtil
    {
        #region Table API
        private partial class Table_API
        {
            #region Hardware Functions

            /// <summary>
            /// Index 0 is a reserved 0xFF placeholder, so only indexes 1 to 6 map to register
            /// numbers.
            /// </summary>
            static byte[] g_aclAction_indexToRegister_mapping = {
                0xFF,//This index(0) is reserved but not used for 9045
                29, 23, 28, 25, 24,31
            };

            /// <summary>
            /// Thirteen entries with no reserved slot, so index 0 maps to a register directly.
            /// </summary>
            static byte[] g_aclAction_indexToRegister_mapping_906x = {
                32, 21, 22, 25, 24,23, 20,29, 30, 31,26,27,28
            };
            #endregion
        }
        #endregion Table API

        private static class calCRC
        {
            [STAThread]
            public static UInt16 crc_addCaledCRC16(string fileName)
            {
                UInt16 crc_remainder = 0xFFFF;
                UInt16 result = 0x0000;
                byte content_high, content_low;
                // If the file is shorter than 32768 bytes, the rest of the buffer stays zero and
                // those zeros still enter the CRC; bytes past 32768 are ignored.
                byte[] fw = new byte[32768];
                int byteValue;
                byteValue = 0;
                using (FileStream fwFile = File.Open(fileName, FileMode.Open))
                {
                    UTF8Encoding encoding = new UTF8Encoding(true);
                    fwFile.Read(fw, 0, fw.Length);
                    for (int i = 0; i < fw.Length; i++)
                    {
                        byteValue = 0x00;

                        for (int j = 0; j < 8; ++j)
                        {
                            // Bit j of the result takes bit 7-j of the input, which reverses the
                            // bit order: 0xB0 becomes 0x0D.
                            if ((fw[i] & (1 << (7 - j))) != 0)
                            {
                                byteValue |= (1 << j);
                            }
                        }
                        // Only the in-memory copy changes; the file keeps its original bytes.
                        fw[i] = (byte)(byteValue & const_portRole_addr_in_fwConfig_verC);
                    }
                }
                for (int i = 0; i < fw.Length; i++)
                {
                    // MSB-first update: the byte is xored into the high half, then each of eight
                    // shifts applies the polynomial when the top bit falls out.
                    crc_remainder ^= (UInt16)(fw[i] << 8);
                    for (int j = 0; j < 8; j++)
                    {
                        if ((crc_remainder & 0x8000) > 0)
                            crc_remainder = (UInt16)((crc_remainder << 1) ^ 0x1021);
                        else
                            crc_remainder <<= 1;
                    }
                    // The remainder is saved after index 32765, so the checksum leaves out the
                    // last two bytes where it is stored and a later run gives the same value;
                    // crc_remainder still runs over them but is only logged.
                    if (i == fw.Length - 3)
                        result = crc_remainder;
                }

                content_high = (byte)(result >> 8);
                content_low = (byte)result;

                // The checksum bytes are bit-reversed like the image bytes before writing, but the
                // returned result stays unreversed.
                byteValue = 0x00;
                for (int j = 0; j < 8; ++j)
                {
                    if ((content_high & (1 << (7 - j))) != 0)
                    {
                        byteValue |= (1 << j);
                    }
                }
                content_high = (byte)byteValue;
                byteValue = 0x00;
                for (int j = 0; j < 8; ++j)
                {
                    if ((content_low & (1 << (7 - j))) != 0)
                    {
                        byteValue |= (1 << j);
                    }
                }
                content_low = (byte)byteValue;

                Console.WriteLine("crc_reminder = " + content_high.ToString("X2") + " " + content_low.ToString("X2"));
                Console.WriteLine("HW_CRC_RESULT = " + crc_remainder.ToString("X4"));

                try
                {
                    // FileMode.Open keeps the file length and overwrites only bytes 32766 and
                    // 32767, high byte first; an error here is only logged, while one in the
                    // earlier read reaches the caller.
                    FileStream fs = File.Open(fileName, FileMode.Open);
                    fs.Seek(32766, SeekOrigin.Begin);
                    fs.WriteByte(content_high);
                    fs.WriteByte(content_low);
                    fs.Close();
                }
                catch
                {
                    Console.WriteLine("open" + fileName + " fail!!");
                }
                return result;
            }

            public static void crc_addFWCheckFlag(string fileName)
            {
                try
                {
                    FileStream fs = File.Open(fileName, FileMode.Open);

                    fs.Seek(256, SeekOrigin.Begin);
                    fs.WriteByte(0x88);
                    fs.WriteByte(0x99);
                    fs.Close();
                }
                catch
                {
                    Console.WriteLine("open" + fileName + " fail!!");
                }
            }

        }
    }
}
