/*
 * Hashes a binary image and checks it against hashes read back from hardware registers.
 * ImportImagePath_Click reads two section lengths from fixed offsets in the chosen file and loads
 * the firmware and configuration sections. It reverses the bytes inside each 16-byte block and
 * keeps the last four bytes of each SHA-256 digest as a hex string. Only after that does it enable
 * Verify_Click, which drives register bits through the native SDK, waits for a status bit to clear
 * and compares two register values with the file's hex strings. Swap and Reverse reverse
 * characters in 16-character groups.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace PeldaLor.Views.Dialogs
{
    public partial class HashCalculation : Window
    {
        /// <summary>
        /// Bit-level and whole-register entry points in the native SDK DLL; the GET forms return
        /// the value they read through the ref argument.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_SET_BIT(uint reg, uint bit, uint value);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_GET_BIT(uint reg, uint bit, ref uint value);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_SET(uint regAddr, uint regVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_GET(uint regAddr, ref uint regVal);

        /// <summary>
        /// Shared by the constructor and the import handler to turn hex colour strings into
        /// brushes.
        /// </summary>
        BrushConverter brushConverter = new BrushConverter();

        /// <summary>
        /// Greys out and disables Verify and both runtime hash boxes, so verification cannot start
        /// before a file has been hashed.
        /// </summary>
        public HashCalculation()
        {
            InitializeComponent();

            var b = brushConverter.ConvertFromString("#828282") as Brush;
            Verify_Btn.Background = b;
            Verify_Btn.IsEnabled = false;

            FWHash_Runtime.Background = b;
            FWHash_Runtime.IsEnabled = false;
            FWHash_Runtime.Text = "";

            ConfigHash_Runtime.Background = b;
            ConfigHash_Runtime.IsEnabled = false;
            ConfigHash_Runtime.Text = "";
        }

        /// <summary>
        /// The file hash boxes are cleared first, so cancelling the dialog leaves them empty while
        /// the other controls keep their state.
        /// </summary>
        public void ImportImagePath_Click(object sender, RoutedEventArgs e)
        {
            var nb = brushConverter.ConvertFromString("#FFFFFF") as Brush;
            var ob = brushConverter.ConvertFromString("#1C1C1C") as Brush;

            FWHash_Binfile.Text = "";
            ConfigHash_Binfile.Text = "";

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            openFileDialog.DefaultExt = ".bin";

            if (openFileDialog.ShowDialog() == true)
            {
                var fileName = openFileDialog.FileName;
                ImportImagePath.Text = fileName;
            }
            else
            {
                System.Windows.MessageBox.Show("Choosing file failed");
                return;
            }

            FileStream fs = new FileStream(ImportImagePath.Text, FileMode.Open);
            if (fs != null)
            {
                // Two little-endian bytes at this offset give the firmware section length in
                // 16-byte blocks; a value of 0x0010 means 256 bytes read from the start of the
                // file.
                fs.Seek(262180, SeekOrigin.Begin);
                byte[] buff1 = new byte[2];
                fs.Read(buff1, 0, 2);
                // buff1[0] is the low byte: bytes 0x20 0x01 give 0x0120, which is 288 blocks, or
                // 4608 bytes after the next line.
                uint fwEnd = (uint)buff1[0] + (uint)(buff1[1]<< 8);
                fwEnd = fwEnd * 16;
                byte[] buf1 = new byte[fwEnd];
                byte[] frame1 = new byte[fwEnd];
                fs.Seek(0, SeekOrigin.Begin);
                // Any bytes that Read does not fill stay zero and are still hashed.
                fs.Read(buf1, 0, Convert.ToInt32(fwEnd));
                // Reverses the byte order inside each 16-byte block and keeps the blocks in order,
                // so source bytes 0..15 of a block land at 15..0.
                for (int i = 0; i < (fwEnd / 16); i++)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        frame1[(16 * i) + j] = buf1[(16 * i) + 15 - j];
                    }
                }

                // The next two bytes hold the configuration section length, also counted in
                // 16-byte blocks.
                fs.Seek(262182, SeekOrigin.Begin);
                byte[] buff2 = new byte[2];
                fs.Read(buff2, 0, 2);
                uint configEnd = (uint)buff2[0] + (uint)(buff2[1] << 8);
                configEnd = configEnd * 16;

                byte[] buf2 = new byte[configEnd];
                byte[] frame2 = new byte[configEnd];
                // The configuration section starts at this fixed offset, unlike the firmware
                // section, which starts at offset zero.
                fs.Seek(262240, SeekOrigin.Begin);
                fs.Read(buf2, 0, Convert.ToInt32(configEnd));
                // Applies the same per-block reversal to the configuration section.
                for (int i = 0; i < (configEnd / 16); i++)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        frame2[(16 * i) + j] = buf2[(16 * i) + 15 - j];
                    }
                }

                SHA256 sha256 = new SHA256CryptoServiceProvider();
                byte[] shavalue = sha256.ComputeHash(frame1);
                uint fwHash = 0;
                uint configHash = 0;
                // Packs digest bytes 28..31 most significant first, shifting only after the first
                // three, so a digest ending AB CD 01 23 gives 0xABCD0123.
                for (int i = 28; i < 32; i++)
                {
                    fwHash = fwHash | shavalue[i];
                    if (i < 31) fwHash = fwHash << 8;
                }

                byte[] shavalue2 = sha256.ComputeHash(frame2);
                for (int i = 28; i < 32; i++)
                {
                    configHash = configHash | shavalue2[i];
                    if (i < 31) configHash = configHash << 8;
                }

                // Base-16 Convert.ToString gives lowercase hex with no leading zeros, for example
                // 0x00AB1234 becomes "ab1234"; Verify_Click formats the register values the same
                // way before comparing strings.
                FWHash_Binfile.Text = Convert.ToString(fwHash, 16);
                ConfigHash_Binfile.Text = Convert.ToString(configHash, 16);
                fs.Close();

                Verify_Btn.IsEnabled = true;
                Verify_Btn.Background = ob;
                FWHash_Runtime.Background = nb;
                FWHash_Runtime.IsEnabled = true;
                ConfigHash_Runtime.Background = nb;
                ConfigHash_Runtime.IsEnabled = true;
            }
            else
            {
                System.Windows.MessageBox.Show("open binary failed");
            }
        }

        /// <summary>
        /// The result depends on FWHash_Binfile and ConfigHash_Binfile, which ImportImagePath_Click
        /// fills.
        /// </summary>
        public void Verify_Click(object sender, RoutedEventArgs e)
        {
            ConfigHash_Runtime.Text = "";
            FWHash_Runtime.Text = "";
            VerifyResult.Content = "";
            uint readValue = 0x00005566;
            // Clears bit 9 of 0x1A0058 and then sets bit 7 of 0x1B0008; the loop below waits for
            // bit 7 to read back as 0.
            NORVOLIO906X_REGISTER_SET_BIT(0x1A0058, 9, 0);
            NORVOLIO906X_REGISTER_SET_BIT(0x1B0008, 7, 1);
            long start = System.DateTime.Now.Ticks;
            do
            {
                // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds; with integer
                // division, 8.9 s gives 8 and polling continues, and 9.0 s gives 9 and times out.
                if ((System.DateTime.Now.Ticks - start)/10000000 > 8)
                {
                    System.Windows.MessageBox.Show("Verification timeout! Reg 0x1B0008.bit[7] is not 0");
                    return;
                }
                // Reads again as soon as the previous call returns, with no pause between reads.
                NORVOLIO906X_REGISTER_GET_BIT(0x1B0008, 7, ref readValue);

            } while (readValue != 0);
            uint regValue = 0;

            NORVOLIO906X_REGISTER_GET(0x1B0008, ref regValue);
            // Keeps only bits 8 and 9; both must be 1 for the hash registers to be read.
            regValue = regValue & 0x300;
            if (regValue == 0x300)
            {
                // regValue is reused, so each hash is converted to text before the next register
                // read overwrites it.
                NORVOLIO906X_REGISTER_GET(0x1B008C, ref regValue);
                FWHash_Runtime.Text = Convert.ToString(regValue,16);

                NORVOLIO906X_REGISTER_GET(0x1B0090, ref regValue);
                ConfigHash_Runtime.Text = Convert.ToString(regValue,16);
                
                // The two string comparisons select one of four outcomes: both match, only
                // configuration differs, only firmware differs, or both differ.
                if ((FWHash_Runtime.Text == FWHash_Binfile.Text) && (ConfigHash_Binfile.Text == ConfigHash_Runtime.Text))
                    showVerifyResult("Hash Comparison PASS");
                else if ((FWHash_Runtime.Text == FWHash_Binfile.Text) && (ConfigHash_Binfile.Text != ConfigHash_Runtime.Text))
                    showVerifyResult("Configuration Hash Comparison Failed");
                else if ((FWHash_Runtime.Text != FWHash_Binfile.Text) && (ConfigHash_Binfile.Text == ConfigHash_Runtime.Text))
                    showVerifyResult("FW Hash Comparison Failed");
                else
                    showVerifyResult("Hash Comparison Failed");
            }
            else
            {
                System.Windows.MessageBox.Show("Reg 0x1B0008.bit[8] and 0x1B0008.bit[9] are not 1");
            }
        }

        /// <summary>The comparison's outcome, on the VerifyResult label and in a message box.</summary>
        private void showVerifyResult(string result)
        {
            VerifyResult.Content = result;
            System.Windows.MessageBox.Show(result);
        }

        /// <summary>
        /// Pads with '0' on the right to 16 or 32 characters, then reverses each 16-character half
        /// separately; "abc" becomes "0000000000000cba", and input longer than 32 characters
        /// returns an empty string.
        /// </summary>
        public static string Swap(string text)
        {
            string text2 = "";
            string result = "";
            if ((text.Length <= 16))
            {
                text2 = text.PadRight(16, '0');
                result = Reverse(text2);
            }
            else if ((text.Length <= 32))
            {
                text2 = text.PadRight(32, '0');
                result = (Reverse(text2.Substring(0, 16)) + Reverse(text2.Substring(16, 16)));
            }
            return result;
        }

        /// <summary>
        /// Reverses UTF-16 code units, so a character made of two units comes out with its units in
        /// the opposite order.
        /// </summary>
        public static string Reverse(string text)
        {
            char[] array = text.ToCharArray();
            Array.Reverse(array);
            return new string(array);
        }
    }
}
