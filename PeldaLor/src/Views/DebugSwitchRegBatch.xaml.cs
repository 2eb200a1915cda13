/*
 * Runs batches of register commands, typed in a text box or read from a file, against a connected
 * switch chip and writes the replies to log files. The batch handlers all parse command text the
 * same way. Each line holds one command, and a known prefix picks a type code. Over Ethernet, the
 * hex fields are packed into 8-byte slots and the whole buffer goes to one native sequence call;
 * on the other buses, each command is sent with its own native read or write call. Handlers read
 * controls on the UI thread, do the work on a Task and post control changes back through the
 * dispatcher.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace PeldaLor.Views {
    
    public partial class DebugSwitchRegBatch : global::System.Windows.Controls.UserControl {

        /// <summary>
        /// The two native libraries export matching entry points for two chip families. For the
        /// sequence call, every handler uses the 9040 entry when the selected tool version is
        /// OBRODEX and the 9060 entry for any other version. The call takes two pointers to
        /// unmanaged blocks. The handlers allocate 1200 bytes for each block: the request is packed
        /// in 8-byte slots, and the reply is read back with the same layout. Every caller in this
        /// class discards the int result, so a batch carries on whatever the native side returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(global::System.IntPtr send_payload, global::System.IntPtr return_payload);
        
        /// <summary>
        /// Called whenever the selected version is OBRODEX. The handlers print its reply bytes in
        /// the order received. For the 9060 call, they print the first four bytes of each slot in
        /// reverse.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(global::System.IntPtr send_payload, global::System.IntPtr return_payload);
        
        /// <summary>
        /// The bus read entries return the value through a ref parameter. GpioRegReadStart_Click
        /// starts that variable at 0, so a line for which no read is made is logged as 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_I2C_READ(uint regAddr, ref uint regVal);
        
        /// <summary>
        /// The bus write entries take the full 32-bit value parsed from the line. Only the Gpio
        /// handler calls them, and only the one that matches Utilities.ToolConfig.SavedIF.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_I2C_WRITE(uint regAddr, uint regVal);
        
        /// <summary>
        /// Chosen by the Gpio handler when SavedIF is SPI and the version is NORVOLIO906X. There it
        /// is used for every get type, not only "reg get".
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SPI_READ(uint regAddr, ref uint regVal);
        
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SPI_WRITE(uint regAddr, uint regVal);
        
        /// <summary>
        /// Chosen when SavedIF is MDC_MDIO. The address is passed as the full parsed uint, while
        /// the Ethernet sequence format keeps only its low 24 bits.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_MDCMDIO_READ(uint regAddr, ref uint regVal);
        
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_MDCMDIO_WRITE(uint regAddr, uint regVal);
        
        /// <summary>
        /// On OBRODEX, the Gpio handler uses the 9040 bus reads only for type 1 lines ("reg get");
        /// other get types either use the OCP read or make no call.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_I2C_READ(uint regAddr, ref uint regVal);
        
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_I2C_WRITE(uint regAddr, uint regVal);
        
        /// <summary>
        /// Returns a 16-bit value through a ushort. The Gpio handler copies it into the uint it
        /// logs, so a read of 0xBEEF appears in the log as BEEF.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int ocpRegGet_virtual(uint regAddr, ref ushort regVal);
        
        /// <summary>
        /// Takes a ushort, so the Gpio handler narrows the parsed 32-bit data with a cast: data
        /// 0x12345 is written as 0x2345.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int ocpRegSet_virtual(uint regAddr, ushort regVal);
        
        /// <summary>
        /// The OBRODEX SPI pair is used for "reg get" and "reg set" lines when SavedIF is SPI. The
        /// OCP calls above are used for ocp lines, whatever the interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_SPI_READ(uint regAddr, ref uint regVal);
        
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_SPI_WRITE(uint regAddr, uint regVal);
        
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_MDCMDIO_READ(uint regAddr, ref uint regVal);
        
        [global::System.Runtime.InteropServices.DllImport("PeldaLor_SDK904X.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_MDCMDIO_WRITE(uint regAddr, uint regVal);

        /// <summary>
        /// Shared stop flag for the three repeating loops: the Ethernet batch, the Gpio batch and
        /// the file loop. The three loop starts set it false before launching their task. Both stop
        /// buttons and the error handler inside every task set it true. Each loop tests it only at
        /// the top of a pass. Because one flag serves all loops, stopping or failing any handler
        /// also ends any other loop that is running, and a new start clears a stop that an older
        /// loop has not yet seen.
        /// </summary>
        private bool isEthRegReadOver = false;        

        /// <summary>
        /// Hides the busy indicators and shows the buttons that fit the saved interface. ETHERNET
        /// shows the Ethernet start, stop and one-time buttons; any other interface except BINARY
        /// shows the Gpio pair. For BINARY neither branch runs, so those five buttons keep the
        /// visibility set in the markup. The choice is made once here, so changing the interface
        /// later has no effect on the buttons until a new control instance is built.
        /// </summary>
        public DebugSwitchRegBatch() {

            this.InitializeComponent();
            // Both busy indicators start hidden; only the loop start handlers show them, and the
            // stop and error paths hide them again.
            EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
            EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;            
            MDIXRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
            MDIXRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
            if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.ETHERNET)
            {
                EtherReadStart.Visibility = System.Windows.Visibility.Visible;
                EtherReadStop.Visibility = System.Windows.Visibility.Visible;
                OneTimeBatch.Visibility = System.Windows.Visibility.Visible;
                GpioReadStart.Visibility = System.Windows.Visibility.Hidden;
                GpioReadStop.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (Utilities.ToolConfig.SavedIF != Utilities.ToolConfig.Interface.BINARY)
            {
                EtherReadStart.Visibility = System.Windows.Visibility.Hidden;
                EtherReadStop.Visibility = System.Windows.Visibility.Hidden;
                OneTimeBatch.Visibility = System.Windows.Visibility.Hidden;
                GpioReadStart.Visibility = System.Windows.Visibility.Visible;
                GpioReadStop.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Starts the repeating Ethernet batch. It re-enables nothing until Stop or an error, and
        /// disables the other Ethernet actions while it runs.
        /// </summary>
        private void EtherRegReadStart_Click(object sender, System.Windows.RoutedEventArgs e) {

            // Cleared first so that the loop below runs. A true value left by an earlier stop or
            // error would otherwise end this loop before its first pass.
            isEthRegReadOver = false; 
            
            if (Utilities.ToolConfig.SavedIF != Utilities.ToolConfig.Interface.ETHERNET)
            {
                System.Windows.MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            // The connection is checked once, here. The loop does not check it again on later
            // passes, so a link lost mid-run only shows through what the native calls do.
            bool SDK_Is_Connected = Utilities.ToolConfig.CheckConn();
            if (!SDK_Is_Connected)
            {
                System.Windows.MessageBox.Show("Ethernet connection failed");
                return;
            }

            // BeginInvoke queues these control changes on the dispatcher, so they take effect
            // after this handler returns, and the task may already be running by then. The catch
            // block in the task enables the same seven controls again.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                EtherRegReadCircle.Visibility = System.Windows.Visibility.Visible;
                EtherRegReadMessage.Visibility = System.Windows.Visibility.Visible;
                EtherReadStart.IsEnabled = false;
                EtherReadCustomizedStart.IsEnabled = false;
                EtherReadCustomizedStop.IsEnabled = false;
                MDIXTestOneTime0.IsEnabled = false;
                MDIXTestOneTime1.IsEnabled = false;
                StopPktCtrlBtn.IsEnabled = false;
                PktStatusBtn.IsEnabled = false;
            }));

            // The text and checkbox are read here on the UI thread because the worker task cannot
            // touch WPF controls.
            string cmd_text = BatchText.Text.ToString();
            // IsChecked is a nullable bool; comparing it with true turns both an indeterminate and
            // a null state into false.
            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            // StartNew runs the loop on a thread-pool thread. The lambda captures the text
            // snapshot and the timestamp choice read above, and reads isEthRegReadOver through
            // this instance, which is how the stop handlers reach it.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Opening with append set to false empties batch_run.log at each start, and all
                // passes of one run then go through this one writer. OneTimeBatch_Click and
                // GpioRegReadStart_Click open the same file name in the same overwrite mode.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter("batch_run.log", false))
                {
                    // Loops until the Stop button or an error sets isEthRegReadOver; every pass
                    // reparses the same text snapshot and appends one block to batch_run.log.
                    while (!isEthRegReadOver)
                    {
                        try
                        {
                            uint bufsize = 1500;
                            byte[] CmdBuf = new byte[bufsize];
                            // CmdLen fixes both the request and the reply size at 1200 bytes. Both
                            // arrays are created afresh on every pass, so the slots after the last
                            // command are zero each time.
                            uint CmdLen = 1200;
                            byte[] send_cmd = new Byte[CmdLen];
                            byte[] return_buf = new Byte[CmdLen];
                            // idx is the byte offset of the next free slot and grows by 8 per
                            // command, so in this handler it always equals 8 * cmd_cnt. current is
                            // the start of the line being parsed, and delim is the newline that
                            // ends it.
                            uint idx = 0;
                            int current = 0;
                            int delim = 0;
                            int txt_find = 0;
                            int cmd_start_idx = 0;

                            // Entry 0 is an empty placeholder, so the prefixes line up with type
                            // codes 1 to 6. Odd codes are reads and even codes are writes. Every
                            // prefix ends in "0x", so the first hex digit follows straight after
                            // the match. The match is case-sensitive, so "Reg get 0x" is not
                            // recognised.
                            string[] sString = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };

                            byte type_chk = 0;
                            // The batch text must end with a line holding only ";" after a
                            // newline; eof_idx is the index of that newline, and parsing stops
                            // once the last line break found equals it. Without the terminator
                            // eof_idx is -1 and the loop runs on past the text.
                            int eof_idx = cmd_text.LastIndexOf("\n;");
                            // cmd_cnt counts parsed lines and later limits how many reply slots
                            // are printed. It is not passed to the native call, which receives
                            // only the buffer.
                            int cmd_cnt = 0;
                            while (true)
                            {
                                // Trace for "reg get 0x100\nreg set 0x200 0x5\n;": eof_idx is 31.
                                // Pass one finds delim 13 and packs the get, then current becomes
                                // 14. Pass two finds delim 31 and packs the set, then current
                                // becomes 32. The check then sees delim equal to eof_idx and stops
                                // with cmd_cnt 2. Anything after the last "\n;" is ignored. A text
                                // that starts with "\n;" gives eof_idx 0, which equals the
                                // starting delim, so no line is parsed, though the all-zero buffer
                                // is still sent.
                                if (eof_idx == delim)
                                    break;

                                // delim is the end of the current line; each command occupies
                                // exactly one line and current then moves just past this newline.
                                delim = cmd_text.IndexOf("\n", current);
                                // The prefix table is tried in order 1 to 6, and the first prefix
                                // found on the line decides the command type byte sent to the
                                // chip. The index into sString is the type code itself, so the
                                // order of the table must not change.
                                for (type_chk = 1; type_chk <= 6; type_chk++)
                                {
                                    // The search covers only the current line, from current up to
                                    // delim. A prefix may therefore sit anywhere on the line, and
                                    // text before it is skipped: "# reg get 0x10" is still type 1.
                                    // Only the first matching table entry counts.
                                    txt_find = cmd_text.IndexOf(sString[type_chk], current, (delim - current));
                                    if (-1 != txt_find)
                                    {
                                        // cmd_start_idx points at the first hex digit. For "reg
                                        // get 0x100" found at 0 it is 0 + 10 = 10, and for the set
                                        // line of the trace found at 14 it is 24.
                                        cmd_start_idx = txt_find + sString[type_chk].Length;
                                        break;
                                    }
                                    else if (-1 != txt_find && type_chk == 6)
                                    {
                                        System.Windows.MessageBox.Show("Input String Error!!!");
                                        return;
                                    }
                                }

                                // Even type codes (reg set, ocp vset, sram vset) carry an address
                                // and a data value separated by " 0x"; odd codes carry only an
                                // address and send zero as data.
                                if (type_chk == 2 || type_chk == 4 || type_chk == 6)
                                {
                                    int midIdx = 0;
                                    // midIdx is the " 0x" that separates the two fields, searched
                                    // from the first hex digit to the end of the line. For "reg
                                    // set 0x200 0x5" starting at 14, cmd_start_idx is 24 and
                                    // midIdx is 27, so the address is characters 24 to 26, "200".
                                    midIdx = cmd_text.IndexOf(" 0x", cmd_start_idx, (delim - cmd_start_idx));
                                    string addr_text = cmd_text.Substring(cmd_start_idx, (midIdx - cmd_start_idx));
                                    // Removes the carriage return left by CRLF line endings, so
                                    // that Convert.ToUInt32 sees only hex digits.
                                    addr_text = addr_text.Replace("\r", string.Empty);
                                    // Convert.ToUInt32 with base 16 throws on an empty field, on a
                                    // character that is not hex such as a trailing space, or on
                                    // more than eight hex digits. The exception reaches the catch
                                    // below, which ends the whole loop rather than skipping the
                                    // line.
                                    uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                    // The data field runs from just after " 0x" to the newline. In
                                    // the trace it starts at 27 + 3 = 30 and has length 31 - 27 -
                                    // 3 = 1, giving "5". With CRLF text the length also takes in
                                    // the "\r", which the next line removes.
                                    string data_text = cmd_text.Substring((midIdx + " 0x".Length), (delim - midIdx - " 0x".Length));
                                    data_text = data_text.Replace("\r", string.Empty);

                                    uint data_16 = Convert.ToUInt32(data_text, 16);

                                    // Each command is packed into 8 bytes: type, a 24-bit address
                                    // big-endian, then 32-bit data big-endian. For example, "reg
                                    // set 0x39018 0x12345678" becomes 02 03 90 18 12 34 56 78.
                                    // Address bits above bit 23 are dropped.
                                    send_cmd[idx] = type_chk;
                                    send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                    send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                    send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                    send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                    send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                    send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                    send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                                }
                                else
                                {
                                    // A read has no data field, so its address runs from the first
                                    // hex digit to the newline. For "reg get 0x100" that is
                                    // characters 10 to 12, "100".
                                    string addr_text = cmd_text.Substring(cmd_start_idx, (delim - cmd_start_idx));
                                    addr_text = addr_text.Replace("\r", string.Empty);
                                    uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                    // Reads always send zero in the four data bytes of their slot,
                                    // so a get packs as its type, three address bytes and 00 00 00
                                    // 00.
                                    string data_text = "0";

                                    uint data_16 = Convert.ToUInt32(data_text, 16);

                                    send_cmd[idx] = type_chk;
                                    send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                    send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                    send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                    send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                    send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                    send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                    send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                                }

                                // The send buffer holds 1200 bytes, which is 150 commands of 8
                                // bytes; a longer batch overruns send_cmd.
                                idx += 8;
                                // Moves past the newline so the next search starts on the
                                // following line. "\n".Length is 1, so current becomes delim + 1.
                                current = (int)(delim + "\n".Length);
                                cmd_cnt += 1;
                            }

                            // The native sequence call takes unmanaged memory, so the packed
                            // commands are copied into an HGlobal block of the same 1200-byte size
                            // as the reply buffer.
                            System.IntPtr unmanagedPointer_send = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);
                            // The whole 1200-byte array is copied, not just 8 * cmd_cnt bytes, so
                            // the native side also receives the zero slots after the last command.
                            System.Runtime.InteropServices.Marshal.Copy(send_cmd, 0, unmanagedPointer_send, send_cmd.Length);

                            // Sized from send_cmd.Length, which is the same 1200 that the
                            // copy-back below uses as a literal; the two sizes must stay equal.
                            System.IntPtr unmanagedPointer_return = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);

                            // The version is read from Utilities.ToolConfig on every pass, so
                            // changing the selected version while the loop runs takes effect from
                            // the next pass.
                            if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                            {
                                NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                            }
                            else
                            {
                                NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                            }

                            // The reply is read back as a full 1200-byte block, laid out with the
                            // same 8-byte slot per command as the request.
                            System.Runtime.InteropServices.Marshal.Copy(unmanagedPointer_return, return_buf, 0, 1200);
                            // The blocks are freed only after the reply has been copied into
                            // return_buf; after FreeHGlobal the pointers must not be used again.
                            // Only the first 8 * cmd_cnt bytes of the copy are printed below.
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_send);
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_return);

                            StringBuilder result = new StringBuilder();
                            if (IsAttachedTS)
                            {
                                // Local time to the microsecond, such as 14:05:09.123456. It is
                                // taken after the native call has returned, so it marks when the
                                // reply was in hand rather than when the pass began.
                                result.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                                result.Append("\r\n");
                            }

                            // OBRODEX replies are printed in the order received. The other chip
                            // returns the first four bytes of each slot in reverse order, so those
                            // are printed from index 3 down to 0 to show the address the right way
                            // round, while the data bytes stay in their received order.
                            if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                            {
                                // Each slot prints as eight hex bytes with " = " after the fourth
                                // and CRLF after the eighth: a slot 02 03 90 18 12 34 56 78 prints
                                // "02039018 = 12345678".
                                for (int i = 0; i < cmd_cnt; i++)
                                {
                                    for (int j = 0; j < 8; j++)
                                    {
                                        result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                        if (j == 3)
                                            result.Append(" = ");

                                        if (j == 7)
                                            result.Append("\r\n");
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < cmd_cnt; i++)
                                {
                                    for (int j = 0; j < 8; j++)
                                    {
                                        // For j from 0 to 3, the index 8i + 3 - j walks the slot's
                                        // first four bytes backwards. A slot beginning 18 90 03 02
                                        // prints "02039018" before the " = ", and bytes 4 to 7
                                        // follow in the order received.
                                        if (j > 3)
                                            result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                        else
                                            result.Append(return_buf[((8 * i) + 3 - j)].ToString("x2"));

                                        if (j == 3)
                                            result.Append(" = ");

                                        if (j == 7)
                                            result.Append("\r\n");
                                    }
                                }
                            }

                            // WriteLine adds its own newline after the block's last CRLF, so
                            // passes in the log are separated by a blank line. StreamWriter
                            // buffers by default, so blocks may reach the disk only when the
                            // buffer fills or the writer is disposed at the end of the run.
                            file.WriteLine(result.ToString());
                        }
                        catch (Exception exp)
                        {
                            // Any exception in a pass, such as a bad hex field, ends the run. The
                            // flag is set, the busy indicator is hidden, and the seven controls
                            // disabled at start are enabled again. The return leaves the using
                            // block, which still disposes the writer, so the blocks from earlier
                            // passes stay in the log.
                            System.Windows.MessageBox.Show("Error!!!");
                            isEthRegReadOver = true;
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                                EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                                EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                                EtherReadStart.IsEnabled = true;
                                EtherReadCustomizedStart.IsEnabled = true;
                                EtherReadCustomizedStop.IsEnabled = true;
                                MDIXTestOneTime0.IsEnabled = true;
                                MDIXTestOneTime1.IsEnabled = true;
                                StopPktCtrlBtn.IsEnabled = true;
                                PktStatusBtn.IsEnabled = true;
                            }));
                            return;
                        }
                    }
                    file.Close();
                }
            });
        }

        /// <summary>
        /// Shared by the Stop button and the loop-stop button. Setting the flag only ends the
        /// worker loop after its current pass; the UI is reset right away.
        /// </summary>
        private void EtherRegReadStop_Click(object sender, System.Windows.RoutedEventArgs e) {    
            isEthRegReadOver = true;
            // The reset covers both the Ethernet batch and the file loop. It hides both busy
            // indicators and enables every Ethernet-side button, including OneTimeBatch, which
            // only the file loop disables.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                MDIXRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                MDIXRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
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
        /// Runs the batch text once over Ethernet and overwrites batch_run.log with a single result
        /// block.
        /// </summary>
        private void OneTimeBatch_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The preconditions are the same as for the loop: Ethernet must be the saved interface
            // and CheckConn must succeed. Otherwise a message is shown and nothing starts.
            if (Utilities.ToolConfig.SavedIF != Utilities.ToolConfig.Interface.ETHERNET)
            {
                System.Windows.MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool SDK_Is_Connected = Utilities.ToolConfig.CheckConn();
            if (!SDK_Is_Connected)
            {
                System.Windows.MessageBox.Show("Ethernet connection failed");
                return;
            }

            // Unlike the loop start, this handler disables no controls and shows no busy indicator
            // while it runs.
            string cmd_text = BatchText.Text.ToString();
            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // This handler also writes batch_run.log, so a one-time run replaces the log of
                // the last loop run with a single block.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter("batch_run.log", false))
                {
                    try
                    {
                        uint bufsize = 1500;
                        byte[] CmdBuf = new byte[bufsize];
                        uint CmdLen = 1200;
                        byte[] send_cmd = new Byte[CmdLen];
                        byte[] return_buf = new Byte[CmdLen];
                        uint idx = 0;
                        int current = 0;
                        int delim = 0;
                        int txt_find = 0;
                        int cmd_start_idx = 0;

                        string[] sString = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };

                        byte type_chk = 0;
                        // CRLF text works because the search uses "\n" alone. For "reg get
                        // 0x10\r\n;" eof_idx is 13, and the address field "10\r" is cleaned to
                        // "10" before conversion.
                        int eof_idx = cmd_text.LastIndexOf("\n;");
                        int cmd_cnt = 0;
                        while (true)
                        {
                            if (eof_idx == delim)
                                break;

                            delim = cmd_text.IndexOf("\n", current);
                            // Type codes are tried in ascending order, so a line that contains
                            // both "reg get 0x" and "sram vset 0x" is taken as type 1.
                            for (type_chk = 1; type_chk <= 6; type_chk++)
                            {
                                txt_find = cmd_text.IndexOf(sString[type_chk], current, (delim - current));
                                if (-1 != txt_find)
                                {
                                    cmd_start_idx = txt_find + sString[type_chk].Length;
                                    break;
                                }
                                else if (-1 != txt_find && type_chk == 6)
                                {
                                    System.Windows.MessageBox.Show("Input String Error!!!");
                                    return;
                                }
                            }

                            // Type 4 and type 6 lines are packed exactly like type 2, and only the
                            // first byte differs: "ocp vset 0x10 0xFFFF" becomes 04 00 00 10 00 00
                            // ff ff.
                            if (type_chk == 2 || type_chk == 4 || type_chk == 6)
                            {
                                int midIdx = 0;
                                midIdx = cmd_text.IndexOf(" 0x", cmd_start_idx, (delim - cmd_start_idx));
                                string addr_text = cmd_text.Substring(cmd_start_idx, (midIdx - cmd_start_idx));
                                addr_text = addr_text.Replace("\r", string.Empty);
                                uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                string data_text = cmd_text.Substring((midIdx + " 0x".Length), (delim - midIdx - " 0x".Length));
                                data_text = data_text.Replace("\r", string.Empty);

                                uint data_16 = Convert.ToUInt32(data_text, 16);

                                send_cmd[idx] = type_chk;
                                send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                            }
                            else
                            {
                                // The 24-bit address limit applies to reads too: "ocp vget
                                // 0x1234567" keeps only its low 24 bits and packs as 03 23 45 67
                                // 00 00 00 00.
                                string addr_text = cmd_text.Substring(cmd_start_idx, (delim - cmd_start_idx));
                                addr_text = addr_text.Replace("\r", string.Empty);
                                uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                string data_text = "0";

                                uint data_16 = Convert.ToUInt32(data_text, 16);

                                send_cmd[idx] = type_chk;
                                send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                            }

                            idx += 8;
                            current = (int)(delim + "\n".Length);
                            cmd_cnt += 1;
                        }

                        System.IntPtr unmanagedPointer_send = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);
                        System.Runtime.InteropServices.Marshal.Copy(send_cmd, 0, unmanagedPointer_send, send_cmd.Length);

                        System.IntPtr unmanagedPointer_return = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);

                        if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                        {
                            NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                        }
                        else
                        {
                            NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                        }

                        // The copy must come before either FreeHGlobal call; return_buf is the
                        // only managed view of the reply once the blocks are released.
                        System.Runtime.InteropServices.Marshal.Copy(unmanagedPointer_return, return_buf, 0, 1200);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_send);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_return);

                        StringBuilder result = new StringBuilder();
                        if (IsAttachedTS)
                        {
                            result.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                            result.Append("\r\n");
                        }

                        if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                        {
                            for (int i = 0; i < cmd_cnt; i++)
                            {
                                for (int j = 0; j < 8; j++)
                                {
                                    result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                    if (j == 3)
                                        result.Append(" = ");

                                    if (j == 7)
                                        result.Append("\r\n");
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < cmd_cnt; i++)
                            {
                                for (int j = 0; j < 8; j++)
                                {
                                    if (j > 3)
                                        result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                    else
                                        result.Append(return_buf[((8 * i) + 3 - j)].ToString("x2"));

                                    if (j == 3)
                                        result.Append(" = ");

                                    if (j == 7)
                                        result.Append("\r\n");
                                }
                            }
                        }                    

                        file.WriteLine(result.ToString());
                    }
                    catch (Exception exp)
                    {
                        // A failure here also sets the shared stop flag, so any repeating loop
                        // still running stops after its current pass. The return also skips the
                        // completion message below.
                        System.Windows.MessageBox.Show("Error!!!");
                        isEthRegReadOver = true;
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                            EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                            EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                            EtherReadStart.IsEnabled = true;
                        }));
                        return;
                    }
                    // The message is shown from the worker thread, and MessageBox.Show blocks
                    // until it is dismissed. The writer is closed only after that, so the log may
                    // not be complete on disk while the message is open.
                    System.Windows.MessageBox.Show("Completed. Please check batch_run.log");
                    file.Close();
                }
            });
        }

        /// <summary>
        /// Loop for the non-Ethernet buses. Each command is sent on its own through the I2C, SPI or
        /// MDC/MDIO call picked by the saved interface, instead of being sent in a packed sequence.
        /// </summary>
        private void GpioRegReadStart_Click(object sender, System.Windows.RoutedEventArgs e) {

            // Unlike the Ethernet starts, this handler has no interface check. The constructor
            // shows this button only when the saved interface is neither ETHERNET nor BINARY.
            isEthRegReadOver = false;

            bool SDK_Is_Connected = Utilities.ToolConfig.CheckConn();
            if (!SDK_Is_Connected)
            {
                System.Windows.MessageBox.Show("connection failed");
                return;
            }

            // Only GpioReadStart is disabled, and the busy indicator shown is the same one the
            // Ethernet batch uses.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                EtherRegReadCircle.Visibility = System.Windows.Visibility.Visible;
                EtherRegReadMessage.Visibility = System.Windows.Visibility.Visible;
                GpioReadStart.IsEnabled = false;
            }));

            string cmd_text = BatchText.Text.ToString();
            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // The log is batch_run.log, the same file the Ethernet batch handlers write, and
                // it is emptied at each start.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter("batch_run.log", false))
                {
                    // Each pass replays every line in order, writes included, and there is no
                    // delay between passes, so writes repeat as fast as the bus calls return until
                    // a stop sets the flag.
                    while (!isEthRegReadOver)
                    {
                        // A fresh builder is made for each pass, before the try, so the timestamp
                        // marks the start of the pass rather than the end of its calls.
                        StringBuilder result = new StringBuilder();                    
                        if (IsAttachedTS)
                        {
                            result.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                        }
                        try
                        {
                            uint idx = 0;
                            int current = 0;
                            int delim = 0;
                            int txt_find = 0;
                            int cmd_start_idx = 0;

                            string[] sString = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };

                            byte type_chk = 0;
                            int eof_idx = cmd_text.LastIndexOf("\n;");
                            int cmd_cnt = 0;
                            while (true)
                            {
                                if (eof_idx == delim)
                                    break;

                                delim = cmd_text.IndexOf("\n", current);
                                // No buffer is packed on this path. The parsed type, address and
                                // data go straight to one native call per line, so the length of a
                                // batch is not bounded by the 1200-byte sequence buffer.
                                for (type_chk = 1; type_chk <= 6; type_chk++)
                                {
                                    txt_find = cmd_text.IndexOf(sString[type_chk], current, (delim - current));
                                    if (-1 != txt_find)
                                    {
                                        cmd_start_idx = txt_find + sString[type_chk].Length;
                                        break;
                                    }
                                    else if (-1 != txt_find && type_chk == 6)
                                    {
                                        System.Windows.MessageBox.Show("Input String Error!!!");
                                        return;
                                    }
                                }

                                // One line per command; the timestamp, if any, stays alone on the
                                // first line.
                                result.Append("\r\n");
                                
                                if (type_chk == 2 || type_chk == 4 || type_chk == 6)
                                {
                                    int midIdx = 0;
                                    midIdx = cmd_text.IndexOf(" 0x", cmd_start_idx, (delim - cmd_start_idx));
                                    string addr_text = cmd_text.Substring(cmd_start_idx, (midIdx - cmd_start_idx));
                                    addr_text = addr_text.Replace("\r", string.Empty);
                                    uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                    string data_text = cmd_text.Substring((midIdx + " 0x".Length), (delim - midIdx - " 0x".Length));
                                    data_text = data_text.Replace("\r", string.Empty);
                                    uint data_16 = Convert.ToUInt32(data_text, 16);

                                    // On NORVOLIO906X the type code is not checked, so every set
                                    // type, including "ocp vset" and "sram vset", goes to the
                                    // write for the saved bus with the full 32-bit data. Other
                                    // tool versions match neither branch and make no call, though
                                    // the line is still logged.
                                    if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.NORVOLIO906X)
                                    {
                                        if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.I2C)
                                            NORVOLIO906X_REGIF_I2C_WRITE(addr_16, data_16);
                                        else if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.SPI)
                                            NORVOLIO906X_REGIF_SPI_WRITE(addr_16, data_16);
                                        else if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.MDC_MDIO)
                                            NORVOLIO906X_REGIF_MDCMDIO_WRITE(addr_16, data_16);
                                    }
                                    else if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                                    {
                                        // On OBRODEX only "reg set" uses the bus write and "ocp
                                        // vset" uses the OCP write; sram commands do nothing on
                                        // either chip path.
                                        if (type_chk == 2)
                                        { 
                                            // The saved interface is read again for each line. A
                                            // value other than I2C, SPI or MDC_MDIO makes no call,
                                            // but the line is still logged as if written.
                                            if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.I2C)
                                                NORVOLIO9040_REGIF_I2C_WRITE(addr_16, data_16);
                                            else if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.SPI)
                                                NORVOLIO9040_REGIF_SPI_WRITE(addr_16, data_16);
                                            else if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.MDC_MDIO)
                                                NORVOLIO9040_REGIF_MDCMDIO_WRITE(addr_16, data_16);
                                        }
                                        else if (type_chk == 4)
                                        { 
                                            // The OCP register is 16 bits wide, so the upper half
                                            // of data_16 is dropped.
                                            ocpRegSet_virtual(addr_16, (ushort)data_16);
                                        }
                                    }

                                    // Writes log the value that was sent, not a read-back: "reg
                                    // set 0x200 0xab" logs "200 = AB".
                                    result.Append(addr_text + " = " + data_16.ToString("X"));
                                }
                                else
                                {
                                    string addr_text = cmd_text.Substring(cmd_start_idx, (delim - cmd_start_idx));
                                    addr_text = addr_text.Replace("\r", string.Empty);
                                    uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                    string data_text = "0";

                                    uint data_16 = Convert.ToUInt32(data_text, 16);
                                    uint data_out_16 = 0;
                                    ushort data_out_ocp = 0;

                                    // As with writes, NORVOLIO906X ignores the type code, so "ocp
                                    // vget" and "sram vget" also use the read for the saved bus.
                                    if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.NORVOLIO906X)
                                    {
                                        if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.I2C)
                                            NORVOLIO906X_REGIF_I2C_READ(addr_16, ref data_out_16);
                                        else if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.SPI)
                                            NORVOLIO906X_REGIF_SPI_READ(addr_16, ref data_out_16);
                                        else if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.MDC_MDIO)
                                            NORVOLIO906X_REGIF_MDCMDIO_READ(addr_16, ref data_out_16);
                                    }
                                    else if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                                    {
                                        // As with writes, only "reg get" and "ocp vget" perform a
                                        // read; other read types log zero.
                                        if (type_chk == 1)
                                        {
                                            if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.I2C)
                                                NORVOLIO9040_REGIF_I2C_READ(addr_16, ref data_out_16);
                                            else if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.SPI)
                                                NORVOLIO9040_REGIF_SPI_READ(addr_16, ref data_out_16);
                                            else if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.MDC_MDIO)
                                                NORVOLIO9040_REGIF_MDCMDIO_READ(addr_16, ref data_out_16);
                                        }
                                        else if (type_chk == 3)
                                        {
                                            ocpRegGet_virtual(addr_16, ref data_out_ocp);
                                            data_out_16 = data_out_ocp;
                                        }
                                    }

                                    // The log shows the address text as typed, and the value in
                                    // uppercase hex without padding.
                                    result.Append(addr_text + " = " + data_out_16.ToString("X"));
                                }

                                idx += 8;
                                current = (int)(delim + "\n".Length);
                                cmd_cnt += 1;                            
                            }
                            // Ends the last line of the pass. WriteLine then adds a further
                            // newline, which leaves a blank line between passes.
                            result.Append("\r\n");
                            file.WriteLine(result.ToString());
                        }
                        catch (Exception exp)
                        {
                            // On error, the partial result of this pass is dropped, because it is
                            // written only after every line has run. Native writes already made in
                            // this pass stay in effect.
                            System.Windows.MessageBox.Show("Error!!!");
                            isEthRegReadOver = true;
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                                EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                                EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                                GpioReadStart.IsEnabled = true;
                            }));
                            return;
                        }
                    }
                    file.Close();
                }
            });
        }

        private void GpioRegReadStop_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses the same shared flag as the Ethernet stop, so this also ends an Ethernet or
            // file loop if one is running. It re-enables only GpioReadStart.
            isEthRegReadOver = true;
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                GpioReadStart.IsEnabled = true;
            }));
        }

        /// <summary>
        /// Repeats the command file in InputCmdFile0 every Interval milliseconds, writing each pass
        /// to the chosen output file. The file is read once at start, so edits made while it runs
        /// are not picked up.
        /// </summary>
        private void MDIXTestLoopStart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            isEthRegReadOver = false;

            if (Utilities.ToolConfig.SavedIF != Utilities.ToolConfig.Interface.ETHERNET)
            {
                System.Windows.MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool SDK_Is_Connected = Utilities.ToolConfig.CheckConn();
            if (!SDK_Is_Connected)
            {
                System.Windows.MessageBox.Show("Ethernet connection failed");
                return;
            }

            // The file loop uses its own busy indicator and, unlike the Ethernet batch, also
            // disables OneTimeBatch while it runs. EtherReadCustomizedStop is not disabled here.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                MDIXRegReadMessage.Visibility = System.Windows.Visibility.Visible;
                MDIXRegReadCircle.Visibility = System.Windows.Visibility.Visible;
                EtherReadStart.IsEnabled = false;
                OneTimeBatch.IsEnabled = false;
                EtherReadCustomizedStart.IsEnabled = false;
                MDIXTestOneTime0.IsEnabled = false;
                MDIXTestOneTime1.IsEnabled = false;
                StopPktCtrlBtn.IsEnabled = false;
                PktStatusBtn.IsEnabled = false;
            }));

            uint regTmp = Convert.ToUInt32("0", 16);
            string regSet0 = "";
            string regSet1 = "";

            string cmd_text = "";
            // The output path is taken from the text box as typed; StreamWriter resolves a
            // relative path against the process working directory.
            string outputFile = LoopCmdOutputFile.Text.ToString();

            int interval;
            try
            {
                // Interval is parsed before the file is read so that bad input is rejected before
                // any task starts.
                interval = Convert.ToInt32(Interval.Text);
            }
            catch
            {
                // Empty text, a value that is not a number, or a value outside the int range all
                // end the method here, before the command file is read or any task starts.
                System.Windows.MessageBox.Show("MDCMDIO testing optional values failed");
                return;
            }

            try
            {
                // ReadAllText keeps the file's line endings, so a CRLF file gives "\r\n" pairs,
                // which the parser handles by stripping "\r" from each field.
                cmd_text = File.ReadAllText(InputCmdFile0.Text.ToString());
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show("Error reading file");
                return;
            }

            List<inputRegAccess> inputAccessList = new List<inputRegAccess>();

            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {                
                // Writes go to the chosen output file, which is emptied at each start; each pass
                // adds one block, with a timestamp if one was chosen.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(outputFile, false))
                {
                    while (!isEthRegReadOver)
                    {
                        try
                        {
                            uint bufsize = 1500;
                            byte[] CmdBuf = new byte[bufsize];
                            uint CmdLen = 1200;
                            byte[] send_cmd = new Byte[CmdLen];
                            byte[] return_buf = new Byte[CmdLen];
                            uint idx = 0;
                            int current = 0;
                            int delim = 0;
                            int txt_find = 0;
                            int cmd_start_idx = 0;

                            string[] sString = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };

                            byte type_chk = 0;
                            int eof_idx = cmd_text.LastIndexOf("\n;");
                            int cmd_cnt = 0;
                            // cmd_text never changes between passes, so every pass parses to the
                            // same packed buffer; only the replies and the optional timestamp can
                            // differ.
                            while (true)
                            {
                                if (eof_idx == delim)
                                    break;

                                delim = cmd_text.IndexOf("\n", current);
                                for (type_chk = 1; type_chk <= 6; type_chk++)
                                {
                                    txt_find = cmd_text.IndexOf(sString[type_chk], current, (delim - current));
                                    if (-1 != txt_find)
                                    {
                                        cmd_start_idx = txt_find + sString[type_chk].Length;
                                        break;
                                    }
                                    else if (-1 != txt_find && type_chk == 6)
                                    {
                                        System.Windows.MessageBox.Show("Input String Error!!!");
                                        return;
                                    }
                                }

                                if (type_chk == 2 || type_chk == 4 || type_chk == 6)
                                {
                                    int midIdx = 0;
                                    midIdx = cmd_text.IndexOf(" 0x", cmd_start_idx, (delim - cmd_start_idx));
                                    string addr_text = cmd_text.Substring(cmd_start_idx, (midIdx - cmd_start_idx));
                                    addr_text = addr_text.Replace("\r", string.Empty);
                                    uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                    string data_text = cmd_text.Substring((midIdx + " 0x".Length), (delim - midIdx - " 0x".Length));
                                    data_text = data_text.Replace("\r", string.Empty);

                                    uint data_16 = Convert.ToUInt32(data_text, 16);

                                    send_cmd[idx] = type_chk;
                                    send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                    send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                    send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                    send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                    send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                    send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                    send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                                }
                                else
                                {
                                    string addr_text = cmd_text.Substring(cmd_start_idx, (delim - cmd_start_idx));
                                    addr_text = addr_text.Replace("\r", string.Empty);
                                    uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                    string data_text = "0";

                                    uint data_16 = Convert.ToUInt32(data_text, 16);

                                    send_cmd[idx] = type_chk;
                                    send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                    send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                    send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                    send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                    send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                    send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                    send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                                }

                                idx += 8;
                                current = (int)(delim + "\n".Length);
                                cmd_cnt += 1;
                            }

                            System.IntPtr unmanagedPointer_send = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);
                            System.Runtime.InteropServices.Marshal.Copy(send_cmd, 0, unmanagedPointer_send, send_cmd.Length);

                            System.IntPtr unmanagedPointer_return = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);

                            // The chip version is read again on each pass, so changing it takes
                            // effect from the next interval.
                            if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                            {
                                NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                            }
                            else
                            {
                                NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                            }

                            System.Runtime.InteropServices.Marshal.Copy(unmanagedPointer_return, return_buf, 0, 1200);
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_send);
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_return);

                            StringBuilder result = new StringBuilder();
                            if (IsAttachedTS)
                            {
                                result.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                                result.Append("\r\n");
                            }
                            
                            if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                            {
                                for (int i = 0; i < cmd_cnt; i++)
                                {
                                    for (int j = 0; j < 8; j++)
                                    {
                                        result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                        if (j == 3)
                                            result.Append(" = ");

                                        if (j == 7)
                                            result.Append("\r\n");
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < cmd_cnt; i++)
                                {
                                    for (int j = 0; j < 8; j++)
                                    {
                                        if (j > 3)
                                            result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                        else
                                            result.Append(return_buf[((8 * i) + 3 - j)].ToString("x2"));

                                        if (j == 3)
                                            result.Append(" = ");

                                        if (j == 7)
                                            result.Append("\r\n");
                                    }
                                }
                            }

                            file.WriteLine(result.ToString());
                        }
                        catch (Exception exp)
                        {
                            // Hides only the file loop's indicator and enables the Ethernet-side
                            // buttons again. The flag set here also ends any other loop that
                            // shares it.
                            System.Windows.MessageBox.Show("Error!!!");
                            isEthRegReadOver = true;
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                                MDIXRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                                MDIXRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                                EtherReadStart.IsEnabled = true;
                                EtherReadCustomizedStart.IsEnabled = true;
                                MDIXTestOneTime0.IsEnabled = true;
                                MDIXTestOneTime1.IsEnabled = true;
                                StopPktCtrlBtn.IsEnabled = true;
                                PktStatusBtn.IsEnabled = true;
                            }));
                            return;
                        }
                        // The delay comes after the result is written, so the first pass runs
                        // right away.
                        System.Threading.Thread.Sleep(interval);
                    }
                    file.Close();
                }
            });
        }

        /// <summary>
        /// The button name decides the file: MDIXTestOneTime0 reads InputCmdFile1 and any other
        /// sender reads InputCmdFile2. Results overwrite one_time_run.log.
        /// </summary>
        private void MDIXTestOneTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Utilities.ToolConfig.SavedIF != Utilities.ToolConfig.Interface.ETHERNET)
            {
                System.Windows.MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool SDK_Is_Connected = Utilities.ToolConfig.CheckConn();
            if (!SDK_Is_Connected)
            {
                System.Windows.MessageBox.Show("Ethernet connection failed");
                return;
            }

            // Name is the control's x:Name from the markup, so renaming MDIXTestOneTime0 there
            // would make that button read InputCmdFile2 instead.
            string feature = (sender as Button).Name.ToString();
            uint regTmp = Convert.ToUInt32("0", 16);
            string regSet0 = "";
            string regSet1 = "";

            string cmd_text = "";            

            try
            {
                if (feature == "MDIXTestOneTime0")
                    cmd_text = File.ReadAllText(InputCmdFile1.Text.ToString());
                else
                    cmd_text = File.ReadAllText(InputCmdFile2.Text.ToString());
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show("Error reading file");
                return;
            }

            List<inputRegAccess> inputAccessList = new List<inputRegAccess>();

            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            System.Threading.Tasks.Task.Factory.StartNew(() => {

                // one_time_run.log is shared with StopPktCtrl_Click and ReadPhyStatus_Click and is
                // emptied on each run; batch_run.log is not touched.
                using (var file = new StreamWriter("one_time_run.log", false)) {

                    try
                    {
                        uint bufsize = 1500;
                        byte[] CmdBuf = new byte[bufsize];
                        uint CmdLen = 1200;
                        byte[] send_cmd = new Byte[CmdLen];
                        byte[] return_buf = new Byte[CmdLen];
                        uint idx = 0;
                        int current = 0;
                        int delim = 0;
                        int txt_find = 0;
                        int cmd_start_idx = 0;

                        string[] sString = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };

                        byte type_chk = 0;
                        // All lines of the chosen file go out in one sequence call, so the whole
                        // file is parsed into a single buffer before anything is sent.
                        int eof_idx = cmd_text.LastIndexOf("\n;");
                        int cmd_cnt = 0;
                        while (true)
                        {
                            if (eof_idx == delim)
                                break;

                            delim = cmd_text.IndexOf("\n", current);
                            for (type_chk = 1; type_chk <= 6; type_chk++)
                            {
                                txt_find = cmd_text.IndexOf(sString[type_chk], current, (delim - current));
                                if (-1 != txt_find)
                                {
                                    cmd_start_idx = txt_find + sString[type_chk].Length;
                                    break;
                                }
                                else if (-1 != txt_find && type_chk == 6)
                                {
                                    System.Windows.MessageBox.Show("Input String Error!!!");
                                    return;
                                }
                            }

                            if (type_chk == 2 || type_chk == 4 || type_chk == 6)
                            {
                                int midIdx = 0;
                                midIdx = cmd_text.IndexOf(" 0x", cmd_start_idx, (delim - cmd_start_idx));
                                string addr_text = cmd_text.Substring(cmd_start_idx, (midIdx - cmd_start_idx));
                                addr_text = addr_text.Replace("\r", string.Empty);
                                uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                string data_text = cmd_text.Substring((midIdx + " 0x".Length), (delim - midIdx - " 0x".Length));
                                data_text = data_text.Replace("\r", string.Empty);

                                uint data_16 = Convert.ToUInt32(data_text, 16);

                                send_cmd[idx] = type_chk;
                                send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                            }
                            else
                            {
                                string addr_text = cmd_text.Substring(cmd_start_idx, (delim - cmd_start_idx));
                                addr_text = addr_text.Replace("\r", string.Empty);
                                uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                string data_text = "0";

                                uint data_16 = Convert.ToUInt32(data_text, 16);

                                send_cmd[idx] = type_chk;
                                send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                            }

                            idx += 8;
                            current = (int)(delim + "\n".Length);
                            cmd_cnt += 1;
                        }

                        System.IntPtr unmanagedPointer_send = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);
                        System.Runtime.InteropServices.Marshal.Copy(send_cmd, 0, unmanagedPointer_send, send_cmd.Length);

                        System.IntPtr unmanagedPointer_return = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);

                        if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                        {
                            NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                        }
                        else
                        {
                            NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                        }

                        System.Runtime.InteropServices.Marshal.Copy(unmanagedPointer_return, return_buf, 0, 1200);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_send);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_return);

                        StringBuilder result = new StringBuilder();
                        if (IsAttachedTS)
                        {
                            result.Append(string.Format("{0:HH:mm:ss.ffffff}", DateTime.Now));
                            result.Append("\r\n");
                        }

                        if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                        {
                            for (int i = 0; i < cmd_cnt; i++)
                            {
                                for (int j = 0; j < 8; j++)
                                {
                                    result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                    if (j == 3)
                                        result.Append(" = ");

                                    if (j == 7)
                                        result.Append("\r\n");
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < cmd_cnt; i++)
                            {
                                for (int j = 0; j < 8; j++)
                                {
                                    if (j > 3)
                                        result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                    else
                                        result.Append(return_buf[((8 * i) + 3 - j)].ToString("x2"));

                                    if (j == 3)
                                        result.Append(" = ");

                                    if (j == 7)
                                        result.Append("\r\n");
                                }
                            }
                        }

                        file.WriteLine(result.ToString());
                    }
                    catch (Exception exp)
                    {
                        System.Windows.MessageBox.Show("Error!!!");
                        isEthRegReadOver = true;
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                            EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                            EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                            EtherReadStart.IsEnabled = true;
                            EtherReadCustomizedStart.IsEnabled = true;
                            MDIXTestOneTime0.IsEnabled = true;
                            OneTimeBatch.IsEnabled = true;
                        }));
                        return;
                    }
                    file.Close();
                }
            });
        }

        /// <summary>
        /// Runs InputCmdFile2, skipping its first six lines. Each "reg set" is followed by
        /// readTimes dummy writes of zero to DummyReg, and the batch gathered so far is sent each
        /// time a "reg get" is reached.
        /// </summary>
        private void StopPktCtrl_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Utilities.ToolConfig.SavedIF != Utilities.ToolConfig.Interface.ETHERNET)
            {
                System.Windows.MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool SDK_Is_Connected = Utilities.ToolConfig.CheckConn();
            if (!SDK_Is_Connected)
            {
                System.Windows.MessageBox.Show("Ethernet connection failed");
                return;
            }

            string feature = (sender as Button).Name.ToString();
            // Value written by every padding write. It is zero here, so each padding slot packs as
            // 02, the three DummyReg address bytes, then 00 00 00 00.
            uint tmp_write_value = Convert.ToUInt32("0", 16);
            string regSet0 = "";
            string regSet1 = "";
            string cmd_text = "";

            uint dummy_read_addr;
            uint readTimes;
            int interval;

            try
            {
                // DummyReg is parsed as hex and ReadTimes as decimal. A ReadTimes of 0 adds no
                // padding. A DummyReg above 0xFFFFFF keeps only its low 24 bits when packed.
                dummy_read_addr = Convert.ToUInt32(DummyReg.Text, 16);
                readTimes = Convert.ToUInt32(ReadTimes.Text);
                interval = Convert.ToInt32(Interval.Text);
            }
            catch
            {
                System.Windows.MessageBox.Show("MDCMDIO testing optional values failed");
                return;
            }

            List<string> cmd_lines;
            try
            {
                // The first six lines of the file are skipped; the rest is rejoined with "\n" so
                // that the shared parser finds the line ends and the "\n;" terminator.
                cmd_lines = File.ReadLines(InputCmdFile2.Text.ToString()).Skip(6).ToList();
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show("Error reading file");
                return;
            }

            // ReadLines drops the line endings, so the rebuilt text uses a bare "\n" and every
            // line, the ";" line included, ends with one. The ";" must still stand alone on its
            // own line for eof_idx to find "\n;".
            foreach (string line in cmd_lines)
                cmd_text = cmd_text + line + "\n";

            List<inputRegAccess> inputAccessList = new List<inputRegAccess>();

            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            System.Threading.Tasks.Task.Factory.StartNew(() => {

                using (var file = new StreamWriter("one_time_run.log", false))
                {
                    try
                    {
                        uint bufsize = 1500;
                        byte[] CmdBuf = new byte[bufsize];
                        uint CmdLen = 1200;
                        byte[] send_cmd = new Byte[CmdLen];
                        byte[] return_buf = new Byte[CmdLen];
                        uint idx = 0;
                        int current = 0;
                        int delim = 0;
                        int txt_find = 0;
                        int cmd_start_idx = 0;

                        string[] sString = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };

                        byte type_chk = 0;
                        // Counts set-type lines across the whole run and is never reset between
                        // groups, so only the first set line of the file, not of each group, keeps
                        // bit 16. For data 0x00030001, that first write packs byte 5 as 03 and any
                        // later one as 02. Padding writes do not add to the count.
                        byte preCmd = 0;
                        int eof_idx = cmd_text.LastIndexOf("\n;");
                        int cmd_cnt = 0;
                        // Parsing works as in the other handlers, but sending happens inside the
                        // loop: each "reg get" triggers one call, so the number of sequence calls
                        // equals the number of get lines.
                        while (true)
                        {
                            if (eof_idx == delim)
                                break;

                            delim = cmd_text.IndexOf("\n", current);
                            for (type_chk = 1; type_chk <= 6; type_chk++)
                            {
                                txt_find = cmd_text.IndexOf(sString[type_chk], current, (delim - current));
                                if (-1 != txt_find)
                                {
                                    cmd_start_idx = txt_find + sString[type_chk].Length;
                                    break;
                                }
                                else if (-1 != txt_find && type_chk == 6)
                                {
                                    System.Windows.MessageBox.Show("Input String Error!!!");
                                    return;
                                }
                            }

                            // Every set-type line, including ocp vset and sram vset, goes through
                            // this branch and counts toward preCmd. Only type 2 lines get an
                            // access-list entry and padding below.
                            if (type_chk == 2 || type_chk == 4 || type_chk == 6)
                            {
                                int midIdx = 0;
                                midIdx = cmd_text.IndexOf(" 0x", cmd_start_idx, (delim - cmd_start_idx));
                                string addr_text = cmd_text.Substring(cmd_start_idx, (midIdx - cmd_start_idx));
                                addr_text = addr_text.Replace("\r", string.Empty);
                                uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                string data_text = cmd_text.Substring((midIdx + " 0x".Length), (delim - midIdx - " 0x".Length));
                                data_text = data_text.Replace("\r", string.Empty);

                                uint data_16 = Convert.ToUInt32(data_text, 16);

                                send_cmd[idx] = type_chk;
                                send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                // Only the first write in the batch keeps bit 16 of its data;
                                // every later write clears it through the 0xfe0000 mask.
                                if (preCmd > 0)
                                    send_cmd[idx + 5] = (byte)((data_16 & 0xfe0000) >> 16);
                                else
                                    send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                                preCmd++;
                            }
                            else
                            {
                                string addr_text = cmd_text.Substring(cmd_start_idx, (delim - cmd_start_idx));
                                addr_text = addr_text.Replace("\r", string.Empty);
                                uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                string data_text = "0";

                                uint data_16 = Convert.ToUInt32(data_text, 16);

                                send_cmd[idx] = type_chk;
                                send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                            }

                            idx += 8;
                            current = (int)(delim + "\n".Length);
                            cmd_cnt += 1;

                            // A "reg get" ends the current group. The packed commands are sent,
                            // the group's replies are logged, and the buffers, idx, cmd_cnt and
                            // access list are reset, so each group starts again at slot 0.
                            if (type_chk == 1)
                            {
                                inputRegAccess RegAccess = new inputRegAccess();
                                RegAccess.isRead = true;
                                // cmdOrder is the slot index of this command in the current group,
                                // which is used to find its 8-byte reply.
                                RegAccess.cmdOrder = cmd_cnt - 1;
                                inputAccessList.Add(RegAccess);

                                // Trace with ReadTimes 2 for "reg set 0xA 0x1" then "reg get 0xB".
                                // The set takes slot 0 and is listed with cmdOrder 0, the padding
                                // takes slots 1 and 2, and the get takes slot 3 with cmdOrder 3.
                                // The whole group of four slots is then sent in one call.
                                System.IntPtr unmanagedPointer_send = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);
                                System.Runtime.InteropServices.Marshal.Copy(send_cmd, 0, unmanagedPointer_send, send_cmd.Length);

                                System.IntPtr unmanagedPointer_return = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);

                                // Lines of other types, such as ocp and sram commands, are packed
                                // into the group but get no access-list entry, and ocp vget and
                                // sram vget do not end a group. On the non-OBRODEX path their
                                // replies are therefore never printed.
                                if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                                {
                                    NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                                }
                                else
                                {
                                    NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                                }

                                System.Runtime.InteropServices.Marshal.Copy(unmanagedPointer_return, return_buf, 0, 1200);
                                System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_send);
                                System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_return);

                                StringBuilder result = new StringBuilder();
                                // On OBRODEX every slot of the group is printed, padding writes
                                // included; the other path prints only the listed set and get
                                // entries.
                                if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                                {
                                    for (int i = 0; i < cmd_cnt; i++)
                                    {
                                        for (int j = 0; j < 8; j++)
                                        {
                                            result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                            if (j == 3)
                                                result.Append(" = ");

                                            if (j == 7)
                                                result.Append("\r\n");
                                        }
                                    }
                                }
                                else
                                {
                                    // Entries are visited in the order they were added, which is
                                    // slot order, so the prefix from the group's writes is ready
                                    // when the read at the end of the group is printed.
                                    foreach(inputRegAccess query in inputAccessList)
                                    {
                                        int regAccess = query.cmdOrder;
                                        if (query.isRead == false)
                                        {
                                            string str0 = "";
                                            for (int j = 0; j < 8; j++)
                                            {
                                                if (j > 3)
                                                {
                                                    // str0 collects the four data bytes as eight hex
                                                    // digits in the order received; data bytes 00 ab cd
                                                    // ef give "00abcdef".
                                                    result.Append(return_buf[(8 * regAccess) + j].ToString("x2"));
                                                    str0 += return_buf[(8 * regAccess) + j].ToString("x2");
                                                }
                                                else
                                                {
                                                    result.Append(return_buf[((8 * regAccess) + 3 - j)].ToString("x2"));
                                                }

                                                if (j == 3)
                                                    result.Append(" = ");

                                                if (j == 7)
                                                    result.Append("\r\n");
                                            }

                                            // The data of the first write reply, shifted right by
                                            // 8, gives a six-digit prefix; the low byte of the
                                            // second, after the same shift, gives two more digits.
                                            // The read that follows prints them as its address.
                                            // For example, data 0x12345678 gives prefix "123456".
                                            if (regSet0 == "")
                                                regSet0 = (Convert.ToUInt32(str0, 16) >> 8).ToString("x6");
                                            else if (regSet1 == "")
                                                regSet1 = ((Convert.ToUInt32(str0, 16) >> 8) & 0xff).ToString("x2");                     
                                        } 
                                        else
                                        {
                                            // A read line shows the prefix built from earlier
                                            // writes and then its own data bytes, with no newline
                                            // between entries. The prefix is cleared for the next
                                            // group.
                                            result.Append(regSet0 + regSet1);
                                            // With regSet0 "123456" and a second write whose data
                                            // is 0x0000AB12, regSet1 is "ab", so the read prints
                                            // "123456ab = " and then its data bytes 4 to 7. A
                                            // group with no write leaves both parts empty, so only
                                            // " = " and the data appear.
                                            for (int j = 0; j < 8; j++)
                                            {
                                                if (j == 3)
                                                    result.Append(" = ");
                                                if (j > 3)
                                                    result.Append(return_buf[(8 * regAccess) + j].ToString("x2"));
                                            }
                                            // Cleared after each read, so the first write of the
                                            // next group sets regSet0 again. regSet0 and regSet1
                                            // are locals of the handler captured by the task, not
                                            // fields, so they start empty on each button press.
                                            regSet0 = "";
                                            regSet1 = "";
                                        }
                                    }
                                }

                                // New zeroed arrays are made rather than clearing in place, so the
                                // slots after the next group's end again go out as zeros.
                                send_cmd = new Byte[CmdLen];
                                return_buf = new Byte[CmdLen];
                                idx = 0;
                                cmd_cnt = 0;
                                inputAccessList.Clear();

                                // One WriteLine per group. A read entry has no trailing CRLF, so
                                // the newline from WriteLine is what ends the read's line.
                                file.WriteLine(result.ToString());
                            }
                            else if (type_chk == 2)
                            {
                                inputRegAccess RegAccess = new inputRegAccess();
                                RegAccess.isRead = false;
                                RegAccess.cmdOrder = cmd_cnt - 1;
                                inputAccessList.Add(RegAccess);
                                // The padding writes all go to DummyReg with value 0; they only
                                // add slots after the set, and their replies are never logged.
                                for(int repeat=0; repeat < readTimes; repeat++)
                                {
                                    send_cmd[idx] = type_chk;
                                    send_cmd[idx + 1] = (byte)((dummy_read_addr & 0xff0000) >> 16);
                                    send_cmd[idx + 2] = (byte)((dummy_read_addr & 0xff00) >> 8);
                                    send_cmd[idx + 3] = (byte)(dummy_read_addr & 0xff);
                                    send_cmd[idx + 4] = (byte)((tmp_write_value & 0xff000000) >> 24);
                                    send_cmd[idx + 5] = (byte)((tmp_write_value & 0xff0000) >> 16);
                                    send_cmd[idx + 6] = (byte)((tmp_write_value & 0xff00) >> 8);
                                    send_cmd[idx + 7] = (byte)(tmp_write_value & 0xff);
                                    // Each padding write advances idx and cmd_cnt but not preCmd.
                                    // The set's own slot was already counted above, so with
                                    // ReadTimes n a set takes n + 1 slots.
                                    idx += 8;
                                    cmd_cnt += 1;
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        System.Windows.MessageBox.Show("Error!!!");
                        isEthRegReadOver = true;
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                            EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                            EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                            EtherReadStart.IsEnabled = true;
                            EtherReadCustomizedStart.IsEnabled = true;
                            MDIXTestOneTime0.IsEnabled = true;
                            OneTimeBatch.IsEnabled = true;
                        }));
                        return;
                    }
                    // Lines after the last "reg get" are packed but never sent, because a group is
                    // sent only when a get is reached.
                    file.Close();
                }
            });
        }

        /// <summary>
        /// Reads 50 fixed counter registers, five for each of ten blocks, and shows Tx, Rx and CRC
        /// counts from the first block's replies. Each "reg get" is sent as its own one-command
        /// group.
        /// </summary>
        private void ReadPhyStatus_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Utilities.ToolConfig.SavedIF != Utilities.ToolConfig.Interface.ETHERNET)
            {
                System.Windows.MessageBox.Show("This function is only for ethernet connection, Please select \"Ethernet\" as configuration mode on \"General\" panel");
                return;
            }

            bool SDK_Is_Connected = Utilities.ToolConfig.CheckConn();
            if (!SDK_Is_Connected)
            {
                System.Windows.MessageBox.Show("Ethernet connection failed");
                return;
            }

            string feature = (sender as Button).Name.ToString();
            uint tmp_write_value = Convert.ToUInt32("0", 16);
            string regSet0 = "";
            string regSet1 = "";
            string cmd_text = "";
            // Holds one entry per read, in command order, so 50 entries match the 50 commands
            // below; one more read would overflow it.
            string[] queryResult = new string[50];
            // Index of the next free queryResult entry; one entry is taken per read reply, on the
            // non-OBRODEX path only.
            byte queryIdx = 0;

            uint dummy_read_addr;
            uint readTimes;
            int interval;

            try
            {
                // These fields must parse for the method to go on. The fixed text below holds only
                // reads, so the padding branch is not reached with it.
                dummy_read_addr = Convert.ToUInt32(DummyReg.Text, 16);
                readTimes = Convert.ToUInt32(ReadTimes.Text);
                interval = Convert.ToInt32(Interval.Text);
            }
            catch
            {
                System.Windows.MessageBox.Show("MDCMDIO testing optional values failed");
                return;
            }

            // Fifty reads with CRLF endings and a final ";" line, so the parser finds the "\n;"
            // terminator after the last read. Each read ends its own group, so fifty separate
            // sequence calls are made, each with a single slot.
            cmd_text = "reg get 0x39018\r\nreg get 0x3901C\r\nreg get 0x39020\r\nreg get 0x39024\r\nreg get 0x39028\r\nreg get 0x59018\r\nreg get 0x5901C\r\nreg get 0x59020\r\nreg get 0x59024\r\nreg get 0x59028\r\nreg get 0x79018\r\nreg get 0x7901C\r\nreg get 0x79020\r\nreg get 0x79024\r\nreg get 0x79028\r\nreg get 0x99018\r\nreg get 0x9901C\r\nreg get 0x99020\r\nreg get 0x99024\r\nreg get 0x99028\r\nreg get 0xB9018\r\nreg get 0xB901C\r\nreg get 0xB9020\r\nreg get 0xB9024\r\nreg get 0xB9028\r\nreg get 0xD9018\r\nreg get 0xD901C\r\nreg get 0xD9020\r\nreg get 0xD9024\r\nreg get 0xD9028\r\nreg get 0xF9018\r\nreg get 0xF901C\r\nreg get 0xF9020\r\nreg get 0xF9024\r\nreg get 0xF9028\r\nreg get 0x119018\r\nreg get 0x11901C\r\nreg get 0x159020\r\nreg get 0x119024\r\nreg get 0x119028\r\nreg get 0x139018\r\nreg get 0x13901C\r\nreg get 0x139020\r\nreg get 0x139024\r\nreg get 0x139028\r\nreg get 0x159018\r\nreg get 0x15901C\r\nreg get 0x119020\r\nreg get 0x159024\r\nreg get 0x159028\r\n;";

            List<inputRegAccess> inputAccessList = new List<inputRegAccess>();

            bool IsAttachedTS = (AttachedTS.IsChecked == true) ? true : false;

            System.Threading.Tasks.Task.Factory.StartNew(() => {

                using (var file = new StreamWriter("one_time_run.log", false))
                {
                    try
                    {
                        uint bufsize = 1500;
                        byte[] CmdBuf = new byte[bufsize];
                        uint CmdLen = 1200;
                        byte[] send_cmd = new Byte[CmdLen];
                        byte[] return_buf = new Byte[CmdLen];
                        uint idx = 0;
                        int current = 0;
                        int delim = 0;
                        int txt_find = 0;
                        int cmd_start_idx = 0;

                        string[] sString = { "", "reg get 0x", "reg set 0x", "ocp vget 0x", "ocp vset 0x", "sram vget 0x", "sram vset 0x" };

                        byte type_chk = 0;
                        int eof_idx = cmd_text.LastIndexOf("\n;");
                        int cmd_cnt = 0;
                        // With fifty one-line groups, cmd_cnt is never more than 1 when a group is
                        // sent, so the 150-slot limit of the buffer does not come into play.
                        while (true)
                        {
                            if (eof_idx == delim)
                                break;

                            delim = cmd_text.IndexOf("\n", current);
                            for (type_chk = 1; type_chk <= 6; type_chk++)
                            {
                                txt_find = cmd_text.IndexOf(sString[type_chk], current, (delim - current));
                                if (-1 != txt_find)
                                {
                                    cmd_start_idx = txt_find + sString[type_chk].Length;
                                    break;
                                }
                                else if (-1 != txt_find && type_chk == 6)
                                {
                                    System.Windows.MessageBox.Show("Input String Error!!!");
                                    return;
                                }
                            }

                            if (type_chk == 2 || type_chk == 4 || type_chk == 6)
                            {
                                int midIdx = 0;
                                midIdx = cmd_text.IndexOf(" 0x", cmd_start_idx, (delim - cmd_start_idx));
                                string addr_text = cmd_text.Substring(cmd_start_idx, (midIdx - cmd_start_idx));
                                addr_text = addr_text.Replace("\r", string.Empty);
                                uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                string data_text = cmd_text.Substring((midIdx + " 0x".Length), (delim - midIdx - " 0x".Length));
                                data_text = data_text.Replace("\r", string.Empty);

                                uint data_16 = Convert.ToUInt32(data_text, 16);

                                send_cmd[idx] = type_chk;
                                send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                            }
                            else
                            {
                                string addr_text = cmd_text.Substring(cmd_start_idx, (delim - cmd_start_idx));
                                addr_text = addr_text.Replace("\r", string.Empty);
                                uint addr_16 = Convert.ToUInt32(addr_text, 16);

                                string data_text = "0";

                                uint data_16 = Convert.ToUInt32(data_text, 16);

                                send_cmd[idx] = type_chk;
                                send_cmd[idx + 1] = (byte)((addr_16 & 0xff0000) >> 16);
                                send_cmd[idx + 2] = (byte)((addr_16 & 0xff00) >> 8);
                                send_cmd[idx + 3] = (byte)(addr_16 & 0xff);
                                send_cmd[idx + 4] = (byte)((data_16 & 0xff000000) >> 24);
                                send_cmd[idx + 5] = (byte)((data_16 & 0xff0000) >> 16);
                                send_cmd[idx + 6] = (byte)((data_16 & 0xff00) >> 8);
                                send_cmd[idx + 7] = (byte)(data_16 & 0xff);
                            }

                            idx += 8;
                            current = (int)(delim + "\n".Length);
                            cmd_cnt += 1;

                            if (type_chk == 1)
                            {
                                inputRegAccess RegAccess = new inputRegAccess();
                                RegAccess.isRead = true;
                                RegAccess.cmdOrder = cmd_cnt - 1;
                                inputAccessList.Add(RegAccess);

                                System.IntPtr unmanagedPointer_send = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);
                                System.Runtime.InteropServices.Marshal.Copy(send_cmd, 0, unmanagedPointer_send, send_cmd.Length);

                                System.IntPtr unmanagedPointer_return = System.Runtime.InteropServices.Marshal.AllocHGlobal(send_cmd.Length);

                                if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                                {
                                    NORVOLIO9040_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                                }
                                else
                                {
                                    NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(unmanagedPointer_send, unmanagedPointer_return);
                                }

                                System.Runtime.InteropServices.Marshal.Copy(unmanagedPointer_return, return_buf, 0, 1200);
                                System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_send);
                                System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer_return);

                                StringBuilder result = new StringBuilder();
                                if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                                {
                                    for (int i = 0; i < cmd_cnt; i++)
                                    {
                                        for (int j = 0; j < 8; j++)
                                        {
                                            result.Append(return_buf[(8 * i) + j].ToString("x2"));
                                            if (j == 3)
                                                result.Append(" = ");

                                            if (j == 7)
                                                result.Append("\r\n");
                                        }
                                    }
                                }
                                else
                                {
                                    // Each group holds a single read at slot 0, so regAccess is 0
                                    // here and the reply value sits in bytes 4 to 7 of the
                                    // returned block.
                                    foreach (inputRegAccess query in inputAccessList)
                                    {
                                        int regAccess = query.cmdOrder;
                                        if (query.isRead == false)
                                        {
                                            string str0 = "";
                                            for (int j = 0; j < 8; j++)
                                            {
                                                if (j > 3)
                                                {
                                                    result.Append(return_buf[(8 * regAccess) + j].ToString("x2"));
                                                    str0 += return_buf[(8 * regAccess) + j].ToString("x2");
                                                }
                                                else
                                                {
                                                    result.Append(return_buf[((8 * regAccess) + 3 - j)].ToString("x2"));
                                                }

                                                if (j == 3)
                                                    result.Append(" = ");

                                                if (j == 7)
                                                    result.Append("\r\n");
                                            }

                                            if (regSet0 == "")
                                                regSet0 = (Convert.ToUInt32(str0, 16) >> 8).ToString("x6");
                                            else if (regSet1 == "")
                                                regSet1 = ((Convert.ToUInt32(str0, 16) >> 8) & 0xff).ToString("x2");
                                        }
                                        else
                                        {
                                            string str0 = "";
                                            for (int j = 0; j < 8; j++)
                                            {
                                                if (j > 3)
                                                {
                                                    result.Append(return_buf[(8 * regAccess) + j].ToString("x2"));
                                                    str0 += return_buf[(8 * regAccess) + j].ToString("x2");
                                                }
                                                else
                                                {
                                                    result.Append(return_buf[((8 * regAccess) + 3 - j)].ToString("x2"));
                                                }

                                                if (j == 3)
                                                    result.Append(" = ");

                                                if (j == 7)
                                                    result.Append("\r\n");
                                            }
                                            if (regSet0 == "")
                                                regSet0 = (Convert.ToUInt32(str0, 16) >> 8).ToString("x6");
                                            else if (regSet1 == "")
                                                regSet1 = ((Convert.ToUInt32(str0, 16) >> 8) & 0xff).ToString("x2");

                                            // Stores the first two data bytes of each read reply
                                            // as four hex digits.
                                            queryResult[queryIdx++] = return_buf[(8 * regAccess) + 4].ToString("x2") + return_buf[(8 * regAccess) + 5].ToString("x2");
                                        }
                                    }
                                }

                                send_cmd = new Byte[CmdLen];
                                return_buf = new Byte[CmdLen];
                                idx = 0;
                                cmd_cnt = 0;
                                inputAccessList.Clear();

                                // One WriteLine per read, so the log holds fifty blocks in command
                                // order.
                                file.WriteLine(result.ToString());
                            }
                            else if (type_chk == 2)
                            {
                                inputRegAccess RegAccess = new inputRegAccess();
                                RegAccess.isRead = false;
                                RegAccess.cmdOrder = cmd_cnt - 1;
                                inputAccessList.Add(RegAccess);
                                for (int repeat = 0; repeat < readTimes; repeat++)
                                {
                                    send_cmd[idx] = type_chk;
                                    send_cmd[idx + 1] = (byte)((dummy_read_addr & 0xff0000) >> 16);
                                    send_cmd[idx + 2] = (byte)((dummy_read_addr & 0xff00) >> 8);
                                    send_cmd[idx + 3] = (byte)(dummy_read_addr & 0xff);
                                    send_cmd[idx + 4] = (byte)((tmp_write_value & 0xff000000) >> 24);
                                    send_cmd[idx + 5] = (byte)((tmp_write_value & 0xff0000) >> 16);
                                    send_cmd[idx + 6] = (byte)((tmp_write_value & 0xff00) >> 8);
                                    send_cmd[idx + 7] = (byte)(tmp_write_value & 0xff);
                                    idx += 8;
                                    cmd_cnt += 1;
                                }
                            }
                        }
                        // queryResult is only filled on the non-OBRODEX path; on OBRODEX the
                        // entries stay null.
                        if (queryResult[4] != null)
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                            // Tx and Rx are 32-bit counts split over two registers, with the
                            // second reply as the high half. For example, entries "0001" and
                            // "0002" give 0x00020001 = 131073. CRC uses one register.
                            TxPkt.Content = Convert.ToUInt32(queryResult[1] + queryResult[0], 16);
                            // Entries 2 and 3 come from the third and fourth reads, with the
                            // fourth as the high half, and entry 4 alone is the CRC count. The
                            // other 45 entries reach the log only. Content receives a uint, so the
                            // labels show decimal numbers.
                            RxPkt.Content = Convert.ToUInt32(queryResult[3] + queryResult[2], 16);
                            CRC.Content = Convert.ToUInt32(queryResult[4], 16);
                        }));
                    }
                    catch (Exception exp)
                    {
                        System.Windows.MessageBox.Show("Error!!!");
                        isEthRegReadOver = true;
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                            EtherRegReadCircle.Visibility = System.Windows.Visibility.Hidden;
                            EtherRegReadMessage.Visibility = System.Windows.Visibility.Hidden;
                            EtherReadStart.IsEnabled = true;
                            EtherReadCustomizedStart.IsEnabled = true;
                            MDIXTestOneTime0.IsEnabled = true;
                            OneTimeBatch.IsEnabled = true;
                        }));
                        return;
                    }
                    file.Close();
                }
            });
        }

        /// <summary>
        /// Lets the user pick the command file for the repeating file loop; a cancelled dialog
        /// leaves the current path unchanged.
        /// </summary>
        private void Select0_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            // Starts in the program folder, where the command files are expected.
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            // DefaultExt only adds .txt to a name typed without an extension. No filter is set, so
            // files of every type are listed.
            openFileDialog.DefaultExt = ".txt";

            // ShowDialog returns a nullable bool, and only an explicit true counts as a choice.
            bool? bOpenFileDialog = openFileDialog.ShowDialog();
            if (bOpenFileDialog == true)
            {
                string FileName = openFileDialog.FileName;
                InputCmdFile0.Text = FileName;
            }
        }

        /// <summary>
        /// Fills InputCmdFile1, the file read when the MDIXTestOneTime0 button runs.
        /// </summary>
        private void Select1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            openFileDialog.DefaultExt = ".txt";

            bool? bOpenFileDialog = openFileDialog.ShowDialog();
            if (bOpenFileDialog == true)
            {
                string FileName = openFileDialog.FileName;
                InputCmdFile1.Text = FileName;
            }
        }

        /// <summary>
        /// Fills InputCmdFile2, which is read by the other one-time button and by
        /// StopPktCtrl_Click; StopPktCtrl_Click skips the first six lines.
        /// </summary>
        private void Select2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            openFileDialog.DefaultExt = ".txt";

            bool? bOpenFileDialog = openFileDialog.ShowDialog();
            if (bOpenFileDialog == true)
            {
                string FileName = openFileDialog.FileName;
                InputCmdFile2.Text = FileName;
            }
        }

        /// <summary>
        /// One entry per logged command in a group: whether it was a read, and its slot index in
        /// the send and reply buffers.
        /// </summary>
        public class inputRegAccess
        {
            /// <summary>
            /// True for a "reg get" entry, which prints with the prefix built from writes. False
            /// for a "reg set" entry, whose reply supplies that prefix.
            /// </summary>
            public bool isRead;
            /// <summary>
            /// The reply for this entry starts at byte 8 * cmdOrder: cmdOrder 3 reads bytes 24 to
            /// 31 of return_buf.
            /// </summary>
            public int cmdOrder;
        }
    }
}
