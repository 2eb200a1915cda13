using PeldaLor.Utilities;
using System;
using System.IO;

namespace PeldaLor.ViewModels
{
    public partial class ProgramFlashVM
    {
        /// <summary>
        /// Writes the chosen file into the SPI flash at Addr, at most Length bytes, on the same
        /// interfaces and with the same host selection and init as eraseTask. Runs on the task
        /// programTask starts.
        /// </summary>
        public unsafe void program()
        {
            if (!ToolConfig.CheckConn())
            {
                System.Windows.MessageBox.Show("Connection Failed");
                return;
            }

            int rtn;
            IsFwUpdating = true;
            try
            {
                byte[] data = File.ReadAllBytes(filePath);
                uint len = Math.Min(Length, (uint)data.Length);

                NORVOLIO6665_ETHER_UPDATE_HOST_NUM(1);
                if (ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET)
                    privevio_spiflash_init();
                fixed (byte* buf = data)
                {
                    rtn = privevio_spiflash_program(Addr, len, buf);
                }

                IsFwUpdating = false;
                if (rtn == 0)
                    System.Windows.MessageBox.Show("Program Flash Successfully");
                else
                    System.Windows.MessageBox.Show("Program Flash Failed");
            }
            catch (Exception e)
            {
                IsFwUpdating = false;
                System.Windows.MessageBox.Show(e.ToString());
            }
        }
    }
}
