/*
 * Collects the options for building a firmware binary and writes them into the shared static
 * ToolConfig settings: a hex version number, several checkbox flags, an optional 32-byte
 * calibration file and the firmware file path. Each checkbox handler copies its box into
 * ToolConfig as soon as it is clicked. OKBtn_Click copies four of those boxes again before
 * closing, so those four match the screen even if no click event fired. Choosing a firmware file
 * reads one byte from it to set the ROM or pure-flash flag, and the label reports that flag. The
 * window cancels every close until OK succeeds, and the caller then reads returnVerNum and
 * makeBinContinue.
 */
using PeldaLor.Utilities;
using System;
using System.ComponentModel;
using System.IO;

using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// BinVerDialog.xaml 的交互逻辑
    /// </summary>
    public partial class BinVerDialog : Window
    {
        /// <summary>
        /// Set from the text box read as hexadecimal, so "0x1A" gives 26; it only holds a confirmed
        /// value when makeBinContinue is true.
        /// </summary>
        public uint returnVerNum;
        /// <summary>
        /// Becomes true only on a successful OK; Window_Closing checks it to decide whether closing
        /// is allowed, so a false value after the dialog tells the caller nothing was confirmed.
        /// </summary>
        public bool makeBinContinue;
        /// <summary>
        /// One-byte buffer that JudgeFwVersion fills from the firmware file.
        /// </summary>
        private byte[] fwVer = new byte[1];

        public BinVerDialog()
        {
            this.InitializeComponent();
            // The default text parses to 0, so pressing OK without typing gives version 0.
            this.InputNumber.Text = "0x0";
			// When a firmware path is already set, the label is filled from the stored
			// ROM/pure-flash flag without reading the file again.
			if (Utilities.ToolConfig.FirmwarePath != "" && Utilities.ToolConfig.FirmwarePath != null)
			{
				if (Utilities.ToolConfig.PureFlashorPatch == 1)
					FirmwareVer.Content = "Chosen firmware is for ROM";
				else
					FirmwareVer.Content = "Chosen firmware is for pure flash";
			}
			// The address shown depends on the selected tool version; any other version leaves the
			// label as it is.
			if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                this.VerRegAddr.Content = "*Self-defined version number will be stored in address: 0x5A004C";
            else if (Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.NORVOLIO906X)
                this.VerRegAddr.Content = "*Self-defined version number will be stored in address: 0x1B004C";

            // Every time the dialog opens these two flags are cleared, so they are only on if the
            // user ticks their boxes during this visit.
            ToolConfig.IsQUARIREN = false;
            ToolConfig.Programmer = false;
            cfg_len.Content = "2 Bytes";
        }

        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Bad text such as "0x1G", or a value above 0xFFFFFFFF, throws and jumps to the
                // catch, so none of the checkbox writes below take place.
                this.returnVerNum = Convert.ToUInt32(InputNumber.Text, 16);
                if(WUP_P6.IsChecked == true)
                    ToolConfig.Wup_p6 = true;
                else
                    ToolConfig.Wup_p6 = false;
                if (WUP_P7.IsChecked == true)
                    ToolConfig.Wup_p7 = true;
                else
                    ToolConfig.Wup_p7 = false;
                // The label follows the flag: checked means 4 bytes, unchecked means 2 bytes.
                if (cfglength.IsChecked == true)
                {
                    ToolConfig.Cfglen = true;
                    cfg_len.Content = "4 Bytes";
                }
                else
                {
                    ToolConfig.Cfglen = false;
                    cfg_len.Content = "2 Bytes";
                }
                if (Attach_Hash.IsChecked == true)
                    ToolConfig.Is_attch_hash = true;
                else
                    ToolConfig.Is_attch_hash = false;
            }
            catch
            {
                // Returning here leaves the dialog open so the user can correct the number.
                System.Windows.MessageBox.Show("Invalid version number format!");
                return;
            }
            // The number is checked before the path, and a missing path also keeps the window
            // open.
            if (ToolConfig.FirmwarePath == null || ToolConfig.FirmwarePath == "")
            {
                System.Windows.MessageBox.Show("Please specify Firmware Binary path");
            }
            else
            {
                // The flag must be set before Close, because Window_Closing cancels the close
                // unless it is true.
                this.makeBinContinue = true;
                this.Close();
            }
        }

        private void FirmwareOKBtn_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog load = new System.Windows.Forms.OpenFileDialog())
            {
                load.InitialDirectory = @System.Windows.Forms.Application.StartupPath;
                System.Windows.Forms.DialogResult selectResult = load.ShowDialog();
                if (selectResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The path is stored first because JudgeFwVersion opens the file from
                    // ToolConfig.FirmwarePath.
                    ToolConfig.FirmwarePath = load.FileName;
					JudgeFwVersion();
					if (Utilities.ToolConfig.PureFlashorPatch == 1)
						FirmwareVer.Content = "Chosen firmware binary is for ROM";
					else
						FirmwareVer.Content = "Chosen firmware binary is for pure flash";
				}
				else
				{
					// Cancelling keeps the earlier path, flag and label.
					return;
				}
			}
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Any close attempt, whether from Close or the title bar, is cancelled unless OK has
            // set the flag.
            if (this.makeBinContinue)
                return;
            this.makeBinContinue = false;
            e.Cancel = true;//取消掉關閉，假裝關閉了
        }
		
		/// <summary>
		/// Reads the byte at offset 16369 and keeps bit 5 (mask 0x20): a byte of 0x3C gives 1
		/// (ROM), a byte of 0x1C gives 0 (pure flash).
		/// </summary>
		private void JudgeFwVersion()
		{
			int readOrPatch;
			FileStream read_fs = new FileStream(Utilities.ToolConfig.FirmwarePath, FileMode.Open, FileAccess.Read);
			read_fs.Seek(16369, SeekOrigin.Begin);
			read_fs.Read(fwVer, 0, 1);
			readOrPatch = (fwVer[0] & 0x20) >> 5;//0:pure flash 1:ROM
			if (readOrPatch == 1)
				ToolConfig.PureFlashorPatch = 1;
			else
				ToolConfig.PureFlashorPatch = 0;
			read_fs.Close();
		}

        /// <summary>
        /// This handler and the ones below copy their checkbox into ToolConfig on every click.
        /// </summary>
        private void Programmer_Click(object sender, RoutedEventArgs e)
        {
            if (programmer.IsChecked == true)
                ToolConfig.Programmer = true;
            else 
                ToolConfig.Programmer = false;
        }

        private void WUP_P6_Click(object sender, RoutedEventArgs e)
        {
            if (WUP_P6.IsChecked == true)
                ToolConfig.Wup_p6 = true;
            else
                ToolConfig.Wup_p6 = false;
        }

        private void WUP_P7_Click(object sender, RoutedEventArgs e)
        {
            if (WUP_P7.IsChecked == true)
                ToolConfig.Wup_p7 = true;
            else
                ToolConfig.Wup_p7 = false;
        }

        private void Attach_Hash_Click(object sender, RoutedEventArgs e)
        {
            if (Attach_Hash.IsChecked == true)
                ToolConfig.Is_attch_hash = true;
            else
                ToolConfig.Is_attch_hash = false;
        }

        private void QUARIREN_checkbox_Click(object sender, RoutedEventArgs e)
        {
            if (QUARIREN_checkbox.IsChecked == true)
                ToolConfig.IsQUARIREN = true;
            else
                ToolConfig.IsQUARIREN = false;
        }

        private void Calibrate_select_Click(object sender, RoutedEventArgs e)
        {
            if(Calibrate_select.IsChecked == true)
            {
                // The flag is set before a file is picked, so cancelling the picker leaves it true
                // while Califile keeps its previous value.
                ToolConfig.Caliselect = true;
                using (System.Windows.Forms.OpenFileDialog load = new System.Windows.Forms.OpenFileDialog())
                {
                    load.InitialDirectory = @System.Windows.Forms.Application.StartupPath + "//Calibration";
                    System.Windows.Forms.DialogResult selectResult = load.ShowDialog();
                    if (selectResult == System.Windows.Forms.DialogResult.OK)
                       ToolConfig.Califile = load.FileName;
                    else
                        return;
                    // The calibration file must be exactly 32 bytes long; any other size clears
                    // Califile and shows a message.
                    if (new FileInfo(ToolConfig.Califile).Length != 32)
                    {
                        System.Windows.MessageBox.Show("Please select correct file whose length is 32 bytes as a calibration file");
                        ToolConfig.Califile = "";
                        return;
                    }
                }
            }
            else
                ToolConfig.Caliselect = false;
        }

        /// <summary>
        /// Uses the same flag-to-label mapping as OKBtn_Click, so the label updates as soon as the
        /// box is clicked.
        /// </summary>
        private void Cfglength_Click(object sender, RoutedEventArgs e)
        {
            if (cfglength.IsChecked == true)
            {
                ToolConfig.Cfglen = true;
                cfg_len.Content = "4 Bytes";
            }
            else
            {
                ToolConfig.Cfglen = false;
                cfg_len.Content = "2 Bytes";
            }
        }
    }
}
