using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using PeldaLor.Utilities;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the 9075 update dialog: the flash update, erase and readback of its 906x
    /// sibling, plus the SPI flash calibration at the chosen channel (1, 2 or 4) and speed (12 to
    /// 100), as CombineFlashVM does it for the combined image. The pattern goes to calibrate.bin,
    /// the file the image generation reads when ToolConfig.Calibrate9075 is set.
    /// </summary>
    public class UpdateImage9075VM : UpdateImage906xVM
    {
        private RelayCommandParam _inputChannel = null;
        private RelayCommandParam _inputSpeed = null;
        private UInt32 selectedChannel;
        private UInt32 selectedSpeed;

        public UpdateImage9075VM()
        {
            SelectedSpeed = 12;
            SelectedChannel = 1;
        }

        public ICommand InputChannel
        {
            get { return _inputChannel ?? (_inputChannel = new RelayCommandParam(param => SelectedChannel = Convert.ToUInt32(param))); }
        }

        public ICommand InputSpeed
        {
            get { return _inputSpeed ?? (_inputSpeed = new RelayCommandParam(param => SelectedSpeed = Convert.ToUInt32(param))); }
        }

        public ICommand Calibrate_9075
        {
            get { return new RelayCommand(calibrate_9075, CanExecute); }
        }

        public UInt32 SelectedChannel
        {
            get { return selectedChannel; }
            set { selectedChannel = value; RaisePropertyChanged("SelectedChannel"); }
        }

        public UInt32 SelectedSpeed
        {
            get { return selectedSpeed; }
            set { selectedSpeed = value; RaisePropertyChanged("SelectedSpeed"); }
        }

        public void calibrate_9075()
        {
            if (NotBinaryMode == false)
                return;
            if (!ToolConfig.CheckConn())
            {
                MessageBox.Show("Connection Failed");
                return;
            }
            try
            {
                DataType.privevio_spic_pattern_s spic_pattern;
                int ret = privevio_spiflash_cal((byte)SelectedChannel, (byte)SelectedSpeed, out spic_pattern);
                if (ret == 0)
                {
                    File.WriteAllBytes("calibrate.bin", spic_pattern.pattern);
                    MessageBox.Show("Calibration Successfully");
                }
                else
                    MessageBox.Show("Calibration Failed");
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
        }
    }
}
