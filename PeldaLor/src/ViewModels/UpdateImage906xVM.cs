/*
 * Drives firmware work on a flash device over the saved register bus: updating from a chosen file,
 * erasing, calibrating and reading back. Command properties bind to handler methods, which check
 * ToolConfig's saved interface and connection and then call native SDK entry points. Both update
 * paths store the chosen path in filePath and start a Task that brackets the flash call with a
 * register write of 0x91 before and 0x8A after, over I2C, SPI or MDC/MDIO; calibrate uses the same
 * bracket. Erase runs on a pool task raced against a 15-second delay, while calibrate and readback
 * run on the caller's thread. IsFwUpdating, IsSpiErasing and ReadStatus report progress through
 * change notifications.
 */
using Microsoft.Win32;
using PcapDotNet.Core;
using PcapDotNet.Packets;
using System;
using System.ComponentModel;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using Application = System.Windows.Application;
using Application_Forms = System.Windows.Forms.Application;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using DialogResult = System.Windows.Forms.DialogResult;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for the flash commands; every handler calls ToolConfig.CheckConn itself before
    /// any native call and returns after a "Connection Failed" box when it reports false.
    /// </summary>
    public class UpdateImage906xVM : ViewModelBase
    {
        //updatefw
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint spi_flash_update512K(char[] fileName, uint sel);
        /// <summary>
        /// Called only by updatePureFwTask with sel 1, key 0 and fileNum 1; a nonzero return is
        /// treated as failure.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint spi_flash_update(char[] fileName, uint sel, uint key, uint fileNum);

        /// <summary>
        /// Called by eraseTask; a return of 0 is reported as a successful erase.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_spiflash_eraseall();
        /// <summary>
        /// Called by calibrate, which reports success only when this returns 0.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int spi_flash_calibration();

        /// <summary>
        /// Imported from PeldaLor_SDK906X.dll, while every other entry point here comes from
        /// PeldaLor_SDK6620.dll; both DLLs must be present for readback to load.
        /// </summary>
        [DllImport("PeldaLor_SDK906X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_spiflash_read(uint flashAddress, uint len, byte[] buf);

        /// <summary>
        /// Register access pairs for the three buses; regVal is passed by ref on the read calls so
        /// the native side can write into it. Each flash routine picks one pair by
        /// ToolConfig.SavedIF.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_I2C_READ(uint regAddr, ref uint regVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_I2C_WRITE(uint regAddr, uint regVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SPI_READ(uint regAddr, ref uint regVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SPI_WRITE(uint regAddr, uint regVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_MDCMDIO_READ(uint regAddr, ref uint regVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_MDCMDIO_WRITE(uint regAddr, uint regVal);


        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_spiflash_cal(byte ch, byte spd, out privevio_spic_pattern_s spic_pattern);

        BackgroundWorker backgroundWorker1 = new BackgroundWorker();
        /// <summary>
        /// Path from the last accepted file dialog; updateFw and updatePureFw set it before
        /// starting their task, which reads it, so a new selection replaces the previous one.
        /// </summary>
        string filePath="";
        uint host_cnt=0;
        /// <summary>
        /// Backing field for ReadStatus; assigning it directly skips the change notification.
        /// </summary>
        public string readStatus = "";
        /// <summary>
        /// Assigns through the properties so bindings receive initial notifications; ReadStatus
        /// starts at "0K", the same count-then-K form readback writes.
        /// </summary>
        public UpdateImage906xVM()
        {
            IsFwUpdating    = false;
            IsSpiErasing    = false;
            ReadStatus = "0K";
        }

        /// <summary>
        /// Progress text set by readback during its chunk loop.
        /// </summary>
        public string ReadStatus
        {
            get
            {
                return readStatus;
            }
            set
            {
                readStatus = value;
                RaisePropertyChanged("ReadStatus");
            }
        }



        /// <summary>
        /// Each getter builds a new RelayCommand on every read, and all five commands share the
        /// same CanExecute predicate.
        /// </summary>
        public ICommand UpdateFw
        {
            get
            {
                return new RelayCommand(updateFw, CanExecute);
            }
        }

        public ICommand UpdatePureFw
        {
            get
            {
                return new RelayCommand(updatePureFw, CanExecute);
            }
        }

        public ICommand Calibrate
        {
            get
            {
                return new RelayCommand(calibrate, CanExecute);
            }
        }

        public ICommand ReadBack
        {
            get
            {
                return new RelayCommand(readback, CanExecute);
            }
        }

        public ICommand Erase
        {
            get
            {
                return new RelayCommand(erase, CanExecute);
            }
        }

        /// <summary>
        /// Lets the user pick an image, with the dialog starting in the application folder, then
        /// starts updateFwTask for I2C, SPI or MDC/MDIO; a cancelled dialog, a failed connection
        /// check, Ethernet or any other interface ends here with no task.
        /// </summary>
        public void updateFw()
        {
            using (OpenFileDialog PicDlg = new OpenFileDialog())
            {
                PicDlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                DialogResult result = PicDlg.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    filePath = PicDlg.FileName;
                }
                else
                    return;
            }

            if (ToolConfig.SavedIF == ToolConfig.Interface.I2C || ToolConfig.SavedIF == ToolConfig.Interface.SPI || ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
            {
                bool isConnBuilt = ToolConfig.CheckConn();
                if(isConnBuilt==false)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }

                // BACKGROUND THREAD
                Task task = new Task(updateFwTask);
                // Start is not awaited, so this returns at once and the task reports its outcome
                // with its own message boxes.
                task.Start();
            }
            else if (ToolConfig.SavedIF == ToolConfig.Interface.ETHERNET)
            {
                // Ethernet is accepted but starts nothing.
                return;
            }
        }

        /// <summary>
        /// Same flow as updateFw, except the dialog opens in its default folder and the task is
        /// updatePureFwTask, which calls spi_flash_update instead of the 512K routine.
        /// </summary>
        public void updatePureFw()
        {
            using (OpenFileDialog PicDlg = new OpenFileDialog())
            {
                DialogResult result = PicDlg.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    filePath = PicDlg.FileName;
                }
                else
                    return;
            }

            if (ToolConfig.SavedIF == ToolConfig.Interface.I2C || ToolConfig.SavedIF == ToolConfig.Interface.SPI || ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
            {
                bool isConnBuilt = ToolConfig.CheckConn();
                if (isConnBuilt == false)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }

                // BACKGROUND THREAD
                Task task = new Task(updatePureFwTask);
                task.Start();
            }
            else if (ToolConfig.SavedIF == ToolConfig.Interface.ETHERNET)
            {
                return;
            }
        }

        /// <summary>
        /// async void frees the calling thread while the erase runs on the thread pool;
        /// Task.WhenAny completes with whichever of the erase task or the 15-second delay finishes
        /// first.
        /// </summary>
        public async void erase()
        {
            if (ToolConfig.SavedIF == ToolConfig.Interface.I2C || ToolConfig.SavedIF == ToolConfig.Interface.SPI || ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
            {
                bool isConnBuilt = ToolConfig.CheckConn();
                if (isConnBuilt == false)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }

                Task delay = Task.Delay(TimeSpan.FromSeconds(15.0));

                Task task = Task.Run(() => eraseTask());

                // If the erase wins, eraseTask has already cleared IsSpiErasing and shown its own
                // result, so nothing is left to do.
                if (task == await Task.WhenAny(task, delay) )
                {
                    return;
                }
                else
                {
                    // The erase task is not cancelled here; it keeps running and may later show
                    // its own result box after this timeout message.
                    IsSpiErasing = false;
                    MessageBox.Show("SPI erasing timeout");

                    return;
                }

            }
            else if (ToolConfig.SavedIF == ToolConfig.Interface.ETHERNET)
            {
                return;
            }
            
        }

        //spi_flash_calibration
        public void calibrate()
        {
            uint read_value = 0;

            // Acts only when NotBinaryMode is true, otherwise returns silently. Unlike the update
            // commands it checks the connection for any interface, and for an interface missing
            // from the switches only spi_flash_calibration runs, with no register writes.
            if (NotBinaryMode == true)
            {
                bool isConnBuilt = ToolConfig.CheckConn();
                if (isConnBuilt == false)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }

                try
                {
                    // The 0x91 write must precede spi_flash_calibration and the 0x8A write follow
                    // it, each after a read of register 0x00 on the same bus; the update tasks use
                    // the identical bracket, so changing a value means changing it in all three
                    // places.
                    switch (ToolConfig.SavedIF)
                    {
                        case ToolConfig.Interface.I2C:
                            NORVOLIO906X_REGIF_I2C_READ(0x00, ref read_value);
                            NORVOLIO906X_REGIF_I2C_WRITE(0xFFFF01, 0x91);
                            break;

                        case ToolConfig.Interface.SPI:
                            NORVOLIO906X_REGIF_SPI_READ(0x00, ref read_value);
                            NORVOLIO906X_REGIF_SPI_WRITE(0xFFFF01, 0x91);
                            break;

                        case ToolConfig.Interface.MDC_MDIO:
                            NORVOLIO906X_REGIF_MDCMDIO_READ(0x00, ref read_value);
                            NORVOLIO906X_REGIF_MDCMDIO_WRITE(0xFFFF01, 0x91);
                            break;
                    }

                    

                    // result is held until the closing write is done, so the message reflects only
                    // spi_flash_calibration's return code.
                    int result = spi_flash_calibration();

                    switch (ToolConfig.SavedIF)
                    {
                        case ToolConfig.Interface.I2C:
                            NORVOLIO906X_REGIF_I2C_READ(0x00, ref read_value);
                            NORVOLIO906X_REGIF_I2C_WRITE(0xFFFF01, 0x8A);
                            break;

                        case ToolConfig.Interface.SPI:
                            NORVOLIO906X_REGIF_SPI_READ(0x00, ref read_value);
                            NORVOLIO906X_REGIF_SPI_WRITE(0xFFFF01, 0x8A);
                            break;

                        case ToolConfig.Interface.MDC_MDIO:
                            NORVOLIO906X_REGIF_MDCMDIO_READ(0x00, ref read_value);
                            NORVOLIO906X_REGIF_MDCMDIO_WRITE(0xFFFF01, 0x8A);
                            break;
                    }

                    if (result == 0)
                        MessageBox.Show("Calibration Successfully");
                    else
                        MessageBox.Show("Calibration Failed");
                }
                catch (Exception e)
                {
                    // Failures go to the execution log instead of a message box.
                    ExecLogsWriter(e.ToString());
                    ExecLogsNewLine();
                }
            }
        }

        //privevio_spiflash_read
        public void readback()
        {
            // Reads 512 KiB of flash starting at address 512 * 1024 = 524288 and saves it to
            // flash_readback.bin, all on the caller's thread; only acts when NotBinaryMode is
            // true.
            if (NotBinaryMode == true)
            {
                bool isConnBuilt = ToolConfig.CheckConn();
                if (isConnBuilt == false)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }

                try
                {
                    try
                    {
                        // Chunk loop: cnt 0 reads flash 524288 to 525311 into buffer bytes 0 to
                        // 1023, cnt 1 reads from 525312 into 1024 to 2047, and after cnt 511 the
                        // flash address has reached 1048576 and the buffer is full.
                        byte[] readback = new byte[512 * 1024];
                        uint flashAddress = 512 * 1024;
                        uint bufferOffset = 0;
                        for (uint cnt = 0; cnt < 512; cnt++)
                        {
                            byte[] tmp = new byte[1024];
                            privevio_spiflash_read(flashAddress, 1024, tmp);
                            Array.Copy(tmp, 0, readback, bufferOffset, 1024);
                            flashAddress += 1024;
                            bufferOffset += 1024;
                            Console.WriteLine(bufferOffset);

                            // BeginInvoke queues the status update on the dispatcher without
                            // waiting, so the loop does not block on the UI.
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                ReadStatus = cnt.ToString() + "K";
                            }));
                        }
                        // Relative path, so the file is written to the process's current directory
                        // and any earlier file of that name is overwritten.
                        File.WriteAllBytes("flash_readback.bin", readback);
                    }
                    catch (Exception)
                    {
                        // Any failure in the loop or the file write ends here, before the success
                        // box that names the file.
                        MessageBox.Show("Error!!!");
                        return;
                    }

                    MessageBox.Show("flash_readback.bin");
                }
                catch (Exception e)
                {
                    ExecLogsWriter(e.ToString());
                    ExecLogsNewLine();
                }
            }
        }

        /// <summary>
        /// Runs on the pool thread started by erase; sets IsSpiErasing for the duration and clears
        /// it on success, failure or exception, each time before showing the result.
        /// </summary>
        public void eraseTask()
        {
            int result;

            IsSpiErasing = true;

                try
                {
                    result = privevio_spiflash_eraseall();

                    if (result == 0)
                    {
                        IsSpiErasing = false;
                        MessageBox.Show("Flash erase Successfully");
                    }
                    else
                    {
                        IsSpiErasing = false;
                        MessageBox.Show("Flash erase Failed");
                    }

                }
                catch (Exception e)
                {
                    IsSpiErasing = false;
                    MessageBox.Show(e.ToString());
                }
        }


        /// <summary>
        /// Runs on the Task started by updateFw and reads the filePath set there. IsFwUpdating
        /// stays true from entry until one of three exits, a failure code, an exception or
        /// completion, each clearing it before its message.
        /// </summary>
        public void updateFwTask()
        {
            IsFwUpdating = true;

            uint result1 = 0;
            uint sel = 1;
            uint read_value = 0;
           
            try
            {
                switch (ToolConfig.SavedIF)
                {
                    case ToolConfig.Interface.I2C:
                        NORVOLIO906X_REGIF_I2C_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_I2C_WRITE(0xFFFF01, 0x91);
                        break;

                    case ToolConfig.Interface.SPI:
                        NORVOLIO906X_REGIF_SPI_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_SPI_WRITE(0xFFFF01, 0x91);
                        break;

                    case ToolConfig.Interface.MDC_MDIO:
                        NORVOLIO906X_REGIF_MDCMDIO_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_MDCMDIO_WRITE(0xFFFF01, 0x91);
                        break;
                }

                // A null character is appended so the char array handed to native code ends with a
                // terminator.
                result1 = spi_flash_update512K((filePath + "\0").ToCharArray(), sel);

                switch (ToolConfig.SavedIF)
                {
                    case ToolConfig.Interface.I2C:
                        NORVOLIO906X_REGIF_I2C_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_I2C_WRITE(0xFFFF01, 0x8A);
                        break;

                    case ToolConfig.Interface.SPI:
                        NORVOLIO906X_REGIF_SPI_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_SPI_WRITE(0xFFFF01, 0x8A);
                        break;

                    case ToolConfig.Interface.MDC_MDIO:
                        NORVOLIO906X_REGIF_MDCMDIO_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_MDCMDIO_WRITE(0xFFFF01, 0x8A);
                        break;
                }

                // Checked only after the closing register write, so on a normal return that write
                // happens whether or not the update succeeded.
                if (result1 != 0)
                {
                    IsFwUpdating = false;
                    MessageBox.Show("Update FW Failed");
                    return;
                }
            }
            catch (Exception e)
            {
                IsFwUpdating = false;
                MessageBox.Show(e.ToString());
                return;
            }
            IsFwUpdating = false;
            MessageBox.Show("Update FW Completed");
        }

        /// <summary>
        /// Same sequence as updateFwTask, differing only in calling spi_flash_update with sel 1,
        /// key 0 and fileNum 1 on the file chosen by updatePureFw.
        /// </summary>
        public void updatePureFwTask()
        {
            IsFwUpdating = true;

            uint result1 = 0;
            uint read_value = 0;

            try
            {
                switch (ToolConfig.SavedIF)
                {
                    case ToolConfig.Interface.I2C:
                        NORVOLIO906X_REGIF_I2C_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_I2C_WRITE(0xFFFF01, 0x91);
                        break;

                    case ToolConfig.Interface.SPI:
                        NORVOLIO906X_REGIF_SPI_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_SPI_WRITE(0xFFFF01, 0x91);
                        break;

                    case ToolConfig.Interface.MDC_MDIO:
                        NORVOLIO906X_REGIF_MDCMDIO_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_MDCMDIO_WRITE(0xFFFF01, 0x91);
                        break;
                }

                // The path is terminated the same way as in updateFwTask.
                result1 = spi_flash_update((filePath + "\0").ToCharArray(), 1, 0, 1);

                switch (ToolConfig.SavedIF)
                {
                    case ToolConfig.Interface.I2C:
                        NORVOLIO906X_REGIF_I2C_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_I2C_WRITE(0xFFFF01, 0x8A);
                        break;

                    case ToolConfig.Interface.SPI:
                        NORVOLIO906X_REGIF_SPI_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_SPI_WRITE(0xFFFF01, 0x8A);
                        break;

                    case ToolConfig.Interface.MDC_MDIO:
                        NORVOLIO906X_REGIF_MDCMDIO_READ(0x00, ref read_value);
                        NORVOLIO906X_REGIF_MDCMDIO_WRITE(0xFFFF01, 0x8A);
                        break;
                }

                if (result1 != 0)
                {
                    IsFwUpdating = false;
                    MessageBox.Show("Update FW Failed");
                    return;
                }
            }
            catch (Exception e)
            {
                IsFwUpdating = false;
                MessageBox.Show(e.ToString());
                return;
            }
            IsFwUpdating = false;
            MessageBox.Show("Update FW Completed");
        }



        //需要更新的變數
        private bool isFwUpdating;
        /// <summary>
        /// Set by the update tasks from their worker thread, so the change notification is raised
        /// on that thread.
        /// </summary>
        public bool IsFwUpdating
        {
            get
            {
                return isFwUpdating;
            }
            set
            {
                isFwUpdating = value;
                RaisePropertyChanged("IsFwUpdating");
            }
        }

        private bool isSpiErasing;
        /// <summary>
        /// Set true by eraseTask and cleared either by eraseTask or by erase on timeout, so both
        /// the pool thread and the caller of erase write it.
        /// </summary>
        public bool IsSpiErasing
        {
            get
            {
                return isSpiErasing;
            }
            set
            {
                isSpiErasing = value;
                RaisePropertyChanged("IsSpiErasing");
            }
        }
    }
}
