/*
 * Lets the user pick secure boot settings (encryption mode, hash mode, RSA size) and key file
 * paths for one of four config sets chosen by ToolConfig.SelectedSwitchUnit, and burns those
 * settings and keys into device OTP through the native SDK. The constructor loads the selected
 * set, normalizes its values and writes them back. The menu handlers then keep three things in
 * step: the private mode field, the button caption and the matching ToolConfig property. The
 * handlers that talk to the device do nothing when the saved interface is BINARY, and otherwise
 * call ToolConfig.CheckConn first. Mode burning reads the button captions and path text boxes
 * rather than the mode fields. The RSA and AES key burns read the settings byte at OTP address
 * 0xC0 first and use its bits to decide which key file and length they accept.
 */
using Microsoft.Win32;
using PeldaLor.Utilities;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalOtpSecure.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalOtpSecure : UserControl
    {

        /// <summary>
        /// The order here is not the OTP code. The OTP field uses 0 for RSA hash only, 1 for
        /// AES128, 2 for AES256 and 3 for Disable, and Mode_Click derives those codes from the
        /// button caption rather than from this enum.
        /// </summary>
        private enum EncryptMode
        {
            DISABLE,
            RSA2048HASHONLY,
            AES128RSA,
            AES256RSA
        }

        /// <summary>
        /// Config stores these as 1, 2 and 3 for MD5, SHA1 and SHA256. These are the same codes
        /// Mode_Click sends and ReadOtp decodes from bits 6-7 of OTP byte 0xC0.
        /// </summary>
        private enum HashMode
        {
            MD5,
            SHA1,
            SHA256
        }

        /// <summary>
        /// Config stores RSA2048 as 0 and RSA3072 as 1. In OTP byte 0xC0, bit 2 set means RSA3072.
        /// </summary>
        private enum RsaMode
        {
            RSA2048,
            RSA3072
        }

        /// <summary>
        /// Chosen through the AES type menu and shown on AESTypeBtn.
        /// </summary>
        private enum AesMode
        {
            OEM,
            Firmware,
            Configuration,
            Message_Exchange,
            UND
        }

        /// <summary>
        /// Current encryption choice, kept in step with EncryptModeBtn's caption by the constructor
        /// and the Encrypt*Click handlers.
        /// </summary>
        private EncryptMode encryptMode;

        /// <summary>
        /// Mirrors HashModeBtn's caption; the burn handler reads the caption itself, not this
        /// field.
        /// </summary>
        private HashMode hashMode;

        private RsaMode rsamode;

        private AesMode aesMode;
        /// <summary>
        /// Writes len bytes from a caller-supplied pointer to OTP at addr. Callers pin managed
        /// arrays with fixed or pass the address of a local byte, and treat a return of 0 as
        /// success.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int otpWrite(UInt32 addr, byte* buf, UInt32 len);

        /// <summary>
        /// Reads into a single byte passed by reference, and every caller here passes len 1 to
        /// match; a return of 0 means success.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int otpRead(UInt32 otpAddr, out byte buf, UInt32 len);

        /// <summary>
        /// These three take the mode codes built in Mode_Click, which negates their result before
        /// testing it against zero.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_otpwrite_secureboot_mode(byte secureboot_mode);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_otpwrite_hash_mode(byte hash_mode);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_otpwrite_rsa_mode(byte rsa_mode);

        /// <summary>
        /// Takes the path as a char array; Aes_Click appends a null character so the native side
        /// can find where the path ends.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_otpwrite_aes_oem_key(char[] file_path);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_otpwrite_rsa_key(char[] file_path, byte rsa_mode);



        /// <summary>
        /// Builds the page state from the config set of the selected unit in three passes:
        /// encryption, hash and RSA. Each pass derives a mode from the stored value, sets the
        /// button caption, then writes the normalized value back so the stored values match the
        /// captions. The last step adjusts labels and visibility for the saved interface.
        /// </summary>
        public GlobalOtpSecure()
        {
            InitializeComponent();

            // Routes each listed menu item's Click to the handler that sets the matching mode
            // field, caption and config value.
            MenuItemDisable.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(EncryptDisableClick));
            MenuItemHashOnly.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(EncryptHashClick));
            MenuItemAES256.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(EncryptAes256Click));
            MenuItemMD5.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(HashMD5Click));
            MenuItemSHA1.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(HashSHA1Click));
            MenuItemSHA256.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(HashSHA256Click));
            MenuItem2048.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(RSA2048Click));
            MenuItem3072.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(RSA3072Click));
            AESTypeOEM.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(AESTypeOEMClick));

            // Secure
            string rsa_path = "", aes_path = "";
            uint rsa = 0, aes = 0, hash = 0;
            bool secureEnable = false;
            // A SelectedSwitchUnit outside 0 to 3 matches no case. secureEnable then stays false
            // and aes, rsa and hash stay 0, so the page shows Disable, SHA256 and RSA2048, and
            // none of the write-back switches below change any config.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    rsa_path = ToolConfig.Aes_path;
                    aes_path = ToolConfig.Rsa_path;
                    aes = ToolConfig.Aes;
                    rsa = ToolConfig.Rsa;
                    secureEnable = ToolConfig.IsEncrypt;
                    hash = ToolConfig.Hash;
                    break;
                case 1:
                    rsa_path = ToolConfig.Aes_path_S1;
                    aes_path = ToolConfig.Rsa_path_S1;
                    aes = ToolConfig.Aes_S1;
                    rsa = ToolConfig.Rsa_S1;
                    secureEnable = ToolConfig.IsEncrypt_S1;
                    hash = ToolConfig.Hash_S1;
                    break;
                case 2:
                    rsa_path = ToolConfig.Aes_path_S2;
                    aes_path = ToolConfig.Rsa_path_S2;
                    aes = ToolConfig.Aes_S2;
                    rsa = ToolConfig.Rsa_S2;
                    secureEnable = ToolConfig.IsEncrypt_S2;
                    hash = ToolConfig.Hash_S2;
                    break;
                case 3:
                    rsa_path = ToolConfig.Aes_path_S3;
                    aes_path = ToolConfig.Rsa_path_S3;
                    aes = ToolConfig.Aes_S3;
                    rsa = ToolConfig.Rsa_S3;
                    secureEnable = ToolConfig.IsEncrypt_S3;
                    hash = ToolConfig.Hash_S3;
                    break;
            }

            // When encryption is on, the AES byte count picks the mode: 16 gives AES128, 32 gives
            // AES256, and any other value, such as 0 or 0xff, gives RSA hash only.
            if (!secureEnable)
            {
                encryptMode = EncryptMode.DISABLE;
                EncryptModeBtn.Content = "Disable";
            }
            else
            {
                if (aes == 16)
                {
                    EncryptModeBtn.Content = "AES128 with RSA hash";
                    encryptMode = EncryptMode.AES128RSA;
                }
                else if (aes == 32)
                {
                    EncryptModeBtn.Content = "AES256 with RSA hash";
                    encryptMode = EncryptMode.AES256RSA;
                }
                else
                {
                    encryptMode = EncryptMode.RSA2048HASHONLY;
                    EncryptModeBtn.Content = "RSA, hash only";
                }
            }

            // Writes the derived mode back in the same form the menu handlers use, so stale values
            // are replaced. For example, IsEncrypt true with Aes 0 becomes Aes 0xff, and
            // encryption off always stores Aes 0xff.
            if (encryptMode == EncryptMode.DISABLE)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.IsEncrypt = false;
                        ToolConfig.Aes = 0xff;
                        break;
                    case 1:
                        ToolConfig.IsEncrypt_S1 = false;
                        ToolConfig.Aes_S1 = 0xff;
                        break;
                    case 2:
                        ToolConfig.IsEncrypt_S2 = false;
                        ToolConfig.Aes_S2 = 0xff;
                        break;
                    case 3:
                        ToolConfig.IsEncrypt_S3 = false;
                        ToolConfig.Aes_S3 = 0xff;
                        break;
                }
            }
            else if (encryptMode == EncryptMode.AES128RSA)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.IsEncrypt = true;
                        ToolConfig.Aes = 16;
                        break;
                    case 1:
                        ToolConfig.IsEncrypt_S1 = true;
                        ToolConfig.Aes_S1 = 16;
                        break;
                    case 2:
                        ToolConfig.IsEncrypt_S2 = true;
                        ToolConfig.Aes_S2 = 16;
                        break;
                    case 3:
                        ToolConfig.IsEncrypt_S3 = true;
                        ToolConfig.Aes_S3 = 16;
                        break;
                }
            }
            else if (encryptMode == EncryptMode.AES256RSA)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.IsEncrypt = true;
                        ToolConfig.Aes = 32;
                        break;
                    case 1:
                        ToolConfig.IsEncrypt_S1 = true;
                        ToolConfig.Aes_S1 = 32;
                        break;
                    case 2:
                        ToolConfig.IsEncrypt_S2 = true;
                        ToolConfig.Aes_S2 = 32;
                        break;
                    case 3:
                        ToolConfig.IsEncrypt_S3 = true;
                        ToolConfig.Aes_S3 = 32;
                        break;
                }

            }
            else if (encryptMode == EncryptMode.RSA2048HASHONLY)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.IsEncrypt = true;
                        ToolConfig.Aes = 0xff;
                        break;
                    case 1:
                        ToolConfig.IsEncrypt_S1 = true;
                        ToolConfig.Aes_S1 = 0xff;
                        break;
                    case 2:
                        ToolConfig.IsEncrypt_S2 = true;
                        ToolConfig.Aes_S2 = 0xff;
                        break;
                    case 3:
                        ToolConfig.IsEncrypt_S3 = true;
                        ToolConfig.Aes_S3 = 0xff;
                        break;
                }
            }

            // Hash
            if (hash == 1)
            {
                hashMode = HashMode.MD5;
                HashModeBtn.Content = "MD5";
            }
            else if (hash == 2)
            {
                hashMode = HashMode.SHA1;
                HashModeBtn.Content = "SHA1";
            }
            else
            {
                // Any hash code other than 1 or 2, including 0 from an unset config, falls to
                // SHA256.
                hashMode = HashMode.SHA256;
                HashModeBtn.Content = "SHA256";
            }

            // Writing the code back is what turns an unknown code such as 0 into 3, so the config
            // now matches the SHA256 caption.
            if (hashMode == HashMode.SHA256)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.Hash = 3;
                        break;
                    case 1:
                        ToolConfig.Hash_S1 = 3;
                        break;
                    case 2:
                        ToolConfig.Hash_S2 = 3;
                        break;
                    case 3:
                        ToolConfig.Hash_S3 = 3;
                        break;
                }
            }
            else if (hashMode == HashMode.SHA1)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.Hash = 2;
                        break;
                    case 1:
                        ToolConfig.Hash_S1 = 2;
                        break;
                    case 2:
                        ToolConfig.Hash_S2 = 2;
                        break;
                    case 3:
                        ToolConfig.Hash_S3 = 2;
                        break;
                }
            }

            else if (hashMode == HashMode.MD5)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.Hash = 1;
                        break;
                    case 1:
                        ToolConfig.Hash_S1 = 1;
                        break;
                    case 2:
                        ToolConfig.Hash_S2 = 1;
                        break;
                    case 3:
                        ToolConfig.Hash_S3 = 1;
                        break;
                }
            }

            // Rsa
            if (rsa == 0)
            {
                rsamode = RsaMode.RSA2048;
                RSAModeBtn.Content = "RSA2048";

            }
            else
            {
                RSAModeBtn.Content = "RSA3072";
                rsamode = RsaMode.RSA3072;
            }

            // RSA works the same way: 0 means RSA2048, and any other value, for example 5, becomes
            // RSA3072 and is stored back as 1.
            if (rsamode == RsaMode.RSA3072)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.Rsa = 1;
                        break;
                    case 1:
                        ToolConfig.Rsa_S1 = 1;
                        break;
                    case 2:
                        ToolConfig.Rsa_S2 = 1;
                        break;
                    case 3:
                        ToolConfig.Rsa_S3 = 1;
                        break;
                }
            }
            else if (rsamode == RsaMode.RSA2048)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.Rsa = 0;
                        break;
                    case 1:
                        ToolConfig.Rsa_S1 = 0;
                        break;
                    case 2:
                        ToolConfig.Rsa_S2 = 0;
                        break;
                    case 3:
                        ToolConfig.Rsa_S3 = 0;
                        break;
                }
            }

            // UI display
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                // For every interface except BINARY, the execute buttons get their captions and
                // the path boxes show the stored key paths of the selected set.
                Exe_RSA_Key.Content = "Program RSA Key";
                Exe_AES_Key.Content = "Program AES Key";
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        AesKeyPath.Text = ToolConfig.Aes_path;
                        RsaKeyPath.Text = ToolConfig.Rsa_path;
                        break;
                    case 1:
                        AesKeyPath.Text = ToolConfig.Aes_path_S1;
                        RsaKeyPath.Text = ToolConfig.Rsa_path_S1;
                        break;
                    case 2:
                        AesKeyPath.Text = ToolConfig.Aes_path_S2;
                        RsaKeyPath.Text = ToolConfig.Rsa_path_S2;
                        break;
                    case 3:
                        AesKeyPath.Text = ToolConfig.Aes_path_S3;
                        RsaKeyPath.Text = ToolConfig.Rsa_path_S3;
                        break;
                }
            }
            // BINARY and ETHERNET hide the check and execute controls, so this page offers no OTP
            // burning for those interfaces.
            if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY || ToolConfig.SavedIF == ToolConfig.Interface.ETHERNET)
            {
                Check.Visibility = Visibility.Collapsed;
                Execute.Visibility = Visibility.Collapsed;
                Exe_AES_Key.Visibility = Visibility.Collapsed;
                Exe_RSA_Key.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each mode handler sets the caption, the private field and the config of the selected
        /// unit in one step. The caption is what Mode_Click later reads, so it must stay one of the
        /// exact strings matched there.
        /// </summary>
        private void EncryptDisableClick(object sender, RoutedEventArgs e)
        {
            EncryptModeBtn.Content = "Disable";
            encryptMode = EncryptMode.DISABLE;
            // Disabling also stores Aes 0xff, the same value the constructor stores for this mode.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.IsEncrypt = false;
                    ToolConfig.Aes = 0xff;
                    break;
                case 1:
                    ToolConfig.IsEncrypt_S1 = false;
                    ToolConfig.Aes_S1 = 0xff;
                    break;
                case 2:
                    ToolConfig.IsEncrypt_S2 = false;
                    ToolConfig.Aes_S2 = 0xff;
                    break;
                case 3:
                    ToolConfig.IsEncrypt_S3 = false;
                    ToolConfig.Aes_S3 = 0xff;
                    break;
            }
        }

        /// <summary>
        /// Hash only keeps encryption enabled but stores Aes 0xff, which the constructor maps back
        /// to this mode on the next load.
        /// </summary>
        private void EncryptHashClick(object sender, RoutedEventArgs e)
        {
            EncryptModeBtn.Content = "RSA, hash only";
            encryptMode = EncryptMode.RSA2048HASHONLY;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.IsEncrypt = true;
                    ToolConfig.Aes = 0xff;
                    break;
                case 1:
                    ToolConfig.IsEncrypt_S1 = true;
                    ToolConfig.Aes_S1 = 0xff;
                    break;
                case 2:
                    ToolConfig.IsEncrypt_S2 = true;
                    ToolConfig.Aes_S2 = 0xff;
                    break;
                case 3:
                    ToolConfig.IsEncrypt_S3 = true;
                    ToolConfig.Aes_S3 = 0xff;
                    break;
            }
        }

        /// <summary>
        /// Stores 16, the AES128 key size in bytes; the constructor recognizes 16 as AES128 on
        /// reload.
        /// </summary>
        private void EncryptAes128Click(object sender, RoutedEventArgs e)
        {
            EncryptModeBtn.Content = "AES128 with RSA hash";
            encryptMode = EncryptMode.AES128RSA;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.IsEncrypt = true;
                    ToolConfig.Aes = 16;
                    break;
                case 1:
                    ToolConfig.IsEncrypt_S1 = true;
                    ToolConfig.Aes_S1 = 16;
                    break;
                case 2:
                    ToolConfig.IsEncrypt_S2 = true;
                    ToolConfig.Aes_S2 = 16;
                    break;
                case 3:
                    ToolConfig.IsEncrypt_S3 = true;
                    ToolConfig.Aes_S3 = 16;
                    break;
            }
        }
        /// <summary>
        /// Stores 32, the AES256 key size in bytes, which the constructor maps back to AES256.
        /// </summary>
        private void EncryptAes256Click(object sender, RoutedEventArgs e)
        {
            EncryptModeBtn.Content = "AES256 with RSA hash";
            encryptMode = EncryptMode.AES256RSA;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.IsEncrypt = true;
                    ToolConfig.Aes = 32;
                    break;
                case 1:
                    ToolConfig.IsEncrypt_S1 = true;
                    ToolConfig.Aes_S1 = 32;
                    break;
                case 2:
                    ToolConfig.IsEncrypt_S2 = true;
                    ToolConfig.Aes_S2 = 32;
                    break;
                case 3:
                    ToolConfig.IsEncrypt_S3 = true;
                    ToolConfig.Aes_S3 = 32;
                    break;
            }
        }

        /// <summary>
        /// The hash handlers store 1, 2 or 3; these match the codes Mode_Click sends to the device
        /// for the same caption.
        /// </summary>
        private void HashMD5Click(object sender, RoutedEventArgs e)
        {
            HashModeBtn.Content = "MD5";
            hashMode = HashMode.MD5;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Hash = 1;
                    break;
                case 1:
                    ToolConfig.Hash_S1 = 1;
                    break;
                case 2:
                    ToolConfig.Hash_S2 = 1;
                    break;
                case 3:
                    ToolConfig.Hash_S3 = 1;
                    break;
            }
        }

        private void HashSHA1Click(object sender, RoutedEventArgs e)
        {
            HashModeBtn.Content = "SHA1";
            hashMode = HashMode.SHA1;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Hash = 2;
                    break;
                case 1:
                    ToolConfig.Hash_S1 = 2;
                    break;
                case 2:
                    ToolConfig.Hash_S2 = 2;
                    break;
                case 3:
                    ToolConfig.Hash_S3 = 2;
                    break;
            }
        }

        private void HashSHA256Click(object sender, RoutedEventArgs e)
        {
            HashModeBtn.Content = "SHA256";
            hashMode = HashMode.SHA256;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Hash = 3;
                    break;
                case 1:
                    ToolConfig.Hash_S1 = 3;
                    break;
                case 2:
                    ToolConfig.Hash_S2 = 3;
                    break;
                case 3:
                    ToolConfig.Hash_S3 = 3;
                    break;
            }
        }

        /// <summary>
        /// Config keeps 0 for RSA2048, but Mode_Click sends 2 to the device for this caption, so
        /// config codes and device codes must not be mixed.
        /// </summary>
        private void RSA2048Click(object sender, RoutedEventArgs e)
        {
            RSAModeBtn.Content = "RSA2048";
            rsamode = RsaMode.RSA2048;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Rsa = 0;
                    break;
                case 1:
                    ToolConfig.Rsa_S1 = 0;
                    break;
                case 2:
                    ToolConfig.Rsa_S2 = 0;
                    break;
                case 3:
                    ToolConfig.Rsa_S3 = 0;
                    break;
            }
        }

        /// <summary>
        /// Config keeps 1 for RSA3072, and Mode_Click also sends 1 for this caption.
        /// </summary>
        private void RSA3072Click(object sender, RoutedEventArgs e)
        {
            RSAModeBtn.Content = "RSA3072";
            rsamode = RsaMode.RSA3072;

            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Rsa = 1;
                    break;
                case 1:
                    ToolConfig.Rsa_S1 = 1;
                    break;
                case 2:
                    ToolConfig.Rsa_S2 = 1;
                    break;
                case 3:
                    ToolConfig.Rsa_S3 = 1;
                    break;
            }
        }

        /// <summary>
        /// The AES type handlers change only the caption and aesMode and touch no config value.
        /// </summary>
        private void AESTypeOEMClick(object sender, RoutedEventArgs e)
        {
            AESTypeBtn.Content = "OEM";
            aesMode = AesMode.OEM;

        }
        private void AESTypeFWClick(object sender, RoutedEventArgs e)
        {
            AESTypeBtn.Content = "Firmware";
            aesMode = AesMode.Firmware;

        }
        private void AESTypeConfigClick(object sender, RoutedEventArgs e)
        {
            AESTypeBtn.Content = "Configuration";
            aesMode = AesMode.Configuration;

        }
        private void AESTypeMessExClick(object sender, RoutedEventArgs e)
        {
            AESTypeBtn.Content = "Message Exchange";
            aesMode = AesMode.Message_Exchange;

        }
        private void AESTypeUndefinedClick(object sender, RoutedEventArgs e)
        {
            AESTypeBtn.Content = "UND";
            aesMode = AesMode.UND;
        }

        /// <summary>
        /// Cancelling the dialog leaves both the text box and the config unchanged. On OK, the
        /// chosen path goes to the text box and to the AES path of the selected unit. The device
        /// handlers later read the path from the text box.
        /// </summary>
        private void AesKeyPath_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // .bin is appended when the user types a file name without an extension.
            dialog.DefaultExt = ".bin";

            // Show OpenFileDialog   
            bool? result = dialog.ShowDialog();

            // Process open file dialog box results   
            if (result == true)
            {
                string filename = dialog.FileName;
                AesKeyPath.Text = filename;
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.Aes_path = filename;
                        break;
                    case 1:
                        ToolConfig.Aes_path_S1 = filename;
                        break;
                    case 2:
                        ToolConfig.Aes_path_S2 = filename;
                        break;
                    case 3:
                        ToolConfig.Aes_path_S3 = filename;
                        break;
                }
            }
        }

        /// <summary>
        /// Same flow as AesKeyPath_Click, but for the RSA path; ExeRSAKey_Click reads the file
        /// named in RsaKeyPath.
        /// </summary>
        private void RsaKeyPath_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = ".txt";

            // Show OpenFileDialog   
            bool? result = dialog.ShowDialog();

            // Process open file dialog box results   
            if (result == true)
            {
                string filename = dialog.FileName;
                RsaKeyPath.Text = filename;
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.Rsa_path = filename;
                        break;
                    case 1:
                        ToolConfig.Rsa_path_S1 = filename;
                        break;
                    case 2:
                        ToolConfig.Rsa_path_S2 = filename;
                        break;
                    case 3:
                        ToolConfig.Rsa_path_S3 = filename;
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the encryption menu below its button; the chosen item's Click then fires one of
        /// the Encrypt handlers.
        /// </summary>
        private void EncryptModeBtn_Click(object sender, RoutedEventArgs e)
        {
            EncryptModeMenu.PlacementTarget = EncryptModeBtn;
            EncryptModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            EncryptModeMenu.IsOpen = true;
        }

        private void HashModeBtn_Click(object sender, RoutedEventArgs e)
        {
            HashModeMenu.PlacementTarget = HashModeBtn;
            HashModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            HashModeMenu.IsOpen = true;
        }

        private void RsaModeBtn_Click(object sender, RoutedEventArgs e)
        {
            RSAModeMenu.PlacementTarget = RSAModeBtn;
            RSAModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RSAModeMenu.IsOpen = true;
        }

        private void AESTypeBtn_Click(object sender, RoutedEventArgs e)
        {
            AESTypeMenu.PlacementTarget = AESTypeBtn;
            AESTypeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            AESTypeMenu.IsOpen = true;
        }
        /// <summary>
        /// Clears both the text box and the stored path. An empty path is then rejected by the
        /// file-name check in the matching Exe handler.
        /// </summary>
        private void ClearAESKeyPath_Click(object sender, RoutedEventArgs e)
        {
            AesKeyPath.Text = "";
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Aes_path = "";
                    break;
                case 1:
                    ToolConfig.Aes_path_S1 = "";
                    break;
                case 2:
                    ToolConfig.Aes_path_S2 = "";
                    break;
                case 3:
                    ToolConfig.Aes_path_S3 = "";
                    break;
            }
        }

        private void ClearRSAKeyPath_Click(object sender, RoutedEventArgs e)
        {
            RsaKeyPath.Text = "";
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Rsa_path = "";
                    break;
                case 1:
                    ToolConfig.Rsa_path_S1 = "";
                    break;
                case 2:
                    ToolConfig.Rsa_path_S2 = "";
                    break;
                case 3:
                    ToolConfig.Rsa_path_S3 = "";
                    break;
            }
        }

        /// <summary>
        /// Burns the three mode settings to OTP, but only after the OTPcheck dialog gives a
        /// non-zero ReturnValue and the connection check passes.
        /// </summary>
        private void Mode_Click(object sender, RoutedEventArgs e)
        {
            Dialogs.OTPcheck checkOTP = new Dialogs.OTPcheck();
            checkOTP.ShowDialog();
            if (checkOTP.ReturnValue == 0)
                return;
            int t = 0;

            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                // The connection check runs before any native call; on failure nothing is written.
                bool connected = ToolConfig.CheckConn();
                if (!connected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }

                // Codes come from the button captions. Secure 0 to 3 match the low two bits
                // ReadOtp decodes, hash 1 to 3 match bits 6-7, RSA2048 is sent as 2 and RSA3072 as
                // 1. A caption that matches no case leaves secure 3, hash 0 and rsamode 0.
                byte secure = 3, hash = 0, rsamode = 0;
                switch (EncryptModeBtn.Content)
                {
                    case "RSA, hash only":
                        secure = 0;
                        break;
                    case "AES128 with RSA hash":
                        secure = 1;
                        break;
                    case "AES256 with RSA hash":
                        secure = 2;
                        break;
                    case "Disable":
                        secure = 3;
                        break;
                }

                switch (HashModeBtn.Content)
                {
                    case "MD5":
                        hash = 1;
                        break;
                    case "SHA1":
                        hash = 2;
                        break;
                    case "SHA256":
                        hash = 3;
                        break;
                }

                switch (RSAModeBtn.Content)
                {
                    case "RSA2048":
                        rsamode = 2;
                        break;
                    case "RSA3072":
                        rsamode = 1;
                        break;
                }
                // The three writes run in order and each reports its own result, so a failed write
                // does not stop the next one. Negating the return keeps 0 as 0, so success still
                // means a native return of 0.
                try
                {
                    t = privevio_otpwrite_secureboot_mode(secure);
                    t *= -1;
                    if (t == 0)
                        MessageBox.Show("Write Secure Boot Mode Successfully");
                    else
                        MessageBox.Show("Write Secure Boot Mode Failed");

                    t = privevio_otpwrite_hash_mode(hash);
                    t *= -1;
                    if (t == 0)
                        MessageBox.Show("Write Hash Mode Successfully");
                    else
                        MessageBox.Show("Write Hash Mode Failed");

                    t = privevio_otpwrite_rsa_mode(rsamode);
                    t *= -1;
                    if (t == 0)
                        MessageBox.Show("Write RSA Mode Successfully");
                    else
                        MessageBox.Show("Write RSA Mode Failed");
                }
                catch (Exception ex)
                {
                    // Any exception, such as a missing DLL, is shown in full instead of ending the
                    // handler.
                    MessageBox.Show(ex.ToString());
                }
            }
            else
                return;
        }

        /// <summary>
        /// Passes the AES path to the SDK without the OTPcheck dialog or any read of OTP; a return
        /// of 0 is shown as success.
        /// </summary>
        private void Aes_Click(object sender, RoutedEventArgs e)
        {
            int t = 0;

            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                bool connected = ToolConfig.CheckConn();
                if (!connected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
                try
                {
                    // The added \0 ends the char array so the native side can find the end of the
                    // path.
                    t = privevio_otpwrite_aes_oem_key((AesKeyPath.Text + "\0").ToCharArray());

                    if (t == 0)
                        MessageBox.Show("Write AES key Successfully");
                    else
                        MessageBox.Show("Write AES key Failed");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            else
                return;
        }

        private void Rsa_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Reads the single settings byte at 0xC0 and decodes its bit fields for display, without
        /// writing anything.
        /// </summary>
        private void ReadOtp_Click(object sender, RoutedEventArgs e)
        {
            int ret = 0;

            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                bool connected = ToolConfig.CheckConn();
                if (!connected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
                try
                {
                    byte buf;
                    byte Mode = 0;
                    UInt32 addr = 0xC0;
                    UInt32 len = 1;
                    // Address 0xC0 holds the secure, RSA and hash bits; len 1 matches the single
                    // byte passed by reference.
                    ret = otpRead(addr, out buf, len);
                    if (ret == 0)
                    {
                        string SecureModeStr = "";
                        byte RsaMode = 0;
                        string HashMode = "", RSA = "";

                        // Worked example: buf 0xC5 is 1100 0101 in binary. Bits 0-1 give 1
                        // (AES128), bit 2 is set so RsaMode is 4 (RSA3072), and bits 6-7 give 3
                        // (SHA256).
                        RsaMode = (byte)(buf & 0x4);

                        switch (buf & 0x03)
                        {
                            case 0:
                                {
                                    SecureModeStr = "RSA, Hash Only";
                                    break;
                                }
                            case 1:
                                {
                                    SecureModeStr = "AES128 and RSA hash";
                                    break;
                                }
                            case 2:
                                {
                                    SecureModeStr = "AES256 and RSA hash";
                                    break;
                                }
                            case 3:
                                {
                                    SecureModeStr = "Disable";
                                    break;
                                }
                        }

                        // Hash code 0 in OTP is shown as Reserved.
                        switch ((buf & 0xC0) >> 6)
                        {
                            case 0:
                                {
                                    HashMode = "Reserved";
                                    break;
                                }
                            case 1:
                                {
                                    HashMode = "MD5";
                                    break;
                                }
                            case 2:
                                {
                                    HashMode = "SHA1";
                                    break;
                                }
                            case 3:
                                {
                                    HashMode = "SHA256";
                                    break;
                                }
                        }
                        // RsaMode holds the masked bit rather than a shifted one, so it is 4 or 0.
                        if (RsaMode == 4)
                            RSA = "RSA3072";
                        else
                            RSA = "RSA2048";

                        MessageBox.Show("Secure Mode:" + SecureModeStr + ", RSA Mode:" + RSA + ", Hash Mode:" + HashMode);
                    }
                    else
                    {
                        MessageBox.Show("OTP reading failed");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            else
                return;
        }

        /// <summary>
        /// Burns the RSA key file into OTP. It reads byte 0xC0 to learn the secure and RSA modes
        /// and rejects Disable. It then checks the file name and length against the RSA size,
        /// writes the 8-byte header and the key body, and finally writes the select byte at 0xC1.
        /// </summary>
        private unsafe void ExeRSAKey_Click(object sender, RoutedEventArgs e)
        {
            Dialogs.OTPcheck checkOTP = new Dialogs.OTPcheck();
            checkOTP.ShowDialog();
            if (checkOTP.ReturnValue == 0)
                return;
            int ret;
            byte rsa_flag;
            int result;
            UInt32 addr, len2, len3;
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                ret = 0;
                rsa_flag = 0;
                UInt32 key_len3072 = 0;

                UInt32 addr1;
                byte re, buf, RsaMode, SecureMode;
                byte ftemp = 0;
                UInt32 addr2 = 0xC0;
                UInt32 len2_2 = 1;

                // The connection check and the OTP read both come before any file is touched, so a
                // missing device stops the handler early.
                bool connected = ToolConfig.CheckConn();
                if (!connected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }

                // The RSA size comes from the device, not from this page's RSA menu, so the key
                // file must match what Mode_Click already burned.
                ret = otpRead(addr2, out buf, len2_2);
                if (ret != 0)
                {
                    MessageBox.Show("OTP reading failed");
                    return;
                }

                RsaMode = (byte)(buf & 0x4);
                SecureMode = (byte)(buf & 0x3);

                // Secure mode 3 is Disable, the same code Mode_Click sends for that caption.
                if (SecureMode == 3)
                {
                    MessageBox.Show("Secure Boot Mode is Disable. No need RSA key.");
                    return;
                }
                // The file-name check is a substring test on the path, so any path containing the
                // expected name passes. An empty path fails here, before the later empty check.
                if (RsaMode == 4)
                {
                    if (!RsaKeyPath.Text.Contains("OTP_SecureBoot_RSA3072_KEY.bin"))
                    {
                        MessageBox.Show("Please choose correct file 'OTP_SecureBoot_RSA3072_KEY.bin', which generated by Key Gen page.");
                        return;
                    }
                }
                else
                {
                    if (!RsaKeyPath.Text.Contains("OTP_SecureBoot_RSA2048_KEY.bin"))
                    {
                        MessageBox.Show("Please choose correct file 'OTP_SecureBoot_RSA2048_KEY.bin', which generated by Key Gen page.");
                        return;
                    }
                }

                // The body length follows the RSA size already in OTP: 256 bytes for 2048 and 384
                // bytes for 3072, the size of the modulus in bytes.
                switch (RsaMode == 4 ? "RSA3072" : "RSA2048")
                {
                    case "RSA2048":
                        rsa_flag = 2;
                        key_len3072 = 256;
                        break;
                    case "RSA3072":
                        rsa_flag = 1;
                        key_len3072 = 384;
                        break;
                }

                if (RsaKeyPath.Text == null || RsaKeyPath.Text == "")
                {
                    MessageBox.Show("Please select RSA key path");
                    return;
                }
                byte[] ftemp_array;
                try
                {
                    // A read failure, such as a missing file, shows the exception message and
                    // stops before any OTP write.
                    ftemp_array = System.IO.File.ReadAllBytes(RsaKeyPath.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }

                // 264 and 392 are 8 plus 256 and 8 plus 384: the header plus the body for either
                // RSA size. The next check ties the length to the size read from OTP.
                if (ftemp_array.Length != 264 && ftemp_array.Length != 392)
                {
                    MessageBox.Show("Error RSA key length");
                    return;
                }

                // The file length and the RSA size in OTP can disagree. For example, a 264-byte
                // file with RSA3072 in OTP needs 392 bytes. This check stops Array.Copy from
                // reading past the end of the array.
                if (ftemp_array.Length < 8 + key_len3072)
                {
                    MessageBox.Show("Error RSA key length");
                    return;
                }

                // Bytes 0-7 go to 0x178, and the next 256 or 384 bytes go to 0x900. With a
                // 392-byte file and RSA3072 that is bytes 8 to 391. With a 392-byte file and
                // RSA2048, only bytes 8 to 263 are written and the rest is ignored.
                addr = 0x178;
                len2 = (UInt32)8;
                byte[] b1 = new byte[len2];
                Array.Copy(ftemp_array, 0, b1, 0, len2);
                len3 = key_len3072;
                byte[] b2 = new byte[len3];
                Array.Copy(ftemp_array, len2, b2, 0, len3);
                addr2 = 0x900;

                // Both arrays stay pinned for the native writes. A failed write shows its message
                // and stops before any later burn.
                fixed (byte* bp1 = b1, bp2 = b2)
                {
                    result = otpWrite(addr, bp1, len2);
                    if (result != 0)
                    {
                        MessageBox.Show("OTP Write error");
                        return;
                    }

                    result = otpWrite(addr2, bp2, len3);
                    if (result != 0)
                    {
                        MessageBox.Show("OTP Write error");
                        return;
                    }
                }

                // The select byte is written only after both key writes succeed, and its result
                // alone decides the final message.
                addr = 0xC1;
                ftemp = 0xFE; //OTP_SEL_MODE_0xC1[7:0]=B11111110:no select
                // &ftemp is the address of a local on the stack, which does not move, so no fixed
                // block is needed.
                result = otpWrite(addr, &ftemp, 1);
                if (result != 0)
                    MessageBox.Show("OTP Write error");

                if (result == 0)
                    MessageBox.Show("OTP Write OK");
            }
            else
                return;
        }

        /// <summary>
        /// Burns the AES key file into OTP at 0x400, then writes 0xF8 to 0xC6. Byte 0xC0 decides
        /// whether an AES key is needed and which file name is expected.
        /// </summary>
        private unsafe void ExeAESKey_Click(object sender, RoutedEventArgs e)
        {
            Dialogs.OTPcheck checkOTP = new Dialogs.OTPcheck();
            checkOTP.ShowDialog();
            if (checkOTP.ReturnValue == 0)
                return;
            int result = 0;

            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                bool connected = ToolConfig.CheckConn();
                if (!connected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }

                byte ftemp = 0;
                UInt32 addr2 = 0xC0;
                UInt32 len2_2 = 1;
                result = otpRead(addr2, out ftemp, len2_2);
                if (result != 0)
                {
                    MessageBox.Show("OTP reading failed");
                    return;
                }
                string SecureModeStr = "";

                // Low two bits of 0xC0: 1 expects the AES128 file and 2 the AES256 file, while 0
                // (RSA only) or 3 (Disable) stop the burn.
                switch (ftemp & 0x03)
                {
                    case 1:
                        {
                            if (!AesKeyPath.Text.Contains("AES128_OEM_KEY.bin"))
                            {
                                MessageBox.Show("Please choose correct file 'AES128_OEM_KEY.bin', which generated by Key Gen page.");
                                return;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (!AesKeyPath.Text.Contains("AES256_OEM_KEY.bin"))
                            {
                                MessageBox.Show("Please choose correct file 'AES256_OEM_KEY.bin', which generated by Key Gen page.");
                                return;
                            }
                            break;
                        }
                    case 0:
                    case 3:
                        {
                            MessageBox.Show("Secure Mode is Disable or RSA only. No need AES key.");
                            return;
                        }
                }

                byte[] Key_Fuse_Data = new byte[32];
                byte[] ftemp_array = new byte[33];

                // A read failure shows the message and returns before anything is written.
                try
                {
                    ftemp_array = System.IO.File.ReadAllBytes(AesKeyPath.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                // The length check accepts 16 or 32 bytes under either mode; the mode is tied only
                // to the file name checked above.
                if (ftemp_array.Length != 16 && ftemp_array.Length != 32)
                {
                    MessageBox.Show("Error AES key length");
                    return;
                }
                UInt32 addr, len;
                byte buffer;
                addr = 0x400;
                // The whole file is written, so len is 16 or 32 and the key fills OTP from 0x400
                // onward.
                len = (UInt32)ftemp_array.Length;
                addr2 = 0xC6;
                buffer = 0xF8;

                // Pinning keeps the array from moving while the native call uses bp, and the
                // length check above ensures the array is not empty.
                fixed (byte* bp = ftemp_array)
                {

                    result = otpWrite(addr, bp, len);
                }
                if (result != 0)
                {
                    MessageBox.Show("OTP Write error");
                    return;
                }

                // This write happens only after the key write succeeded. The final OK message
                // reflects only this write.
                result = otpWrite(addr2, &buffer, 1);
                if (result != 0)
                    MessageBox.Show("OTP Write error");

                if (result == 0)
                    MessageBox.Show("OTP Write OK");
            }
            else
                return;
        }

        private void SendRSAKey_Click(object sender, RoutedEventArgs e)
        {

        }

        private void SendAESKey_Click(object sender, RoutedEventArgs e)
        {

        }


    }
}
