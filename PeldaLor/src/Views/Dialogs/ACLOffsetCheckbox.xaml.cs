/*
 * Dialog window that packs 16 boolean flags into a four-digit hex mask. The window is its own
 * DataContext, so bindings can reach the Offset array. The confirm handler sets a bit for each
 * true flag, stores the hex text in ReturnValueoffset0, sets ReturnResultoffset0 and closes. A
 * caller reads both properties after the dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for AclOffsetCheckbox.xaml
    /// </summary>
    public partial class AclOffsetCheckbox : Window
    {
        /// <summary>
        /// One flag per mask bit. Index i maps to bit i, so the array must keep at least 16
        /// elements or the packing loop throws.
        /// </summary>
        bool[] offset = new bool[16];

        public bool[] Offset
        {
            get
            {
                return offset;
            }

            set
            {
                offset = value;
            }
        }

        bool returnResultoffset0;
        public bool ReturnResultoffset0
        {
            get
            {
                return returnResultoffset0;
            }

            set
            {
                returnResultoffset0 = value;
            }
        }

        string returnValueoffset0;
        public string ReturnValueoffset0
        {
            get
            {
                return returnValueoffset0;
            }

            set
            {
                returnValueoffset0 = value;
            }
        }        

        public AclOffsetCheckbox()
        {
            InitializeComponent();
            // Bindings in the window's markup resolve against this instance's properties.
            this.DataContext = this;
        }

        private void OffsetRange_Click(object sender, RoutedEventArgs e)
        {
            // Example: only Offset[0] and Offset[4] true gives 1 | 16 = 0x0011, which formats as
            // "0011". All false gives "0000".
            UInt16 bitmask = 0;
            for (int i = 0; i < 16; i++)
            {
                if (Offset[i])
                {
                    bitmask |= (UInt16)(1 << i);
                }
            }
            // "X4" pads to four uppercase hex digits, which covers the full 16-bit range up to
            // "FFFF".
            ReturnValueoffset0 = bitmask.ToString("X4");
            ReturnResultoffset0 = true;
            // The window closes with the result flag kept.
            this.Close();
        }

        /// <summary>
        /// Lets every close proceed; a close other than the OK button leaves the result not accepted.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
        }
    }
}
