/*
 * WPF user control whose constructor builds the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// TabTestMode.xaml 的交互逻辑
    /// </summary>
    public partial class TabTestMode : UserControl
    {
        public TabTestMode()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
