/*
 * WPF user control whose content is defined in XAML and loaded when the control is constructed.
 */
using MahApps.Metro.Controls;
using PeldaLor;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    public partial class GlobalDynamicRouting : UserControl
    {
        /// <summary>初始化GlobalDynamicRouting的新实例</summary>
        public GlobalDynamicRouting()
        {
            // Loads the XAML and wires its named elements and handlers, so nothing declared there
            // works before this call.
            InitializeComponent();
        }

        private void Routing_Enbl_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
