/*
 * A WPF view model for a flash screen, with bindable address, length, file path and busy flags,
 * plus commands to program, erase and pick a file. Erase checks the saved interface and the
 * connection on the UI thread, then runs the native erase on a worker task raced against a
 * 120-second timeout. The native calls come from one SDK DLL using the C calling convention.
 * Program runs program() on a separate task.
 */
using PeldaLor.Utilities;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace PeldaLor.ViewModels
{
    public partial class ProgramFlashVM : ViewModelBase
    {
        /// <summary>
        /// Backing fields; each public setter writes its field and then raises a change
        /// notification under the property's name.
        /// </summary>
        private uint addr;
        private uint length;
        private string filepath;
        private bool isFwUpdating = false;
        private bool isErasing = false;
        /// <summary>
        /// Takes a raw byte pointer, so a call needs an unsafe context and a buffer that stays
        /// fixed in memory for the call.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_spiflash_program", CallingConvention = CallingConvention.Cdecl)]
        public static unsafe extern int privevio_spiflash_program(uint address, uint len, byte* buf);

        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_spi_flash_chip_erase_for_ethernet", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_spi_flash_chip_erase_for_ethernet();

        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_spiflash_eraseall", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_spiflash_eraseall();

        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "NORVOLIO6665_ETHER_UPDATE_HOST_NUM", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO6665_ETHER_UPDATE_HOST_NUM(int host);

        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_spiflash_init", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_spiflash_init();
        public uint Addr
        {
            get { return addr; }
            set
            {
                addr = value;
                RaisePropertyChanged("Addr");
            }
        }
        public uint Length
        {
            get { return length; }
            set
            {
                length = value;
                RaisePropertyChanged("Length");
            }
        }

        /// <summary>
        /// The notification string "filePath" matches this lower-case property name; renaming one
        /// without the other stops bindings from updating.
        /// </summary>
        public string filePath
        {
            get { return filepath; }
            set
            {
                filepath = value;
                RaisePropertyChanged("filePath");
            }
        }

        public bool IsFwUpdating
        {
            get { return isFwUpdating; }
            set
            {
                isFwUpdating = value;
                RaisePropertyChanged("IsFwUpdating");
            }
        }

        public bool IsErasing
        {
            get { return isErasing; }
            set
            {
                isErasing = value;
                RaisePropertyChanged("IsErasing");
            }
        }
        /// <summary>
        /// Each read builds a new RelayCommand; all three commands share CanExecute.
        /// </summary>
        public ICommand Program
        {
            get
            {
                return new RelayCommand(programTask, CanExecute);
            }
        }
        public ICommand Erase
        {
            get
            {
                return new RelayCommand(erase, CanExecute);
            }
        }

        public ICommand Browse
        {
            get
            {
                return new RelayCommand(browse, CanExecute);
            }
        }

        public ProgramFlashVM()
        {
            this.Addr = 0x0;
            // 786432 is 768 × 1024, so the default range is 768 KiB starting at address 0.
            this.Length = (uint)786432;
        }

        /// <summary>
        /// Starts program() on the thread pool and returns at once; the Task is not kept, so
        /// nothing waits on it.
        /// </summary>
        public void programTask()
        {
            Task task = new Task(() => program());
            task.Start();
        }

        public async void erase()
        {
            // Runs only when the saved interface is I2C, SPI or MDC_MDIO (the negated test) or
            // ETHERNET; for any other interface the command returns without doing anything.
            if (!(ToolConfig.SavedIF != ToolConfig.Interface.I2C &&
                 ToolConfig.SavedIF != ToolConfig.Interface.SPI &&
                 ToolConfig.SavedIF != ToolConfig.Interface.MDC_MDIO) || ToolConfig.SavedIF == ToolConfig.Interface.ETHERNET)
            {
                // A failed connection check stops here, before the busy flag is set or any native
                // call is made.
                bool isConnBuilt = ToolConfig.CheckConn();
                if (!isConnBuilt)
                {
                    System.Windows.MessageBox.Show("Connection Failed");
                    return;
                }
                var timeoutTask = Task.Delay(TimeSpan.FromSeconds(120));
                var eraseTask = Task.Run(() => this.eraseTask());
                // WhenAny does not cancel the slower task, so after a timeout the native erase may
                // still be running while IsErasing already reads false.
                var which = await Task.WhenAny(eraseTask, timeoutTask);

                if (which == eraseTask)
                {
                    // The erase task shows its own result message, so nothing more is done here.
                    return;
                }
                else
                {
                    IsErasing = false;
                    System.Windows.MessageBox.Show("SPI erasing timeout");
                }
            }
        }

        public void eraseTask()
        {
            int rtn;
            // Set before any native call so bound UI can show the busy state; every exit path
            // below clears it.
            IsErasing = true;
            try
            {
                // Host number 1 is set on every erase, whatever the interface.
                NORVOLIO6665_ETHER_UPDATE_HOST_NUM(1);
                if (ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET)
                {
                    // The init result is only printed; rtn is then overwritten by the erase-all
                    // result, which alone decides success.
                    rtn = privevio_spiflash_init();
                    Console.WriteLine(rtn);
                    rtn = privevio_spiflash_eraseall();
                }    
                else
                {
                    rtn = privevio_spi_flash_chip_erase_for_ethernet();
                }               
                // Zero from the native call counts as success; any other value counts as failure.
                if(rtn == 0)
                {
                    IsErasing = false;
                    System.Windows.MessageBox.Show("Flash erase Successfully");
                }
                else
                {
                    IsErasing = false;
                    System.Windows.MessageBox.Show("Flash erase Failed");
                }
            }
            catch (Exception e)
            {
                // Exceptions are reported with their full text instead of escaping the task.
                IsErasing = false;
                System.Windows.MessageBox.Show(e.ToString());
            }
        }
        public void browse()
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                // The dialog opens in the application's startup folder; cancelling leaves filePath
                // unchanged.
                fileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                DialogResult result = fileDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                    this.filePath = fileDialog.FileName;
                else return;
            }
        }
    }
}
