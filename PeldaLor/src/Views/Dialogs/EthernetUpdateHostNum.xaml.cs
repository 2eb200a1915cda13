/*
 * Asks for a host number as an unsigned decimal and returns it as text through ReturnValue.
 * ReturnResult becomes true only when a valid entry closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace PeldaLor.Views.Dialogs
{
    public partial class EthernetUpdateHostNum : Window
    {
        /// <summary>
        /// Stays false when the window is closed any other way, which tells the caller to ignore
        /// ReturnValue.
        /// </summary>
        private bool returnResult = false;
        private string returnValue;

        public bool ReturnResult
        {
            get { return returnResult; }
            set
            {
                returnResult = value;
            }
        }
        public string ReturnValue
        {
            get { return returnValue; }
            set
            {
                returnValue = value;
            }
        }
        public EthernetUpdateHostNum()
        {
            this.InitializeComponent();
            this.InputNumber.Text = "1";
            this.DataContext = this;
        }

        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            UInt32 number = 0;
            // Negative, hexadecimal, blank or too-large input fails to parse; for example "-1" and
            // "4294967296" both fail. The typed text is returned as it is, not the parsed number.
            bool result = UInt32.TryParse(this.InputNumber.Text, out number);
            if (!result)
            {
                System.Windows.MessageBox.Show("Please input a number");
            }
            else
            {
                this.ReturnValue =this.InputNumber.Text;
                this.returnResult = true;
                this.Close();
            }
        }
    }
}
