using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// The OFFSET[16:31] twin of AclOffsetCheckbox: offsets 16..31, offset 16+i on bit i.
    /// </summary>
    public partial class AclOffsetCheckbox1 : Window
    {
        /// <summary>
        /// One flag per offset 16..31, bound two-way to the checkboxes by index.
        /// </summary>
        bool[] offset = new bool[16];

        public bool[] Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public bool ReturnResultoffset1 { get; set; }

        public string ReturnValueoffset1 { get; set; }

        public AclOffsetCheckbox1()
        {
            InitializeComponent();
            this.DataContext = this;
        }

        /// <summary>
        /// Packs the ticked offsets into a 16-bit mask, offset 16+i setting bit i, and formats it
        /// as four uppercase hex digits; ticking 16 and 31 gives "8001".
        /// </summary>
        private void OffsetRange_Click(object sender, RoutedEventArgs e)
        {
            ReturnValueoffset1 = AclRangeDialog.PackBits(Offset);
            ReturnResultoffset1 = true;
            this.Close();
        }
    }
}
