/*
 * Turns a configuration-tool image into a signed, optionally AES-encrypted secure boot image by
 * running an external signing tool on each section and writing the results into fw_config_sb.bin
 * in the chosen export folder. Menu handlers set the encryption, hash and RSA choices, which
 * generation later reads back from the button captions, and the file pickers fill the path boxes.
 * ImportImagePath_Click must run before GenSecureImage_Click, because it sets isStkImg, and that
 * flag decides the output size and whether config1 to config3 are signed. GenSecureImage_Click
 * reads the 16-bit length fields near 0x40020 and builds an 0xFF-filled output carrying the
 * input's 0x60-byte header block. It then signs the firmware, the security config and, for
 * stacking images, config1 to config3, writing each new length into the header. It can also store
 * truncated SHA-256 digests there.
 */
namespace PeldaLor.Views.Dialogs
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Cryptography;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Microsoft.Win32;
    using PeldaLor.Utilities;

    public partial class SecureBootImageGen : UserControl
    {
        /// <summary>
        /// Encryption choices. The handlers keep this field and EncryptModeBtn's caption in step,
        /// but GenSecureImage_Click picks its branch by comparing the caption text.
        /// </summary>
        private enum EncryptMode
        {
            DISABLE,
            AES256HASHONLY,
            AES128RSA,
            AES256RSA,
        }

        /// <summary>
        /// Hash choices. GenSecureImage_Click maps HashModeBtn's caption, not this field, to the
        /// tool's hash argument.
        /// </summary>
        private enum HashMode
        {
            MD5,
            SHA1,
            SHA256,
        }

        /// <summary>
        /// RSA key sizes. GenSecureImage_Click reads RSAModeBtn's caption to choose "3072" or
        /// "2048" and the key file name it requires.
        /// </summary>
        private enum RsaMode
        {
            RSA2048,
            RSA3072,
        }

        private EncryptMode encryptMode;
        private HashMode hashMode;
        private RsaMode rsamode;
        private BrushConverter brushConverter = new BrushConverter();
        /// <summary>
        /// True when the picked input image has data in its config1 length field. When true, the
        /// output is padded to imageSize instead of sec_cfg_offset, and config1, config2 and
        /// config3 are signed. It stays false until an image is picked.
        /// </summary>
        public bool isStkImg;

        /// <summary>
        /// Wires the encryption, hash and RSA menu items to their click handlers through AddHandler
        /// and sets the initial choices.
        /// </summary>
        public SecureBootImageGen()
        {
            this.InitializeComponent();
            MenuItemHashOnly.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(EncryptHashClick));
            MenuItemAES256.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(EncryptAes256Click));
            MenuItemMD5.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(HashMD5Click));
            MenuItemSHA1.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(HashSHA1Click));
            MenuItemSHA256.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(HashSHA256Click));
            MenuItemRsa2048.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(Rsa2048Click));
            MenuItemRsa3072.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(Rsa3072Click));

            // The initial choices are AES256 with RSA hash, SHA256 and RSA3072. Generation itself
            // reads the button captions, so these fields record the choice rather than drive it.
            this.encryptMode = EncryptMode.AES256RSA;
            this.hashMode = HashMode.SHA256;
            this.rsamode = RsaMode.RSA3072;
            this.isStkImg = false;
        }

        /// <summary>
        /// Wraps a path in double quotes for the tool's command line. A trailing backslash is
        /// doubled so that the closing quote is not read as escaped; for example C:\out\ becomes
        /// "C:\out\\", which Windows argument parsing turns back into C:\out\. A null or empty
        /// value is returned without quotes, so it adds nothing between the separating spaces.
        /// </summary>
        private static string QuoteArg(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            if (value.EndsWith("\\"))
                value += "\\";
            return "\"" + value + "\"";
        }

        /// <summary>
        /// Sets the caption and field only. The AES key controls keep whatever enabled state and
        /// colours they had.
        /// </summary>
        private void EncryptDisableClick(object sender, System.Windows.RoutedEventArgs e) {
            EncryptModeBtn.Content = "Disable";
            encryptMode = EncryptMode.DISABLE;
        }

        /// <summary>
        /// In hash-only mode no AES key is used, so the path is cleared and both the path box and
        /// its picker are disabled and recoloured. The AES modes switch them back on.
        /// </summary>
        private void EncryptHashClick(object sender, System.Windows.RoutedEventArgs e) {
            Brush TBUsable = (Brush)brushConverter.ConvertFromString("#828282");
            EncryptModeBtn.Content = "RSA hash only";
            this.encryptMode = EncryptMode.AES256HASHONLY;
            AesKeyPath.Text = "";
            AesKeyPath.IsEnabled = false;
            ChooseAESKey.IsEnabled = false;
            AesKeyPath.Background = TBUsable;
            ChooseAESKey.Background = TBUsable;
        }

        /// <summary>
        /// Turns the AES key path box and picker back on after hash-only mode disabled them. Both
        /// AES modes set identical colours and differ only in caption and enum value.
        /// </summary>
        private void EncryptAes128Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Brush TBUnUsable = (Brush)brushConverter.ConvertFromString("#FFFFFF");
            Brush BtnUnUsable = (Brush)brushConverter.ConvertFromString("#1C1C1C");
            EncryptModeBtn.Content = "AES128 with RSA hash";
            this.encryptMode = EncryptMode.AES128RSA;
            AesKeyPath.IsEnabled = true;
            ChooseAESKey.IsEnabled = true;
            AesKeyPath.Background = TBUnUsable;
            ChooseAESKey.Background = BtnUnUsable;
        }

        private void EncryptAes256Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Brush TBUnUsable = (Brush)brushConverter.ConvertFromString("#FFFFFF");
            Brush BtnUnUsable = (Brush)brushConverter.ConvertFromString("#1C1C1C");
            EncryptModeBtn.Content = "AES256 with RSA hash";
            this.encryptMode = EncryptMode.AES256RSA;
            AesKeyPath.IsEnabled = true;
            ChooseAESKey.IsEnabled = true;
            AesKeyPath.Background = TBUnUsable;
            ChooseAESKey.Background = BtnUnUsable;
        }

        /// <summary>
        /// Each hash and RSA handler writes the caption that GenSecureImage_Click later matches
        /// ("MD5", "SHA1", "SHA256", "3072", "2048"), so a caption change must be matched there.
        /// </summary>
        private void HashMD5Click(object sender, System.Windows.RoutedEventArgs e)
        {
            HashModeBtn.Content = "MD5";
            this.hashMode = HashMode.MD5;

        }

        private void HashSHA1Click(object sender, System.Windows.RoutedEventArgs e)
        {
            HashModeBtn.Content = "SHA1";
            this.hashMode = HashMode.SHA1;
        }

        private void HashSHA256Click(object sender, System.Windows.RoutedEventArgs e)
        {
            HashModeBtn.Content = "SHA256";
            this.hashMode = HashMode.SHA256;
        }

        private void Rsa2048Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RSAModeBtn.Content = "2048";
            this.rsamode = RsaMode.RSA2048;
        }

        private void Rsa3072Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RSAModeBtn.Content = "3072";
            this.rsamode = RsaMode.RSA3072;
        }

        /// <summary>
        /// Each of these three handlers opens its drop-down menu directly beneath the button that
        /// owns it. The choice itself is made in the menu item handlers.
        /// </summary>
        private void EncryptModeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EncryptModeMenu.PlacementTarget = EncryptModeBtn;
            EncryptModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            EncryptModeMenu.IsOpen = true;
        }

        private void HashModeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            HashModeMenu.PlacementTarget = HashModeBtn;
            HashModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            HashModeMenu.IsOpen = true;
        }

        private void RsaModeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RSAModeMenu.PlacementTarget = RSAModeBtn;
            RSAModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RSAModeMenu.IsOpen = true;
        }

        /// <summary>
        /// Uses the WinForms folder browser because WPF has no folder picker. The text box receives
        /// SelectedPath whatever the dialog result.
        /// </summary>
        private void SecureImageExportPath_Click(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Forms.FolderBrowserDialog folder = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = folder.ShowDialog();

            SecureImageExportPath.Text = folder.SelectedPath.ToString();
        }

        /// <summary>
        /// Fills the AES key path only when a file is confirmed. The start folder is the
        /// application's startup folder. DefaultExt only supplies an extension when the user types
        /// a name without one.
        /// </summary>
        private void AesKeyPath_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog OpenFileDialog = new Microsoft.Win32.OpenFileDialog();

            OpenFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            OpenFileDialog.DefaultExt = ".bin";

            if (OpenFileDialog.ShowDialog() == true) {
                string filename = OpenFileDialog.FileName;
                AesKeyPath.Text = filename;
            }
        }

        private void RsaKeyPath_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog OpenFileDialog = new Microsoft.Win32.OpenFileDialog();

            OpenFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            OpenFileDialog.DefaultExt = ".txt";

            if (OpenFileDialog.ShowDialog() == true)
            {
                string filename = OpenFileDialog.FileName;
                RsaKeyPath.Text = filename;
            }
        }

        /// <summary>
        /// Besides filling the path, this reads the whole file once so that isStkImg matches the
        /// image the user picked.
        /// </summary>
        private void ImportImagePath_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog OpenFileDialog = new Microsoft.Win32.OpenFileDialog();

            OpenFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            OpenFileDialog.DefaultExt = ".bin";

            if (OpenFileDialog.ShowDialog() == true) {
                string filename = OpenFileDialog.FileName;
                ImportImagePath.Text = filename;

                byte[] fw_bin = System.IO.File.ReadAllBytes(filename);
                // The image is treated as non-stacking only when both bytes at 262192 (0x40030,
                // the config1 length field) are 0xFF, that is, erased. Any other value sets
                // isStkImg. A file shorter than 262194 bytes is treated as non-stacking.
                if ((fw_bin.Length < 262194) || ((fw_bin[262192] == 0xFF) && (fw_bin[262193] == 0xFF)))
                    isStkImg = false;
                else
                    isStkImg = true;
            }
        }

        /// <summary>
        /// Validates the inputs, then builds the output header and runs the signing tool once for
        /// the firmware, once for the security config and, for stacking images, once per present
        /// config1 to config3. Each run's output is copied into fw_config_sb.bin at its section
        /// offset, and its length is written back into the header. Any failed check or missing tool
        /// output shows a message and returns. Sections already written stay in the output file.
        /// </summary>
        private void GenSecureImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            String encMode = null;
            String rsaMode = null;

            // An AES key path is required in every mode except hash-only. This check compares the
            // caption text, not the encryptMode field.
            if (EncryptModeBtn.Content.ToString() != "RSA hash only")
            {
                if (AesKeyPath.Text == null || AesKeyPath.Text == "")
                {
                    System.Windows.MessageBox.Show("Empty AES key path");
                    return;
                }
            }

            if (RsaKeyPath.Text == null || RsaKeyPath.Text == "")
            {
                System.Windows.MessageBox.Show("Empty RSA key path");
                return;
            }

            if (ImportImagePath.Text == null || ImportImagePath.Text == "")
            {
                System.Windows.MessageBox.Show("Empty Import Image path");
                return;
            }

            if (SecureImageExportPath.Text == null || SecureImageExportPath.Text == "")
            {
                System.Windows.MessageBox.Show("Empty Secure Image Export path");
                return;
            }

            // encMode is "0 " for hash-only and "1 " for both AES modes. The AES modes differ only
            // in which key file name the path must contain. encMode also selects the temporary
            // output name the tool is expected to produce.
            if (EncryptModeBtn.Content.ToString() == "RSA hash only")
            {
                encMode = "0 ";

                // In hash-only mode a leftover AES path is cleared and generation continues, so an
                // empty AES argument goes to the tool.
                if (AesKeyPath.Text != "")
                {
                    System.Windows.MessageBox.Show("Don't need AES key under RAS only mode.");
                    AesKeyPath.Text = "";
                }
            }
            else if (EncryptModeBtn.Content.ToString() == "AES128 with RSA hash")
            {
                encMode = "1 ";

                // Contains is a substring test on the whole path, so any path with this file name
                // anywhere in it passes.
                if (!AesKeyPath.Text.Contains("AES128_OEM_KEY.bin"))
                {
                    System.Windows.MessageBox.Show("Please choose correct file 'AES128_OEM_KEY.bin', which generated by Key Gen page.");
                    return;
                }
            }
            else
            {
                encMode = "1 ";

                if (!AesKeyPath.Text.Contains("AES256_OEM_KEY.bin"))
                {
                    System.Windows.MessageBox.Show("Please choose correct file 'AES256_OEM_KEY.bin', which generated by Key Gen page.");
                    return;
                }
            }

            String hashMode = null;
            // Turns the hash caption into the lowercase name passed to the tool.
            switch (HashModeBtn.Content.ToString())
            {
                case "MD5":
                    hashMode = "md5";
                    break;
                case "SHA1":
                    hashMode = "sha1";
                    break;
                case "SHA256":
                    hashMode = "sha256";
                    break;
                default:
                    hashMode = "2 ";
                    break;
            }

            // The RSA size argument follows the caption. The key path must contain the key file
            // name for that size, checked as a substring as for the AES key.
            if (RSAModeBtn.Content.ToString() == "3072")
            {
                rsaMode = "3072";

                if (!RsaKeyPath.Text.Contains("RSA3072.text"))
                {
                    System.Windows.MessageBox.Show("Please choose correct file 'RSA3072.text', which generated by Key Gen page.");
                    return;
                }
            }
            else
            {
                rsaMode = "2048";

                if (!RsaKeyPath.Text.Contains("RSA2048.text"))
                {
                    System.Windows.MessageBox.Show("Please choose correct file 'RSA2048.text', which generated by Key Gen page.");
                    return;
                }
            }

            // Input must be a fw_config.bin path. Otherwise only a message is shown and nothing is
            // written.
            if (!ImportImagePath.Text.Contains("fw_config.bin"))
            {
                System.Windows.MessageBox.Show("Please choose correct file 'fw_config.bin', which generated by Configure Tool.");
            }
            else
            {
                FileStream fsr;
                fsr = new FileStream(ImportImagePath.Text, FileMode.Open);
                if (fsr == null)
                {
                    System.Windows.MessageBox.Show("open binary failed");
                    return;
                }

                // Every length field is a little-endian 16-bit count of 16-byte units. For
                // example, bytes 0x00 0x10 give 0x1000, shifted left by 4 to 0x10000 bytes. Erased
                // bytes FF FF give 0xFFFF0, which the code treats like 0 as "absent".
                fsr.Seek(0x40024, SeekOrigin.Begin);
                byte[] buf_img_len = new byte[2];
                fsr.Read(buf_img_len, 0, 2);
                uint img_length = ((((uint)(buf_img_len[1]) << 8) + buf_img_len[0]) << 4);

                fsr.Seek(0x40026, SeekOrigin.Begin);
                byte[] buf_cfg_len = new byte[2];
                fsr.Read(buf_cfg_len, 0, 2);
                uint cfg_length = ((((uint)(buf_cfg_len[1]) << 8) + buf_cfg_len[0]) << 4);

                fsr.Seek(0x40030, SeekOrigin.Begin);
                byte[] buf_cfg1_len = new byte[2];
                fsr.Read(buf_cfg1_len, 0, 2);
                uint cfg1_length = ((((uint)(buf_cfg1_len[1]) << 8) + buf_cfg1_len[0]) << 4);

                fsr.Seek(0x40032, SeekOrigin.Begin);
                byte[] buf_cfg2_len = new byte[2];
                fsr.Read(buf_cfg2_len, 0, 2);
                uint cfg2_length = ((((uint)(buf_cfg2_len[1]) << 8) + buf_cfg2_len[0]) << 4);

                fsr.Seek(0x40034, SeekOrigin.Begin);
                byte[] buf_cfg3_len = new byte[2];
                fsr.Read(buf_cfg3_len, 0, 2);
                uint cfg3_length = ((((uint)(buf_cfg3_len[1]) << 8) + buf_cfg3_len[0]) << 4);

                // A stacking image needs at least one of config1 to config3. If all three read as
                // 0 or 0xFFFF0, it is rejected before any output is created.
                if (isStkImg && ((cfg1_length == 0) || (cfg1_length == 0xFFFF0)) && ((cfg2_length == 0) || (cfg2_length == 0xFFFF0)) && ((cfg3_length == 0) || (cfg3_length == 0xFFFF0)))
                {
                    System.Windows.MessageBox.Show("Invalid Configuration Length of Stacking Image Binfile");
                    fsr.Close();
                    return;
                }

                // img_buf takes the firmware from offset 0. sign_buf takes the 0x60-byte header
                // block at 0x40000, which holds the length fields read above and is copied into
                // the output unchanged.
                byte[] img_buf = new byte[img_length];
                byte[] sign_buf = new byte[0x60];

                fsr.Seek(0, SeekOrigin.Begin);
                fsr.Read(img_buf, 0, (int)img_length);
                fsr.Seek(0x40000, SeekOrigin.Begin);
                fsr.Read(sign_buf, 0, 0x60);
                fsr.Close();

                // These values are used when the input size matches none of the cases below.
                int cfg1_offset = 0x60060;
                int cfg2_offset = 0x80060;
                int cfg3_offset = 0xA0060;
                int sec_cfg_offset = 0xC0000;
                int imageSize =(int) 0x60000;

                // Reads the whole input again to learn its size and to inspect the config1 length
                // bytes in the 0xC0000 case.
                byte[] testSize = System.IO.File.ReadAllBytes(ImportImagePath.Text);

                switch (testSize.Length)
                {
                    // The input size selects the layout. Each cfgN offset is the start of its
                    // region plus 0x60, and sec_cfg_offset is where the first config region
                    // begins. For example, a 0x240000-byte input puts config1 to config3 at
                    // 0xC0060, 0x140060 and 0x1C0060, 0x80000 apart, and a stacking output is
                    // padded to 0x240000 bytes.
                    case 0x60000:
                        cfg1_offset = 0x60060;
                        cfg2_offset = 0x80060;
                        cfg3_offset = 0xA0060;
                        sec_cfg_offset = 0x60000;
                        imageSize = 0xC0000;
                        break;
                    case 0x80000:
                    case 0x140000:
                        cfg1_offset = 0x80060;
                        cfg2_offset = 0xC0060;
                        cfg3_offset = 0x100060;
                        sec_cfg_offset = 0x80000;
                        imageSize = 0x140000;
                        break;
                    case 0x240000:
                        cfg1_offset = 0xC0060;
                        cfg2_offset = 0x140060;
                        cfg3_offset = 0x1C0060;
                        sec_cfg_offset = 0xC0000;
                        imageSize = 0x240000;
                        break;
                    // A 0xC0000-byte input with an erased config1 length takes the large layout.
                    // Any other value there gives the smaller layout with a 0xC0000-byte stacking
                    // output.
                    case 0xC0000:
                        if ((testSize[0x40030] == 0xFF) && (testSize[0x40031] == 0xFF))
                        {
                            cfg1_offset = 0xC0060;
                            cfg2_offset = 0x140060;
                            cfg3_offset = 0x1C0060;
                            sec_cfg_offset = 0xC0000;
                            imageSize = 0x240000;
                        }
                        else
                        {
                            cfg1_offset = 0x60060;
                            cfg2_offset = 0x80060;
                            cfg3_offset = 0xA0060;
                            sec_cfg_offset = 0x60000;
                            imageSize = 0xC0000;
                        }
                        break;
                }

                // If neither firmware nor config has data there is nothing to sign, so the method
                // stops before the output file is created.
                if ((img_length == 0 || img_length == 0x0FFFF0) && (cfg_length == 0 || cfg_length == 0x0FFFF0))
                {
                    System.Windows.MessageBox.Show("Both Firmware and Config are Null");
                    return;
                }

                /* Header */
                string hFilePath = SecureImageExportPath.Text + "\\fw_config_sb.bin";

                // The output starts as 0xFF filler. A non-stacking output stops at sec_cfg_offset,
                // and a stacking one extends to imageSize. For a 0x80000-byte input this is
                // 0x80000 or 0x140000 bytes.
                FileStream fs;
                fs = new FileStream(hFilePath, FileMode.Create);

                if (!isStkImg){
                    for (int i = 0; i < sec_cfg_offset; i++)
                    fs.WriteByte(0xFF);
                }
                else
                {
                    for (int i = 0; i < imageSize; i++)
                        fs.WriteByte(0xFF);
                }

                // Copies the input's header block into place, so each length field keeps its input
                // value until a signed section rewrites it.
                fs.Seek(0x40000, SeekOrigin.Begin);
                fs.Write(sign_buf, 0, 0x60);
                fs.Close();

                // The signing tool writes its result under this name in the export folder. The
                // name depends on hash-only versus AES mode.
                string ImgBinName = "";
                if (encMode == "0 ")
                    ImgBinName = SecureImageExportPath.Text + "\\tmp_SB_RSAonly_file.bin";
                else
                    ImgBinName = SecureImageExportPath.Text + "\\tmp_SB_file.bin";               

                /* Firmware */
                if (img_length != 0 && img_length != 0x0FFFF0)
                {
                    // The firmware is given to the tool through a temporary file under .\Scripts.
                    // That path, like the tool's, is resolved against the current working
                    // directory.
                    FileStream fs_fw;
                    fs_fw = new FileStream(@".\Scripts\fw_temp.bin", FileMode.Create);
                    fs_fw.Seek(0, SeekOrigin.Begin);
                    fs_fw.Write(img_buf, 0, (int)img_length);
                    fs_fw.Close();

                    // Tool arguments in order: encryption mode, RSA size, hash name, input file,
                    // RSA key path, export folder, AES key path. encMode already ends in a space,
                    // so two spaces follow it, which the command-line parser treats as one
                    // separator.
                    string arg_img = encMode + " " + rsaMode + " " + hashMode + " .\\Scripts\\fw_temp.bin " + QuoteArg(RsaKeyPath.Text) + " " + QuoteArg(SecureImageExportPath.Text) + " " + QuoteArg(AesKeyPath.Text);

                    // The old result is deleted first, so the existence check below shows whether
                    // this run produced one. WaitForExit blocks the UI thread until the tool ends.
                    System.IO.File.Delete(ImgBinName);
                    Process gen_img = new Process();
                    ProcessStartInfo gen_img_startInfo = new ProcessStartInfo(@".\Scripts\SecureBoot_Tool_ES2.exe ", arg_img);
                    gen_img.StartInfo = gen_img_startInfo;
                    gen_img.Start();
                    gen_img.WaitForExit();
                    gen_img.Close();

                    if (!System.IO.File.Exists(ImgBinName))
                    {
                        System.Windows.MessageBox.Show("Gen Secure Firmware failed");
                        return;
                    }
                    FileStream fs_img;
                    // The signed firmware overwrites the output from offset 0, then its length
                    // goes to 0x40024 in 16-byte units. For example, a 0x20010-byte result gives
                    // 0x2001, written as 0x01 then 0x20.
                    fs_img = new FileStream(hFilePath, FileMode.OpenOrCreate);

                    byte[] fw_bin = System.IO.File.ReadAllBytes(ImgBinName);

                    fs_img.Seek(0, SeekOrigin.Begin);
                    for (int i = 0; i < fw_bin.Length; i++)
                        fs_img.WriteByte(fw_bin[i]);

                    fs_img.Seek(0x40024, SeekOrigin.Begin);
                    fs_img.WriteByte((byte)((fw_bin.Length >> 4) & 0xff));
                    fs_img.WriteByte((byte)(((fw_bin.Length >> 4) & 0xff00) >> 8));
                    fs_img.Close();
                }
                else
                {
                    // Missing firmware is reported, but config signing still runs, so an image can
                    // hold only a signed config.
                    System.Windows.MessageBox.Show("Firmware is Null");
                }

                /* SecConfig */
                if (cfg_length != 0 && cfg_length != 0x0FFFF0)
                {
                    // Reopens the input to take the security config from 0x40060 and config1 to
                    // config3 from the layout offsets chosen above. The lengths come from the
                    // header read earlier.
                    FileStream fs_config;
                    fs_config = new FileStream(ImportImagePath.Text, FileMode.Open);
                    if (fs_config == null)
                    {
                        System.Windows.MessageBox.Show("open binary failed");
                        return;
                    }

                    byte[] sec_cfg_buf = new byte[cfg_length];
                    byte[] cfg1_buf = new byte[cfg1_length];
                    byte[] cfg2_buf = new byte[cfg2_length];
                    byte[] cfg3_buf = new byte[cfg3_length];
                    fs_config.Seek(0x40060, SeekOrigin.Begin);
                    fs_config.Read(sec_cfg_buf, 0, (int)cfg_length);
                    fs_config.Seek(cfg1_offset, SeekOrigin.Begin);
                    fs_config.Read(cfg1_buf, 0, (int)cfg1_length);
                    fs_config.Seek(cfg2_offset, SeekOrigin.Begin);
                    fs_config.Read(cfg2_buf, 0, (int)cfg2_length);
                    fs_config.Seek(cfg3_offset, SeekOrigin.Begin);
                    fs_config.Read(cfg3_buf, 0, (int)cfg3_length);
                    fs_config.Close();

                    // config1 is staged now for every image, but only the stacking branch passes
                    // it to the tool and deletes it.
                    FileStream fs_cfg1;
                    fs_cfg1 = new FileStream(@".\Scripts\config1_temp.bin", FileMode.Create);
                    fs_cfg1.Seek(0, SeekOrigin.Begin);
                    fs_cfg1.Write(cfg1_buf, 0, (int)cfg1_length);
                    fs_cfg1.Close();

                    FileStream fs_sec_cfg;
                    fs_sec_cfg = new FileStream(@".\Scripts\config_temp.bin", FileMode.Create);
                    fs_sec_cfg.Seek(0, SeekOrigin.Begin);
                    fs_sec_cfg.Write(sec_cfg_buf, 0, (int)cfg_length);
                    fs_sec_cfg.Close();

                    string arg_img = encMode + " " + rsaMode + " " + hashMode + " .\\Scripts\\config_temp.bin " + QuoteArg(RsaKeyPath.Text) + " " + QuoteArg(SecureImageExportPath.Text) + " " + QuoteArg(AesKeyPath.Text);

                    System.IO.File.Delete(ImgBinName);
                    Process gen_img = new Process();
                    ProcessStartInfo gen_img_startInfo = new ProcessStartInfo(@".\Scripts\SecureBoot_Tool_ES2.exe ", arg_img);
                    gen_img.StartInfo = gen_img_startInfo;
                    gen_img.Start();
                    gen_img.WaitForExit();
                    gen_img.Close();

                    /* Security Config */
                    if (!System.IO.File.Exists(ImgBinName))
                    {
                        System.Windows.MessageBox.Show("Gen Secure Config failed");
                        return;
                    }
                    FileStream fs_secConfig;
                    fs_secConfig = new FileStream(hFilePath, FileMode.Open);

                    byte[] sec_cfg_bin = System.IO.File.ReadAllBytes(ImgBinName);

                    // The signed security config goes to 0x40060 and its length to 0x40026 in
                    // 16-byte units. Three fixed bytes are then written at 0x40020.
                    fs_secConfig.Seek(0x40060, SeekOrigin.Begin);
                    int cfg_length_cnt = 0;
                    for (; cfg_length_cnt < sec_cfg_bin.Length; cfg_length_cnt++)
                        fs_secConfig.WriteByte(sec_cfg_bin[cfg_length_cnt]);

                    fs_secConfig.Seek(0x40026, SeekOrigin.Begin);
                    fs_secConfig.WriteByte((byte)((sec_cfg_bin.Length >> 4) & 0xff));
                    fs_secConfig.WriteByte((byte)(((sec_cfg_bin.Length >> 4) & 0xff00) >> 8));

                    fs_secConfig.Seek(0x40020, SeekOrigin.Begin);
                    fs_secConfig.WriteByte(0x99);
                    fs_secConfig.WriteByte(0x88);
                    fs_secConfig.WriteByte(0xF1);
                    fs_secConfig.Close();

                    System.IO.File.Delete(@".\Scripts\config_temp.bin");

                    string arg_cfg1;
                    Process gen_cfg1;
                    ProcessStartInfo gen_cfg1_startInfo;
                    FileStream fs_config1;
                    byte[] cfg1_bin;
                    int cfg1_length_cnt;
                    FileStream fsr_Len;
                    // Stacking images always sign config1. config2 and config3 are signed only
                    // when their lengths read as something other than 0 or 0xFFFF0. Each uses the
                    // same delete, run and existence-check sequence as the firmware.
                    if (isStkImg)
                    {
                        /*****************  config1  *****************/
                        arg_cfg1 = encMode + " " + rsaMode + " " + hashMode + " .\\Scripts\\config1_temp.bin " + QuoteArg(RsaKeyPath.Text) + " " + QuoteArg(SecureImageExportPath.Text) + " " + QuoteArg(AesKeyPath.Text);
                        System.IO.File.Delete(ImgBinName);
                        gen_cfg1 = new Process();
                        gen_cfg1_startInfo = new ProcessStartInfo(@".\Scripts\SecureBoot_Tool_ES2.exe ", arg_cfg1);
                        gen_cfg1.StartInfo = gen_cfg1_startInfo;
                        gen_cfg1.Start();
                        gen_cfg1.WaitForExit();
                        gen_cfg1.Close();

                        if (!System.IO.File.Exists(ImgBinName))
                        {
                            System.Windows.MessageBox.Show("Gen Secure Config failed");
                            return;
                        }
                        // Signed config1 goes to cfg1_offset, and its length to 0x40030.
                        fs_config1 = new FileStream(hFilePath, FileMode.Open);
                        cfg1_bin = System.IO.File.ReadAllBytes(ImgBinName);
                        fs_config1.Seek(cfg1_offset, SeekOrigin.Begin);
                        cfg1_length_cnt = 0;
                        for (; cfg1_length_cnt < cfg1_bin.Length; cfg1_length_cnt++)
                            fs_config1.WriteByte(cfg1_bin[cfg1_length_cnt]);

                        fs_config1.Seek(0x40030, SeekOrigin.Begin);
                        fs_config1.WriteByte((byte)((cfg1_bin.Length >> 4) & 0xff));
                        fs_config1.WriteByte((byte)(((cfg1_bin.Length >> 4) & 0xff00) >> 8));
                        fs_config1.Close();

                        System.IO.File.Delete(@".\Scripts\config1_temp.bin");

                        /*****************  config2  *****************/
                        if (cfg2_length != 0 && cfg2_length != 0x0FFFF0)
                        {
                            FileStream fs_cfg2;
                            fs_cfg2 = new FileStream(@".\Scripts\config2_temp.bin", FileMode.Create);
                            fs_cfg2.Seek(0, SeekOrigin.Begin);
                            fs_cfg2.Write(cfg2_buf, 0, (int)cfg2_length);
                            fs_cfg2.Close();

                            string arg_cfg2 = encMode + " " + rsaMode + " " + hashMode + " .\\Scripts\\config2_temp.bin " + QuoteArg(RsaKeyPath.Text) + " " + QuoteArg(SecureImageExportPath.Text) + " " + QuoteArg(AesKeyPath.Text);
                            System.IO.File.Delete(ImgBinName);
                            Process gen_cfg2 = new Process();
                            ProcessStartInfo gen_cfg2_startInfo = new ProcessStartInfo(@".\Scripts\SecureBoot_Tool_ES2.exe ", arg_cfg2);

                            gen_cfg2.StartInfo = gen_cfg2_startInfo;
                            gen_cfg2.Start();
                            gen_cfg2.WaitForExit();
                            gen_cfg2.Close();

                            if (!System.IO.File.Exists(ImgBinName))
                            {
                                System.Windows.MessageBox.Show("Gen Secure Config failed");
                                return;
                            }
                            FileStream fs_config2;
                            fs_config2 = new FileStream(hFilePath, FileMode.Open);

                            byte[] cfg2_bin = System.IO.File.ReadAllBytes(ImgBinName);

                            fs_config2.Seek(cfg2_offset, SeekOrigin.Begin);
                            int cfg2_length_cnt = 0;
                            for (; cfg2_length_cnt < cfg2_bin.Length; cfg2_length_cnt++)
                                fs_config2.WriteByte(cfg2_bin[cfg2_length_cnt]);

                            fs_config2.Seek(0x40032, SeekOrigin.Begin);
                            fs_config2.WriteByte((byte)((cfg2_bin.Length >> 4) & 0xff));
                            fs_config2.WriteByte((byte)(((cfg2_bin.Length >> 4) & 0xff00) >> 8));
                            fs_config2.Close();

                            System.IO.File.Delete(@".\Scripts\config2_temp.bin");
                        }
                        /*****************  config3  *****************/
                        if (cfg3_length != 0 && cfg3_length != 0x0FFFF0)
                        {
                            FileStream fs_cfg3;
                            fs_cfg3 = new FileStream(@".\Scripts\config3_temp.bin", FileMode.Create);
                            fs_cfg3.Seek(0, SeekOrigin.Begin);
                            fs_cfg3.Write(cfg3_buf, 0, (int)cfg3_length);
                            fs_cfg3.Close();

                            string arg_cfg3 = encMode + " " + rsaMode + " " + hashMode + " .\\Scripts\\config3_temp.bin " + QuoteArg(RsaKeyPath.Text) + " " + QuoteArg(SecureImageExportPath.Text) + " " + QuoteArg(AesKeyPath.Text);
                            System.IO.File.Delete(ImgBinName);
                            Process gen_cfg3 = new Process();
                            ProcessStartInfo gen_cfg3_startInfo = new ProcessStartInfo(@".\Scripts\SecureBoot_Tool_ES2.exe ", arg_cfg3);

                            gen_cfg3.StartInfo = gen_cfg3_startInfo;
                            gen_cfg3.Start();
                            gen_cfg3.WaitForExit();
                            gen_cfg3.Close();

                            if (!System.IO.File.Exists(ImgBinName))
                            {
                                System.Windows.MessageBox.Show("Gen Secure Config failed");
                                return;
                            }
                            FileStream fs_config3;
                            fs_config3 = new FileStream(hFilePath, FileMode.Open);

                            byte[] cfg3_bin = System.IO.File.ReadAllBytes(ImgBinName);

                            fs_config3.Seek(cfg3_offset, SeekOrigin.Begin);
                            int cfg3_length_cnt = 0;
                            for (; cfg3_length_cnt < cfg3_bin.Length; cfg3_length_cnt++)
                                fs_config3.WriteByte(cfg3_bin[cfg3_length_cnt]);

                            fs_config3.Seek(0x40034, SeekOrigin.Begin);
                            fs_config3.WriteByte((byte)((cfg3_bin.Length >> 4) & 0xff));
                            fs_config3.WriteByte((byte)(((cfg3_bin.Length >> 4) & 0xff00) >> 8));
                            fs_config3.Close();

                            System.IO.File.Delete(@".\Scripts\config3_temp.bin");
                        }

                        // When config2 or config3 is absent, its length field receives the signed
                        // config1 length instead. For example, a 0x1000-byte config1 result writes
                        // 0x100 as 0x00 then 0x01.
                        if ((cfg2_length == 0) || (cfg2_length == 0x0FFFF0))
                        {
                            fsr_Len = new FileStream(hFilePath, FileMode.Open);
                            fsr_Len.Seek(0x40032, SeekOrigin.Begin);
                            fsr_Len.WriteByte((byte)((cfg1_bin.Length >> 4) & 0xff));
                            fsr_Len.WriteByte((byte)(((cfg1_bin.Length >> 4) & 0xff00) >> 8));
                            fsr_Len.Close();
                        }
                        if ((cfg3_length == 0) || (cfg3_length == 0x0FFFF0))
                        {
                            fsr_Len = new FileStream(hFilePath, FileMode.Open);
                            fsr_Len.Seek(0x40034, SeekOrigin.Begin);
                            fsr_Len.WriteByte((byte)((cfg1_bin.Length >> 4) & 0xff));
                            fsr_Len.WriteByte((byte)(((cfg1_bin.Length >> 4) & 0xff00) >> 8));
                            fsr_Len.Close();
                        }
                    }

                    // The success message appears only on this path. When the config is absent,
                    // the "Config is Null" message below is shown instead, even if the firmware
                    // was signed.
                    System.IO.File.Delete(ImgBinName);
                    System.IO.File.Delete(@".\Scripts\fw_temp.bin");
                    System.Windows.MessageBox.Show("Gen Secure Image Successful");

                    // Reads the finished output back to store short digests of the signed firmware
                    // and security config in the header. Lengths come from the output's own fields
                    // at 0x40024 and 0x40026.
                    if (Attach_Hash.IsChecked == true)
                    {
                        FileStream fsr_hashcfg;
                        fsr_hashcfg = new FileStream(hFilePath, FileMode.Open);
                        if (fsr_hashcfg == null)
                        {
                            System.Windows.MessageBox.Show("open binary failed");
                            return;
                        }

                        fsr_hashcfg.Seek(0x40024, SeekOrigin.Begin);
                        byte[] buf_img_len_re = new byte[2];
                        fsr_hashcfg.Read(buf_img_len_re, 0, 2);
                        uint img_length_re = ((((uint)(buf_img_len_re[1]) << 8) + buf_img_len_re[0]) << 4);

                        byte[] img_buf_fw = new byte[img_length_re];
                        byte[] sign_buf_fw = new byte[img_length_re];
                        fsr_hashcfg.Seek(0x0, SeekOrigin.Begin);
                        fsr_hashcfg.Read(img_buf_fw, 0,(int) img_length_re);

                        // Reverses the byte order inside each 16-byte block before hashing. For
                        // example, bytes b0 to b15 of a block become b15 to b0. Lengths are
                        // multiples of 16 because of the shift by 4, so every byte is covered.
                        for (int i = 0; i < img_length_re / 16; ++i)
                        {
                            for (int j = 0; j < 16; j++)
                                sign_buf_fw[16 * i + j] = img_buf_fw[(16 * i) + (15 - j)];
                        }


                        fsr_hashcfg.Seek(0x40026, SeekOrigin.Begin);
                        byte[] buf_cfg_len_re = new byte[2];
                        fsr_hashcfg.Read(buf_cfg_len_re, 0, 2);
                        uint cfg_length_re = ((((uint)(buf_cfg_len_re[1]) << 8) + buf_cfg_len_re[0]) << 4);

                        byte[] sec_cfg_buf1 = new byte[cfg_length_re];

                        byte[] sec_cfg_buf2 = new byte[cfg_length_re];
                        fsr_hashcfg.Seek(0x40060, SeekOrigin.Begin);
                        fsr_hashcfg.Read(sec_cfg_buf1, 0, (int)cfg_length_re);

                        for (int i = 0; i < cfg_length_re / 16; ++i)
                        {
                            for (int j = 0; j < 16; j++)
                                sec_cfg_buf2[16 * i + j] = sec_cfg_buf1[(16 * i) + (15 - j)];
                        }

                        // Only the last four bytes of the SHA-256 digest, indices 28 to 31, are
                        // stored: the firmware digest at 0x40058.
                        SHA256 sha256 = new SHA256CryptoServiceProvider();

                        byte[] sign_fw = sha256.ComputeHash(sign_buf_fw);
                        fsr_hashcfg.Seek(0x40058, SeekOrigin.Begin);

                        for (int i = 28; i < 32; ++i)
                        {
                            fsr_hashcfg.WriteByte(sign_fw[i]);
                        }

                        // The security config digest is reduced the same way and stored at
                        // 0x4005C, directly after the firmware's four bytes.
                        byte[] cfgHash = sha256.ComputeHash(sec_cfg_buf2);
                        fsr_hashcfg.Seek(0x4005C, SeekOrigin.Begin);

                        for (int i = 28; i < 32; ++i)
                        {
                            fsr_hashcfg.WriteByte(cfgHash[i]);
                        }
                        fsr_hashcfg.Close();
                    }
                }
                else
                {
                    // Reached when the config length is 0 or 0xFFFF0. Any signed firmware is
                    // already in the output, but the attach-hash step is skipped.
                    System.Windows.MessageBox.Show("Config is Null");
                }
            }
        }

        /// <summary>
        /// Mirrors the checkbox into the shared ToolConfig.Is_attch_hash setting.
        /// GenSecureImage_Click reads Attach_Hash.IsChecked directly.
        /// </summary>
        private void Attach_Hash_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Attach_Hash.IsChecked == true)
                ToolConfig.Is_attch_hash = true;
            else
                ToolConfig.Is_attch_hash = false;
            
        }
    }
}
