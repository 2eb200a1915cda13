/*
 * Dialog that binds to itself through DataContext so the three flags in Group can be edited, then
 * packs them into a four-digit hex string. OK turns the flags into bits, shifts them to bits
 * 13–15, stores the text in ReturnValue and sets ReturnResult before closing; any other close is
 * cancelled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// AclGroup.xaml 的互動邏輯
    /// </summary>
    public partial class AclGroup : Window
    {
        /// <summary>
        /// Index 0 becomes bit 13, index 1 bit 14 and index 2 bit 15 of the result.
        /// </summary>
        private bool[] group = new bool[3];

        public bool[] Group
        {
            get { return this.group; }
            set { this.group = value; }
        }


        private bool returnResult;

        public bool ReturnResult
        {
            get { return returnResult; }
            set { returnResult = value; }
        }

        private string returnValue;

        public string ReturnValue
        {
            get { return returnValue; }
            set { returnValue = value; }
        }


        public AclGroup()
        {
            InitializeComponent();
            this.DataContext = this;
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            BitArray ba = new BitArray(this.group);
            int[] g = new int[1];
            ba.CopyTo(g, 0);
            // Example: {true,false,true} gives 5, shifted to 0xA000, text "A000"; all false gives
            // "0000".
            this.returnValue = ((g[0] << 13)).ToString("X4");
            this.ReturnResult = true;
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Only a close that follows OK goes through; any other close attempt is cancelled, so
            // the dialog stays open.
            if (this.ReturnResult) return;
            this.ReturnResult = false;
            e.Cancel = true;
        }
    }
}
