/*
 * Calibrates SPI flash through a native SDK call and merges two 384 KB zone images into one dual
 * image. The InputChannel and InputSpeed commands set the channel and speed, and calibrate_6620
 * passes them as bytes to privevio_spiflash_cal, saving the returned pattern to
 * program_calibrate.bin. When ToolConfig.CalibrateQUARIREN is set, combine reads the first 32
 * bytes of that file back into zone B, so calibration must have written it first. combine patches
 * both zone files in place and then writes zone A followed by zone B into Combine_Dual.bin.
 */
using PeldaLor.Utilities;
using System;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using System.Net.Sockets;
using PcapDotNet.Core;
using PcapDotNet.Packets.Ethernet;
using Microsoft.Win32;


namespace PeldaLor.ViewModels
{
    public class CombineFlashVM : ViewModelBase
    {
        /// <summary>
        /// Native calibration call; calibrate_6620 treats a return of 0 as success and only then
        /// uses the pattern in spic_pattern.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_spiflash_cal(byte ch, byte spd, out DataType.privevio_spic_pattern_s spic_pattern);

        /// <summary>
        /// Built on the first get and reused afterwards; inputChannel converts the command
        /// parameter.
        /// </summary>
        private RelayCommandParam _inputChannel = null;
        public ICommand InputChannel
        {
            get
            {
                if (_inputChannel == null)
                {
                    _inputChannel = new RelayCommandParam(
                      param => inputChannel(param));
                }
                return _inputChannel;
            }
        }
        private RelayCommandParam _inputSpeed = null;
        public ICommand InputSpeed
        {
            get
            {
                if (_inputSpeed == null)
                {
                    _inputSpeed = new RelayCommandParam(
                      param => inputSpeed(param));
                }
                return _inputSpeed;
            }
        }
        /// <summary>
        /// Unlike the two cached commands above, this getter and the next build a new RelayCommand
        /// on every get, and both share this.CanExecute.
        /// </summary>
        public ICommand Calibrate_6620
        {
            get { return new RelayCommand(this.calibrate_6620, this.CanExecute); }
        }
        public ICommand Combine
        {
            get { return new RelayCommand(this.combine, this.CanExecute); }
        }

        /// <summary>
        /// Sent to the DLL as a byte, so only the low 8 bits reach it; the constructor starts it at
        /// 1.
        /// </summary>
        private UInt32 selectChannel = 0;
        public UInt32 SelectedChannel
        {
            get { return selectChannel; }
            set
            {
                selectChannel = value;
                RaisePropertyChanged("SelectedChannel");
            }
        }
        private UInt32 selectedSpeed = 0;
        public UInt32 SelectedSpeed
        {
            get { return selectedSpeed; }
            set
            {
                selectedSpeed = value;
                RaisePropertyChanged("SelectedSpeed");
            }
        }

        /// <summary>
        /// Set by the view with no change notification; combine rejects null or empty paths before
        /// opening anything.
        /// </summary>
        private string zoneApath;
        private string zoneBpath;
        public string ZoneApath
        {
            get { return zoneApath; }
            set { zoneApath = value; }
        }
        public string ZoneBpath
        {
            get { return zoneBpath; }
            set { zoneBpath = value; }
        }
        public CombineFlashVM()
        {
            // Defaults used until a menu command changes them: speed 12, channel 1.
            this.SelectedSpeed = 12;
            this.SelectedChannel = 1;

        }
        /// <summary>
        /// Convert.ToUInt32 turns a numeric parameter such as "2" into 2; non-numeric or negative
        /// input throws and leaves the property unchanged.
        /// </summary>
        public void inputChannel(Object paramChip)
        {
            this.SelectedChannel = Convert.ToUInt32(paramChip);
        }
        public void inputSpeed(Object paramChip)
        {
            this.SelectedSpeed = Convert.ToUInt32(paramChip);
        }
        public void calibrate_6620()
        {
            int ret;
            byte spd;
            byte ch;
            DataType.privevio_spic_pattern_s spic_pattern = new DataType.privevio_spic_pattern_s();
            // The casts keep only the low byte, e.g. a speed of 300 would reach the DLL as 44.
            spd = (byte)this.SelectedSpeed;
            ch = (byte)this.SelectedChannel;
            // Nothing happens, not even a message, unless NotBinaryMode is true.
            if (NotBinaryMode == true)
            {
                var check = ToolConfig.CheckConn();
                if (check == false)
                    MessageBox.Show("Connection Failed");
                else
                {
                    try
                    {
                        
                        // The pattern is written to disk only when calibration succeeds, so
                        // program_calibrate.bin keeps its previous contents on failure.
                        ret = privevio_spiflash_cal(ch, spd, out spic_pattern);
                        if (ret == 0)
                        {
                            File.WriteAllBytes("./program_calibrate.bin", spic_pattern.pattern);
                            MessageBox.Show("Calibration Successfully");
                        }
                        else
                            MessageBox.Show("Calibration Failed");
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the native call or the file write go to the execution
                        // log rather than to a message box.
                        ExecLogsWriter(ex.ToString());
                        ExecLogsNewLine();
                    }
                }
            }

        }

        public void combine()
        {
            // Both paths are checked before any file is read, so a missing selection leaves every
            // file untouched.
            if (ZoneApath == "" || ZoneApath == null)
            {
                MessageBox.Show("Zone A Image Path is null, please browse correct file!");
                return;
            }
            else if (ZoneBpath == "" || ZoneBpath == null)
            {
                MessageBox.Show("Zone B Image Path is null, please browse correct file!");
                return;
            }
            byte[] data1 = File.ReadAllBytes(ZoneApath);
            // 393216 bytes is 384 × 1024; any other size stops the merge before anything is
            // written.
            if (data1.Length != 393216)
            {
                MessageBox.Show("Length of Zone A File is not 384KB. Please import correct file");
                return;
            }
            byte[] data2 = File.ReadAllBytes(ZoneBpath);
            if (data2.Length != 393216)
            {
                MessageBox.Show("Length of Zone B File is not 384KB. Please import correct file");
                return;
            }
            // Creates or truncates the output; File.Copy below overwrites it again.
            FileStream file = new FileStream("Combine_Dual.bin", FileMode.Create);
            file.Close();

            // Both zone files are opened for writing, so the patches below change the source
            // images on disk.
            FileStream fsr1 = new FileStream(ZoneApath, FileMode.OpenOrCreate);
            FileStream fsr2 = new FileStream(ZoneBpath, FileMode.OpenOrCreate);
            // Zone B receives the first 32 bytes of program_calibrate.bin at offset 262144 (256
            // KB); File.Open throws if calibrate_6620 has never written that file.
            if (ToolConfig.CalibrateQUARIREN == true)
            {
                byte[] cali = new byte[32];
                BinaryReader r = new BinaryReader(File.Open("program_calibrate.bin", FileMode.Open));
                cali = r.ReadBytes(32);
                r.Close();
                fsr2.Seek(262144, SeekOrigin.Begin);
                for (int i = 0; i < 32; i++)
                    fsr2.WriteByte(cali[i]);
               
            }

            // Zone A's byte at 262178, offset 2 of the 32-byte block at 262176, has its lowest bit
            // cleared, e.g. 0x03 becomes 0x02.
            byte[] status11 = new byte[1];
            fsr1.Seek(262178, SeekOrigin.Begin);
            fsr1.Read(status11, 0, 1);
            status11[0] = (byte)(status11[0] & 0b11111110);
            fsr1.Seek(262178, SeekOrigin.Begin);
            fsr1.WriteByte(status11[0]);
            // The block is read after the status write, so byte 31 is rebuilt as the XOR of bytes
            // 0 to 30 including the new status, and is written back at 262207 (262176 + 31).
            byte[] sector_backup1 = new byte[32];
            fsr1.Seek(262176, SeekOrigin.Begin);
            fsr1.Read(sector_backup1, 0, 32);
            sector_backup1[31] = (byte)(sector_backup1[0] ^ sector_backup1[1]);
            for (int i = 2; i < 31; i++)
                sector_backup1[31] = (byte)(sector_backup1[31] ^ sector_backup1[i]);
            fsr1.Seek(262207, SeekOrigin.Begin);
            fsr1.WriteByte(sector_backup1[31]);
            fsr1.Close();

            // Zone B gets the same steps; masking with all ones keeps its status byte as it was,
            // so only the check byte is recomputed.
            byte[] status21 = new byte[1];
            fsr2.Seek(262178, SeekOrigin.Begin);
            fsr2.Read(status21, 0, 1);
            status21[0] = (byte)(status21[0] & 0b11111111);
            fsr2.Seek(262178, SeekOrigin.Begin);
            fsr2.WriteByte(status21[0]);
            byte[] sector_backup2 = new byte[32];
            fsr2.Seek(262176, SeekOrigin.Begin);
            fsr2.Read(sector_backup2, 0, 32);
            sector_backup2[31] = (byte)(sector_backup2[0] ^ sector_backup2[1]);
            for (int i = 2; i < 31; i++)
                sector_backup2[31] = (byte)(sector_backup2[31] ^ sector_backup2[i]);
            fsr2.Seek(262207, SeekOrigin.Begin);
            fsr2.WriteByte(sector_backup2[31]);
            fsr2.Close();

            // The output is built from the patched files: zone A fills bytes 0 to 393215, and zone
            // B, reread after patching, fills 393216 to 786431, giving 786432 bytes.
            File.Copy(ZoneApath, "Combine_Dual.bin", true);
            byte[] data = File.ReadAllBytes(ZoneBpath);


            FileStream fsr = new FileStream("Combine_Dual.bin", FileMode.OpenOrCreate);
            fsr.Seek(393216, SeekOrigin.Begin);
            // Write the data to the file
            for (UInt32 u32i = 0; u32i < 393216; u32i++)
            {
                fsr.WriteByte(data[u32i]);
            }
            fsr.Close();
            MessageBox.Show("Combine Image success!");
        }

    }

}
