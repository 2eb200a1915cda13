using System;
using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Picks the bits of the 16-bit RANGE/MemberCheck filter field of a 906x ACL template slot,
    /// laid out as ACL template register 0x1b in BinaryUtil.g_acl_customized_field: SPHY_Original
    /// [11:8], SPORT_Original [7:0]. The caller writes the returned value to both the slot's value
    /// and its mask.
    /// </summary>
    public partial class AclRange2 : Window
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

        public AclRange2()
        {
            InitializeComponent();
            this.DataContext = this;
        }

        /// <summary>
        /// Packs the ticked bits into a 16-bit mask, bit i for checkbox i, as four uppercase hex
        /// digits, as AclOffsetCheckbox does.
        /// </summary>
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            UInt16 bitmask = 0;
            for (int i = 0; i < 16; i++)
            {
                if (Range[i])
                {
                    bitmask |= (UInt16)(1 << i);
                }
            }
            ReturnValue = bitmask.ToString("X4");
            ReturnResult = true;
            this.Close();
        }
    }
}
