/*
 * Backs a WPF tab that sets up how the tool reaches a switch chip. It lists the machine's Pcap.Net
 * capture adapters in a menu; picking one stores the adapter in the TabGeneralVM and fills the six
 * source-MAC boxes from that adapter's address. Menu handlers record the chosen access interface,
 * tool version and chip in the static ToolConfig, with some settings kept per switch unit 0 to 3,
 * and show or hide the Ethernet and interface-ID control groups to match. Some chip choices
 * replace the native SDK library in the application folder and reload it through selectSDK. Other
 * handlers toggle Ethernet access through the SDK, open flashing and validation dialogs, and reset
 * the destination MAC shown.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using PeldaLor.Utilities;
using System.Collections.Generic;
using PcapDotNet.Core;
using PcapDotNet.Core.Extensions;
using System.Windows.Media;
using System.Diagnostics;
using PeldaLor.Views.Dialogs;
using System.Runtime.InteropServices;
using PeldaLor.ViewModels;
using System.IO;
using PcapDotNet.Packets.Ethernet;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for TabGeneral.xaml
    /// </summary>
    public partial class TabGeneral : UserControl
    {
        /// <summary>
        /// Initial caption for the adapter button; the constructor passes it to the view model and
        /// writes it to NicBtn before any adapter is picked.
        /// </summary>
        private string selectedEtherIfView = "Select An Interface";
        /// <summary>
        /// Initial source MAC, one two-digit hex string per byte in display order. The constructor
        /// shows it in SMAC0..SMAC5 until an adapter is chosen.
        /// </summary>
        private string[] sourceMacView = { "00", "00", "00", "00", "00", "00" };
        /// <summary>
        /// Initial destination MAC, in the same per-byte hex form; updateSMAC writes these same six
        /// values again whenever a tool version is chosen.
        /// </summary>
        private string[] destMacView = { "00", "E0", "4C", "00", "00", "00" };

        /* NORVOLIO9040 */
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 NORVOLIO9040_REGIF_ETHERNET_READ(UInt32 regAddr, ref UInt32 regVal);

        /* NORVOLIO9060 */
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 NORVOLIO9060_REGIF_ETHERNET_SEQUENCE_CMD(IntPtr send_payload, IntPtr return_payload);
        /// <summary>
        /// Takes no arguments and returns nothing, so any outcome stays on the native side.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void read_list();


        /// <summary>
        /// Each byte[] is passed as a pointer to its first element, and the caller owns both
        /// buffers. Button_Click passes a 6-byte address and a 62-byte output buffer, which the
        /// native code fills.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_etherAccess_gen_otp_ask(byte[] macAddr, uint sip, byte[] packet);
        /// <summary>
        /// A single byte selects the mode. Ethernet_Disable_Click passes 0 when the disable box is
        /// checked and 1 when it is cleared, and treats a return of 0 as success.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_ether_access_set(byte enable);

        /// <summary>
        /// The same object that the constructor assigns to DataContext; the handlers reach it again
        /// by casting DataContext.
        /// </summary>
        TabGeneralVM tabGeneralVM;

        /// <summary>
        /// Snapshot of the local capture devices, taken once in the constructor; the NIC menu is
        /// built from it and is not rebuilt later.
        /// </summary>
        private IList<LivePacketDevice> allDevices;

        /// <summary>
        /// Used by UnloadModule to drop one reference to a loaded DLL by its base address, which on
        /// Windows is also the module handle.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);
        /// <summary>
        /// Used by selectSDK to load the freshly copied SDK DLL into the process.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// Builds the tab: view model, then XAML, then one menu item per adapter, then the initial
        /// visibility and text of the Ethernet controls, and finally the disable toggle for the
        /// current switch unit.
        /// </summary>
        public TabGeneral()
        {
            // DataContext is set before InitializeComponent so the bindings created while the XAML
            // loads already find the view model.
            DataContext = tabGeneralVM = new TabGeneralVM(selectedEtherIfView, sourceMacView, destMacView, false, false);
            InitializeComponent();

            // Returns an empty list when no capture adapter is present; the loop below then adds
            // no menu items.
            allDevices = LivePacketDevice.AllLocalMachine;

            // FindResource throws if the key is absent; the "as" cast yields null if the resource
            // is not a Style.
            Style menuStyle = FindResource("MenuItemStyle") as Style;
            var bC = new BrushConverter();

            // Each pass declares its own device and macResult_byte, so each item's Click lambda
            // captures that adapter's values and not the last one in the list.
            for (int i = 0; i < allDevices.Count; i++)
            {
                LivePacketDevice device = allDevices[i];
                MenuItem deviceMI = new MenuItem();
                deviceMI.Header = device.Description;
                deviceMI.Style = menuStyle;
                // The brush is parsed from a hex colour string on every pass; every item gets the
                // same dark background.
                deviceMI.Background = (Brush)bC.ConvertFrom("#1C1C1C");
                deviceMI.Foreground = Brushes.LightGray;

                /* Mac address, use for parameters Ethernet-NIC, don't need fw to allocate them */
                MacAddress macResult;
                byte[] macResult_byte = new byte[6];
                try
                {
                    // Any exception here, including an adapter with no readable address, drops to
                    // the catch below, and the item then shows an all-zero MAC.
                    macResult = device.GetMacAddress();
                    // ToValue gives the 48-bit address as a number. On a little-endian machine
                    // GetBytes puts the least significant byte first, so 01:23:45:67:89:AB becomes
                    // AB 89 67 45 23 01 00 00. The first six bytes are kept and reversed back to
                    // 01 23 45 67 89 AB, the order the boxes show.
                    byte[] macBytes = System.BitConverter.GetBytes((long)macResult.ToValue());
                    Array.Copy(macBytes, 0, macResult_byte, 0, 6);
                    Array.Reverse(macResult_byte);
                }
                catch
                {
                    // Zeroes the array explicitly, even though a new byte array already starts at
                    // zero.
                    for (int j = 0; j < 6; j++)
                        macResult_byte[j] = 0x00;
                }

                // On selection, the button shows the adapter's readable description while the view
                // model gets its Name, the identifier Pcap.Net uses to open the device, plus the
                // device object itself.
                deviceMI.Click += (sender, e) =>
                {
                    NicBtn.Content = deviceMI.Header.ToString();
                    NicBtn.FontSize = 12;
                    TabGeneralVM vm = (TabGeneralVM)DataContext;
                    vm.SelectedEtherIf = device.Name;
                    vm.SelectedEtherIfDevice = device;

                    // Each byte is written as two uppercase hex digits; 0x0A appears as "0A".
                    SMAC0.Text = macResult_byte[0].ToString("X2");
                    SMAC1.Text = macResult_byte[1].ToString("X2");
                    SMAC2.Text = macResult_byte[2].ToString("X2");
                    SMAC3.Text = macResult_byte[3].ToString("X2");
                    SMAC4.Text = macResult_byte[4].ToString("X2");
                    SMAC5.Text = macResult_byte[5].ToString("X2");

                    // The view model's SourceMac gets the same strings, written separately from
                    // the text boxes just above.
                    for (int j = 0; j < 6; j++)
                        vm.SourceMac[j] = macResult_byte[j].ToString("X2");
                };
                NicMenu.Items.Add(deviceMI);
            }

            // Matches the visible set used by RT_I2C_SPL_MDCMDIO_Click and Bin_Gen_Click, so the
            // tab opens showing the Ethernet settings.
            EthInterfaceLabel.Visibility = Visibility.Visible;
            EthPCMacLabel.Visibility = Visibility.Visible;
            EthSwitchMacLabel.Visibility = Visibility.Visible;
            NicBtn.Visibility = Visibility.Visible;
            SaveEtherBtn.Visibility = Visibility.Visible;
            EthUpdateProgress.Visibility = Visibility.Visible;
            EthUpdateProgressLabel.Visibility = Visibility.Visible;
            UnicastCheckBox.Visibility = Visibility.Visible;
            UnicastLabel.Visibility = Visibility.Visible;
            SMAC0.Visibility = Visibility.Visible;
            SMAC1.Visibility = Visibility.Visible;
            SMAC2.Visibility = Visibility.Visible;
            SMAC3.Visibility = Visibility.Visible;
            SMAC4.Visibility = Visibility.Visible;
            SMAC5.Visibility = Visibility.Visible;
            DMAC0.Visibility = Visibility.Visible;
            DMAC1.Visibility = Visibility.Visible;
            DMAC2.Visibility = Visibility.Visible;
            DMAC3.Visibility = Visibility.Visible;
            DMAC4.Visibility = Visibility.Visible;
            DMAC5.Visibility = Visibility.Visible;
            ETHER_TIMEOUT.Visibility = Visibility.Visible;
            ETHER_TIMEOUT_READ.Visibility = Visibility.Visible;
            ETHER_TIMEOUT_WRITE.Visibility = Visibility.Visible;
            EthReadTimeout.Visibility = Visibility.Visible;
            READ_TIMEOUT_RESULT.Visibility = Visibility.Visible;

            // Fills the button and the MAC boxes from the same field values that were handed to
            // the view model.
            NicBtn.Content = selectedEtherIfView;
            SMAC0.Text = sourceMacView[0];
            SMAC1.Text = sourceMacView[1];
            SMAC2.Text = sourceMacView[2];
            SMAC3.Text = sourceMacView[3];
            SMAC4.Text = sourceMacView[4];
            SMAC5.Text = sourceMacView[5];
            DMAC0.Text = destMacView[0];
            DMAC1.Text = destMacView[1];
            DMAC2.Text = destMacView[2];
            DMAC3.Text = destMacView[3];
            DMAC4.Text = destMacView[4];
            DMAC5.Text = destMacView[5];
            // Each time this control is built, the disable flag of the current switch unit is set
            // to true and the toggle shows it. The other units' flags are left alone. A unit
            // number outside 0 to 3 changes nothing, and the toggle keeps its XAML state.
            switch(ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.EtherDis = true;
                    Ethernet_Dis_Toggle.IsChecked = ToolConfig.EtherDis;
                    break;
                case 1:
                    ToolConfig.EtherDis_S1 = true;
                    Ethernet_Dis_Toggle.IsChecked = ToolConfig.EtherDis_S1;
                    break;
                case 2:
                    ToolConfig.EtherDis_S2 = true;
                    Ethernet_Dis_Toggle.IsChecked = ToolConfig.EtherDis_S2;
                    break;
                case 3:
                    ToolConfig.EtherDis_S3 = true;
                    Ethernet_Dis_Toggle.IsChecked = ToolConfig.EtherDis_S3;
                    break;
            }
        }



        /// <summary>
        /// The interface, chip and NIC buttons each open their menu as a popup below the button
        /// instead of on right-click.
        /// </summary>
        private void InterfaceBtn_Click(object sender, RoutedEventArgs e)
        {
            InterfaceMenu.PlacementTarget = InterfaceBtn;
            InterfaceMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            InterfaceMenu.IsOpen = true;
        }

        private void ChipBtn_Click(object sender, RoutedEventArgs e)
        {
            ChipMenu.PlacementTarget = ChipBtn;
            ChipMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ChipMenu.IsOpen = true;
        }


        private void CheckConnBtn_Click(object sender, RoutedEventArgs e)
        {
            // Shows the pass or fail result of ToolConfig.CheckConn as text; nothing else is
            // changed.
            checkconnection_txt.Text = ToolConfig.CheckConn() ? "Connection OK" : "Connection Failed";
        }

        private void CheckVerBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void SaveEtherBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void RT_I2C_SPL_MDCMDIO_Click(object sender, RoutedEventArgs e)
        {
            // The item's header names the interface (I2C, SPI or MDC/MDIO); the other tabs read it
            // from ToolConfig when they are refreshed.
            ToolConfig.SavedIF = (ToolConfig.Interface)Enum.Parse(typeof(ToolConfig.Interface), ((MenuItem)sender).Header.ToString().Replace("/", "_"));
            // Shows the Ethernet adapter and MAC group and hides both interface-ID groups, I2C and
            // MDX.
            EthInterfaceLabel.Visibility = Visibility.Visible;
            EthPCMacLabel.Visibility = Visibility.Visible;
            EthSwitchMacLabel.Visibility = Visibility.Visible;
            NicBtn.Visibility = Visibility.Visible;
            SaveEtherBtn.Visibility = Visibility.Visible;
            EthUpdateProgress.Visibility = Visibility.Visible;
            EthUpdateProgressLabel.Visibility = Visibility.Visible;
            UnicastCheckBox.Visibility = Visibility.Visible;
            UnicastLabel.Visibility = Visibility.Visible;
            SMAC0.Visibility = Visibility.Visible;
            SMAC1.Visibility = Visibility.Visible;
            SMAC2.Visibility = Visibility.Visible;
            SMAC3.Visibility = Visibility.Visible;
            SMAC4.Visibility = Visibility.Visible;
            SMAC5.Visibility = Visibility.Visible;
            DMAC0.Visibility = Visibility.Visible;
            DMAC1.Visibility = Visibility.Visible;
            DMAC2.Visibility = Visibility.Visible;
            DMAC3.Visibility = Visibility.Visible;
            DMAC4.Visibility = Visibility.Visible;
            DMAC5.Visibility = Visibility.Visible;
            ETHER_TIMEOUT.Visibility = Visibility.Visible;
            ETHER_TIMEOUT_READ.Visibility = Visibility.Visible;
            ETHER_TIMEOUT_WRITE.Visibility = Visibility.Visible;
            EthReadTimeout.Visibility = Visibility.Visible;
            READ_TIMEOUT_RESULT.Visibility = Visibility.Visible;

            INTF_ID_LABEL_I2C.Visibility = Visibility.Hidden;
            INTF_ID_TEXT_I2C.Visibility = Visibility.Hidden;
            INTF_ID_READ_I2C.Visibility = Visibility.Hidden;
            INTF_ID_WRITE_I2C.Visibility = Visibility.Hidden;

            INTF_ID_LABEL_MDX.Visibility = Visibility.Hidden;
            INTF_ID_TEXT_MDX.Visibility = Visibility.Hidden;
            INTF_ID_READ_MDX.Visibility = Visibility.Hidden;
            INTF_ID_WRITE_MDX.Visibility = Visibility.Hidden;
        }

        private void RT_Ether_Click(object sender, RoutedEventArgs e)
        {
            // The reverse of the I2C/SPI/MDC handler: the Ethernet adapter and MAC group is hidden
            // and both interface-ID groups are shown.
            ToolConfig.SavedIF = ToolConfig.Interface.ETHERNET;
            EthInterfaceLabel.Visibility = Visibility.Hidden;
            EthPCMacLabel.Visibility = Visibility.Hidden;
            EthSwitchMacLabel.Visibility = Visibility.Hidden;
            NicBtn.Visibility = Visibility.Hidden;
            SaveEtherBtn.Visibility = Visibility.Hidden;
            EthUpdateProgress.Visibility = Visibility.Hidden;
            EthUpdateProgressLabel.Visibility = Visibility.Hidden;
            UnicastCheckBox.Visibility = Visibility.Hidden;
            UnicastLabel.Visibility = Visibility.Hidden;
            SMAC0.Visibility = Visibility.Hidden;
            SMAC1.Visibility = Visibility.Hidden;
            SMAC2.Visibility = Visibility.Hidden;
            SMAC3.Visibility = Visibility.Hidden;
            SMAC4.Visibility = Visibility.Hidden;
            SMAC5.Visibility = Visibility.Hidden;
            DMAC0.Visibility = Visibility.Hidden;
            DMAC1.Visibility = Visibility.Hidden;
            DMAC2.Visibility = Visibility.Hidden;
            DMAC3.Visibility = Visibility.Hidden;
            DMAC4.Visibility = Visibility.Hidden;
            DMAC5.Visibility = Visibility.Hidden;
            ETHER_TIMEOUT.Visibility = Visibility.Hidden;
            ETHER_TIMEOUT_READ.Visibility = Visibility.Hidden;
            ETHER_TIMEOUT_WRITE.Visibility = Visibility.Hidden;
            EthReadTimeout.Visibility = Visibility.Hidden;
            READ_TIMEOUT_RESULT.Visibility = Visibility.Hidden;

            INTF_ID_LABEL_I2C.Visibility = Visibility.Visible;
            INTF_ID_TEXT_I2C.Visibility = Visibility.Visible;
            INTF_ID_READ_I2C.Visibility = Visibility.Visible;
            INTF_ID_WRITE_I2C.Visibility = Visibility.Visible;

            INTF_ID_LABEL_MDX.Visibility = Visibility.Visible;
            INTF_ID_TEXT_MDX.Visibility = Visibility.Visible;
            INTF_ID_READ_MDX.Visibility = Visibility.Visible;
            INTF_ID_WRITE_MDX.Visibility = Visibility.Visible;
        }

        private void Bin_Gen_Click(object sender, RoutedEventArgs e)
        {
            // The binary choice shows every group at once: the Ethernet settings and both
            // interface-ID groups.
            ToolConfig.SavedIF = ToolConfig.Interface.BINARY;
            EthInterfaceLabel.Visibility = Visibility.Visible;
            EthPCMacLabel.Visibility = Visibility.Visible;
            EthSwitchMacLabel.Visibility = Visibility.Visible;
            NicBtn.Visibility = Visibility.Visible;
            SaveEtherBtn.Visibility = Visibility.Visible;
            EthUpdateProgress.Visibility = Visibility.Visible;
            EthUpdateProgressLabel.Visibility = Visibility.Visible;
            UnicastCheckBox.Visibility = Visibility.Visible;
            UnicastLabel.Visibility = Visibility.Visible;
            SMAC0.Visibility = Visibility.Visible;
            SMAC1.Visibility = Visibility.Visible;
            SMAC2.Visibility = Visibility.Visible;
            SMAC3.Visibility = Visibility.Visible;
            SMAC4.Visibility = Visibility.Visible;
            SMAC5.Visibility = Visibility.Visible;
            DMAC0.Visibility = Visibility.Visible;
            DMAC1.Visibility = Visibility.Visible;
            DMAC2.Visibility = Visibility.Visible;
            DMAC3.Visibility = Visibility.Visible;
            DMAC4.Visibility = Visibility.Visible;
            DMAC5.Visibility = Visibility.Visible;
            ETHER_TIMEOUT.Visibility = Visibility.Visible;
            ETHER_TIMEOUT_READ.Visibility = Visibility.Visible;
            ETHER_TIMEOUT_WRITE.Visibility = Visibility.Visible;
            EthReadTimeout.Visibility = Visibility.Visible;
            READ_TIMEOUT_RESULT.Visibility = Visibility.Visible;

            INTF_ID_LABEL_I2C.Visibility = Visibility.Visible;
            INTF_ID_TEXT_I2C.Visibility = Visibility.Visible;
            INTF_ID_READ_I2C.Visibility = Visibility.Visible;
            INTF_ID_WRITE_I2C.Visibility = Visibility.Visible;

            INTF_ID_LABEL_MDX.Visibility = Visibility.Visible;
            INTF_ID_TEXT_MDX.Visibility = Visibility.Visible;
            INTF_ID_READ_MDX.Visibility = Visibility.Visible;
            INTF_ID_WRITE_MDX.Visibility = Visibility.Visible;
        }

        private void NicBtn_Click(object sender, RoutedEventArgs e)
        {
            NicMenu.PlacementTarget = NicBtn;
            NicMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            NicMenu.IsOpen = true;
        }

        /// <summary>
        /// ShowDialog is modal, so this handler returns only after the hash dialog closes.
        /// </summary>
        private void Validation_Click(object sender, RoutedEventArgs e)
        {
            HashCalculation hashcalculation = new HashCalculation();
            hashcalculation.ShowDialog();
        }

        #region NotMainView
        public void RefreshContext()
        {
            // Only reads the view model; it changes no state.
            TabGeneralVM vm = (TabGeneralVM)DataContext;
        }



        private void UpdateFwBtn_Click(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// The OBRODEX chip items share one outcome: tool version OBRODEX, destination MAC reset,
        /// and IsStackingBuilt cleared. They do not record a chip per switch unit.
        /// </summary>
        private void Select_44AB_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.OBRODEX;
            updateSMAC();
            ToolConfig.IsStackingBuilt = false;


        }

        private void Select_43AA_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.OBRODEX;
            updateSMAC();
            ToolConfig.IsStackingBuilt = false;

        }

        private void Select_44AA_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.OBRODEX;
            updateSMAC();
            ToolConfig.IsStackingBuilt = false;


        }

        private void Select_47AA_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.OBRODEX;
            updateSMAC();
            ToolConfig.IsStackingBuilt = false;

        }
        #endregion NotMainView
        #region NORVOLIO906XES2

        private void Select_72AV2_Click(object sender, RoutedEventArgs e)
        {
            // The tool version is set before updateSMAC runs, because updateSMAC picks its branch
            // from SelectedToolVersion. The SDK file is not swapped here, so the DLL already
            // loaded stays in use.
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9072AV2);
            updateSMAC();
        }
        private void Select_72AV3_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9072AV3);
            updateSMAC();
        }
        /// <summary>
        /// Stores the chip in the slot of the switch unit that is currently selected. A unit number
        /// outside 0 to 3 matches no case and stores nothing.
        /// </summary>
        public void SavedChip(ToolConfig.Chip chip)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.SavedS0Chip = chip;
                    break;
                case 1:
                    ToolConfig.SavedS1Chip = chip;
                    break;
                case 2:
                    ToolConfig.SavedS2Chip = chip;
                    break;
                case 3:
                    ToolConfig.SavedS3Chip = chip;
                    break;
            }
        }

        private void Select_68BA_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Select_66BA_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Select_48BA_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Select_46BA_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// SavedChip runs before selectSDK, so the chip is recorded even if replacing the SDK file
        /// then fails. selectSDK reports its own errors in message boxes.
        /// </summary>
        private void Select_68AV2_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9068AV2);
            selectSDK(ToolConfig.Chip.NORVOLIO9068AV2);
            updateSMAC();
        }
        private void Select_68AV3_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9068AV3);
            selectSDK(ToolConfig.Chip.NORVOLIO9068AV3);
            updateSMAC();
        }
        /// <summary>
        /// Same order as the 68 handlers: record, swap the SDK for the chip's family, then reset
        /// the destination MAC.
        /// </summary>
        private void Select_75AV2_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9075AV2);
            selectSDK(ToolConfig.Chip.NORVOLIO9075AV2);
            updateSMAC();
        }

        private void Select_75AV3_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9075AV3);
            selectSDK(ToolConfig.Chip.NORVOLIO9075AV3);
            updateSMAC();
        }
        #endregion NORVOLIO906XES2
        #region NORVOLIO906XCS

        /// <summary>
        /// The VA chips are recorded without calling selectSDK, even though selectSDK maps them to
        /// the SDK/VA folder.
        /// </summary>
        private void Select_75VA_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9075AVA);
            updateSMAC();
        }

        private void Select_68VA_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9068AVA);
            updateSMAC();
        }

        private void Select_72VA_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9072AVA);
            updateSMAC();
        }

        private void Select_54VA_Click(object sender, RoutedEventArgs e)
        {
            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
            SavedChip(ToolConfig.Chip.NORVOLIO9054AVA);
            updateSMAC();
        }
        #endregion NORVOLIO906XCS
        #region flashing_button

        /// <summary>
        /// Each flashing button opens its dialog modally; both the 9075 image button and the
        /// Ethernet flashing button open UpdateImage9075.
        /// </summary>
        private void UpdateImage906xBtn_Click(object sender, RoutedEventArgs e)
        {
            UpdateImage906x updateImage906x = new UpdateImage906x();
            updateImage906x.ShowDialog();
        }
        private void UpdateImage9075Btn_Click(object sender, RoutedEventArgs e)
        {
            UpdateImage9075 updateImage9075 = new UpdateImage9075();
                updateImage9075.ShowDialog();
        }

        private void EtherFlashingBtn_Click(object sender, RoutedEventArgs e)
        {            
            UpdateImage9075 updateImage9075 = new UpdateImage9075();
            updateImage9075.ShowDialog();
        }
        #endregion flashing_button

        /// <summary>
        /// Keeps the view model's DestMac and the DMAC boxes in step by writing the same six
        /// strings to both. Both known tool versions get the same address. Any other version leaves
        /// the address unchanged.
        /// </summary>
        private void updateSMAC()
        {
            TabGeneralVM vm = (TabGeneralVM)DataContext;
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
            {
                vm.DestMac[0] = "00";
                vm.DestMac[1] = "E0";
                vm.DestMac[2] = "4C";
                vm.DestMac[3] = "00";
                vm.DestMac[4] = "00";
                vm.DestMac[5] = "00";
                

                DMAC0.Text = "00";
                DMAC1.Text = "E0";
                DMAC2.Text = "4C";
                DMAC3.Text = "00";
                DMAC4.Text = "00";
                DMAC5.Text = "00";


            }
            else if(ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
            {
                vm.DestMac[0] = "00";
                vm.DestMac[1] = "E0";
                vm.DestMac[2] = "4C";
                vm.DestMac[3] = "00";
                vm.DestMac[4] = "00";
                vm.DestMac[5] = "00";

                DMAC0.Text = "00";
                DMAC1.Text = "E0";
                DMAC2.Text = "4C";
                DMAC3.Text = "00";
                DMAC4.Text = "00";
                DMAC5.Text = "00";
            }            
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Sends a fixed request through the SDK: a 6-byte address of all 0x11, the number 5566
            // and a zeroed 62-byte output buffer, then prints the first byte the native code
            // wrote.
            int result = 0;
            byte[] destMacBytesChar = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                destMacBytesChar[i] = Convert.ToByte(0x11);
            }

            // The buffer size is the only bound the native call gets, since no length is passed
            // with the array.
            byte[] gen_payload = new byte[62];
            for (int i = 0; i < 62; i++)
            {
                gen_payload[i] = 0;
            }

            result = privevio_etherAccess_gen_otp_ask(destMacBytesChar, 5566, gen_payload);

            Console.WriteLine(gen_payload[0]);
            
        }

        /// <summary>
        /// The per-unit flag follows the checkbox. The native call gets the opposite value, 0 to
        /// disable and 1 to enable. A unit number outside 0 to 3 skips the flag update, but the
        /// native call still runs.
        /// </summary>
        private void Ethernet_Disable_Click(object sender, RoutedEventArgs e)
        {
            int result;
            if (Ethernet_Dis_Toggle.IsChecked == true)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.EtherDis = true;
                        break;
                    case 1:
                        ToolConfig.EtherDis_S1 = true;
                        break;
                    case 2:
                        ToolConfig.EtherDis_S2 = true;
                        break;
                    case 3:
                        ToolConfig.EtherDis_S3 = true;
                        break;
                }
                // A return of 0 is read as success; any other value shows the failure message.
                result = privevio_ether_access_set(0);
                if (result == 0)
                    MessageBox.Show("Ethernet disable success!");
                else
                    MessageBox.Show("Ethernet disable Failed!");
            }
            else
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.EtherDis = false;
                        break;
                    case 1:
                        ToolConfig.EtherDis_S1 = false;
                        break;
                    case 2:
                        ToolConfig.EtherDis_S2 = false;
                        break;
                    case 3:
                        ToolConfig.EtherDis_S3 = false;
                        break;
                }
                result = privevio_ether_access_set(1);
                if (result == 0)
                    MessageBox.Show("Ethernet disable success!");
                else
                    MessageBox.Show("Ethernet disable Failed!");
            }
        }

        /* Force unload dll */
        public static void UnloadModule(string moduleName)
        {

            // Any exception while listing or freeing modules is shown in a message box and
            // swallowed, so callers continue either way.
            try
            {
                // Loop through all loaded modules (DLL) in the application process
                foreach (System.Diagnostics.ProcessModule module in System.Diagnostics.Process.GetCurrentProcess().Modules)
                {

                    // The name match is exact and case-sensitive. Each match drops one reference,
                    // and Windows unloads the DLL only when its count reaches zero.
                    if (module.ModuleName == moduleName)
                    {

                        // Unload (De-Reference) the output DLL (based on Module (DLL) name)
                        FreeLibrary(module.BaseAddress);

                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Replaces the SDK DLL next to the executable with the copy from the chip family's folder
        /// and loads it. ES2 and ES3 chips map to their own folders and the VA chips to SDK/VA. Any
        /// other chip leaves the path empty, so Directory.GetFiles throws and the catch reports it
        /// before any file is touched.
        /// </summary>
        public void selectSDK(ToolConfig.Chip chip)
        {
            string dll_name = "PeldaLor_SDK6620.dll";
            string filepath = "";
            // The loaded copy is released first, because Windows keeps the file of a loaded DLL
            // locked, and the delete and copy below need to replace it.
            UnloadModule(dll_name);

            switch (chip)
            {
                case ToolConfig.Chip.NORVOLIO9072AV2:
                case ToolConfig.Chip.NORVOLIO9068AV2:
                case ToolConfig.Chip.NORVOLIO9075AV2:
                    filepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/SDK/ES2/";
                    break;
                case ToolConfig.Chip.NORVOLIO9072AV3:
                case ToolConfig.Chip.NORVOLIO9068AV3:
                case ToolConfig.Chip.NORVOLIO9075AV3:
                    filepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/SDK/ES3/";
                    break;
                case ToolConfig.Chip.NORVOLIO9075AVA:
                case ToolConfig.Chip.NORVOLIO9072AVA:
                case ToolConfig.Chip.NORVOLIO9068AVA:
                case ToolConfig.Chip.NORVOLIO9054AVA:
                    filepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/SDK/VA/";
                    break;
                default:
                    break;
            }
            // Shows the chosen folder path before the swap; an empty box means the chip matched no
            // folder.
            MessageBox.Show(filepath);


            try
            {
                string thisAppPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string destDllPath = Path.Combine(thisAppPath, dll_name);
                // GetFiles is called before the delete, so a missing folder fails with the old DLL
                // still in place.
                string[] sdkDllFiles = Directory.GetFiles(filepath, "*.dll");

                // A failed delete raising IOException is shown, and execution carries on to the
                // copy, which may then fail into the outer catch. Any other exception type goes
                // straight to the outer catch.
                if (File.Exists(destDllPath))
                {
                    try
                    {
                        File.Delete(destDllPath);
                    }
                    catch (IOException ioErr)
                    {
                        MessageBox.Show(ioErr.Message);
                    }
                }
                // Takes the first DLL the folder listing returns. If the folder has no DLL,
                // indexing throws here, after the old copy has already been deleted, and the outer
                // catch reports it.
                File.Copy(sdkDllFiles[0], destDllPath, true);

                // Loading by bare name searches the application directory first, so the file just
                // copied is the one loaded. The P/Invoke declarations for PeldaLor_SDK6620.dll
                // then bind to it.
                LoadLibrary(dll_name);
            }
            catch (Exception e)
            {
                // All failures in the swap end here as a message box; the method never throws to
                // its caller.
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Keeps the per-unit disable flag in step with the toggle without calling the SDK.
        /// Ethernet_Disable_Click does the same bookkeeping and also calls
        /// privevio_ether_access_set.
        /// </summary>
        private void Ethernet_Dis_Toggle_Click(object sender, RoutedEventArgs e)
        {
            if (Ethernet_Dis_Toggle.IsChecked == true)
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.EtherDis = true;
                        break;
                    case 1:
                        ToolConfig.EtherDis_S1 = true;
                        break;
                    case 2:
                        ToolConfig.EtherDis_S2 = true;
                        break;
                    case 3:
                        ToolConfig.EtherDis_S3 = true;
                        break;
                }
            }

            else
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.EtherDis = false;
                        break;
                    case 1:
                        ToolConfig.EtherDis_S1 = false;
                        break;
                    case 2:
                        ToolConfig.EtherDis_S2 = false;
                        break;
                    case 3:
                        ToolConfig.EtherDis_S3 = false;
                        break;
                }
            }
        }

        private void SaveEtherBtn_Copy_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the HKMCflash dialog modally; the handler returns when it closes.
        /// </summary>
        private void Program_Flash_Btn_Click(object sender, RoutedEventArgs e)
        {
            HKMCflash hkmcflash = new HKMCflash();
            hkmcflash.ShowDialog();
        }
    }

}
