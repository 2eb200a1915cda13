/*
 * Lets the user choose SPI channel 1, 2 or 4 from a drop-down menu and writes a byte for that
 * choice to OTP through a native SDK library. The constructor wires the three menu items to
 * handlers that update both the button label and the SPIch field. Spi_Click later reads SPIch,
 * checks the interface and the connection, and makes a one-byte otpWriteByte call.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalOtpSpiFlash.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalOtpSpiFlash : UserControl
    {
        /// <summary>
        /// Channel last chosen in the menu, always 1, 2 or 4; Spi_Click reads it to pick the byte
        /// it writes.
        /// </summary>
        private int SPIch;
        /// <summary>
        /// Native write of len bytes from buf into OTP at addr, using the Cdecl convention;
        /// Spi_Click treats a return of 0 as success and any other value as failure.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int otpWriteByte(uint addr, ref byte buf, uint len);
        /// <summary>
        /// Native read of len bytes from OTP at otpAddr into buf, using the same convention as the
        /// write.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int otpReadByte(uint otpAddr, ref byte buf, uint len);
        public GlobalOtpSpiFlash()
        {
            InitializeComponent();
            // Each menu item gets its own handler, so the button label and SPIch stay in step with
            // the item clicked.
            MenuItemSPIch1.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(SPIch1Click));
            MenuItemSPIch2.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(SPIch2Click));
            MenuItemSPIch4.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(SPIch4Click));
            // Channel 1 is the default until a menu item is clicked, so a write made without
            // opening the menu sends 0xFF.
            SPIch = 1;
        }
        private void SpiChannelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Anchors the menu below the channel button instead of at the mouse position.
            SpiChannelMenu.PlacementTarget = this.SpiChannelBtn;
            SpiChannelMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SpiChannelMenu.IsOpen = true;
        }

        private void SPIch1Click(object sender, RoutedEventArgs e)
        {
            SpiChannelBtn.Content = "1";
            SPIch = 1;
        }

        private void SPIch2Click(object sender, RoutedEventArgs e)
        {
            SpiChannelBtn.Content = "2";
            SPIch = 2;
        }

        private void SPIch4Click(object sender, RoutedEventArgs e)
        {
            
            SpiChannelBtn.Content = "4";
            SPIch = 4;
        }

        private void Spi_Click(object sender, RoutedEventArgs e)
        {
            int CHECKING = 0;
            // With the binary interface the write is skipped and no message is shown.
            if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.BINARY)
            {
                return;
            }
            else
            {
                bool check = Utilities.ToolConfig.CheckConn();
                if (!check)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
                // Only one byte goes to OTP address 0xC1; ref buf passes the address of that
                // single local byte, so len must stay 1.
                uint addr = 0xC1;
                byte buf;
                uint len = 1;
                // Example: SPIch 2 gives 0xFD; any value other than 1 or 2, including 4, falls
                // through to 0xFB.
                if (SPIch == 1) buf = 0xff;
                else if (SPIch == 2) buf = 0xfd;
                else buf = 0xfb;
                try
                {
                    // Exceptions from the P/Invoke call, such as a missing DLL or entry point, go
                    // to the catch and are shown with their full text.
                    CHECKING = otpWriteByte(addr, ref buf, len);
                    if (CHECKING == 0)
                        MessageBox.Show("Write OTP SPI channel Successfully");
                    else
                        MessageBox.Show("Write OTP SPI channel Failed");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

            }

        }
    }
}
