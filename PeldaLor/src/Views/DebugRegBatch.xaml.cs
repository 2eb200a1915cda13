/*
 * Sends lists of register commands to a device from a WPF panel and logs the replies. Each handler
 * takes its commands from the BatchText box, a chosen command file or a fixed list, copying them
 * on the UI thread. A Task then parses them line by line, matching headers such as "reg get 0x" to
 * type codes 1 to 6. On Ethernet the commands are packed as 8-byte records into a 1200-byte buffer
 * and sent by one native sequence call, chosen by tool version; on other links each command is its
 * own native read or write. The repeating handlers share the isEthRegReadOver flag with the Stop
 * handlers, and all results go to log files, with UI changes queued through the dispatcher.
 */
#pragma warning disable 1591

namespace PeldaLor.Views {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using MahApps.Metro.Controls;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Documents;
    using System.Collections.Generic;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.IO;
    using PeldaLor.Utilities;
    using Microsoft.Win32;
    using System.Linq;
    
    
    /// <summary>
    /// Interaction logic for DebugRegBatch.xaml
    /// </summary>
    public partial class DebugRegBatch : UserControl {

        /// <summary>
        /// Native entry points, all declared with the C calling convention and loaded by the
        /// runtime on their first call. The sequence handlers call the PeldaLor_SDK904X.dll
        /// function when ToolConfig.SelectedToolVersion is OBRODEX and the PeldaLor_SDK6620.dll
        /// function for every other version. The direct register loop uses the 6620 calls only for
        /// NORVOLIO906X and the 904X calls only for OBRODEX.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(IntPtr send_payload, IntPtr return_payload);

        /// <summary>
        /// Both sequence functions get two pointers to unmanaged blocks. Every caller here
        /// allocates both blocks at 1200 bytes and copies all 1200 reply bytes back afterwards.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(IntPtr send_payload, IntPtr return_payload);

        /// <summary>
        /// The read functions hand the register value back through the ref argument, and the direct
        /// loop logs whatever is in that variable after the call.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_I2C_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_I2C_WRITE(UInt32 regAddr, UInt32 regVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SPI_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SPI_WRITE(UInt32 regAddr, UInt32 regVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_MDCMDIO_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_MDCMDIO_WRITE(UInt32 regAddr, UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_I2C_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_I2C_WRITE(UInt32 regAddr, UInt32 regVal);

        /// <summary>
        /// This OCP pair moves 16-bit values, unlike the 32-bit register calls. The direct loop
        /// widens the read result and narrows the written value to fit.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ocpRegGet_virtual(UInt32 regAddr, ref UInt16 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ocpRegSet_virtual(UInt32 regAddr, UInt16 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_SPI_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_SPI_WRITE(UInt32 regAddr, UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_MDCMDIO_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_MDCMDIO_WRITE(UInt32 regAddr, UInt32 regVal);

        /// <summary>
        /// One stop flag is shared by every repeating loop on this panel. Any Start click clears
        /// it, and either Stop button sets it. A running loop checks it only between passes, so the
        /// current pass finishes first.
        /// </summary>
        bool isEthRegReadOver = false;
        
        /// <summary>
        /// Tracks each real command queued in a batch: whether it is a read, and its record
        /// position, so the reply can be matched back to it.
        /// </summary>
        public class inputRegAccess
        {
            /// <summary>
            /// Set to true for a type 1 "reg get" line and false for a type 2 "reg set" line. The
            /// handlers add no other command type to the list.
            /// </summary>
            public bool isRead;
            /// <summary>
            /// Slot of this command's record within the current group. Its reply therefore occupies
            /// bytes 8 × cmdOrder to 8 × cmdOrder + 7 of the reply buffer.
            /// </summary>
            public int cmdOrder;
        }


        /// <summary>
        /// Shows only the buttons that suit the saved interface: Ethernet gets the batched sequence
        /// buttons, and other links get the direct register loop. BINARY leaves the visibility set
        /// in XAML.
        /// </summary>
        public DebugRegBatch() {
            // This call must come first, because it creates the named controls that the following
            // lines change. Reading them before it would find them null.
            this.InitializeComponent();

            // The progress circles and messages start hidden. A loop start handler shows them, and
            // Stop or a failure hides them again.
            EtherRegReadCircle.Visibility = Visibility.Hidden;
            EtherRegReadMessage.Visibility = Visibility.Hidden;
            MDIXRegReadCircle.Visibility = Visibility.Hidden;
            MDIXRegReadMessage.Visibility = Visibility.Hidden;

            if (ToolConfig.SavedIF == ToolConfig.Interface.ETHERNET)
            {
                EtherReadStart.Visibility = Visibility.Visible;
                EtherReadStop.Visibility = Visibility.Visible;
                OneTimeBatch.Visibility = Visibility.Visible;
                GpioReadStart.Visibility = Visibility.Hidden;
                GpioReadStop.Visibility = Visibility.Hidden;
            }
            else if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
            {

            }
            else
            {
                EtherReadStart.Visibility = Visibility.Hidden;
                EtherReadStop.Visibility = Visibility.Hidden;
                OneTimeBatch.Visibility = Visibility.Hidden;
                GpioReadStart.Visibility = Visibility.Visible;
                GpioReadStop.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Repeats the whole batch from BatchText over Ethernet until Stop is pressed, with no
        /// delay between passes.
        /// </summary>
        private void EtherRegReadStart_Click(object sender, RoutedEventArgs e)
        {
            // The flag is cleared before the interface and connection checks, so it stays false
            // even when the start is refused below.
            isEthRegReadOver = false; 

            // The sequence call sends one payload of many records, which this panel only uses on
            // an Ethernet connection.
            if (ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET)
            {
                MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            // The connection is checked before any UI change, so a failed check returns with the
            // buttons and indicators untouched.
            bool isSdkConnectionSuccessful = ToolConfig.CheckConn();
            if (!isSdkConnectionSuccessful)
            {
                MessageBox.Show("Ethernet connection failed");
                return;
            }

            // Disables the other batch buttons while the loop runs, so that a second run does not
            // open the same log file.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The handler already runs on the UI thread, so BeginInvoke only queues these
                // changes. They take effect after the handler returns, by which time the task
                // below may already be running.
                EtherRegReadCircle.Visibility = Visibility.Visible;
                EtherRegReadMessage.Visibility = Visibility.Visible;

                // The start button disables itself here. Only a Stop click or the catch in the
                // task below enables it again.
                EtherReadStart.IsEnabled = false;
                EtherReadCustomizedStart.IsEnabled = false;
                EtherReadCustomizedStop.IsEnabled = false;
                MDIXTestOneTime0.IsEnabled = false;
                MDIXTestOneTime1.IsEnabled = false;
                StopPktCtrlBtn.IsEnabled = false;
                PktStatusBtn.IsEnabled = false;
            }));

            // The text is copied here on the UI thread, because the worker task cannot read WPF
            // controls. Edits made while the loop runs have no effect.
            string cmd_text = BatchText.Text.ToString();
            
            // StartNew runs the loop on a thread-pool thread and returns at once. The click
            // handler therefore finishes while the loop goes on, and nothing waits on the task.
            Task.Factory.StartNew(() =>
            {
                // The log is a relative file name, so it lands in the current working directory.
                // It is overwritten on every start, and each pass appends one timestamped block.
                using (StreamWriter cmdlogFP = new StreamWriter("batch_run.log", false)) {
                    // The flag is tested once per pass. Each pass then rebuilds every buffer and
                    // counter and parses the same cmd_text again.
                    while (!isEthRegReadOver)
                    {
                        // All parsing happens before the send, so one bad line makes the pass send
                        // nothing. The catch then returns from the task, which ends the loop.
                        try
                        {
                            UInt32 tSize = 1500;
                            byte[] tPayload = new byte[tSize];

                            // The send and reply buffers share this size. The reply is read in the
                            // same 8-byte slots as the records sent, so reply record k starts at
                            // byte 8k.
                            UInt32 sSize = 1200;
                            byte[] sPayload = new byte[sSize];
                            byte[] returnPayload = new byte[sSize];

                            // Byte offset of the next free record in sPayload. It grows by 8 per
                            // command, so after n commands it equals 8n.
                            UInt32 snd_idx = 0;
                            // nextIdx is the first character of the line being parsed, oriIdx is
                            // the newline that ends it, and curIdx is where the header was found
                            // in it.
                            int nextIdx = 0;
                            int oriIdx = 0;
                            int curIdx = 0;

                            // Position of the first hex digit after the matched header. The
                            // address text always begins here.
                            int tmpCmdSearchStart = 0;
                            byte cmd_type = 0;
                            // Slot 0 is empty so that each header's position equals its type code.
                            // Each header also includes the "0x" prefix, so parsing begins at the
                            // hex digits that follow it.
                            string[] cmdHead = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };
                            // The command text must end with a newline followed by ";". The loop
                            // stops once the newline it has just consumed is this one. For
                            // example, in "reg get 0x10\n;" the end marker is at 12. The first
                            // pass parses the command and sets oriIdx to 12, and the next pass
                            // breaks.
                            int regIdx = cmd_text.LastIndexOf("\n;");
                            // Counts the records packed this pass. The reply printer uses it to
                            // know how many reply records to print.
                            int cmdCnt = 0;

                            // Each iteration turns one line into one record. The loop has no count
                            // limit and ends only at the end marker or by an exception.
                            while (true)
                            {
                                // oriIdx starts at 0, so text that begins with "\n;" sends an
                                // empty batch. The check runs before the next newline search, so
                                // the last command is parsed before the loop exits.
                                if (regIdx == oriIdx)
                                {
                                    break;
                                }

                                // When no further newline exists, IndexOf returns -1. The header
                                // search below then gets a negative count and throws, so the run
                                // ends in the catch.
                                oriIdx = cmd_text.IndexOf("\n", nextIdx);

                                // Tries the headers in cmdHead order and stops at the first one
                                // found in the current line. The resulting index, 1 to 6, is also
                                // the type byte sent to the device. Even types carry a value, and
                                // odd types are reads.
                                for (cmd_type = 1; cmd_type <= 6; cmd_type++)
                                {
                                    // The search is limited to the current line, from nextIdx to
                                    // the newline at oriIdx, so one line's text cannot match a
                                    // header on another line.
                                    curIdx = cmd_text.IndexOf(cmdHead[cmd_type], nextIdx, oriIdx - nextIdx);
                                    // A match anywhere inside the line counts, so text before the
                                    // header is skipped. The search is case-sensitive, so "REG GET
                                    // 0x" matches nothing.
                                    if (-1 != curIdx)
                                    {
                                        // For "reg set 0x450048 0x0C801FF9" the header is found at
                                        // 0 and is 10 characters long, so the address starts at
                                        // index 10.
                                        tmpCmdSearchStart = curIdx + cmdHead[cmd_type].Length;
                                        break;
                                    }
                                    else if (-1 != curIdx && cmd_type == 6)
                                    {
                                        MessageBox.Show("Input String Error!!!");
                                        return;
                                    }
                                }

                                // identify reg read or write command
                                if (cmd_type == 2 || cmd_type == 4 || cmd_type == 6)
                                {
                                    int secondBlankIdx = 0;
                                    // A write needs a second " 0x" on the same line to separate
                                    // the address from the value. Without it, Substring gets a
                                    // negative length and throws, which is caught below.
                                    secondBlankIdx = cmd_text.IndexOf(" 0x", tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);

                                    // In the same line the second " 0x" is at 16, so the address
                                    // is the six characters from 10 to 15, "450048".
                                    string regAddStr = cmd_text.Substring(tmpCmdSearchStart, secondBlankIdx - tmpCmdSearchStart);
                                    // Stripping "\r" allows files with CRLF line endings, where
                                    // the carriage return would otherwise end up inside the hex
                                    // digits.
                                    regAddStr = regAddStr.Replace("\r", string.Empty);
                                    // A hex conversion with base 16 throws on non-hex characters
                                    // or more than eight digits. Either one ends the loop through
                                    // the catch.
                                    UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                    // Continuing the example, the value starts at 19 and the
                                    // newline is at 28. Nine characters are taken, "0C801FF9\r",
                                    // and the next line removes the carriage return.
                                    string valStr = cmd_text.Substring(secondBlankIdx + " 0x".Length, oriIdx - secondBlankIdx - " 0x".Length);
                                    valStr = valStr.Replace("\r", string.Empty);
                                    // The value may use all 32 bits, because all four of its bytes
                                    // are packed into the record.
                                    UInt32 val = Convert.ToUInt32(valStr, 16);

                                    // Each command becomes an 8-byte record. Byte 0 is the type,
                                    // bytes 1 to 3 hold the low 24 bits of the address with the
                                    // most significant byte first, and bytes 4 to 7 hold the
                                    // 32-bit value with the most significant byte first. For
                                    // example, "reg set 0x450048 0x0C801FF9" becomes 02 45 00 48
                                    // 0C 80 1F F9. Address bits above 24 are dropped.
                                    sPayload[snd_idx] = cmd_type;
                                    sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                    sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                    sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                    sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                    sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                    sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                    sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                                }
                                else
                                { // for reg get/ocp vget/sram vget
                                  // fill content for payload : only reg get/ocp vget/sram vget
                                    string regAddStr = cmd_text.Substring(tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);
                                    regAddStr = regAddStr.Replace("\r", string.Empty);
                                    UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                    // Read records carry a zero value, so bytes 4 to 7 are 00.
                                    UInt32 val = Convert.ToUInt32("0", 16); ;

                                    sPayload[snd_idx] = cmd_type;
                                    sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                    sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                    sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                    sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                    sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                    sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                    sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                                }
                                // The 1200-byte buffer holds 150 records. Writing a record past
                                // byte 1199 throws IndexOutOfRangeException, and the catch below
                                // reports it.
                                snd_idx += 8;
                                // Moves past the newline so the next search starts on the
                                // following line. With CRLF text the "\r" stays at the end of the
                                // line just parsed, where it has already been stripped.
                                nextIdx = oriIdx + "\n".Length;
                                // cmdCnt and snd_idx move together, so in this handler snd_idx
                                // always equals 8 × cmdCnt.
                                cmdCnt++;
                            }

                            // The send and receive buffers are unmanaged copies of the same
                            // 1200-byte size. The full 1200 bytes are always copied back, even if
                            // fewer records were sent.
                            IntPtr tmpSend = Marshal.AllocHGlobal(sPayload.Length);
                            // The whole 1200-byte buffer is copied, so the slots after the last
                            // record go out as zero bytes.
                            Marshal.Copy(sPayload, 0, tmpSend, sPayload.Length);

                            // The reply block is also 1200 bytes. AllocHGlobal does not clear
                            // memory, so a byte the native call does not write keeps whatever the
                            // block held before.
                            IntPtr tmpReceive = Marshal.AllocHGlobal(sPayload.Length);
                            // OBRODEX goes to the 904X library and every other tool version goes
                            // to the 6620 library. Both receive the same record layout.
                            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                            }
                            else {
                                NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                            }
                            // The reply is copied into managed memory before either block is
                            // freed, and the printing below reads only returnPayload.
                            Marshal.Copy(tmpReceive, returnPayload, 0, 1200);
                            // Both buffers are freed only after the reply has been copied out,
                            // because returnPayload must be filled from tmpReceive first.
                            Marshal.FreeHGlobal(tmpSend);
                            Marshal.FreeHGlobal(tmpReceive);

                            StringBuilder sb = new StringBuilder();
                            // The time has six fractional digits and no date part, so blocks
                            // written within one second can still be told apart.
                            sb.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                            sb.Append("\r\n");
                            // OBRODEX replies are printed byte for byte: four address bytes, " =
                            // ", then four value bytes.
                            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                // Records 0 to cmdCnt - 1 are printed one per line, and record i
                                // uses reply bytes 8i to 8i + 7.
                                for (int i = 0; i < cmdCnt; i++) {
                                    for (int j = 0; j < 8; j++) {
                                        // The x2 format gives two lowercase hex digits per byte,
                                        // so each line is eight digits, " = ", and eight more
                                        // digits.
                                        sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                        if (j == 3)
                                            sb.Append(" = ");
                                        if (j == 7)
                                            sb.Append("\r\n");
                                    }
                                }
                            }
                            else {
                                // This is the same per-record loop as the OBRODEX branch; only the
                                // order of the first four bytes differs.
                                for (int i = 0; i < cmdCnt; i++) {
                                    for (int j = 0; j < 8; j++) {
                                        // For other chips the first four reply bytes are printed
                                        // in reverse order. For example, a reply starting 48 00 45
                                        // 02 prints as "02450048".
                                        if (j <= 3)
                                            sb.Append(returnPayload[8 * i + (3 - j)].ToString("x2"));
                                        else
                                            sb.Append(returnPayload[8 * i + j].ToString("x2"));

                                        if (j == 3)
                                            sb.Append(" = ");
                                        if (j == 7)
                                            sb.Append("\r\n");
                                    }
                                }
                            }


                            // The block already ends with "\r\n" and WriteLine adds another line
                            // end, so passes in the log are separated by a blank line.
                            cmdlogFP.WriteLine(sb.ToString());
                        }
                        catch (Exception)
                        {
                            // The message box opens from the worker thread and blocks it until
                            // dismissed. The flag and the UI reset below happen only after that.
                            MessageBox.Show("Error!!!");
                            // Setting the shared flag also makes any other loop on this panel stop
                            // after its current pass.
                            isEthRegReadOver = true;
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                EtherRegReadCircle.Visibility = Visibility.Hidden;
                                EtherRegReadMessage.Visibility = Visibility.Hidden;

                                EtherReadStart.IsEnabled = true;
                                EtherReadCustomizedStart.IsEnabled = true;
                                EtherReadCustomizedStop.IsEnabled = true;
                                MDIXTestOneTime0.IsEnabled = true;
                                MDIXTestOneTime1.IsEnabled = true;
                                StopPktCtrlBtn.IsEnabled = true;
                                PktStatusBtn.IsEnabled = true;
                            }));
                            // Returning leaves the using block, which disposes the writer and so
                            // flushes the blocks from earlier passes to the file.
                            return;
                        }
                    }
                    cmdlogFP.Close();
                }
            });
        } 
        /// <summary>
        /// Shared by the plain loop and the customized loop buttons. It ends whichever loop is
        /// running and re-enables every batch button.
        /// </summary>
        private void EtherRegReadStop_Click(object sender, RoutedEventArgs e)
        {
            // The direct register loop and the file loop test this same flag, so this click stops
            // them as well.
            isEthRegReadOver = true;

            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                EtherRegReadCircle.Visibility = Visibility.Hidden;
                EtherRegReadMessage.Visibility = Visibility.Hidden;

                // The file loop has its own circle and message, so they are hidden here along with
                // the Ethernet pair.
                MDIXRegReadCircle.Visibility = Visibility.Hidden;
                MDIXRegReadMessage.Visibility = Visibility.Hidden;

                // The buttons are enabled again without waiting for the worker, so a new start can
                // be clicked while the last pass is still finishing.
                EtherReadStart.IsEnabled = true;
                EtherReadCustomizedStart.IsEnabled = true;
                MDIXTestOneTime0.IsEnabled = true;
                OneTimeBatch.IsEnabled = true;

                EtherReadCustomizedStart.IsEnabled = true;
                EtherReadCustomizedStop.IsEnabled = true;
                MDIXTestOneTime0.IsEnabled = true;
                MDIXTestOneTime1.IsEnabled = true;
                StopPktCtrlBtn.IsEnabled = true;
                PktStatusBtn.IsEnabled = true;
            }));
        }
        /// <summary>
        /// Runs the BatchText batch once and overwrites batch_run.log with a single result block.
        /// </summary>
        private void OneTimeBatch_Click(object sender, RoutedEventArgs e)
        {
            // These are the same checks as the loop start, but this handler neither reads nor
            // clears the stop flag before running.
            if (ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET)
            {
                MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool isSdkConnectionSuccessful = ToolConfig.CheckConn();
            if (!isSdkConnectionSuccessful)
            {
                MessageBox.Show("Ethernet connection failed");
                return;
            }

            // The text is copied on the UI thread before the task starts, as in the loop handler.
            string cmd_text = BatchText.Text.ToString();
            
            // The batch runs once on a worker thread. No indicator is shown and no button is
            // disabled meanwhile.
            Task.Factory.StartNew(() =>
            {
                // This is the same batch_run.log the plain loop writes, so a single run replaces
                // any earlier loop log.
                using (StreamWriter cmdlogFP = new StreamWriter("batch_run.log", false))
                {
                    // One try covers the whole run. A parse error in any line therefore stops the
                    // run before anything is sent.
                    try
                    {
                        UInt32 tSize = 1500;
                        byte[] tPayload = new byte[tSize];

                        UInt32 sSize = 1200;
                        byte[] sPayload = new byte[sSize];
                        byte[] returnPayload = new byte[sSize];

                        UInt32 snd_idx = 0;
                        int nextIdx = 0;
                        int oriIdx = 0;
                        int curIdx = 0;

                        int tmpCmdSearchStart = 0;
                        byte cmd_type = 0;
                        string[] cmdHead = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };
                        // For "reg get 0x10\nreg get 0x20\n;" the marker is at 25. The first line
                        // ends at the newline at 12 and the second at 25, so the loop breaks with
                        // two records.
                        int regIdx = cmd_text.LastIndexOf("\n;");
                        int cmdCnt = 0;

                        while (true)
                        {
                            if (regIdx == oriIdx)
                            {
                                break;
                            }

                            oriIdx = cmd_text.IndexOf("\n", nextIdx);

                            for (cmd_type = 1; cmd_type <= 6; cmd_type++)
                            {
                                // The count oriIdx - nextIdx is the line length without its
                                // newline. For an empty line it is 0, so no header matches,
                                // cmd_type leaves the loop as 7 and the line takes the non-write
                                // branch below.
                                curIdx = cmd_text.IndexOf(cmdHead[cmd_type], nextIdx, oriIdx - nextIdx);
                                if (-1 != curIdx)
                                {
                                    tmpCmdSearchStart = curIdx + cmdHead[cmd_type].Length;
                                    break;
                                }
                                else if (-1 != curIdx && cmd_type == 6)
                                {
                                    MessageBox.Show("Input String Error!!!");
                                    return;
                                }
                            }

                            // identify reg read or write command
                            if (cmd_type == 2 || cmd_type == 4 || cmd_type == 6)
                            {
                                int secondBlankIdx = 0;
                                // As in the loop, the address ends at the second " 0x" and the
                                // value runs to the end of the line.
                                secondBlankIdx = cmd_text.IndexOf(" 0x", tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);

                                string regAddStr = cmd_text.Substring(tmpCmdSearchStart, secondBlankIdx - tmpCmdSearchStart);
                                regAddStr = regAddStr.Replace("\r", string.Empty);
                                UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                string valStr = cmd_text.Substring(secondBlankIdx + " 0x".Length, oriIdx - secondBlankIdx - " 0x".Length);
                                valStr = valStr.Replace("\r", string.Empty);
                                UInt32 val = Convert.ToUInt32(valStr, 16);

                                // Records are packed exactly as in the loop handler, so the same
                                // text produces the same device payload.
                                sPayload[snd_idx] = cmd_type;
                                sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                            }
                            else
                            { // for reg get/ocp vget/sram vget
                              // fill content for payload : only reg get/ocp vget/sram vget
                                string regAddStr = cmd_text.Substring(tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);
                                regAddStr = regAddStr.Replace("\r", string.Empty);
                                UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                UInt32 val = Convert.ToUInt32("0", 16); ;

                                sPayload[snd_idx] = cmd_type;
                                sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                            }
                            snd_idx += 8;
                            nextIdx = oriIdx + "\n".Length;
                            cmdCnt++;
                        }

                        // The buffer is sent once, after every line has been parsed, so the
                        // 150-record limit applies to the whole text.
                        IntPtr tmpSend = Marshal.AllocHGlobal(sPayload.Length);
                        Marshal.Copy(sPayload, 0, tmpSend, sPayload.Length);

                        IntPtr tmpReceive = Marshal.AllocHGlobal(sPayload.Length);
                        if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                            NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                        }
                        else {
                            NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                        }
                        Marshal.Copy(tmpReceive, returnPayload, 0, 1200);
                        Marshal.FreeHGlobal(tmpSend);
                        Marshal.FreeHGlobal(tmpReceive);

                        StringBuilder sb = new StringBuilder();
                        // Only one timestamp is written, taken when the reply is formatted.
                        sb.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                        sb.Append("\r\n");
                        if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                            for (int i = 0; i < cmdCnt; i++) {
                                for (int j = 0; j < 8; j++) {
                                    sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                    if (j == 3)
                                        sb.Append(" = ");
                                    if (j == 7)
                                        sb.Append("\r\n");
                                }
                            }
                        }
                        else {
                            for (int i = 0; i < cmdCnt; i++) {
                                for (int j = 0; j < 8; j++) {
                                    if (j <= 3)
                                        sb.Append(returnPayload[8 * i + (3 - j)].ToString("x2"));
                                    else
                                        sb.Append(returnPayload[8 * i + j].ToString("x2"));

                                    if (j == 3)
                                        sb.Append(" = ");
                                    if (j == 7)
                                        sb.Append("\r\n");
                                }
                            }
                        }


                        // The block goes into the writer's buffer and reaches the file when the
                        // using block disposes the writer.
                        cmdlogFP.WriteLine(sb.ToString());
                       
                        // The message opens on the worker thread and blocks it, so the writer is
                        // closed only after the user dismisses it.
                        MessageBox.Show("Completed. Please check batch_run.log");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error!!!");
                        // The shared flag is set here as well, so a running loop stops after its
                        // pass even though this handler started none.
                        isEthRegReadOver = true;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            EtherRegReadCircle.Visibility = Visibility.Hidden;
                            EtherRegReadMessage.Visibility = Visibility.Hidden;

                            // Only the loop start button and the Ethernet indicators are reset
                            // here.
                            EtherReadStart.IsEnabled = true;
                        }));
                        return;
                    }                 
                    cmdlogFP.Close();
                }
            });
        }

        /// <summary>
        /// For non-Ethernet links, each command is issued by its own register call instead of a
        /// batched payload. The log records the requested value for writes and the returned value
        /// for reads.
        /// </summary>
        private void GpioRegReadStart_Click(object sender, RoutedEventArgs e)
        {
            // No interface check is made in this handler; each call picks its bus from
            // ToolConfig.SavedIF.
            isEthRegReadOver = false; 

            bool isSdkConnectionSuccessful = ToolConfig.CheckConn();
            if (!isSdkConnectionSuccessful)
            {
                MessageBox.Show("connection failed");
                return;
            }

            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // This loop borrows the Ethernet progress circle and message, and disables only
                // its own start button.
                EtherRegReadCircle.Visibility = Visibility.Visible;
                EtherRegReadMessage.Visibility = Visibility.Visible;

                GpioReadStart.IsEnabled = false;
                
            }));

            string cmd_text = BatchText.Text.ToString();
            
            Task.Factory.StartNew(() =>
            {
                // It also writes batch_run.log, so it shares that file name with the Ethernet
                // batch handlers.
                using (StreamWriter cmdlogFP = new StreamWriter("batch_run.log", false))
                {
                    // Passes repeat back to back with no sleep, so the register calls run without
                    // pause until Stop.
                    while (!isEthRegReadOver)
                    {
                        // Each pass builds its own block starting with the time, and the block is
                        // written only if the whole pass succeeds.
                        StringBuilder sb = new StringBuilder();
                        sb.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                        try
                        {
                            UInt32 snd_idx = 0;
                            int nextIdx = 0;
                            int oriIdx = 0;
                            int curIdx = 0;

                            int tmpCmdSearchStart = 0;
                            byte cmd_type = 0;
                            string[] cmdHead = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };
                            int regIdx = cmd_text.LastIndexOf("\n;");
                            
                            // Each line reaches the device as soon as it is parsed. A bad line
                            // therefore throws only after the earlier lines of that pass have
                            // already been sent.
                            while (true)
                            {
                                if (regIdx == oriIdx)
                                {
                                    break;
                                }

                                oriIdx = cmd_text.IndexOf("\n", nextIdx);

                                for (cmd_type = 1; cmd_type <= 6; cmd_type++)
                                {
                                    curIdx = cmd_text.IndexOf(cmdHead[cmd_type], nextIdx, oriIdx - nextIdx);
                                    if (-1 != curIdx)
                                    {
                                        tmpCmdSearchStart = curIdx + cmdHead[cmd_type].Length;
                                        break;
                                    }
                                    else if (-1 != curIdx && cmd_type == 6)
                                    {
                                        MessageBox.Show("Input String Error!!!");
                                        return;
                                    }
                                }

                                // Every command's log entry starts on a new line below the
                                // timestamp.
                                sb.Append("\r\n");

                                // identify reg read or write command
                                if (cmd_type == 2 || cmd_type == 4 || cmd_type == 6)
                                {
                                    int secondBlankIdx = 0;
                                    secondBlankIdx = cmd_text.IndexOf(" 0x", tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);

                                    string regAddStr = cmd_text.Substring(tmpCmdSearchStart, secondBlankIdx - tmpCmdSearchStart);
                                    regAddStr = regAddStr.Replace("\r", string.Empty);
                                    UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                    string valStr = cmd_text.Substring(secondBlankIdx + " 0x".Length, oriIdx - secondBlankIdx - " 0x".Length);
                                    valStr = valStr.Replace("\r", string.Empty);
                                    UInt32 val = Convert.ToUInt32(valStr, 16);

                                    // On NORVOLIO906X every write type goes to the plain register write
                                    // of the saved bus, and the header only decides whether a
                                    // value is parsed.
                                    if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                                    {
                                        // If SavedIF is not I2C, SPI or MDC_MDIO, no call is made
                                        // and only the log line is written.
                                        if (ToolConfig.SavedIF == ToolConfig.Interface.I2C)
                                            NORVOLIO906X_REGIF_I2C_WRITE(regAdd, val);
                                        else if (ToolConfig.SavedIF == ToolConfig.Interface.SPI)
                                            NORVOLIO906X_REGIF_SPI_WRITE(regAdd, val);
                                        else if (ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
                                            NORVOLIO906X_REGIF_MDCMDIO_WRITE(regAdd, val);
                                    }
                                    else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                                    {
                                        // On OBRODEX, types other than 1 to 4 make no device call
                                        // but are still written to the log.
                                        if (cmd_type == 2)
                                        {
                                            if (ToolConfig.SavedIF == ToolConfig.Interface.I2C)
                                                NORVOLIO9040_REGIF_I2C_WRITE(regAdd, val);
                                            else if (ToolConfig.SavedIF == ToolConfig.Interface.SPI)
                                                NORVOLIO9040_REGIF_SPI_WRITE(regAdd, val);
                                            else if (ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
                                                NORVOLIO9040_REGIF_MDCMDIO_WRITE(regAdd, val);
                                        }
                                        else if (cmd_type == 4)
                                        {
                                            // The OCP set takes 16 bits, so the value is cut to
                                            // its low half. For example, 0x12345 is sent as
                                            // 0x2345.
                                            ocpRegSet_virtual(regAdd, (UInt16)val);
                                        }
                                    }
                                    // The address is logged as typed, without "0x", and the value
                                    // is logged in uppercase hex without leading zeros.
                                    sb.Append(regAddStr + " = " + val.ToString("X"));
                                }
                                else
                                { // for reg get/ocp vget/sram vget
                                    // A read takes its address up to the line end, as in the batch
                                    // handlers.
                                    string regAddStr = cmd_text.Substring(tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);
                                    regAddStr = regAddStr.Replace("\r", string.Empty);
                                    UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                    // val starts at 0 and only a read call changes it. A read type
                                    // that leads to no call, such as type 5 on OBRODEX or any tool
                                    // version that is neither NORVOLIO906X nor OBRODEX, logs 0.
                                    UInt32 val = Convert.ToUInt32("0", 16);
                                    UInt16 val_16 = 0;

                                    if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                                    {
                                        if (ToolConfig.SavedIF == ToolConfig.Interface.I2C)
                                            NORVOLIO906X_REGIF_I2C_READ(regAdd, ref val);
                                        else if (ToolConfig.SavedIF == ToolConfig.Interface.SPI)
                                            NORVOLIO906X_REGIF_SPI_READ(regAdd, ref val);
                                        else if (ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
                                            NORVOLIO906X_REGIF_MDCMDIO_READ(regAdd, ref val);
                                    }
                                    else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                                    {
                                        // On OBRODEX only types 1 and 3 read from the device.
                                        if (cmd_type == 1)
                                        {
                                            if (ToolConfig.SavedIF == ToolConfig.Interface.I2C)
                                                NORVOLIO9040_REGIF_I2C_READ(regAdd, ref val);
                                            else if (ToolConfig.SavedIF == ToolConfig.Interface.SPI)
                                                NORVOLIO9040_REGIF_SPI_READ(regAdd, ref val);
                                            else if (ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
                                                NORVOLIO9040_REGIF_MDCMDIO_READ(regAdd, ref val);
                                        }
                                        else if (cmd_type == 3)
                                        {
                                            // The 16-bit OCP result is widened into val, so the
                                            // log shows at most four hex digits.
                                            ocpRegGet_virtual(regAdd, ref val_16);
                                            val = (UInt32)val_16;
                                        }
                                    }
                                    // Values are logged without padding, so a read that returns
                                    // 0x0000000A is shown as "A".
                                    sb.Append(regAddStr + " = " + val.ToString("X"));
                                }
                                snd_idx += 8;
                                nextIdx = oriIdx + "\n".Length;
                                
                            }

                            // This closing newline plus WriteLine's own line end leave a blank
                            // line between passes.
                            sb.Append("\r\n");

                            cmdlogFP.WriteLine(sb.ToString());
                            
                        }
                        catch (Exception ex)
                        {
                            // The message opens on the worker thread. Once it is dismissed, the
                            // flag is set and the UI reset is queued.
                            MessageBox.Show("Error!!!");
                            isEthRegReadOver = true;
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                EtherRegReadCircle.Visibility = Visibility.Hidden;
                                EtherRegReadMessage.Visibility = Visibility.Hidden;

                                // Only this loop's own start button is enabled again, the same one
                                // its start disabled.
                                GpioReadStart.IsEnabled = true;
                                
                            }));
                            return;
                        }
                    }
                    cmdlogFP.Close();
                }
            });
        }

        /// <summary>
        /// Stops the direct register loop, which uses the same shared stop flag.
        /// </summary>
        private void GpioRegReadStop_Click(object sender, RoutedEventArgs e)
        {
            // The loop ends after its current pass. The Ethernet loops read the same flag, so they
            // stop too.
            isEthRegReadOver = true;

            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Hides the Ethernet indicators, which the direct loop borrows.
                EtherRegReadCircle.Visibility = Visibility.Hidden;
                EtherRegReadMessage.Visibility = Visibility.Hidden;
                GpioReadStart.IsEnabled = true;
            }));
        }

        /// <summary>
        /// Repeats the command file in InputCmdFile0 every Interval milliseconds and writes the
        /// results to the path in LoopCmdOutputFile, overwriting that file.
        /// </summary>
        private void MDIXTestLoopStart_Click(object sender, RoutedEventArgs e)
        {
            isEthRegReadOver = false; 

            if (ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET)
            {
                MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool isSdkConnectionSuccessful = ToolConfig.CheckConn();
            if (!isSdkConnectionSuccessful)
            {
                MessageBox.Show("Ethernet connection failed");
                return;
            }

            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // EtherReadCustomizedStop is not in the list below, so it stays enabled while this
                // loop runs.
                MDIXRegReadMessage.Visibility = Visibility.Visible;
                MDIXRegReadCircle.Visibility = Visibility.Visible;

                EtherReadStart.IsEnabled = false;
                OneTimeBatch.IsEnabled = false;
                EtherReadCustomizedStart.IsEnabled = false;
                MDIXTestOneTime0.IsEnabled = false;
                MDIXTestOneTime1.IsEnabled = false;
                StopPktCtrlBtn.IsEnabled = false;
                PktStatusBtn.IsEnabled = false;
            }));
            // Every filler record carries this zero as its value.
            UInt32 dummy_write_value = Convert.ToUInt32("0", 16);
            // set0 and set1 are declared outside the task's pass loop. A label left half built at
            // the end of one pass therefore carries into the next pass.
            string set0 = "";
            string set1 = "";

            string cmd_text = "";
            // These are declared before the try so the task lambda can capture them. The catch
            // returns, so they always hold parsed values when used.
            UInt32 dummy_read_addr;
            UInt32 readTimes;
            int interval;
            try
            {
                // DummyReg is parsed as hex, while ReadTimes and Interval are decimal. Any parse
                // failure stops the start before the loop is launched.
                dummy_read_addr = Convert.ToUInt32(DummyReg.Text, 16);
                // ReadTimes is the number of filler records queued after each write, and 0 queues
                // none. A negative or non-numeric entry fails here.
                readTimes = Convert.ToUInt32(ReadTimes.Text);
                // Interval is the pause in milliseconds passed to Thread.Sleep after each pass,
                // and 0 gives back-to-back passes.
                interval = Convert.ToInt32(Interval.Text);
            }
            catch
            {
                MessageBox.Show("MDCMDIO testing optional values failed");
                return;
            }

            try
            {
                // The file is read once at start, so edits during the loop are not picked up.
                cmd_text = File.ReadAllText(InputCmdFile0.Text.ToString());
            }
            catch (Exception ex) // ex for debugging
            {
                MessageBox.Show("Error reading file");
                return;
            }

            // The list is created once for the whole run, not once per pass, and only a read flush
            // clears it.
            List<inputRegAccess> inputAccessList = new List<inputRegAccess>();
            // The check box is read once here, so changing it during the run has no effect.
            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;
            // The output path is copied on the UI thread, and a relative path is resolved against
            // the current working directory.
            string outputFile = LoopCmdOutputFile.Text.ToString();

            Task.Factory.StartNew(() =>
            {
                // The output file is created or truncated once per start, and every pass appends
                // to it.
                using (StreamWriter mdioTestLoopFP = new StreamWriter(outputFile, false))
                {
                    while (!isEthRegReadOver)
                    {
                        try
                        {
                            UInt32 tSize = 1500;
                            byte[] tPayload = new byte[tSize];

                            UInt32 sSize = 1200;
                            // New buffers are made each pass, so records queued after a pass's
                            // last read are dropped unsent when the next pass begins.
                            byte[] sPayload = new byte[sSize];
                            byte[] returnPayload = new byte[sSize];

                            UInt32 snd_idx = 0;
                            int nextIdx = 0;
                            int oriIdx = 0;
                            int curIdx = 0;

                            int tmpCmdSearchStart = 0;
                            byte cmd_type = 0;
                            string[] cmdHead = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };
                            int regIdx = cmd_text.LastIndexOf("\n;");
                            // Here cmdCnt counts the records in the current group only, filler
                            // records included, and returns to 0 after each flush.
                            int cmdCnt = 0;
                            StringBuilder sb = new StringBuilder();

                            // With Attach Timestamp checked, each pass opens with a time line.
                            // Without it, passes are separated only by the blank line written at
                            // the end.
                            if (IsAttachedTS)
                            {
                                sb.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                                // The time line goes straight to the file, ahead of the pass's
                                // first group block.
                                mdioTestLoopFP.WriteLine(sb.ToString());
                            }


                            while (true)
                            {
                                if (regIdx == oriIdx)
                                {
                                    break;
                                }

                                oriIdx = cmd_text.IndexOf("\n", nextIdx);

                                for (cmd_type = 1; cmd_type <= 6; cmd_type++)
                                {
                                    curIdx = cmd_text.IndexOf(cmdHead[cmd_type], nextIdx, oriIdx - nextIdx);
                                    if (-1 != curIdx)
                                    {
                                        tmpCmdSearchStart = curIdx + cmdHead[cmd_type].Length;
                                        break;
                                    }
                                    else if (-1 != curIdx && cmd_type == 6)
                                    {
                                        MessageBox.Show("Input String Error!!!");
                                        return;
                                    }
                                }
                                // identify reg read or write command
                                if (cmd_type == 2 || cmd_type == 4 || cmd_type == 6)
                                {
                                    int secondBlankIdx = 0;
                                    secondBlankIdx = cmd_text.IndexOf(" 0x", tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);

                                    string regAddStr = cmd_text.Substring(tmpCmdSearchStart, secondBlankIdx - tmpCmdSearchStart);
                                    regAddStr = regAddStr.Replace("\r", string.Empty);
                                    UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                    string valStr = cmd_text.Substring(secondBlankIdx + " 0x".Length, oriIdx - secondBlankIdx - " 0x".Length);
                                    valStr = valStr.Replace("\r", string.Empty);
                                    UInt32 val = Convert.ToUInt32(valStr, 16);

                                    // Records are packed as in the batch handlers; what differs is
                                    // when the buffer is sent.
                                    sPayload[snd_idx] = cmd_type;
                                    sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                    sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                    sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                    sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                    sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                    sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                    sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                                }
                                else
                                { // for reg get/ocp vget/sram vget
                                  // fill content for payload : only reg get/ocp vget/sram vget
                                    string regAddStr = cmd_text.Substring(tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);
                                    regAddStr = regAddStr.Replace("\r", string.Empty);
                                    UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                    UInt32 val = Convert.ToUInt32("0", 16); ;

                                    sPayload[snd_idx] = cmd_type;
                                    sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                    sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                    sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                    sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                    sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                    sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                    sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                                }
                                snd_idx += 8;
                                nextIdx = oriIdx + "\n".Length;
                                cmdCnt++;

                                // A read flushes the batch. Every record queued since the last
                                // flush, plus this read, goes out in one sequence call. The
                                // buffers, counters and list are then reset, so queued writes
                                // reach the device only when a read follows them.
                                if (cmd_type == 1)
                                {
                                    // The read takes its own slot, cmdCnt - 1. With ReadTimes 2
                                    // and the lines set, set, get: the first write is slot 0, its
                                    // fillers 1 and 2, the second write 3, its fillers 4 and 5,
                                    // and the read 6, so seven records go out.
                                    inputRegAccess tmpInputReg = new inputRegAccess
                                    {
                                        isRead = true,
                                        cmdOrder = cmdCnt - 1 // idx stored in list starts from 0
                                    };
                                    // The read is added last, so it is always the final entry when
                                    // the list is printed.
                                    inputAccessList.Add(tmpInputReg);

                                    // Each flush sends the full 1200-byte buffer, using a new
                                    // allocation that is released before printing.
                                    IntPtr tmpSend = Marshal.AllocHGlobal(sPayload.Length);
                                    Marshal.Copy(sPayload, 0, tmpSend, sPayload.Length);
                                    IntPtr tmpReceive = Marshal.AllocHGlobal(sPayload.Length);
                                    if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                        NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                                    }
                                    else {
                                        NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                                    }

                                    Marshal.Copy(tmpReceive, returnPayload, 0, 1200);
                                    Marshal.FreeHGlobal(tmpSend);
                                    Marshal.FreeHGlobal(tmpReceive);

                                    // A new builder is made per group. With Attach Timestamp on,
                                    // the time has already been written to the file directly.
                                    sb = new StringBuilder();

                                    if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                        // OBRODEX output lists every record of the group in raw
                                        // byte order, including the filler records and any type 3
                                        // to 6 records.
                                        for (int i = 0; i < cmdCnt; i++) {
                                            for (int j = 0; j < 8; j++) {
                                                sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                                if (j == 3)
                                                    sb.Append(" = ");
                                                if (j == 7)
                                                    sb.Append("\r\n");
                                            }
                                        }
                                    }
                                    else {

                                        // Only commands in inputAccessList are printed. The extra
                                        // DummyReg records are sent but never logged.
                                        foreach (inputRegAccess accessCmd in inputAccessList)
                                        {


                                            // cmdOrder indexes the reply, so record i spans bytes
                                            // 8i to 8i + 7.
                                            int i = accessCmd.cmdOrder;
                                            if (accessCmd.isRead == false)
                                            {
                                                // Collects reply bytes 4 to 7 of this write as eight
                                                // hex digits for the label below.
                                                string temp_set = "";
                                                for (int j = 0; j < 8; j++)
                                                {

                                                    if (j <= 3)
                                                        sb.Append(returnPayload[8 * i + (3 - j)].ToString("x2"));
                                                    else
                                                    {
                                                        sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                                        temp_set += returnPayload[8 * i + j].ToString("x2");
                                                    }

                                                    if (j == 3)
                                                        sb.Append(" = ");
                                                    if (j == 7)
                                                        sb.Append("\r\n");
                                                }
                                                // The first queued write's value bytes, read as
                                                // eight hex digits and shifted right by 8, become
                                                // six hex digits in set0. For example, "0c801ff9"
                                                // becomes "0c801f". The second write keeps only bits
                                                // 8 to 15, so "000016fb" becomes "16". Any later
                                                // write before the next read is not stored.
                                                if (set0 == "")
                                                    set0 = (Convert.ToUInt32(temp_set, 16) >> 8).ToString("x6");
                                                else if (set1 == "")
                                                    set1 = ((Convert.ToUInt32(temp_set, 16) >> 8) & 0xFF).ToString("x2");
                                            }
                                            else
                                            {
                                                // A read line is labelled with set0 + set1 instead
                                                // of its own address, for example "0c801f16 = ",
                                                // followed by the four value bytes. Both parts are
                                                // then cleared, so each label pairs with the writes
                                                // queued since the previous read.
                                                sb.Append((set0 + set1));
                                                // Reply bytes 0 to 3 of the read are skipped; the
                                                // loop only places " = " and the four value bytes.
                                                // The line has no newline of its own, and the
                                                // WriteLine of the whole block ends it.
                                                for (int j = 0; j < 8; j++)
                                                {
                                                    if (j == 3)
                                                        sb.Append(" = ");
                                                    if (j > 3)
                                                        sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                                }
                                                set0 = "";
                                                set1 = "";
                                            }

                                        }
                                    }

                                    // New zeroed buffers ensure that the next batch cannot resend
                                    // records left over from this one.
                                    sPayload = new byte[sSize];
                                    returnPayload = new byte[sSize];

                                    // The counters restart so that the next group's first record
                                    // goes into slot 0.
                                    snd_idx = 0;
                                    cmdCnt = 0;
                                    // Clearing the list keeps entries printed for this group out
                                    // of the next group's output.
                                    inputAccessList.Clear();
                                    // Each flushed group goes to the output file as its own block.
                                    mdioTestLoopFP.WriteLine(sb.ToString());
                                }
                                else if (cmd_type == 2)
                                {
                                    // Only type 2 gets a list entry and filler records. Types 3 to
                                    // 6 are packed and sent with the next read's group but are not
                                    // printed on non-OBRODEX tools, and types 3 and 5 do not cause
                                    // a flush.
                                    inputRegAccess tmpInputReg = new inputRegAccess
                                    {
                                        isRead = false,
                                        cmdOrder = cmdCnt - 1 // idx stored in list starts from 0
                                    };
                                    // The write's entry records its own slot, taken before the
                                    // filler records raise cmdCnt.
                                    inputAccessList.Add(tmpInputReg);

                                    // After each write, readTimes extra type-2 records are queued,
                                    // addressed to DummyReg with value 0. They raise cmdCnt, so
                                    // the next command's cmdOrder skips past them. Each one also
                                    // uses 8 of the 1200 buffer bytes.
                                    for (int i = 0; i < readTimes; i++)
                                    {
                                        // Filler records reuse cmd_type, which is 2 in this
                                        // branch, so each one is a write of zero to the DummyReg
                                        // address.
                                        sPayload[snd_idx] = cmd_type;
                                        sPayload[snd_idx + 1] = (byte)((dummy_read_addr & 0xFF0000) >> 16);
                                        sPayload[snd_idx + 2] = (byte)((dummy_read_addr & 0x00FF00) >> 8);
                                        sPayload[snd_idx + 3] = (byte)(dummy_read_addr & 0x0000FF);
                                        sPayload[snd_idx + 4] = (byte)((dummy_write_value & 0xFF000000) >> 24);
                                        sPayload[snd_idx + 5] = (byte)((dummy_write_value & 0x00FF0000) >> 16);
                                        sPayload[snd_idx + 6] = (byte)((dummy_write_value & 0x0000FF00) >> 8);
                                        sPayload[snd_idx + 7] = (byte)(dummy_write_value & 0x000000FF);
                                        // A group of W writes and one read needs W × (1 +
                                        // ReadTimes) + 1 records, which must not exceed 150. For
                                        // two writes, ReadTimes can be at most 73, since 2 × 74 +
                                        // 1 = 149.
                                        snd_idx += 8;
                                        cmdCnt++;
                                    }

                                }
                            }
                            // An empty line marks the end of each pass in the output file.
                            mdioTestLoopFP.WriteLine();
                        }
                        catch (Exception exp)
                        {
                            // Any parse error, buffer overrun or native call exception inside a
                            // pass ends up here.
                            MessageBox.Show("Error!!!");
                            isEthRegReadOver = true;
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // These are the indicators this start showed, so they are the ones
                                // hidden here.
                                MDIXRegReadCircle.Visibility = Visibility.Hidden;
                                MDIXRegReadMessage.Visibility = Visibility.Hidden;

                                EtherReadStart.IsEnabled = true;
                                EtherReadCustomizedStart.IsEnabled = true;
                                MDIXTestOneTime0.IsEnabled = true;
                                MDIXTestOneTime1.IsEnabled = true;
                                StopPktCtrlBtn.IsEnabled = true;
                                PktStatusBtn.IsEnabled = true;
                            }));
                            // Returning disposes the writer, so the groups logged by earlier
                            // passes are flushed to the output file.
                            return;
                        }
                        // The sleep comes after a pass finishes, so the period between passes is
                        // the run time plus Interval.
                        Thread.Sleep(interval);
                    }
                    mdioTestLoopFP.Close();
                }
            });
        }

        /// <summary>
        /// Both One Time buttons share this handler. The button name picks the file: One Time 0
        /// uses InputCmdFile1 and One Time 1 uses InputCmdFile2. Results overwrite
        /// one_time_run.log.
        /// </summary>
        private void MDIXTestOneTime_Click(object sender, RoutedEventArgs e)
        {
            // These are the same Ethernet and connection checks as the loop. While it runs, no
            // buttons are disabled and no indicators are shown.
            if (ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET)
            {
                MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool isSdkConnectionSuccessful = ToolConfig.CheckConn();
            if (!isSdkConnectionSuccessful)
            {
                MessageBox.Show("Ethernet connection failed");
                return;
            }

            // The handler depends on the XAML button names, so renaming either button changes
            // which file is read.
            string btnName = (sender as Button).Name.ToString();

            // The zero value written by every filler record, as in the loop.
            UInt32 dummy_write_value = Convert.ToUInt32("0", 16);
            // These are local to this click, so each run begins with an empty label.
            string set0 = "";
            string set1 = "";

            string cmd_text = "";
            UInt32 dummy_read_addr;
            UInt32 readTimes;
            int interval;
            try
            {
                // All three optional fields must parse even for a single run. Any failure ends the
                // click before the file is read.
                dummy_read_addr = Convert.ToUInt32(DummyReg.Text, 16);
                readTimes = Convert.ToUInt32(ReadTimes.Text);
                interval = Convert.ToInt32(Interval.Text);
            }
            catch
            {
                MessageBox.Show("MDCMDIO testing optional values failed");
                return;
            }
            
            try
            {
                // Any sender other than the button named MDIXTestOneTime0 takes the InputCmdFile2
                // path.
                if (btnName == "MDIXTestOneTime0")
                    cmd_text = File.ReadAllText(InputCmdFile1.Text.ToString());
                else
                    cmd_text = File.ReadAllText(InputCmdFile2.Text.ToString());

            }
            catch (Exception ex) // ex for debugging
            {
                MessageBox.Show("Error reading file");
                return;
            }

            // This list lives for one run, and each read clears it.
            List<inputRegAccess> inputAccessList = new List<inputRegAccess>();
            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            Task.Factory.StartNew(() =>
            {
                // one_time_run.log is truncated on each click and receives one block per read
                // group, with no timestamp.
                using (StreamWriter cmdOneTimeHistoryLogFP = new StreamWriter("one_time_run.log", false))
                {
                    // A single try covers the run. Groups flushed before a failure have already
                    // gone to the device, and their blocks are written out when the writer is
                    // disposed.
                    try
                    {
                        UInt32 tSize = 1500;
                        byte[] tPayload = new byte[tSize];

                        UInt32 sSize = 1200;
                        byte[] sPayload = new byte[sSize];
                        byte[] returnPayload = new byte[sSize];

                        UInt32 snd_idx = 0;
                        int nextIdx = 0;
                        int oriIdx = 0;
                        int curIdx = 0;

                        int tmpCmdSearchStart = 0;
                        byte cmd_type = 0;
                        string[] cmdHead = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };
                        int regIdx = cmd_text.LastIndexOf("\n;");
                        int cmdCnt = 0;

                        // The loop stops at the end marker without a final send. Lines after the
                        // last type 1 read are parsed and packed but never sent or logged.
                        while (true)
                        {
                            if (regIdx == oriIdx)
                            {
                                break;
                            }

                            oriIdx = cmd_text.IndexOf("\n", nextIdx);

                            for (cmd_type = 1; cmd_type <= 6; cmd_type++)
                            {
                                curIdx = cmd_text.IndexOf(cmdHead[cmd_type], nextIdx, oriIdx - nextIdx);
                                if (-1 != curIdx)
                                {
                                    tmpCmdSearchStart = curIdx + cmdHead[cmd_type].Length;
                                    break;
                                }
                                else if (-1 != curIdx && cmd_type == 6)
                                {
                                    MessageBox.Show("Input String Error!!!");
                                    return;
                                }
                            }

                            // identify reg read or write command
                            if (cmd_type == 2 || cmd_type == 4 || cmd_type == 6)
                            {
                                int secondBlankIdx = 0;
                                secondBlankIdx = cmd_text.IndexOf(" 0x", tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);

                                string regAddStr = cmd_text.Substring(tmpCmdSearchStart, secondBlankIdx - tmpCmdSearchStart);
                                regAddStr = regAddStr.Replace("\r", string.Empty);
                                UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                string valStr = cmd_text.Substring(secondBlankIdx + " 0x".Length, oriIdx - secondBlankIdx - " 0x".Length);
                                valStr = valStr.Replace("\r", string.Empty);
                                UInt32 val = Convert.ToUInt32(valStr, 16);

                                sPayload[snd_idx] = cmd_type;
                                sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                            }
                            else
                            { // for reg get/ocp vget/sram vget
                              // fill content for payload : only reg get/ocp vget/sram vget
                                string regAddStr = cmd_text.Substring(tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);
                                regAddStr = regAddStr.Replace("\r", string.Empty);
                                UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                UInt32 val = Convert.ToUInt32("0", 16); ;

                                sPayload[snd_idx] = cmd_type;
                                sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                            }
                            snd_idx += 8;
                            nextIdx = oriIdx + "\n".Length;
                            cmdCnt++;

                            // A type 1 read flushes the group exactly as in the loop, with the
                            // same slot numbering.
                            if (cmd_type == 1)
                            {
                                inputRegAccess tmpInputReg = new inputRegAccess
                                {
                                    isRead = true,
                                    cmdOrder = cmdCnt - 1 // idx stored in list starts from 0
                                };
                                inputAccessList.Add(tmpInputReg);

                                IntPtr tmpSend = Marshal.AllocHGlobal(sPayload.Length);
                                Marshal.Copy(sPayload, 0, tmpSend, sPayload.Length);
                                IntPtr tmpReceive = Marshal.AllocHGlobal(sPayload.Length);
                                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                    NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                                }
                                else {
                                    NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                                }
                                Marshal.Copy(tmpReceive, returnPayload, 0, 1200);
                                Marshal.FreeHGlobal(tmpSend);
                                Marshal.FreeHGlobal(tmpReceive);

                                StringBuilder sb = new StringBuilder();

                                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                    for (int i = 0; i < cmdCnt; i++) {
                                        for (int j = 0; j < 8; j++) {
                                            sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                            if (j == 3)
                                                sb.Append(" = ");
                                            if (j == 7)
                                                sb.Append("\r\n");
                                        }
                                    }
                                }
                                else {

                                    foreach (inputRegAccess accessCmd in inputAccessList)
                                    {


                                        int i = accessCmd.cmdOrder;
                                        if (accessCmd.isRead == false)
                                        {
                                            string temp_set = "";
                                            for (int j = 0; j < 8; j++)
                                            {

                                                if (j <= 3)
                                                    sb.Append(returnPayload[8 * i + (3 - j)].ToString("x2"));
                                                else
                                                {
                                                    sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                                    temp_set += returnPayload[8 * i + j].ToString("x2");
                                                }

                                                if (j == 3)
                                                    sb.Append(" = ");
                                                if (j == 7)
                                                    sb.Append("\r\n");
                                            }
                                            if (set0 == "")
                                                set0 = (Convert.ToUInt32(temp_set, 16) >> 8).ToString("x6");
                                            else if (set1 == "")
                                                set1 = ((Convert.ToUInt32(temp_set, 16) >> 8) & 0xFF).ToString("x2");
                                        }
                                        else
                                        {
                                            sb.Append((set0 + set1));
                                            for (int j = 0; j < 8; j++)
                                            {
                                                if (j == 3)
                                                    sb.Append(" = ");
                                                if (j > 3)
                                                    sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                            }
                                            set0 = "";
                                            set1 = "";
                                        }

                                    }
                                }

                                sPayload = new byte[sSize];
                                returnPayload = new byte[sSize];

                                snd_idx = 0;
                                cmdCnt = 0;
                                inputAccessList.Clear();

                                // Each group's block is written at its flush, so the log holds one
                                // block per read, in file order.
                                cmdOneTimeHistoryLogFP.WriteLine(sb.ToString());
                            }
                            else if (cmd_type == 2)
                            {
                                inputRegAccess tmpInputReg = new inputRegAccess
                                {
                                    isRead = false,
                                    cmdOrder = cmdCnt - 1 // idx stored in list starts from 0
                                };
                                inputAccessList.Add(tmpInputReg);

                                for (int i = 0; i < readTimes; i++)
                                {
                                    sPayload[snd_idx] = cmd_type;
                                    sPayload[snd_idx + 1] = (byte)((dummy_read_addr & 0xFF0000) >> 16);
                                    sPayload[snd_idx + 2] = (byte)((dummy_read_addr & 0x00FF00) >> 8);
                                    sPayload[snd_idx + 3] = (byte)(dummy_read_addr & 0x0000FF);
                                    sPayload[snd_idx + 4] = (byte)((dummy_write_value & 0xFF000000) >> 24);
                                    sPayload[snd_idx + 5] = (byte)((dummy_write_value & 0x00FF0000) >> 16);
                                    sPayload[snd_idx + 6] = (byte)((dummy_write_value & 0x0000FF00) >> 8);
                                    sPayload[snd_idx + 7] = (byte)(dummy_write_value & 0x000000FF);
                                    snd_idx += 8;
                                    cmdCnt++;
                                }

                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error!!!");
                        isEthRegReadOver = true;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            EtherRegReadCircle.Visibility = Visibility.Hidden;
                            EtherRegReadMessage.Visibility = Visibility.Hidden;

                            // This reset enables the loop start buttons and OneTimeBatch, although
                            // this click disabled none of them.
                            EtherReadStart.IsEnabled = true;
                            EtherReadCustomizedStart.IsEnabled = true;
                            MDIXTestOneTime0.IsEnabled = true;
                            OneTimeBatch.IsEnabled = true;
                        }));
                        return;
                    }
                    
                    cmdOneTimeHistoryLogFP.Close();
                }
            });
        }
        /// <summary>
        /// Runs the commands of InputCmdFile2 once, after dropping its first six lines. Results
        /// overwrite one_time_run.log.
        /// </summary>
        private void StopPktCtrl_Click(object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET)
            {
                MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool isSdkConnectionSuccessful = ToolConfig.CheckConn();
            if (!isSdkConnectionSuccessful)
            {
                MessageBox.Show("Ethernet connection failed");
                return;
            }

            // Whichever button raised the click, the command file always comes from InputCmdFile2
            // in this handler.
            string btnName = (sender as Button).Name.ToString();
                
            UInt32 dummy_write_value = Convert.ToUInt32("0", 16);
            string set0 = "";
            string set1 = "";

            string cmd_text = "";
            UInt32 dummy_read_addr;
            UInt32 readTimes;
            int interval;
            try
            {
                dummy_read_addr = Convert.ToUInt32(DummyReg.Text, 16);
                readTimes = Convert.ToUInt32(ReadTimes.Text);
                interval = Convert.ToInt32(Interval.Text);
            }
            catch
            {
                MessageBox.Show("MDCMDIO testing optional values failed");
                return;
            }
            try
            {
                // Skips the first six lines of the file and rejoins the rest with "\n". The
                // remaining lines must still end with a ";" line for the parser to stop.
                var lines = File.ReadLines(InputCmdFile2.Text.ToString()).Skip(6).ToList();
                foreach(string line in lines)
                    cmd_text += line + "\n";

            }
            catch (Exception ex) // ex for debugging
            {
                MessageBox.Show("Error reading file");
                return;
            }

            List<inputRegAccess> inputAccessList = new List<inputRegAccess>();
            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            Task.Factory.StartNew(() =>
            {
                // This handler shares one_time_run.log with the One Time buttons and the PHY
                // status read, and each click replaces the earlier content.
                using (StreamWriter cmdOneTimeHistoryLogFP = new StreamWriter("one_time_run.log", false))
                {
                    try
                    {
                        UInt32 tSize = 1500;
                        byte[] tPayload = new byte[tSize];

                        UInt32 sSize = 1200;
                        byte[] sPayload = new byte[sSize];
                        byte[] returnPayload = new byte[sSize];

                        UInt32 snd_idx = 0;
                        int nextIdx = 0;
                        int oriIdx = 0;
                        int curIdx = 0;

                        int tmpCmdSearchStart = 0;
                        byte cmd_type = 0;
                        // Declared next to cmd_type and kept for the whole run; the flush after
                        // each read does not reset it.
                        byte cmd_type2 = 0;
                        string[] cmdHead = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };
                        int regIdx = cmd_text.LastIndexOf("\n;");
                        int cmdCnt = 0;

                        while (true)
                        {
                            if (regIdx == oriIdx)
                            {
                                break;
                            }

                            oriIdx = cmd_text.IndexOf("\n", nextIdx);

                            for (cmd_type = 1; cmd_type <= 6; cmd_type++)
                            {
                                curIdx = cmd_text.IndexOf(cmdHead[cmd_type], nextIdx, oriIdx - nextIdx);
                                if (-1 != curIdx)
                                {
                                    tmpCmdSearchStart = curIdx + cmdHead[cmd_type].Length;
                                    break;
                                }
                                else if (-1 != curIdx && cmd_type == 6)
                                {
                                    MessageBox.Show("Input String Error!!!");
                                    return;
                                }
                            }

                            // identify reg read or write command
                            if (cmd_type == 2 || cmd_type == 4 || cmd_type == 6)
                            {
                                int secondBlankIdx = 0;
                                secondBlankIdx = cmd_text.IndexOf(" 0x", tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);

                                string regAddStr = cmd_text.Substring(tmpCmdSearchStart, secondBlankIdx - tmpCmdSearchStart);
                                regAddStr = regAddStr.Replace("\r", string.Empty);
                                UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                string valStr = cmd_text.Substring(secondBlankIdx + " 0x".Length, oriIdx - secondBlankIdx - " 0x".Length);
                                valStr = valStr.Replace("\r", string.Empty);
                                UInt32 val = Convert.ToUInt32(valStr, 16);

                                sPayload[snd_idx] = cmd_type;
                                sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                // cmd_type2 counts the writes seen so far. Only the first write
                                // sends bits 16 to 23 unchanged; every later write clears bit 16.
                                // For example, 0x00010000 is sent with byte 5 = 01 the first time
                                // and 00 afterwards.
                                if (cmd_type2 > 0)
                                    sPayload[snd_idx + 5] = (byte)((val & 0x00FE0000) >> 16);
                                else
                                    sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                                // Because the counter spans groups, only the first write in the
                                // whole file keeps bit 16; for example, the first write of the
                                // second group is masked too. Types 4 and 6 also raise it, since
                                // they share this branch.
                                cmd_type2++;
                            }
                            else
                            { // for reg get/ocp vget/sram vget
                              // fill content for payload : only reg get/ocp vget/sram vget
                                string regAddStr = cmd_text.Substring(tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);
                                regAddStr = regAddStr.Replace("\r", string.Empty);
                                UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                UInt32 val = Convert.ToUInt32("0", 16); ;

                                sPayload[snd_idx] = cmd_type;
                                sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                            }
                            snd_idx += 8;
                            nextIdx = oriIdx + "\n".Length;
                            cmdCnt++;

                            if (cmd_type == 1)
                            {
                                inputRegAccess tmpInputReg = new inputRegAccess
                                {
                                    isRead = true,
                                    cmdOrder = cmdCnt - 1 // idx stored in list starts from 0
                                };
                                inputAccessList.Add(tmpInputReg);

                                IntPtr tmpSend = Marshal.AllocHGlobal(sPayload.Length);
                                Marshal.Copy(sPayload, 0, tmpSend, sPayload.Length);
                                IntPtr tmpReceive = Marshal.AllocHGlobal(sPayload.Length);
                                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                    NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                                }
                                else {
                                    NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                                }
                                Marshal.Copy(tmpReceive, returnPayload, 0, 1200);
                                Marshal.FreeHGlobal(tmpSend);
                                Marshal.FreeHGlobal(tmpReceive);

                                StringBuilder sb = new StringBuilder();

                                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                    for (int i = 0; i < cmdCnt; i++) {
                                        for (int j = 0; j < 8; j++) {
                                            sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                            if (j == 3)
                                                sb.Append(" = ");
                                            if (j == 7)
                                                sb.Append("\r\n");
                                        }
                                    }
                                }
                                else {

                                    foreach (inputRegAccess accessCmd in inputAccessList)
                                    {


                                        int i = accessCmd.cmdOrder;
                                        if (accessCmd.isRead == false)
                                        {
                                            string temp_set = "";
                                            for (int j = 0; j < 8; j++)
                                            {

                                                if (j <= 3)
                                                    sb.Append(returnPayload[8 * i + (3 - j)].ToString("x2"));
                                                else
                                                {
                                                    sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                                    temp_set += returnPayload[8 * i + j].ToString("x2");
                                                }

                                                if (j == 3)
                                                    sb.Append(" = ");
                                                if (j == 7)
                                                    sb.Append("\r\n");
                                            }
                                            if (set0 == "")
                                                set0 = (Convert.ToUInt32(temp_set, 16) >> 8).ToString("x6");
                                            else if (set1 == "")
                                                set1 = ((Convert.ToUInt32(temp_set, 16) >> 8) & 0xFF).ToString("x2");
                                        }
                                        else
                                        {
                                            sb.Append((set0 + set1));
                                            for (int j = 0; j < 8; j++)
                                            {
                                                if (j == 3)
                                                    sb.Append(" = ");
                                                if (j > 3)
                                                    sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                            }
                                            set0 = "";
                                            set1 = "";
                                        }

                                    }
                                }

                                sPayload = new byte[sSize];
                                returnPayload = new byte[sSize];

                                snd_idx = 0;
                                cmdCnt = 0;
                                inputAccessList.Clear();

                                cmdOneTimeHistoryLogFP.WriteLine(sb.ToString());
                            }
                            else if (cmd_type == 2)
                            {
                                inputRegAccess tmpInputReg = new inputRegAccess
                                {
                                    isRead = false,
                                    cmdOrder = cmdCnt - 1 // idx stored in list starts from 0
                                };
                                inputAccessList.Add(tmpInputReg);

                                for (int i = 0; i < readTimes; i++)
                                {
                                    sPayload[snd_idx] = cmd_type;
                                    sPayload[snd_idx + 1] = (byte)((dummy_read_addr & 0xFF0000) >> 16);
                                    sPayload[snd_idx + 2] = (byte)((dummy_read_addr & 0x00FF00) >> 8);
                                    sPayload[snd_idx + 3] = (byte)(dummy_read_addr & 0x0000FF);
                                    sPayload[snd_idx + 4] = (byte)((dummy_write_value & 0xFF000000) >> 24);
                                    sPayload[snd_idx + 5] = (byte)((dummy_write_value & 0x00FF0000) >> 16);
                                    sPayload[snd_idx + 6] = (byte)((dummy_write_value & 0x0000FF00) >> 8);
                                    sPayload[snd_idx + 7] = (byte)(dummy_write_value & 0x000000FF);
                                    snd_idx += 8;
                                    cmdCnt++;
                                }

                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error!!!");
                        isEthRegReadOver = true;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            EtherRegReadCircle.Visibility = Visibility.Hidden;
                            EtherRegReadMessage.Visibility = Visibility.Hidden;

                            EtherReadStart.IsEnabled = true;
                            EtherReadCustomizedStart.IsEnabled = true;
                            MDIXTestOneTime0.IsEnabled = true;
                            OneTimeBatch.IsEnabled = true;
                        }));
                        return;
                    }
                    
                    cmdOneTimeHistoryLogFP.Close();
                }
            });
        }
        /// <summary>
        /// Runs a fixed sequence of register commands and fills the TX, RX and CRC labels from the
        /// five read results.
        /// </summary>
        private void ReadPhyStatus_Click(object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET)
            {
                MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool isSdkConnectionSuccessful = ToolConfig.CheckConn();
            if (!isSdkConnectionSuccessful)
            {
                MessageBox.Show("Ethernet connection failed");
                return;
            }

            string btnName = (sender as Button).Name.ToString();

            UInt32 dummy_write_value = Convert.ToUInt32("0", 16);
            string set0 = "";
            string set1 = "";

            string cmd_text = "";
            // Holds one entry per read in the fixed list. The five entries become the TX, RX and
            // CRC values after the run.
            string[] queryResult = new string [5];
            // Counts the reads handled by the non-OBRODEX printer, and indexes queryResult.
            byte queryIdx = 0;
            UInt32 dummy_read_addr;
            UInt32 readTimes;
            int interval;
            try
            {
                // DummyReg and ReadTimes still control the filler records after each write, so
                // they change the size of every group here as well.
                dummy_read_addr = Convert.ToUInt32(DummyReg.Text, 16);
                readTimes = Convert.ToUInt32(ReadTimes.Text);
                interval = Convert.ToInt32(Interval.Text);
            }
            catch
            {
                MessageBox.Show("MDCMDIO testing optional values failed");
                return;
            }
            // Five groups, each made of two writes and a read of the same register. The read is
            // what flushes each group, so each read yields one queryResult entry. The closing
            // "\n;" is the end marker the parser needs.
            cmd_text = "reg set 0x450048 0x0C801FF9\r\nreg set 0x450048 0x000016FB\r\nreg get 0x450048\r\n"+
                "reg set 0x450048 0x0C801FF9\r\nreg set 0x450048 0x000017FB\r\nreg get 0x450048\r\n"+
                "reg set 0x450048 0x0C811FF9\r\nreg set 0x450048 0x000010FB\r\nreg get 0x450048\r\n"+
                "reg set 0x450048 0x0C811FF9\r\nreg set 0x450048 0x000011FB\r\nreg get 0x450048\r\n"+
                "reg set 0x450048 0x0C811FF9\r\nreg set 0x450048 0x000012FB\r\nreg get 0x450048\r\n;";

            List<inputRegAccess> inputAccessList = new List<inputRegAccess>();
            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            Task.Factory.StartNew(() =>
            {
                // Each group's log block goes to one_time_run.log, replacing what a One Time run
                // wrote.
                using (StreamWriter cmdOneTimeHistoryLogFP = new StreamWriter("one_time_run.log", false))
                {
                    try
                    {
                        UInt32 tSize = 1500;
                        byte[] tPayload = new byte[tSize];

                        UInt32 sSize = 1200;
                        byte[] sPayload = new byte[sSize];
                        byte[] returnPayload = new byte[sSize];

                        UInt32 snd_idx = 0;
                        int nextIdx = 0;
                        int oriIdx = 0;
                        int curIdx = 0;

                        int tmpCmdSearchStart = 0;
                        byte cmd_type = 0;
                        string[] cmdHead = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };
                        int regIdx = cmd_text.LastIndexOf("\n;");
                        int cmdCnt = 0;

                        // With ReadTimes R, each of the five groups uses 2R + 3 records, so any R
                        // up to 73 fits the 150-record buffer.
                        while (true)
                        {
                            if (regIdx == oriIdx)
                            {
                                break;
                            }

                            oriIdx = cmd_text.IndexOf("\n", nextIdx);

                            for (cmd_type = 1; cmd_type <= 6; cmd_type++)
                            {
                                curIdx = cmd_text.IndexOf(cmdHead[cmd_type], nextIdx, oriIdx - nextIdx);
                                if (-1 != curIdx)
                                {
                                    tmpCmdSearchStart = curIdx + cmdHead[cmd_type].Length;
                                    break;
                                }
                                else if (-1 != curIdx && cmd_type == 6)
                                {
                                    MessageBox.Show("Input String Error!!!");
                                    return;
                                }
                            }

                            // identify reg read or write command
                            if (cmd_type == 2 || cmd_type == 4 || cmd_type == 6)
                            {
                                int secondBlankIdx = 0;
                                secondBlankIdx = cmd_text.IndexOf(" 0x", tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);

                                string regAddStr = cmd_text.Substring(tmpCmdSearchStart, secondBlankIdx - tmpCmdSearchStart);
                                regAddStr = regAddStr.Replace("\r", string.Empty);
                                UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                string valStr = cmd_text.Substring(secondBlankIdx + " 0x".Length, oriIdx - secondBlankIdx - " 0x".Length);
                                valStr = valStr.Replace("\r", string.Empty);
                                UInt32 val = Convert.ToUInt32(valStr, 16);

                                sPayload[snd_idx] = cmd_type;
                                sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                            }
                            else
                            { // for reg get/ocp vget/sram vget
                              // fill content for payload : only reg get/ocp vget/sram vget
                                string regAddStr = cmd_text.Substring(tmpCmdSearchStart, oriIdx - tmpCmdSearchStart);
                                regAddStr = regAddStr.Replace("\r", string.Empty);
                                UInt32 regAdd = Convert.ToUInt32(regAddStr, 16);

                                UInt32 val = Convert.ToUInt32("0", 16); ;

                                sPayload[snd_idx] = cmd_type;
                                sPayload[snd_idx + 1] = (byte)((regAdd & 0xFF0000) >> 16);
                                sPayload[snd_idx + 2] = (byte)((regAdd & 0x00FF00) >> 8);
                                sPayload[snd_idx + 3] = (byte)(regAdd & 0x0000FF);
                                sPayload[snd_idx + 4] = (byte)((val & 0xFF000000) >> 24);
                                sPayload[snd_idx + 5] = (byte)((val & 0x00FF0000) >> 16);
                                sPayload[snd_idx + 6] = (byte)((val & 0x0000FF00) >> 8);
                                sPayload[snd_idx + 7] = (byte)(val & 0x000000FF);
                            }
                            snd_idx += 8;
                            nextIdx = oriIdx + "\n".Length;
                            cmdCnt++;

                            if (cmd_type == 1)
                            {
                                inputRegAccess tmpInputReg = new inputRegAccess
                                {
                                    isRead = true,
                                    cmdOrder = cmdCnt - 1 // idx stored in list starts from 0
                                };
                                inputAccessList.Add(tmpInputReg);

                                IntPtr tmpSend = Marshal.AllocHGlobal(sPayload.Length);
                                Marshal.Copy(sPayload, 0, tmpSend, sPayload.Length);
                                IntPtr tmpReceive = Marshal.AllocHGlobal(sPayload.Length);
                                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                    NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                                }
                                else {
                                    NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(tmpSend, tmpReceive);
                                }
                                Marshal.Copy(tmpReceive, returnPayload, 0, 1200);
                                Marshal.FreeHGlobal(tmpSend);
                                Marshal.FreeHGlobal(tmpReceive);

                                StringBuilder sb = new StringBuilder();

                                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX) {
                                    for (int i = 0; i < cmdCnt; i++) {
                                        for (int j = 0; j < 8; j++) {
                                            sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                            if (j == 3)
                                                sb.Append(" = ");
                                            if (j == 7)
                                                sb.Append("\r\n");
                                        }
                                    }
                                }
                                else {

                                    // queryResult is filled only in this branch, so on OBRODEX its
                                    // entries keep their initial null values.
                                    foreach (inputRegAccess accessCmd in inputAccessList)
                                    {


                                        int i = accessCmd.cmdOrder;
                                        if (accessCmd.isRead == false)
                                        {
                                            string temp_set = "";
                                            for (int j = 0; j < 8; j++)
                                            {

                                                if (j <= 3)
                                                    sb.Append(returnPayload[8 * i + (3 - j)].ToString("x2"));
                                                else
                                                {
                                                    sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                                    temp_set += returnPayload[8 * i + j].ToString("x2");
                                                }

                                                if (j == 3)
                                                    sb.Append(" = ");
                                                if (j == 7)
                                                    sb.Append("\r\n");
                                            }
                                            // In each group the first write fills set0 and the
                                            // second fills set1, so every read line carries both
                                            // parts.
                                            if (set0 == "")
                                                set0 = (Convert.ToUInt32(temp_set, 16) >> 8).ToString("x6");
                                            else if (set1 == "")
                                                set1 = ((Convert.ToUInt32(temp_set, 16) >> 8) & 0xFF).ToString("x2");
                                        }
                                        else
                                        {
                                            sb.Append((set0 + set1));
                                            for (int j = 0; j < 8; j++)
                                            {
                                                if (j == 3)
                                                    sb.Append(" = ");
                                                if (j > 3)
                                                    sb.Append(returnPayload[8 * i + j].ToString("x2"));
                                            }
                                            set0 = "";
                                            set1 = "";
                                            // Keeps bytes 4 and 5 of each read record as four hex
                                            // digits, for example bytes 12 and 34 become "1234".
                                            // One entry is stored per read, in order, so five
                                            // reads fill queryResult[0..4]. A sixth read would run
                                            // past the array and go to the catch.
                                            queryResult[queryIdx] = (returnPayload[8 * i + 4].ToString("x2")+returnPayload[8 * i + 5].ToString("x2"));
                                            queryIdx++;
                                        }

                                    }
                                }

                                sPayload = new byte[sSize];
                                returnPayload = new byte[sSize];

                                snd_idx = 0;
                                cmdCnt = 0;
                                inputAccessList.Clear();

                                cmdOneTimeHistoryLogFP.WriteLine(sb.ToString());
                            }
                            else if (cmd_type == 2)
                            {
                                inputRegAccess tmpInputReg = new inputRegAccess
                                {
                                    isRead = false,
                                    cmdOrder = cmdCnt - 1 // idx stored in list starts from 0
                                };
                                inputAccessList.Add(tmpInputReg);

                                for (int i = 0; i < readTimes; i++)
                                {
                                    sPayload[snd_idx] = cmd_type;
                                    sPayload[snd_idx + 1] = (byte)((dummy_read_addr & 0xFF0000) >> 16);
                                    sPayload[snd_idx + 2] = (byte)((dummy_read_addr & 0x00FF00) >> 8);
                                    sPayload[snd_idx + 3] = (byte)(dummy_read_addr & 0x0000FF);
                                    sPayload[snd_idx + 4] = (byte)((dummy_write_value & 0xFF000000) >> 24);
                                    sPayload[snd_idx + 5] = (byte)((dummy_write_value & 0x00FF0000) >> 16);
                                    sPayload[snd_idx + 6] = (byte)((dummy_write_value & 0x0000FF00) >> 8);
                                    sPayload[snd_idx + 7] = (byte)(dummy_write_value & 0x000000FF);
                                    snd_idx += 8;
                                    cmdCnt++;
                                }

                            }

                        }
                        // The TX count puts the second read's digits in front of the first
                        // read's digits. For example, "0001" + "1234" gives 0x00011234 =
                        // 70196. RX does the same with reads 3 and 2, and CRC uses read 4
                        // alone.
                        UInt32 txVal = Convert.ToUInt32((queryResult[1]+queryResult[0]), 16);
                        UInt32 rxVal = Convert.ToUInt32((queryResult[3]+queryResult[2]), 16);
                        // A single read gives at most four hex digits, so crcVal is at most 65535.
                        UInt32 crcVal = Convert.ToUInt32(queryResult[4], 16);
                        // The labels are updated through the dispatcher, because this code runs on
                        // the worker task.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Each label gets a UInt32, which it displays through ToString, so the
                            // counts appear in decimal.
                            TxPkt.Content = txVal;
                            RxPkt.Content = rxVal;
                            CRC.Content = crcVal;
                        }));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error!!!");
                        isEthRegReadOver = true;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            EtherRegReadCircle.Visibility = Visibility.Hidden;
                            EtherRegReadMessage.Visibility = Visibility.Hidden;

                            EtherReadStart.IsEnabled = true;
                            EtherReadCustomizedStart.IsEnabled = true;
                            MDIXTestOneTime0.IsEnabled = true;
                            OneTimeBatch.IsEnabled = true;
                        }));
                        return;
                    }
                    
                    cmdOneTimeHistoryLogFP.Close();
                }
            });
        }

        /// <summary>
        /// Lets the user pick the loop command file, starting in the program's own folder.
        /// </summary>
        private void Select0_Click(object sender, RoutedEventArgs e)
        {
            // StartupPath is the folder of the executable, which can differ from the working
            // directory where the relative log files are written.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // Set filter for file extension and default file extension 
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            // No Filter is set, so every file is listed. DefaultExt only adds ".txt" to a typed
            // name that has no extension.
            openFileDialog.DefaultExt = ".txt";
            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = openFileDialog.ShowDialog();

            // Get the selected file name and display in a TextBox 
            if (result == true)
            {
                // FileName is a full path, so the loop can read the file whatever the working
                // directory is.
                string filename = openFileDialog.FileName;
                // Only the text box changes here; the loop reads the file when it is started.
                this.InputCmdFile0.Text = filename;
            }
        }

        /// <summary>
        /// Lets the user pick the file used by One Time 0.
        /// </summary>
        private void Select1_Click(object sender, RoutedEventArgs e)
        {
            // This dialog opens in the executable's folder, like the other two pickers.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // Set filter for file extension and default file extension 
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            openFileDialog.DefaultExt = ".txt";
            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = openFileDialog.ShowDialog();

            // Get the selected file name and display in a TextBox 
            if (result == true)
            {
                string filename = openFileDialog.FileName;
                // One Time 0 reads this path only when it is clicked, so the file can be changed
                // between runs.
                this.InputCmdFile1.Text = filename;
            }
        }

        /// <summary>
        /// Lets the user pick the file used by One Time 1 and by Stop Packet Control.
        /// </summary>
        private void Select2_Click(object sender, RoutedEventArgs e)
        {
            // This dialog opens in the executable's folder, like the other two pickers.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // Set filter for file extension and default file extension 
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            openFileDialog.DefaultExt = ".txt";
            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = openFileDialog.ShowDialog();

            // Get the selected file name and display in a TextBox 
            if (result == true)
            {
                string filename = openFileDialog.FileName;
                // Both One Time 1 and Stop Packet Control read this path when they are clicked.
                this.InputCmdFile2.Text = filename;
            }
        }
    }
}
