/*
 * Code-behind for a WPF user control whose constructor builds the controls declared in its paired
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPcie.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPcie : UserControl
    {
        public GlobalPcie()
        {
            InitializeComponent();
        }
    }
}
