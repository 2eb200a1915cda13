/*
 * Window that hosts a new SecureBootImageGen control as its content, created once the markup is
 * loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// SecureImg.xaml 的互動邏輯
    /// </summary>
    public partial class SecureImg : Window
    {
        public SecureImg()
        {
            InitializeComponent();
            SecureImgContent.Content = new SecureBootImageGen();
        }
    }
}
