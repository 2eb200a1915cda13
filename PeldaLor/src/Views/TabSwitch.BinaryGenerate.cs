/*
 * Builds OTP programming image files for stacked switch units from a single button click. The
 * click handler checks the saved stacking state and asks for a version number. It then generates
 * one image per unit in index order: units 0 to Stackmem−1 when Stackmem is 2, 3 or 4, otherwise
 * unit 0 alone. QUARIREN configurations go through Generate_QUARIREN_Image; the others switch the
 * selected unit and chip before calling GenerateBinaryBtn906x with the version.
 * Generate_QUARIREN_Image picks the unit's view-models and key settings and assembles an OTP byte
 * buffer. It writes firmware, flash tables, a stack header, the OTP bytes and an XOR check byte
 * into one file per unit. State is shared through ToolConfig and the class fields globalMain906X,
 * portMainList906X and chip, which are set before the calls that read them.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    public partial class TabSwitch : UserControl
    {
        /// <summary>
        /// Runs the whole generation pass. Each unit's generation returns on its own errors, so a
        /// failed check on one unit shows its message and the calls for the following units still
        /// run.
        /// </summary>
        private void GenerateBinaryBtn906x_Click(object sender, RoutedEventArgs e)
        {
            // With two or more stacked units, the stacking setup must have been saved first, as
            // recorded by IsSavedToBin. Single-unit setups skip this check, because the outer if
            // governs only the inner one.
            if (ToolConfig.Stackmem >= 2 )
                if (ToolConfig.IsSavedToBin == false)
                {
                    MessageBox.Show("Please Click Save to Bin in Stacking-Manual Setup.");
                    return;
                }

            // The start time and Stackconfiglength are reset before the dialog opens, so they
            // change even when the user then cancels.
            ToolConfig.StartDate = DateTime.Now.Ticks;
            ToolConfig.Stackconfiglength = 0;

            /* Input Version Number */
            uint verNum = 0;
            // ShowDialog is modal, so makeBinContinue and returnVerNum are read only after the
            // dialog has closed.
            BinVerDialog inputDlg = new BinVerDialog();
            inputDlg.ShowDialog();
            // Cancelling the version dialog stops before any image is built. The QUARIREN path
            // does not use verNum.
            if (inputDlg.makeBinContinue == true)
                verNum = inputDlg.returnVerNum;
            else
                return;

            /* 9-29:For QUARIREN OTP specification v1.1, update OTP setting for multi-chip(2~5 chips) automatic, and ONLY QUARIREN use this tab*/
            if (ToolConfig.IsQUARIREN)
            {
                // Units are generated in index order. Any Stackmem other than 2, 3 or 4, including
                // 0, 1 or larger values, falls to the single-image branch. GenImagecount records
                // how many images this pass sets out to build.
                if (ToolConfig.Stackmem == 4)
                {
                    ToolConfig.GenImagecount = 4;
                    // Generate_QUARIREN_Image sets StackUnit itself, so after this branch
                    // StackUnit holds the index of the last unit generated.
                    Generate_QUARIREN_Image(0);
                    Generate_QUARIREN_Image(1);
                    Generate_QUARIREN_Image(2);
                    Generate_QUARIREN_Image(3);
                }
                else if (ToolConfig.Stackmem == 3)
                {
                    ToolConfig.GenImagecount = 3;
                    Generate_QUARIREN_Image(0);
                    Generate_QUARIREN_Image(1);
                    Generate_QUARIREN_Image(2);
                }
                else if (ToolConfig.Stackmem == 2)
                {
                    ToolConfig.GenImagecount = 2;
                    Generate_QUARIREN_Image(0);
                    Generate_QUARIREN_Image(1);
                }
                else
                {
                    ToolConfig.GenImagecount = 1;
                    Generate_QUARIREN_Image(0);
                }
            }
            else /* Old Customer application */
            {
                // For each unit, SelectedSwitchUnit, StackUnit and chip are set before Refresh and
                // the generate call, so those calls see that unit's saved chip. The four-step
                // block repeats per unit, with only the index and the saved chip changing.
                if (ToolConfig.Stackmem == 4)
                {
                    ToolConfig.GenImagecount = 4;
                    ToolConfig.SelectedSwitchUnit = 0;
                    ToolConfig.StackUnit = 0;
                    chip = ToolConfig.SavedS0Chip;
                    Refresh(new TabSwitchVM());
                    // verNum comes from the dialog and is the same for every unit in this pass.
                    GenerateBinaryBtn906x(0,verNum);

                    ToolConfig.SelectedSwitchUnit = 1;
                    ToolConfig.StackUnit = 1;
                    chip = ToolConfig.SavedS1Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(1, verNum);

                    ToolConfig.SelectedSwitchUnit = 2;
                    ToolConfig.StackUnit = 2;
                    chip = ToolConfig.SavedS2Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(2, verNum);

                    ToolConfig.SelectedSwitchUnit = 3;
                    ToolConfig.StackUnit = 3;
                    chip = ToolConfig.SavedS3Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(3, verNum);
                }


                else if (ToolConfig.Stackmem == 3)
                {
                    ToolConfig.GenImagecount = 3;
                    ToolConfig.SelectedSwitchUnit = 0;
                    ToolConfig.StackUnit = 0;
                    chip = ToolConfig.SavedS0Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(0, verNum);

                    ToolConfig.SelectedSwitchUnit = 1;
                    ToolConfig.StackUnit = 1;
                    chip = ToolConfig.SavedS1Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(1, verNum);

                    ToolConfig.SelectedSwitchUnit = 2;
                    ToolConfig.StackUnit = 2;
                    chip = ToolConfig.SavedS2Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(2, verNum);
                }
                else if (ToolConfig.Stackmem == 2)
                {
                    ToolConfig.GenImagecount = 2;
                    
                    ToolConfig.SelectedSwitchUnit = 0;
                    ToolConfig.StackUnit = 0;
                    chip = ToolConfig.SavedS0Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(0, verNum);

                    ToolConfig.SelectedSwitchUnit = 1;
                    ToolConfig.StackUnit = 1;
                    chip = ToolConfig.SavedS1Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(1, verNum);
                }
                else
                {
                    ToolConfig.GenImagecount = 1;
                    ToolConfig.SelectedSwitchUnit = 0;
                    ToolConfig.StackUnit = 0;
                    chip = ToolConfig.SavedS0Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(0, verNum);
                }

                // After the last unit, the selection goes back to unit 0 with its saved chip, and
                // RefreshContext is called here instead of Refresh.
                ToolConfig.SelectedSwitchUnit = 0;
                ToolConfig.StackUnit = 0;
                chip = ToolConfig.SavedS0Chip;
                RefreshContext(new TabSwitchVM());
            }
        }



        /// <summary>
        /// 2021-09-29 For Auto generate 2~5 chips image
        /// 2022-03-16 For QUARIREN new OTP specification v2.0
        /// </summary>
        private void Generate_QUARIREN_Image(int WhichStackUnit)
        {
            // WhichStackUnit is expected in 0 to 3. Another value sets Whichstk but leaves
            // globalMain906X, portMainList906X, Savedchip and StackUnit as an earlier call left
            // them.
            ToolConfig.Whichstk = WhichStackUnit;
            // Every OTP byte starts at 0xFF, and only the fields below lower bits or overwrite
            // bytes. The writes made on every run reach offset 423, and the RSA copy reaches 2304
            // + 384 − 1 = 2687, so QUARIREN_OTP_data_Len must cover those offsets or the array
            // writes throw IndexOutOfRangeException.
            byte[] OTP_data = Enumerable.Repeat((byte)0xFF, ToolConfig.QUARIREN_OTP_data_Len).ToArray();

            switch (WhichStackUnit)
            {
                case 0:
                    // These assignments change class fields that outlive this call, so the checks
                    // below and any later code read this unit's view-models.
                    globalMain906X = globalMainS0;
                    portMainList906X = portMainListS0;
                    ToolConfig.Savedchip = ToolConfig.SavedS0Chip;
                    ToolConfig.StackUnit = 0;
                    break;
                case 1:
                    globalMain906X = globalMainS1;
                    portMainList906X = portMainListS1;
                    ToolConfig.Savedchip = ToolConfig.SavedS1Chip;
                    ToolConfig.StackUnit = 1;
                    break;
                case 2:
                    globalMain906X = globalMainS2;
                    portMainList906X = portMainListS2;
                    ToolConfig.Savedchip = ToolConfig.SavedS2Chip;
                    ToolConfig.StackUnit = 2;
                    break;
                case 3:
                    globalMain906X = globalMainS3;
                    portMainList906X = portMainListS3;
                    ToolConfig.Savedchip = ToolConfig.SavedS3Chip;
                    ToolConfig.StackUnit = 3;
                    break;
            }


            /* New QUARIREN OTP specification v2.0 update , data valid check */
            if (globalMain906X.globalOtpVM.P10MacID != "" && globalMain906X.globalOtpVM.P10MacID != null && globalMain906X.globalOtpVM.P10MacID.Length < 12)
            {
                // The checks run in a fixed order and stop at the first short field, so one call
                // shows at most one message and writes nothing. An empty or null field passes. A
                // filled one needs at least 12, 8 or 16 characters, two per byte of the 6, 4 or 8
                // bytes named in the messages; longer strings are not rejected here.
                MessageBox.Show("Port 10 MAC ID Length incorrect, please input 6 bytes as data length");
                return;
            }
            else if (globalMain906X.globalOtpVM.P10SMID != "" && globalMain906X.globalOtpVM.P10SMID != null && globalMain906X.globalOtpVM.P10SMID.Length < 8)
            {
                MessageBox.Show("Port 10 SMID Length incorrect, please input 4 bytes as data length");
                return;
            }
            else if (globalMain906X.globalOtpVM.P10SerNum != "" && globalMain906X.globalOtpVM.P10SerNum != null && globalMain906X.globalOtpVM.P10SerNum.Length < 16)
            {
                MessageBox.Show("Port 10 SerNum Length incorrect, please input 8 bytes as data length");
                return;
            }
            else if (globalMain906X.globalOtpVM.P11MacID != "" && globalMain906X.globalOtpVM.P11MacID != null && globalMain906X.globalOtpVM.P11MacID.Length < 12)
            {
                MessageBox.Show("Port 11 MAC ID Length incorrect, please input 6 bytes as data length");
                return;
            }
            else if (globalMain906X.globalOtpVM.P11SMID != "" && globalMain906X.globalOtpVM.P11SMID != null && globalMain906X.globalOtpVM.P11SMID.Length < 8)
            {
                MessageBox.Show("Port 11 SMID Length incorrect, please input 4 bytes as data length");
                return;
            }
            else if (globalMain906X.globalOtpVM.P11SerNum != "" && globalMain906X.globalOtpVM.P11SerNum != null && globalMain906X.globalOtpVM.P11SerNum.Length < 16)
            {
                MessageBox.Show("Port 11 SerNum Length incorrect, please input 8 bytes as data length");
                return;
            }


            /* New QUARIREN OTP specification v2.0 , For P10 MACID + P10 SMID(option) + P10 Serial Number(option) */
            byte[] DATA_P10_Cofing_Data_1 = Enumerable.Repeat((byte)0xFF, 4).ToArray();
            // Data_1 holds a presence-flag byte and the first three MAC bytes. Data_2 holds the
            // last three MAC bytes, four SMID bytes and eight serial bytes: 3 + 4 + 8 = 15.
            byte[] DATA_P10_Cofing_Data_2 = Enumerable.Repeat((byte)0xFF, 15).ToArray();
            
            if (globalMain906X.globalOtpVM.P10MacID != "" && globalMain906X.globalOtpVM.P10MacID != null)
            {
                // Byte 0 of Data_1 starts at 0xFF and each present field clears one bit: MAC bit
                // 0, SMID bit 1, serial bit 2. With a MAC and SMID but no serial, 0xFF & 0xFE &
                // 0xFD gives 0xFC.
                DATA_P10_Cofing_Data_1[0] &= 0xFE;                                      // MACID Install                        
                byte[] temp = string_to_byte(globalMain906X.globalOtpVM.P10MacID, 6);   // P10 MACID              
                // The six MAC bytes are split across the two arrays: temp[0..2] go to Data_1[1..3]
                // and temp[3..5] to Data_2[0..2].
                for (int i = 0; i < 3; i++) DATA_P10_Cofing_Data_1[1 + i] = temp[i];
                for (int i = 0; i < 3; i++) DATA_P10_Cofing_Data_2[0 + i] = temp[i + 3];
            }
            if (globalMain906X.globalOtpVM.P10SMID != "" && globalMain906X.globalOtpVM.P10SMID != null)
            {
                byte[] temp = string_to_byte(globalMain906X.globalOtpVM.P10SMID, 4);    // SM_ID                       
                DATA_P10_Cofing_Data_1[0] &= 0xFD;                                      // SMID Install
                // The SMID fills Data_2[3..6], right after the MAC tail; the serial number then
                // fills Data_2[7..14].
                for (int i = 0; i < 4; i++) DATA_P10_Cofing_Data_2[3 + i] = temp[i];

            }
            if (globalMain906X.globalOtpVM.P10SerNum != "" && globalMain906X.globalOtpVM.P10SerNum != null)
            {
                byte[] temp = string_to_byte(globalMain906X.globalOtpVM.P10SerNum, 8);  // Serial Number                 
                DATA_P10_Cofing_Data_1[0] &= 0xFB;                                      // Serial Number Install
                for (int i = 0; i < 8; i++) DATA_P10_Cofing_Data_2[7 + i] = temp[i];
            }
            // Port 10 lands at OTP offsets 384–387 (flag byte and MAC start) and 388–402 (the
            // rest). Absent fields keep 0xFF in their slots.
            for (int i = 0; i < 4; i++)  OTP_data[384 + i] = DATA_P10_Cofing_Data_1[i];
            for (int i = 0; i < 15; i++) OTP_data[388 + i] = DATA_P10_Cofing_Data_2[i];


            /* New QUARIREN OTP specification v2.0 , For P11 MACID + P11 SMID(option) + P11 Serial Number(option) */
            byte[] DATA_P11_Cofing_Data_1 = Enumerable.Repeat((byte)0xFF, 4).ToArray();
            byte[] DATA_P11_Cofing_Data_2 = Enumerable.Repeat((byte)0xFF, 15).ToArray();
            

            // Same packing as Port 10, using the Port 11 fields and a flag byte of its own.
            if (globalMain906X.globalOtpVM.P11MacID != "" && globalMain906X.globalOtpVM.P11MacID != null)
            {
                DATA_P11_Cofing_Data_1[0] &= 0xFE;                                      // MACID Install
                byte[] temp = string_to_byte(globalMain906X.globalOtpVM.P11MacID, 6);   // P11 MACID              
                for (int i = 0; i < 3; i++) DATA_P11_Cofing_Data_1[1 + i] = temp[i];
                for (int i = 0; i < 3; i++) DATA_P11_Cofing_Data_2[0 + i] = temp[i + 3];
            }
            if (globalMain906X.globalOtpVM.P11SMID != "" && globalMain906X.globalOtpVM.P11SMID != null)
            {
                byte[] temp = string_to_byte(globalMain906X.globalOtpVM.P11SMID, 4);    // SM_ID                       
                DATA_P11_Cofing_Data_1[0] &= 0xFD;                                      // SMID Install
                for (int i = 0; i < 4; i++) DATA_P11_Cofing_Data_2[3 + i] = temp[i];

            }
            if (globalMain906X.globalOtpVM.P11SerNum != "" && globalMain906X.globalOtpVM.P11SerNum != null)
            {
                byte[] temp = string_to_byte(globalMain906X.globalOtpVM.P11SerNum, 8);  // Serial Number                 
                DATA_P11_Cofing_Data_1[0] &= 0xFB;                                      // Serial Number Install
                for (int i = 0; i < 8; i++) DATA_P11_Cofing_Data_2[7 + i] = temp[i];
            }
            // P11 uses the same layout as P10, at 405 and 409.
            for (int i = 0; i < 4; i++)  OTP_data[405 + i] = DATA_P11_Cofing_Data_1[i];
            for (int i = 0; i < 15; i++) OTP_data[409 + i] = DATA_P11_Cofing_Data_2[i];

            /* Port 10 and Port 11 link down config */
            byte[] DATA_EN_LK = Enumerable.Repeat((byte)0xFF, 1).ToArray();
            // The byte starts at 0xFF and each setting clears bits: Slave clears bit 6, S0 Enabled
            // clears bits 7 and 2, and S1 Enabled clears bits 7 and 3. With all three set the
            // value goes 0xFF → 0xBF → 0x3B → 0x33 and is stored at offset 196.
            DATA_EN_LK[0] = 0xFF;
            if (globalMain906X.globalOtpVM.OtpStackingRole == "Slave") DATA_EN_LK[0] &= 0xBF;
            if (globalMain906X.globalOtpVM.OtpS0Enable == "Enabled") DATA_EN_LK[0] &= 0x7B;
            if (globalMain906X.globalOtpVM.OtpS1Enable == "Enabled") DATA_EN_LK[0] &= 0x77;
            OTP_data[196] = DATA_EN_LK[0];

            /* Secure Mode */
            // add for crypto stack chip fw encrypt
            // change crypto setting BOOT_SECURED1 - BOOT_SECURED7
            byte OTP_196_Secure_Mode = 0xFF;
            // The switch below fills these per-unit copies. For an index outside 0 to 3 they keep
            // these defaults: encryption false, zero AES, RSA and hash settings, and empty key
            // paths.
            bool Stack_IsEncrypt_user = false;
            uint Stack_Aes_user = 0;
            uint Stack_Rsa_user = 0;
            uint Stack_Hash_user = 0;
            string Stack_Aes_path = "";
            string Stack_Rsa_path = "";

            // Check User's setting, encrypt or not to encrypt
            switch (WhichStackUnit)
            {
                // Unit 0 reads the unsuffixed ToolConfig settings; units 1 to 3 read the _S1 to
                // _S3 copies.
                case 0:
                    Stack_IsEncrypt_user = ToolConfig.IsEncrypt;
                    Stack_Aes_user = ToolConfig.Aes;
                    Stack_Rsa_user = ToolConfig.Rsa;
                    Stack_Hash_user = ToolConfig.Hash;
                    Stack_Aes_path = ToolConfig.Aes_path;
                    Stack_Rsa_path = ToolConfig.Rsa_path;
                    break;
                case 1:
                    Stack_IsEncrypt_user = ToolConfig.IsEncrypt_S1;
                    Stack_Aes_user = ToolConfig.Aes_S1;
                    Stack_Rsa_user = ToolConfig.Rsa_S1;
                    Stack_Hash_user = ToolConfig.Hash_S1;
                    Stack_Aes_path = ToolConfig.Aes_path_S1;
                    Stack_Rsa_path = ToolConfig.Rsa_path_S1;
                    break;
                case 2:
                    Stack_IsEncrypt_user = ToolConfig.IsEncrypt_S2;
                    Stack_Aes_user = ToolConfig.Aes_S2;
                    Stack_Rsa_user = ToolConfig.Rsa_S2;
                    Stack_Hash_user = ToolConfig.Hash_S2;
                    Stack_Aes_path = ToolConfig.Aes_path_S2;
                    Stack_Rsa_path = ToolConfig.Rsa_path_S2;
                    break;
                case 3:
                    Stack_IsEncrypt_user = ToolConfig.IsEncrypt_S3;
                    Stack_Aes_user = ToolConfig.Aes_S3;
                    Stack_Rsa_user = ToolConfig.Rsa_S3;
                    Stack_Hash_user = ToolConfig.Hash_S3;
                    Stack_Aes_path = ToolConfig.Aes_path_S3;
                    Stack_Rsa_path = ToolConfig.Rsa_path_S3;
                    break;
            }

            // Set Encrypt mode
            if (!Stack_IsEncrypt_user)
                OTP_196_Secure_Mode &= 255;


            else
                // Write AES 128bit or 256bit
                if (Stack_Aes_user == 255)
                OTP_196_Secure_Mode &= 252;

            else
                if (Stack_Aes_user == 0x10)
                OTP_196_Secure_Mode &= 253;

            else
                    if (Stack_Aes_user == 0x20)
                OTP_196_Secure_Mode &= 254;

            // Write RSA 3072bit or 2048bit
            if (Stack_Rsa_user == 0)
                OTP_196_Secure_Mode &= 251;

            // Write SHA user setting.
            if (Stack_Hash_user == 1)
            {
                OTP_196_Secure_Mode &= 127; //user select NO SHA.
            }
            else
            {
                if (Stack_Hash_user == 2)
                {
                    OTP_196_Secure_Mode &= 191; //User select 256bit SHA.
                }
                else
                {
                    // Hash 3 masks with 0xFF and changes nothing, which gives the same result as
                    // any value other than 1 or 2.
                    if (Stack_Hash_user == 3)
                    {
                        OTP_196_Secure_Mode &= 0xFF; //User select 512bit SHA.
                    }
                }
            }


            // Bits 0 and 1 come from the encryption choice. With encryption off both stay set
            // (value 3). With encryption on, AES 255 clears both (0), 0x10 clears bit 1 (1), 0x20
            // clears bit 0 (2), and any other AES value leaves 3. Bit 2 is cleared when Rsa is 0,
            // bit 7 when Hash is 1, and bit 6 when Hash is 2. Example: encryption on, AES 0x10,
            // Rsa 1, Hash 2 gives 0xFF & 0xFD & 0xBF = 0xBD at offset 192.
            OTP_data[192] = OTP_196_Secure_Mode;


            // Security relaed AES key, Error check
            byte P193_Security_flag = (byte)(OTP_196_Secure_Mode & 0x03);

            // The low two bits of the secure byte decide which AES key file name is accepted, by a
            // substring match on the path. Flags 0 and 3 require that no AES path is set at all.
            switch (P193_Security_flag)
            {

                case 1:
                    if (Stack_Aes_path.Contains("AES128_OEM_KEY.bin") != true)
                    {
                        MessageBox.Show("Please choose correct file 'AES128_OEM_KEY.bin', which generated by Key Gen page.");
                        return;
                    }
                    break;
                case 2:
                    if (Stack_Aes_path.Contains("AES256_OEM_KEY.bin") != true)
                    {
                        MessageBox.Show("Please choose correct file 'AES256_OEM_KEY.bin', which generated by Key Gen page.");
                        return;
                    }
                    break;
                case 0:
                case 3:
                    if (!string.IsNullOrEmpty(Stack_Aes_path))
                    {
                        MessageBox.Show("Secure Mode is Disable or RSA only. No need AES key.");
                        return;
                    }
                    break;
            }




            // bin file of Firmware and OTP setting
            if (P193_Security_flag == 3 || P193_Security_flag == 0) // Disable Encrypt, SHA only check
            {
                // Do nothing.
            }
            else
            {
                // Only flags 1 and 2 reach this read. The key file must be 16 or 32 bytes long. A
                // file that cannot be read makes File.ReadAllBytes throw, and this method does not
                // catch it.
                byte[] AES_KEY = File.ReadAllBytes(Stack_Aes_path);
                if (AES_KEY.Length != 16 && AES_KEY.Length != 32)
                {
                    MessageBox.Show("Error AES key length");
                    return;
                }
                else
                {
                    // Whenever a key is stored, offset 198 is set to 0xF8. The key bytes start at
                    // offset 1024 and fill 1024–1039 or 1024–1055.
                    OTP_data[198] = 0xf8;
                    for (int i = 0; i < AES_KEY.Length; i++) OTP_data[1024 + i] = AES_KEY[i];
                }
            }

            // 2021-08-05 Add:if secure boot mode is disable, RSA key not need
            // 2022-02-15 Add: RSA-2048
            byte P196_eFuse_Mode = (byte)(OTP_196_Secure_Mode & 0x04);
            // The flag is recomputed from the same byte, so it equals the value used for the AES
            // checks above.
            P193_Security_flag = (byte)(OTP_196_Secure_Mode & 0x03);
            // With flag 3, the RSA path must be empty. With flag 3 and an empty path, control
            // still enters the else branch and writes the image, skipping the RSA name check and
            // read.
            if (P193_Security_flag == 3 && !string.IsNullOrEmpty(Stack_Rsa_path)) // Disable Encrypt, SHA only check
            {
                MessageBox.Show("Secure Boot Mode is Disable. No need RSA key.");
                return;
            }
            else
            {
                if (P193_Security_flag != 3)
                {
                    // Bit 2 still set means the Rsa setting was not 0, which selects the 3072-bit
                    // key file name. A cleared bit selects the 2048-bit name.
                    if (P196_eFuse_Mode == 0x04)
                    {
                        if (Stack_Rsa_path.Contains("OTP_SecureBoot_RSA3072_KEY.bin") != true)
                        {
                            MessageBox.Show("Please choose correct file 'OTP_SecureBoot_RSA3072_KEY.bin', which generated by Key Gen page.");
                            return;
                        }
                    }
                    else
                    {
                        if (Stack_Rsa_path.Contains("OTP_SecureBoot_RSA2048_KEY.bin") != true)
                        {
                            MessageBox.Show("Please choose correct file 'OTP_SecureBoot_RSA2048_KEY.bin', which generated by Key Gen page.");
                            return;
                        }
                    }

                }

                // Key bytes are read for flags 0, 1 and 2, which all pass the name check above.
                if (P193_Security_flag == 0 || P193_Security_flag == 1 || P193_Security_flag == 2) // Disable Encrypt, SHA only check, Disable RSA only, no need check
                {
                    // Accepted lengths are 264 and 392, which are 8 leading bytes plus 256 or 384
                    // more. The file is padded to 392 bytes with 0xFF; bytes 0–7 then go to
                    // offsets 376–383 and bytes 8–391 to 2304–2687. For a 264-byte file, offsets
                    // 2304–2559 get its data and 2560–2687 stay 0xFF.
                    byte[] RSA_OTP_BIN = File.ReadAllBytes(Stack_Rsa_path);
                    if (RSA_OTP_BIN.Length != 264 && RSA_OTP_BIN.Length != 392)
                    {
                        MessageBox.Show("Error RSA key length");
                        return;
                    }
                    else
                    {
                        byte[] RSA_OTP_tmp = Enumerable.Repeat((byte)0xFF, 392).ToArray();
                        for (int i = 0; i < RSA_OTP_BIN.Length; i++) RSA_OTP_tmp[i] = RSA_OTP_BIN[i];

                        for (int i = 0; i < 8; i++) OTP_data[376 + i] = RSA_OTP_tmp[i];
                        for (int i = 0; i < 384; i++) OTP_data[2304 + i] = RSA_OTP_tmp[i + 8];
                    }
                }

                // Offset 197 is changed only when DisDualChk is set; otherwise it keeps 0xFF.
                if (globalMain906X.globalOtpVM.DisDualChk)
                {
                    OTP_data[197] = 0xFB; // Disable Dual booting check
                }

                // Each unit writes its own image, named as its configuration is: unit 0
                // OTP_Boot_Image.bin, unit n OTP_Boot_Image_Sn.bin.
                string imageName = WhichStackUnit == 0 ? "OTP_Boot_Image.bin" : "OTP_Boot_Image_S" + WhichStackUnit + ".bin";
                // The file name is relative, so the file is created in the process's current
                // directory. This first pass fills 393216 bytes (0x60000) with 0xFF.
                // FileMode.OpenOrCreate does not truncate, so an existing longer file keeps its
                // bytes past that point.
                FileStream F1 = new FileStream(imageName, FileMode.OpenOrCreate); // Clean FW area
                F1.Seek(0, SeekOrigin.Begin);
                for (int i = 0; i < 393216; i++) F1.WriteByte(0xFF);
                F1.Close();

                // Firmware is copied from offset 0 and must fit below 0x40000 (262144 bytes),
                // because the writes that follow start there.
                byte[] fw_bin = File.ReadAllBytes(ToolConfig.FirmwarePath);
                FileStream fwStream = new FileStream(imageName, FileMode.OpenOrCreate);
                fwStream.Seek(0, SeekOrigin.Begin);
                for (uint i = 0; i < fw_bin.Length; i++) fwStream.WriteByte(fw_bin[i]);
                fwStream.Seek(0x40000, SeekOrigin.Begin);
                // flash_speed_channel and flash_cal_pattern are class fields and must each hold at
                // least 16 bytes. The calibration pattern ends at 0x40020, where the stack header
                // is written next without a seek.
                for (int i = 0; i < 16; i++) fwStream.WriteByte(flash_speed_channel[i]);
                fwStream.Seek(0x40010, SeekOrigin.Begin);
                for (int i = 0; i < 16; i++) fwStream.WriteByte(flash_cal_pattern[i]);

                //adding for stacking support
                byte[] Stack_Data = Enumerable.Repeat((byte)0xFF, 32).ToArray(); //stack mode config

                // The 32-byte stack header starts at 0xFF. Bytes 0 and 1 get fixed values, and
                // byte 3 becomes 0xFB when Cfglen is set.
                Stack_Data[0] = 0x99;
                Stack_Data[1] = 0x88;

                if (ToolConfig.Cfglen == true)
                {
                    Stack_Data[3] = 0xFB;
                }

                FileStream fw_read = new FileStream(ToolConfig.FirmwarePath, FileMode.OpenOrCreate);
                // fw_len is the firmware size in 16-byte blocks, rounded up: 100001 bytes gives
                // (100001 + 15) / 16 = 6251. Only its low 16 bits are kept, little-endian in bytes
                // 4 and 5, so 6251 (0x186B) is stored as 0x6B then 0x18.
                uint fw_len = (uint)(fw_read.Length + 15) / 0x10;
                fw_read.Close();
                Stack_Data[4] = (byte)((fw_len) & 0x000000FF);
                Stack_Data[5] = (byte)(((fw_len) & 0x0000FF00) >> 8);


                Stack_Data[2] &= 0xFF;

                // Bytes 6 and 7 hold the OTP data length in 16-byte blocks, rounded up and
                // little-endian. A length of 4096 gives 256, stored as 0x00 then 0x01.
                Stack_Data[6] = (byte)(((ToolConfig.QUARIREN_OTP_data_Len + 15) / 0x10) & 0x000000FF);
                Stack_Data[7] = (byte)((((ToolConfig.QUARIREN_OTP_data_Len + 15) / 0x10 & 0x0000FF00) >> 8));

                // Byte 2 clears bit 1 when there is OTP data and always clears bits 4 and 5. With
                // a nonzero length it ends as 0xFF & 0xFD & 0xCF = 0xCD.
                if (ToolConfig.QUARIREN_OTP_data_Len != 0)
                    Stack_Data[2] &= 0b1111_1101;
                Stack_Data[2] &= 0b1100_1111; //CCFT flash

                // The header occupies 0x40020–0x4003F. The following seek jumps to 262240
                // (0x40060), leaving 0x40040–0x4005F at 0xFF from the first pass.
                for (int i = 0; i < 32; i++) fwStream.WriteByte(Stack_Data[i]);


                fwStream.Seek(262240, SeekOrigin.Begin);


                // The OTP bytes are written from 0x40060, with the check byte directly after them.
                for (int i = 0; i < ToolConfig.QUARIREN_OTP_data_Len; i++) fwStream.WriteByte(OTP_data[i]);

                // The check byte is the XOR of every OTP data byte and is written right after
                // them. Seeding it from bytes 0 and 1 assumes QUARIREN_OTP_data_Len is at least 2.
                byte mc = (byte)(OTP_data[0] ^ OTP_data[1]);
                for (int i = 2; i < ToolConfig.QUARIREN_OTP_data_Len; i++)
                {
                    mc ^= OTP_data[i];
                }
                fwStream.WriteByte(mc);
                fwStream.Close();
                // The message appears once for each unit that completes, so a four-unit pass can
                // show it four times.
                MessageBox.Show("Generate OTP Programming Image success!");
            }
        }

    }
}
