/*
 * Dialog that turns up to five checked fields into a 14-bit pattern and a mask, returned as
 * four-digit hex strings. OkBtn_Click checks each ticked field's text and range, places its bits
 * into Customized through parsing_text, and ORs that field's bit positions into the mask. Any
 * invalid field shows a message and returns with the window still open and ReturnResult false.
 * Only a fully valid set closes the window with ReturnResult true. No field ever sets bits 0, 8 or
 * 9.
 */
using PeldaLor.Utilities;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.InteropServices;
using System.Numerics;
using System.Collections;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// ACLCustomized.xaml 的互動邏輯
    /// </summary>
    public partial class ACLCustomized : Window
    {
        /// <summary>
        /// One flag per bit, index 0 being the least significant bit of ReturnValue; 14 entries
        /// cover bits 0 to 13.
        /// </summary>
        private bool[] customized = new bool[14];
        public bool[] Customized
        {
            get { return customized; }
            set { customized = value; }
        }


        /// <summary>
        /// These stay false and null unless OkBtn_Click succeeds, so a window closed any other way
        /// reports no result.
        /// </summary>
        private bool returnResult = false;
        private string returnValue = null;
        private string returnMask = null;

        public bool ReturnResult
        {
            get { return returnResult; }
            set { returnResult = value; }
        }
        public string ReturnValue
        {
            get { return returnValue; }
            set { returnValue = value; }
        }
        public string ReturnMask
        {
            get { return returnMask; }
            set { returnMask = value; }
        }
        public ACLCustomized()
        {
            InitializeComponent();
            // The window is its own binding source.
            DataContext= this;                     
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
           
            uint temp_mask = 0;
            // parsing_text only ever sets bits, so without this clear a second OK would keep bits
            // from an earlier attempt.
            System.Array.Clear(customized, 0, customized.Length);



            // L4 format: 0 to 7, three bits at positions 1 to 3, mask 14 = 0b1110.
            if (L4_check.IsChecked ==true)
            {
                if (L4Format.Text == "" || L4Format.Text == null)
                {
                    MessageBox.Show("Please input L4 format");
                    return;
                }
                else
                {
                    // This first parse only catches non-numeric or negative text, both of which
                    // throw; the text is parsed again for the range check and for the bits.
                    try
                    {
                        Convert.ToUInt32(L4Format.Text);

                    }
                    catch
                    {
                        MessageBox.Show("L4 Format error");
                        return;
                    }
                    if (Convert.ToUInt32(L4Format.Text) > 7)
                    {
                        MessageBox.Show("L4 Format Out of Range");
                        return;
                    }

                }
                UInt32 val = Convert.ToUInt32(L4Format.Text);
                // Example: 5 gives "101", so parsing_text sets bits 3 and 1.
                string bin = Convert.ToString(val, 2);
                parsing_text(1, bin);
                temp_mask |= 14;
            }
            // L3 format: 0 to 3, in bits 4 and 5, mask 48 = 0b110000.
            if (L3_check.IsChecked ==true)
            {
                
                
                if (L3Format.Text == "" || L3Format.Text == null)
                {
                    MessageBox.Show("Please input L3 format");
                    return;
                }
                else
                {
                    try
                    {
                        Convert.ToUInt32(L3Format.Text);

                    }
                    catch
                    {
                        MessageBox.Show("L3 Format error");
                        return;
                    }
                    if (Convert.ToUInt32(L3Format.Text) > 3)
                    {
                        MessageBox.Show("L3 Format Out of Range");
                        return;
                    }

                }
                UInt32 val = Convert.ToUInt32(L3Format.Text);
                string bin = Convert.ToString(val, 2);
                parsing_text(4, bin);
                temp_mask |= 48;
                
            }
            // Outer tag: 0 or 1 at bit 6. The hex strings "00" and "01" still work with
            // parsing_text, because only the last character can be '1', and it lands at 6 + 2 - 1
            // - 1 = 6.
            if (OuterTg_check.IsChecked == true)
            {
                if (OuterTagFormat.Text == "" || OuterTagFormat.Text == null)
                {
                    MessageBox.Show("Please input Outer Tag format");
                    return;
                }
                else
                {
                    try
                    {
                        Convert.ToUInt32(OuterTagFormat.Text);

                    }
                    catch
                    {
                        MessageBox.Show("Outer Tag Format error");
                        return;
                    }
                    if (Convert.ToUInt32(OuterTagFormat.Text) > 1)
                    {
                        MessageBox.Show("Outer Tag Format Out of Range");
                        return;
                    }

                }
                UInt32 val = Convert.ToUInt32(OuterTagFormat.Text);
                string bin =val.ToString("X2");
                parsing_text(6, bin);
                temp_mask |= 64;

            }
            // Inner tag: same scheme as the outer tag, at bit 7 with mask 0x80.
            if (InnerTg_check.IsChecked == true)
            {
                if (InnerTagFormat.Text == "" || InnerTagFormat.Text == null)
                {
                    MessageBox.Show("Please input Inner Tag format");
                    return;
                }
                else
                {
                    try
                    {
                        Convert.ToUInt32(InnerTagFormat.Text);

                    }
                    catch
                    {
                        MessageBox.Show("Inner Tag Format error");
                        return;
                    }
                    if (Convert.ToUInt32(InnerTagFormat.Text) > 1)
                    {
                        MessageBox.Show("Inner Tag Format Out of Range");
                        return;
                    }

                }
                UInt32 val = Convert.ToUInt32(InnerTagFormat.Text);
                string bin = val.ToString("X2");
                parsing_text(7, bin);
                temp_mask |= 0x80;

            }
            // Source port: 0 to 15 in bits 10 to 13, mask 0x3C00.
            if (SrcPort_check.IsChecked == true)
            {
                if (SrcPortNum.Text == "" || SrcPortNum.Text == null)
                {
                    MessageBox.Show("Please Source Port format");
                    return;
                }
                else
                {
                    try
                    {
                        Convert.ToUInt32(SrcPortNum.Text);

                    }
                    catch
                    {
                        MessageBox.Show("Source Port Format error");
                        return;
                    }
                    if (Convert.ToUInt32(SrcPortNum.Text) > 15)
                    {
                        MessageBox.Show("Source Port Format Out of Range");
                        return;
                    }

                }

                UInt32 val = Convert.ToUInt32(SrcPortNum.Text);
                string bin = Convert.ToString(val, 2);
                parsing_text(10, bin);
                temp_mask |= 0x3C00;

            }
            // BitArray maps Customized[i] to bit i, and CopyTo into one int puts bit 0 lowest.
            // Example: L4 = 5 with source port 15 gives pattern 0x3C0A and mask 0x3C0E, while
            // unchecked fields leave zeros in both.
            BitArray Array = new BitArray(Customized);
            int[] returnval = new int[1];
           Array.CopyTo(returnval, 0);
         returnValue = returnval[0].ToString("X4");
            ReturnMask = temp_mask.ToString("X4");          
            returnResult = true;
            Close();
        }

        /// <summary>
        /// Sets Customized bits from a most-significant-first string of '0' and '1', placing its
        /// last character at start_idx. Bits are only ever set, never cleared; OkBtn_Click clears
        /// them all before parsing.
        /// </summary>
        private void parsing_text(int start_idx, string str)
        {
            // Index = start_idx + length - 1 - i, e.g. "1111" at start 10 sets 13, 12, 11, then
            // 10.
            for (uint i = 0; i < str.Length; i++)
            {
                string temp = str.Substring((Int32)i, 1);
                if (temp == "1")
                    Customized[(start_idx + str.Length - 1 - i)] = true;
            }

        }
    }
}
