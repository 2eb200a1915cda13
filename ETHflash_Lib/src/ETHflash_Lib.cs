/*
 * Flashes a binary image to a device over raw Ethernet: the caller supplies an image path, a
 * source MAC that selects the local adapter, and a target MAC, and the private flash routine then
 * drives the exchange. Setup goes through PeldaLor_SDK6620.dll to bind the adapter and MAC pair
 * and to read a switch status register. After that, frames are built by RealtekAPI.dll functions
 * and sent and received with Pcap.Net. The image path, both MAC addresses and the timeout
 * stopwatch are static, so every instance shares them, while the chosen adapter belongs to each
 * instance. The public flash overload runs the setters in the order the private routine needs
 * (file, source MAC, target MAC), and every step reports a RETURN code where IO means success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RGiesecke;
using RGiesecke.DllExport;
using System.IO;
using PcapDotNet.Core;
using PcapDotNet.Packets;
using PcapDotNet.Packets.Ethernet;
using System.Collections;
using System.Text.RegularExpressions;
using PcapDotNet.Core.Extensions;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ETHflash_Lib
{
    public class ETHflash_Lib
    {
        /// <summary>
        /// Adapter used for every send and receive. Only findMac sets it, leaving it at the
        /// matching adapter or, when none matches, at the last adapter it looked at.
        /// </summary>
        private LivePacketDevice ethDevice = null;
        /// <summary>
        /// Holds the absolute path once setImageFilename succeeds; after a missing-file result it
        /// still holds the rejected name.
        /// </summary>
        private static string flashFilePath = "";
        private static MacAddress sourceMac = new MacAddress();
        /// <summary>
        /// Default destination, kept whenever setTargetAdress is never called or rejects its input.
        /// </summary>
        private static MacAddress targetMac = new MacAddress("00:E0:4C:00:00:00");
        /// <summary>
        /// Each reply wait gives up after this many milliseconds, i.e. 10 s, measured with
        /// timeoutTimer.
        /// </summary>
        private const UInt32 TIMEOUT_MS = 10000;
        /// <summary>
        /// Restarted before every reply wait; because it is static, all instances share it.
        /// </summary>
        static Stopwatch timeoutTimer = null;

        #region DLLimports

        /// <summary>
        /// The setup calls into PeldaLor_SDK6620.dll return int status codes; flash() checks only
        /// the register-interface readback and the Ethernet register read.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9060_ETHERNET_INTERFACE_SET([MarshalAs(UnmanagedType.LPStr)] string pc_device);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9060_ETHERNET_MAC_SET([MarshalAs(UnmanagedType.LPArray)] byte[] pc_mac, [MarshalAs(UnmanagedType.LPArray)] byte[] switch_mac);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SET(Int16 g_RegIFVal);
        /// <summary>
        /// Read-back form used right after the set, so flash() can confirm the written value stuck.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_GET(ref Int16 g_RegIFVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_SET(UInt32 regAddr, UInt32 regVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_GET(UInt32 regAddr, ref UInt32 regVal);
        /// <summary>
        /// Register read over Ethernet; flash() treats a non-zero return as no connection.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9060_REGIF_ETHERNET_READ(UInt32 regAddr, ref UInt32 regVal);
        /// <summary>
        /// flash() calls this with 10 only to get RealtekAPI.dll loaded, and prints a readiness
        /// line when 10 comes back.
        /// </summary>
        [DllImport("RealtekAPI.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int api_test(int input);

        /// <summary>
        /// Given both MACs, the image size and the byte-sum checksum, writes an erase frame into
        /// packet, which flash() sizes at 1492 bytes and then sends.
        /// </summary>
        [DllImport("RealtekAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern rt_error_code_e privevio_etherAccess_gen_eth_flash_erase_chip([MarshalAs(UnmanagedType.LPArray)] byte[] sourceMac, [MarshalAs(UnmanagedType.LPArray)] byte[] targetMac, UInt32 size, UInt32 checksum, [MarshalAs(UnmanagedType.LPArray)] byte[] packet);

        /// <summary>
        /// Checks a received frame as the erase reply; RT_ERR_OK accepts it, and any other result
        /// makes flash() keep listening.
        /// </summary>
        [DllImport("RealtekAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern rt_error_code_e privevio_etherAccess_rep_erase_check([MarshalAs(UnmanagedType.LPArray)] byte[] packet);

        /// <summary>
        /// Builds the start frame into packet from the same size and checksum that the erase frame
        /// carried.
        /// </summary>
        [DllImport("RealtekAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern rt_error_code_e privevio_etherAccess_gen_flash_start([MarshalAs(UnmanagedType.LPArray)] byte[] sourceMac, [MarshalAs(UnmanagedType.LPArray)] byte[] targetMac, UInt32 size, UInt32 checksum, [MarshalAs(UnmanagedType.LPArray)] byte[] packet);

        /// <summary>
        /// Checks a write-type reply against seqId and writes back ackId and checksum through the
        /// ref parameters; flash() uses it for the start reply and for each write reply.
        /// </summary>
        [DllImport("RealtekAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern rt_error_code_e privevio_etherAccess_rep_write_check([MarshalAs(UnmanagedType.LPArray)] byte[] packet, UInt32 seqId, ref UInt32 ackId, ref UInt32 checksum);

        /// <summary>
        /// Builds one data frame from len bytes of flash, its sequence number and the running
        /// checksum.
        /// </summary>
        [DllImport("RealtekAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern rt_error_code_e privevio_etherAccess_gen_eth_flash_write([MarshalAs(UnmanagedType.LPArray)] byte[] sourceMac, [MarshalAs(UnmanagedType.LPArray)] byte[] targetMac, [MarshalAs(UnmanagedType.LPArray)] byte[] flash, UInt32 len, UInt32 seqId, UInt32 checksum, [MarshalAs(UnmanagedType.LPArray)] byte[] packet);

        public enum privevio_etherAccess_status_t
        {
            etherAccess_cpu_status_non = 0,
            etherAccess_cpu_sucess,
            etherAccess_cpu_ongoing,
            etherAccess_cpu_fail,
            etherAccess_cpu_timeout,
            etherAccess_cpu_ready,
            /* Ending */
            etherAccess_cpu_status_end
        }

        /// <summary>
        /// Native error codes numbered from 0. flash() casts each result to Int32, treats anything
        /// but 0 (RT_ERR_OK) as failure and prints the number, so a printed 12 means RT_ERR_MAC.
        /// </summary>
        public enum rt_error_code_e
        {
            RT_ERR_OK = 0,				/* OK */
            RT_ERR_FAILED,				/* General failure */
            RT_ERR_INPUT,				/* Invalid input parameters. */
            RT_ERR_UNIT_ID,				/* invalid unit id                         */
            RT_ERR_PORT_ID,				/* invalid port number                     */
            RT_ERR_PORT_MASK,			/* invalid port mask                       */
            RT_ERR_PORT_LINKDOWN,		/* link down port status                   */
            RT_ERR_ENTRY_INDEX,			/* invalid entry index                     */
            RT_ERR_NULL_POINTER,		/* wrong pointer                           */
            RT_ERR_QUEUE_ID,			/* invalid queue id                        */
            RT_ERR_QUEUE_NUM,			/* invalid queue number                    */
            RT_ERR_BUSYWAIT_TIMEOUT,	/* busy waiting time out                   */
            RT_ERR_MAC,					/* invalid mac address                     */
            RT_ERR_OUT_OF_RANGE,		/* input parameter out of range            */
            RT_ERR_CHIP_NOT_SUPPORTED,	/* functions not supported by this chip model */
            RT_ERR_SMI,					/* SMI access error                        */
            RT_ERR_NOT_INIT,			/* The module is not initial               */
            RT_ERR_CHIP_NOT_FOUND,		/* The chip can not found                  */
            RT_ERR_NOT_ALLOWED,			/* Actions not allowed by the function     */
            RT_ERR_DRIVER_NOT_FOUND,	/* The driver can not found     */
            RT_ERR_SEM_LOCK_FAILED,		/* Failed to lock semaphore      */
            RT_ERR_SEM_UNLOCK_FAILED,	/* Failed to unlock semaphore    */
            RT_ERR_ENABLE,				/* invalid enabled status */
            RT_ERR_TBL_FULL,			/* Table full */
            RT_ERR_NO_ACK,				/*No ACK received*/
            RT_ERR_PORT_MODE,			/* Invalid port mode for function */
            RT_ERR_END
        }

        #endregion DLLimports

        /// <summary>
        /// Runs the whole sequence on the adapter, image and MACs set earlier: adapter setup and
        /// link check, file validation and checksum, then erase, start and one write frame per
        /// 1024-byte slice, each answered before the next is sent. It returns at the first failure
        /// with its RETURN code, and the using blocks close the file and capture handle on every
        /// path out.
        /// </summary>
        private RETURN flash()
        {
            Int32 result = 0;
            // The value written to the register interface and expected back unchanged; the same
            // variable then receives the readback.
            Int16 g_RegIF_Val = 4;

            #region set and check Ethernet

            try
            {             
                // P/Invoke loads the DLL on its first call, so a missing PeldaLor_SDK6620.dll
                // throws here and lands in the catch below.
                NORVOLIO9060_ETHERNET_INTERFACE_SET(ethDevice.Name);
                NORVOLIO9060_ETHERNET_MAC_SET(convertMac(sourceMac), convertMac(targetMac));
            }
            catch (DllNotFoundException e)
            {
                System.Console.WriteLine("ERROR: DLL not found!");
                System.Console.WriteLine(e.ToString());
                System.Console.WriteLine(e.Message);

                // Data holds any extra key/value context attached to the exception and is printed
                // only when present.
                if (e.Data.Count > 0)
                {
                    System.Console.WriteLine("  Extra details:");
                    foreach (DictionaryEntry de in e.Data)
                        System.Console.WriteLine("    Key: {0,-20}      Value: {1}",
                                          "'" + de.Key.ToString() + "'", de.Value);
                }

                return RETURN.DLL_MISSING;
            }

            // Set, then read back: a readback other than 4 reports the interface as not set.
            NORVOLIO906X_REGIF_SET(g_RegIF_Val);
            NORVOLIO906X_REGIF_GET(ref g_RegIF_Val);

            if(g_RegIF_Val != 4)
            {
                System.Console.WriteLine("ERROR: Could not set Ethernet!"); 
                return RETURN.ETH_ISSUE;
            }

            System.Console.WriteLine("Checking connection...");

            UInt32 switch_status = 0;
            UInt32 REG_SW_STATUS = 0x1610;
            result = NORVOLIO9060_REGIF_ETHERNET_READ(REG_SW_STATUS, ref switch_status);

            // A non-zero call result means the read itself failed (ETH_ISSUE); a successful read
            // whose value is neither 0x30 nor 0x20 gives ETH_NO_CONNECTION instead.
            if (result != 0)
            {
                System.Console.WriteLine("ERROR: No connection!"); 
                return RETURN.ETH_ISSUE;
            }
            else if (switch_status != 0x30 && switch_status != 0x20)
            {
                System.Console.WriteLine("ERROR: Switch not active!"); 
                return RETURN.ETH_NO_CONNECTION;
            }

            System.Console.WriteLine("Connection success"); 
            #endregion set and check Ethernet

            // Every outgoing command frame is built into packet and sent from it, so each
            // generator call overwrites the previous frame; flash holds one 1024-byte slice of the
            // image.
            byte[] packet = new byte[1492];
            byte[] packetIn = new byte[1492];
            // Sequence numbers start at 1; the start reply check and the first write frame both
            // use this value.
            UInt32 seqId = 1;
            byte[] flash = new byte[1024];

            bool timeout = false;
            UInt32 ackId = 0;
            UInt32 checksum = 0;
            UInt32 flashLen;

            #region open Flashfile
            System.Console.WriteLine("====================================================");
            System.Console.WriteLine("FLASH FILE:");
            System.Console.WriteLine("====================================================");

            long fileLen = new System.IO.FileInfo(flashFilePath).Length;
            // Rejecting lengths above 0xFFFFFFFF keeps the UInt32 cast below exact, and the native
            // calls take the size as UInt32.
            if (fileLen > 0xFFFFFFFF)
            {
                System.Console.WriteLine("ERROR: Flashfile too big!");
                return RETURN.FILE_TOOBIG;
            }
            else if (fileLen == 0)
            {
                System.Console.WriteLine("ERROR: Flashifle empty!");
                return RETURN.FILE_EMPTY;
            }

            flashLen = (UInt32)fileLen;

            using (FileStream stream = File.OpenRead(flashFilePath))
            using (var reader = new BinaryReader(stream))
            {
                try
                {
                    // Only an actual call shows whether RealtekAPI.dll loads; a wrong echo merely
                    // skips the message and flashing continues.
                    if(api_test(10) == 10)
                    {
                        System.Console.WriteLine("RealtekAPI DLL ready.");
                    }
                }
                catch (DllNotFoundException e)
                {
                    System.Console.WriteLine("ERROR: RealtekAPI DLL not found!");
                    System.Console.WriteLine(e.ToString());
                    // Returning here still disposes reader and stream through the using
                    // statements.
                    return RETURN.DLL_MISSING;
                }

                // Sums every byte of the image into checksum, wrapping in the default unchecked
                // context; a 3-byte file 0xFF, 0x01, 0x02 sums to 258.
                while (reader.BaseStream.Position != reader.BaseStream.Length)
                {
                    checksum += reader.ReadByte();
                }

                System.Console.WriteLine("File checksum: " + checksum);
                System.Console.WriteLine("File size: " + flashLen);

                // Rewinds so the write loop reads the image again from byte 0.
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
            #endregion open Flashfile

                // Opens the adapter in promiscuous mode with a 100-byte snapshot length and a 50
                // ms read timeout. Each ReceivePacket call therefore returns within about 50 ms,
                // and replies are cut to their first 100 bytes.
                using (PacketCommunicator communicator = ethDevice.Open(100, PacketDeviceOpenAttributes.Promiscuous, 50))
                {     
                    #region generate flash erase command
                    System.Console.WriteLine("====================================================");
                    System.Console.WriteLine("FLASH ERASE:");
                    System.Console.WriteLine("====================================================");
                                      
                    // The erase frame carries the total size and the whole-file checksum computed
                    // above.
                    result = (Int32)privevio_etherAccess_gen_eth_flash_erase_chip(convertMac(sourceMac), convertMac(targetMac), flashLen, checksum, packet);

                    if (result != 0)
                    {
                        System.Console.WriteLine("ERROR: API - gen flash erase, result: " + result);
                        return RETURN.ERR_API;
                    }
                    #endregion

                    #region send flash erase
                    // The whole packet buffer, all 1492 bytes, goes out as one Ethernet frame.
                    Packet flashErase = new Packet(packet, DateTime.Now, DataLinkKind.Ethernet);
                    communicator.SendPacket(flashErase);

                    System.Console.WriteLine("Flash Erase packet sent, waiting for response...");
                    #endregion

                    #region wait for answer
                    // Restarting the timer here makes the 10 s window count from this send only.
                    timeoutTimer = Stopwatch.StartNew();
                    Packet response;
                    PacketCommunicatorReceiveResult answer = PacketCommunicatorReceiveResult.None;

                    // Polls until a frame passes the erase check or TIMEOUT_MS elapses. Frames
                    // that fail the check, including unrelated traffic seen in promiscuous mode,
                    // are skipped, and a receive that times out without Ok simply loops again.
                    while(true)
                    {
                        if (timeoutTimer.ElapsedMilliseconds > TIMEOUT_MS)
                        {
                            timeout = true;
                            break;
                        }

                        answer = communicator.ReceivePacket(out response);
                        if (answer == PacketCommunicatorReceiveResult.Ok)
                        {

                            result = (Int32)privevio_etherAccess_rep_erase_check(response.Buffer);

                            if (result == 0)
                            {
                                System.Console.WriteLine("Flash erase response received!");
                                break;
                            }
                        }
                    }
                    #endregion

                    #region check for timeout
                    if (timeout)
                    {
                        System.Console.WriteLine("ERROR: Flash erase timeout");
                        return RETURN.ETH_TIMEOUT;
                    }

                    #endregion

                    #region generate flash start
                    // The start frame repeats the size and whole-file checksum; building it
                    // overwrites the erase frame in packet.
                    result = (Int32)privevio_etherAccess_gen_flash_start(convertMac(sourceMac), convertMac(targetMac), flashLen, checksum, packet);

                    if (result != 0)
                    {
                        System.Console.WriteLine("ERROR: API - gen flash start, result: " + result);
                        return RETURN.ERR_API;
                    }

                    #endregion

                    #region send flash start
                    Packet flashStart = new Packet(packet, DateTime.Now, DataLinkKind.Ethernet);
                    communicator.SendPacket(flashStart);

                    System.Console.WriteLine("Flash start packet sent, waiting for response...");

                    #endregion

                    #region wait for answer
                    timeoutTimer = Stopwatch.StartNew();
                    answer = PacketCommunicatorReceiveResult.None;

                    while (true)
                    {
                        if (timeoutTimer.ElapsedMilliseconds > TIMEOUT_MS)
                        {
                            timeout = true;
                            break;
                        }

                        answer = communicator.ReceivePacket(out response);
                        if (answer == PacketCommunicatorReceiveResult.Ok)
                        {

                            // The reply is checked with seqId 1. ackId and checksum come back
                            // through ref, so checksum may no longer hold the file sum after this
                            // call.
                            result = (Int32)privevio_etherAccess_rep_write_check(response.Buffer, seqId, ref ackId, ref checksum);

                            if (result == 0)
                            {
                                System.Console.WriteLine("Flash start response received!");
                                break;
                            }
                        }
                    }
                    #endregion

                    #region check for timeout
                    if (timeout)
                    {
                        System.Console.WriteLine("ERROR: Flash start timeout");
                        return RETURN.ETH_TIMEOUT;
                    }
                    #endregion

                    #region generate flash write

                    bool fileFinish = false;
                    bool flashFinish = false;
                    // From here on, checksum is a running total over the slices, replacing any
                    // value the start reply check wrote back.
                    checksum = 0;
                    UInt32 sliceCounter = 0;
                    // Integer division, used only for the progress text: a 2500-byte file gives 2,
                    // while three slices are sent (1024, 1024 and 452 bytes).
                    UInt32 fileSlices = flashLen / 1024;

                    // Each pass reads up to 1024 bytes, sends them and waits for the reply. The
                    // loop ends on an ackId of 1 or after the pass that reaches end of file.
                    while (!fileFinish)
                    {
                        System.Console.WriteLine("Processing file, part " + ++sliceCounter + " of " + fileSlices);
                        // Clearing both buffers leaves zeros after the last byte of a short final
                        // slice.
                        System.Array.Clear(packet, 0, packet.Length);
                        System.Array.Clear(flash, 0, flash.Length);

                        // ReadByte throws EndOfStreamException at end of file, which marks the
                        // last pass, but the bytes already read into this slice are still sent.
                        // When the size is an exact multiple of 1024, that last pass reads nothing
                        // and sends an all-zero slice.
                        for (int flashPos = 0; flashPos < 1024; flashPos++)
                        {
                            try
                            {
                                flash[flashPos] = reader.ReadByte();
                            }
                            catch (EndOfStreamException)
                            {
                                fileFinish = true;
                                System.Console.WriteLine("File EOL reached.");
                                break;
                            }

                            // Only bytes actually read are added, on top of whatever the previous
                            // reply check wrote back into checksum by ref.
                            checksum += flash[flashPos];
                        }

                        // The length is always passed as 1024; a short final slice is padded with
                        // the zeros left by the clear.
                        result = (Int32)privevio_etherAccess_gen_eth_flash_write(convertMac(sourceMac), convertMac(targetMac), flash, 1024, seqId, checksum, packet);

                        if (result != 0)
                        {
                            System.Console.WriteLine("ERROR: API - gen flash start, result: " + result);
                            return RETURN.ERR_API;
                        }
                        #endregion

                        #region send flash write

                        flashStart = new Packet(packet, DateTime.Now, DataLinkKind.Ethernet);
                        communicator.SendPacket(flashStart);
                        // seqId advances before the reply check, so the reply to the frame sent
                        // with seqId 1 is checked with 2, and so on.
                        seqId++;

                        System.Console.WriteLine("Flash write packet sent, waiting for response...");

                        #endregion

                        #region wait for answer
                        timeoutTimer = Stopwatch.StartNew();
                        answer = PacketCommunicatorReceiveResult.None;

                        // Same polling as the erase wait; each reply that passes may update ackId
                        // and checksum for the next slice.
                        while (true)
                        {
                            if (timeoutTimer.ElapsedMilliseconds > TIMEOUT_MS)
                            {
                                timeout = true;
                                break;
                            }

                            answer = communicator.ReceivePacket(out response);
                            if (answer == PacketCommunicatorReceiveResult.Ok)
                            {

                                result = (Int32)privevio_etherAccess_rep_write_check(response.Buffer, seqId, ref ackId, ref checksum);

                                if (result == 0)
                                {
                                    System.Console.WriteLine("Flash write response received! ackId: " + ackId);
                                    // An ackId of 1 ends the transfer; any other value goes on to
                                    // send the next slice.
                                    if(ackId == 1)
                                    {
                                        flashFinish = true;
                                    }
                                    break;
                                }
                            }
                        }
                        #endregion

                        #region check for timeout
                        if (timeout)
                        {
                            System.Console.WriteLine("ERROR: Flash write timeout");
                            return RETURN.ETH_TIMEOUT;
                        }
                        #endregion

                        // An ackId of 1 ends the loop even if image bytes remain unread.
                        if(flashFinish)
                        {
                            break;
                        }
                    }

                    // Reaching end of file without an ackId of 1 counts as a failed transfer.
                    if(!flashFinish)
                    {
                        System.Console.WriteLine("ERROR: File error");
                        return RETURN.FILE_ERROR;
                    }

                    System.Console.WriteLine("Flash complete!");

                    // IO is the success code.
                    return RETURN.IO;
                }
            }
        }

        #region exports
        /// <summary>
        /// Entry point for callers. It validates and stores the file, the source MAC and the target
        /// MAC in that order, stops at the first non-IO status, then runs the flash; the source
        /// step must succeed first because it selects ethDevice.
        /// </summary>
        public RETURN flash(string filename, string source_mac, string target_mac)
        {
            RETURN status = RETURN.IO;

            // Set image file
            status = setImageFilename(filename);
            if (status != RETURN.IO)
            {
                return status;
            }

            // Set Source MAC
            status = setSourceAdress(source_mac);
            if (status != RETURN.IO)
            {
                return status;
            }

            // Set Target MAC
            status = setTargetAdress(target_mac);
            if (status != RETURN.IO)
            {
                return status;
            }

            return flash();
        }

        /// <summary>
        /// Accepts '-' or ':' separators, so 0A-1B-2C-3D-4E-5F becomes 0A:1B:2C:3D:4E:5F. It then
        /// stores the address in the static sourceMac and searches for a local adapter with it.
        /// </summary>
        public RETURN setSourceAdress(string source_mac)
        {
            // replace "-" with ":"
            source_mac = source_mac.Replace("-", ":");
            // If the format check fails, the previous sourceMac is kept and the format error is
            // returned without searching for an adapter.
            RETURN status = checkMacAdress(source_mac);
            if (status == RETURN.IO)
            {
                sourceMac = new MacAddress(source_mac);
            }
            else
            {
                return status;
            }

            // findMac also sets ethDevice, the adapter that flash() opens.
            status = findMac(sourceMac);
            return status;
        }

        /// <summary>
        /// Same normalising and format check as the source address, but with no adapter lookup; a
        /// bad format leaves the previous targetMac in place and returns FORMAT_ISSUE.
        /// </summary>
        public RETURN setTargetAdress(string target_mac)
        {
            // replace "-" with ":"
            target_mac = target_mac.Replace("-", ":");
            var status = checkMacAdress(target_mac);
            if (status == RETURN.IO)
            {
                targetMac = new MacAddress(target_mac);
            }

            return status;
        }

        /// <summary>
        /// Exported for unmanaged callers through DllExport. It stores the name before checking it,
        /// then expands an existing file's name to an absolute path based on the current directory.
        /// </summary>
        [RGiesecke.DllExport.DllExportAttribute]
        public RETURN setImageFilename(string filename)
        {
            flashFilePath = filename;

            System.Console.WriteLine("Trying to load image file...");

            // File existing ?
            if (!File.Exists(flashFilePath))
            {
                System.Console.WriteLine("ERROR: File {0} does not exist!",
                                                                    flashFilePath);
                return RETURN.NO_FLASHFILE;
            }

            // Make it an absolute path
            flashFilePath = Path.GetFullPath(flashFilePath);

            System.Console.WriteLine("File {0} valid", flashFilePath);
            return RETURN.IO;
        }

        #endregion exports

        [RGiesecke.DllExport.DllExportAttribute]
        public int getProgress()
        {
            throw new System.AggregateException("Not implemented");
        }

        #region helpers 

        // returns available ethernet devices
        public string[] getEthDevices()
        {
            // Each entry is the adapter description with its MAC appended, e.g.
            // Adapter[0A:1B:2C:3D:4E:5F]. It returns null when no adapter exists and leaves out
            // any description containing iANS.
            IList<LivePacketDevice> allDevices = LivePacketDevice.AllLocalMachine;
            List<string> descriptions = new List<string>();

            if (allDevices.Count == 0)
            {
                return null;
            }

            for (int i = 0; i != allDevices.Count; i++)
            {
                var mac = "[" + allDevices[i].GetMacAddress().ToString() + "]";
                var description = allDevices[i].Description;
                // Inserting at Length appends the bracketed MAC directly, with no space in
                // between.
                description = description.Insert(description.Length, mac);

                if (!allDevices[i].Description.Contains("iANS"))
                {
                    descriptions.Add(description);
                }
            }

            return descriptions.ToArray();
        }

        public void printEthDevices()
        {
            // get ethernet devices
            string[] ethDevices = getEthDevices();

            // getEthDevices returns null rather than an empty array when the machine has no
            // adapter.
            if (ethDevices == null)
            {
                return;
            }

            foreach (string dev in ethDevices)
            {
                Console.WriteLine(dev);
            }
        }


        /// <summary>
        /// Produces the six raw bytes the native calls take by splitting the colon-separated text
        /// form and parsing each pair as hex, so 0A:1B:2C:3D:4E:5F gives {0x0A, 0x1B, 0x2C, 0x3D,
        /// 0x4E, 0x5F}.
        /// </summary>
        static private byte[] convertMac(MacAddress mac)
        {
            // split by ':'
            string[] macBytes = mac.ToString().Split(':');
            byte[] macOutput = new byte[6];

            // convert hex strings to bytes
            for (int i = 0; i < 6; ++i)
            {
                macOutput[i] = Convert.ToByte(macBytes[i], 16);
            }

            return macOutput;
        }

        // finds the requested ethernet device and sets ethDevice accordingly
        private RETURN findMac(MacAddress mac)
        {
            // Walks the adapters in order, printing each one, and stops at the first adapter not
            // marked iANS whose MAC equals sourceMac. ethDevice is assigned on every pass, so
            // after a failed search it points at the last adapter listed.
            IList<LivePacketDevice> allDevices = LivePacketDevice.AllLocalMachine;

            // Check whether we actually have any NIC's
            if (allDevices.Count == 0)
            {
                System.Console.WriteLine("ERROR: No interfaces found! Make sure WinPcap is installed.");
                return RETURN.ETH_MISSING;
            }

            bool found = false;

            System.Console.WriteLine("====================================================");
            System.Console.WriteLine("DEVICES:");
            System.Console.WriteLine("====================================================");

            for (int i = 0; i != allDevices.Count; i++)
            {
                // build list of ethernet devices
                ethDevice = allDevices[i];

                System.Console.WriteLine(allDevices[i].Description);
                System.Console.WriteLine(allDevices[i].GetMacAddress().ToString());
                System.Console.WriteLine(allDevices[i].Name);

                if (ethDevice.Description.Contains("iANS"))
                {
                    System.Console.WriteLine("Virtual device -> ignored");
                }
                else
                {
                    if (ethDevice.GetMacAddress().Equals(sourceMac))
                    {
                        found = true;
                    }
                }

                System.Console.WriteLine("----------------------------------------------------");

                if (found)
                {
                    break;
                }
            }

            if (!found)
            {
                System.Console.WriteLine("ERROR: No NIC found matching the MAC address!");
                return RETURN.MAC_ISSUE;
            }

            System.Console.WriteLine("Network adapter found:");
            System.Console.Write(ethDevice.Name);

            // The description may be null, in which case a placeholder is printed after the name.
            if (ethDevice.Description != null)
            {
                System.Console.WriteLine(" (" + ethDevice.Description + ")");
            }
            else
            {
                System.Console.WriteLine(" (No description available)");
            }
            return RETURN.IO;
        }

        private RETURN checkMacAdress(string macAdress)
        {
            // The pattern has no ^ or $ anchors, so any string containing six colon-separated
            // two-digit hex pairs passes. Dash-separated input passes only because both setters
            // replace '-' with ':' before calling this.
            var regex = new Regex("[0-9A-Fa-f]{2}:[0-9A-Fa-f]{2}:[0-9A-Fa-f]{2}:[0-9A-Fa-f]{2}:[0-9A-Fa-f]{2}:[0-9A-Fa-f]{2}");
            if (regex.IsMatch(macAdress) == false)
            {
                System.Console.WriteLine("ERROR: Wrong MAC format!", flashFilePath);
                return RETURN.FORMAT_ISSUE;
            }

            return RETURN.IO;
        }

        #endregion helpers

        #region enums
        public enum USBIO_result
        {
            USBIO_DEVICE_NEW_SUCCESS = 0,
            USBIO_DEVICE_NOT_FOUND,
            USBIO_DEVICE_CONFIG_ERROR,
            USBIO_DEVICE_EXISTS,
            EXCEPTION
        }

        /// <summary>
        /// Status codes returned by the public methods and by flash(): IO (0) is success, and every
        /// other value names the step that failed.
        /// </summary>
        public enum RETURN
        {
            IO = 0,
            ARG_MISSING,
            NO_FLASHFILE,
            ETH_MISSING,
            MAC_ISSUE,
            FORMAT_ISSUE,
            DLL_MISSING,
            ETH_ISSUE,
            ETH_NO_CONNECTION,
            FILE_TOOBIG,
            FILE_EMPTY,
            ERR_API,
            ETH_TIMEOUT,
            FILE_ERROR
        }
        #endregion enums
    }
}
