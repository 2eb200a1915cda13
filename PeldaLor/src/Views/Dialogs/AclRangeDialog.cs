using System;
using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// What the 906x ACL range dialogs (AclRange0, AclRange1, AclRange2) share: sixteen
    /// checkboxes pick the bits of a 16-bit filter field of a template slot. The caller writes
    /// the returned value to both the slot's value and its mask.
    /// </summary>
    public class AclRangeDialog : Window
    {
        /// <summary>
        /// One flag per bit 0..15, bound two-way to the checkboxes by index.
        /// </summary>
        private bool[] range = new bool[16];

        public bool[] Range
        {
            get { return range; }
            set { range = value; }
        }

        public bool ReturnResult { get; set; }

        public string ReturnValue { get; set; }

        public AclRangeDialog()
        {
            this.DataContext = this;
        }

        protected void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            ReturnValue = PackBits(Range);
            ReturnResult = true;
            this.Close();
        }

        /// <summary>
        /// Packs sixteen flags into a 16-bit mask, bit i for flag i, as four uppercase hex
        /// digits, as AclOffsetCheckbox does; ticking 0 and 15 gives "8001".
        /// </summary>
        internal static string PackBits(bool[] bits)
        {
            UInt16 bitmask = 0;
            for (int i = 0; i < 16; i++)
            {
                if (bits[i])
                {
                    bitmask |= (UInt16)(1 << i);
                }
            }
            return bitmask.ToString("X4");
        }
    }
}
