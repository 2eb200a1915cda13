/*
 * Panel with no logic of its own: the constructor binds the view to the SRP view model it is
 * handed, the same one GlobalSrp shares across its panels.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Newtonsoft.Json;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalSrpDre.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalSrpDre : UserControl
    {
        public GlobalSrpDre(GlobalSrpVM globalSrpVM)
        {
            this.DataContext = globalSrpVM;
            InitializeComponent();
        }
    }
}
