/*
 * WPF dialog window whose code-behind only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// ActAif.xaml 的交互逻辑
    /// </summary>
    public partial class ActAif : Window
    {
        public ActAif()
        {
            // Without this call, the controls declared in XAML are never created.
            InitializeComponent();
        }
    }
}
