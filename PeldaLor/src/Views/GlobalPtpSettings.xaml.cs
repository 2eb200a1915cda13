/*
 * Code-behind for three WPF user controls that edit global PTP settings, each taking its view
 * model as DataContext before InitializeComponent runs. The misc tab checks typed values when a
 * text box loses focus and shows a message box when one is out of range; these handlers never
 * write to the view model or change the text. Its fifteen port remap boxes are looked up by name
 * and enabled only while the remap check box is checked, both at construction and on each click of
 * it. Remap checking skips ports 0–3 for four chip models read from ToolConfig.Savedchip,
 * range-checks each value, then rejects duplicates. The other two controls only open drop-down
 * menus below their buttons.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    public partial class GlobalPtp9075_MiscTab : UserControl
    {
        /// <summary>
        /// Kept so the remap, EtherType and timeout handlers can call string2uint and read
        /// TimeoutVal.
        /// </summary>
        GlobalPtp9075VM globalPtp9075VM = null;

        public GlobalPtp9075_MiscTab(GlobalPtp9075VM globalPtp9075VM)
        {
            this.globalPtp9075VM = globalPtp9075VM;
            this.DataContext = globalPtp9075VM;
            this.InitializeComponent();

            // Same loop as PortNumRemap_Box_Click, run after InitializeComponent so the boxes
            // start in the state the check box loaded with. Every name Port0Remap_Text to
            // Port14Remap_Text must exist in the XAML, or the null result makes setting IsEnabled
            // throw.
            for (int i = 0; i < 15; i++)
            {
                TextBox RemapTextBox = (TextBox)this.FindName("Port" + i.ToString() + "Remap_Text");
                if (this.PortNumRemap_Box.IsChecked == true)
                {
                    RemapTextBox.IsEnabled = true;
                }
                else
                {
                    RemapTextBox.IsEnabled = false;
                }
            }

        }

        private void Sec_Text_LostFocus(object sender, RoutedEventArgs e)
        {
            // Empty, non-numeric or negative text makes Convert.ToUInt32 throw, and the empty
            // catch swallows it, so no message appears for such input.
            try
            {
                if (Convert.ToUInt32(this.DelayTh_Sec_Text.Text) > 0xFFFFFFFF)//Check Input text string is upper bound.
                {
                    MessageBox.Show("Input Seconds Overflow.");
                    return;
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void NanoSec_Text_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Accepted range is 1 to 999,999,999: "0" and "1000000000" both show the message.
                // Text that does not parse throws and is silently ignored.
                if (Convert.ToUInt32(this.DelayTh_NanoSec_Text.Text) < 1 || Convert.ToUInt32(this.DelayTh_NanoSec_Text.Text) > 999999999)//Check Input text string is upper bound.
                {
                    MessageBox.Show("Input Nanoseconds Overflow.");
                    return;
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void PortNumRemap_Box_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < 15; i++)
            {
                TextBox RemapTextBox = (TextBox)this.FindName("Port" + i.ToString() + "Remap_Text");
                if (this.PortNumRemap_Box.IsChecked == true)
                {
                    RemapTextBox.IsEnabled = true;
                }
                else
                {
                    RemapTextBox.IsEnabled = false;
                }
            }
        }

        private void PortRemap_Text_LostFocus(object sender, RoutedEventArgs e) {

            // Starts as the identity mapping, so skipped ports keep their own index, and those
            // ports are also left out of the duplicate check below.
            uint[] PortRemap={0,1,2,3,4,5,6,7,8,9,10,11,12,13,14};

            try
            {

                for (int i = 0; i < 15; i++)
                {
                    // For these four chip models ports 0–3 are neither read nor checked.
                    if (i < (int)4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                    {
                        continue;
                    }

                    TextBox Port_Text = (TextBox)this.FindName("Port" + i.ToString() + "Remap_Text");
                    
                    // When string2uint reports false the range check is skipped, but the entry
                    // keeps whatever the out parameter received and still takes part in the
                    // duplicate check.
                    if (globalPtp9075VM.string2uint(Port_Text.Text, out PortRemap[i]) == true)
                    {
                        // 252 is the largest accepted value; "253" on port 6 shows "Port 6
                        // Remapping Value Overflow." and returns before any duplicate check.
                        if (PortRemap[i] < 0 || PortRemap[i] > 252)//Check Input text string is upper bound.
                        {
                            MessageBox.Show("Port " + i.ToString() + " Remapping Value Overflow.");
                            return;
                        }
                    }
                }

                // Compares every pair of checked ports, each pair twice; the first clash shows one
                // message and stops. Example: ports 5 and 7 both set to 9 give "Repeated Value".
                for (int i = 0; i < 15; i++)
                {
                    if (i < (int)4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                    {
                        continue;
                    }

                    for (int j = 0; j < 15; j++)
                    {
                        if (j < (int)4 && (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3
                                        || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA))
                        {
                            continue;
                        }

                        if (i != j)
                        {
                            if (PortRemap[i] == PortRemap[j])
                            {
                                MessageBox.Show("Repeated Value");
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one writes a caught exception to the console.
                Console.WriteLine(ex.ToString());
            }
        }
        private void VlanSupport0_Text_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // 4095 is the largest 12-bit 802.1Q VLAN ID, so 0–4095 passes.
                if (Convert.ToUInt32(this.VlanSupport0_Text.Text) > 4095)
                {
                    MessageBox.Show("Input Domain0 VID Overflow.");
                    return;
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void VlanSupport1_Text_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Convert.ToUInt32(this.VlanSupport1_Text.Text) > 4095)
                {
                    MessageBox.Show("Input Domain1 VID Overflow.");
                    return;
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void VlanSupport2_Text_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Convert.ToUInt32(this.VlanSupport2_Text.Text) > 4095)
                {
                    MessageBox.Show("Input Domain2 VID Overflow.");
                    return;
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void PacketEtherType_Text_LostFocus(object sender, RoutedEventArgs e)
        {
            uint Value = 0;
            try
            {
                // Only text that string2uint accepts is range-checked; text it rejects shows
                // nothing.
                if (globalPtp9075VM.string2uint(this.PacketEtherType_Text.Text, out Value)==true)
                {
                    // 0x600 (1536) is the smallest EtherType value, so 0x5FF is rejected and 0x600
                    // to 0xFFFF pass.
                    if (Value < (uint)0x600 || Value > 65535)//Check Input text string is upper bound.
                    {
                        MessageBox.Show("Input EtherType Overflow");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void TimeoutVal_Text_LostFocus(object sender, RoutedEventArgs e)
        {
            uint tmp = 0 ,val= 0;
            try
            {
                string input = this.TimeoutVal_Text.Text;
                // val serves only to confirm the text is an unsigned number; "abc" or "-5" gets
                // the number prompt.
                if (!uint.TryParse(input, out val))
                {
                    MessageBox.Show("Please input a number as Timeout Value");
                    return;
                }

                // The 20000 limit is tested on the view model's TimeoutVal property, not on the
                // parsed val.
                if (globalPtp9075VM.TimeoutVal > 20000)
                {
                    MessageBox.Show("Timeout Value overflow");
                    return;
                }
            }
            catch (Exception ex) { }
        }
    }
    public partial class GlobalPtp9075_PPS : UserControl
    {
        /// <summary>
        /// Only binds the view model; the PPS view has no input checks of its own.
        /// </summary>
        public GlobalPtp9075_PPS(GlobalPtp9075VM globalPtp9075VM)
        {
            this.DataContext = globalPtp9075VM;
            this.InitializeComponent();
        }
        /// <summary>
        /// Anchors GPIOB1Menu to its button and opens it directly below; GPIOB2Btn_Click does the
        /// same for GPIOB2Menu.
        /// </summary>
        private void GPIOB1Btn_Click(object sender, RoutedEventArgs e)
        {
            this.GPIOB1Menu.PlacementTarget = this.GPIOB1Btn;
            this.GPIOB1Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.GPIOB1Menu.IsOpen = true;
        }
        private void GPIOB2Btn_Click(object sender, RoutedEventArgs e)
        {
            this.GPIOB2Menu.PlacementTarget = this.GPIOB2Btn;
            this.GPIOB2Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.GPIOB2Menu.IsOpen = true;
        }
    }
    public partial class GlobalPtpBasic : UserControl
    {
        /// <summary>
        /// Takes GlobalPtpVM, a different view model type from the two 9075 controls above.
        /// </summary>
        public GlobalPtpBasic(GlobalPtpVM globalPtpVM)
        {
            this.DataContext = globalPtpVM;
            this.InitializeComponent();
        }
        /// <summary>
        /// Each button handler in this class opens its own menu just below the button that was
        /// clicked.
        /// </summary>
        private void PtpModeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpModeMenu.PlacementTarget = this.PtpModeBtn;
            this.PtpModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.PtpModeMenu.IsOpen = true;
        }
        private void PtpTimeSyncBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpTimeSyncMenu.PlacementTarget = this.PtpTimeSyncBtn;
            this.PtpTimeSyncMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.PtpTimeSyncMenu.IsOpen = true;
        }
        private void PtpSlaveBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpSlaveMenu.PlacementTarget = this.PtpSlaveBtn;
            this.PtpSlaveMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.PtpSlaveMenu.IsOpen = true;
        }
        private void PtpAcCheckBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpAcCheckMenu.PlacementTarget = this.PtpAcCheckBtn;
            this.PtpAcCheckMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.PtpAcCheckMenu.IsOpen = true;
        }
    }
}
