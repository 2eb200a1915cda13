/*
 * Shows the global FRER settings bound to the shared view model, and hides one text element unless
 * the saved interface is the binary one.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for GlobalFrerGlobal.xaml
    /// </summary>
    public partial class GlobalFrerGlobal : UserControl
    {
        public GlobalFrerVM globalFrerVM;

        public GlobalFrerGlobal(GlobalFrerVM globalFrerVM)
        {
            this.globalFrerVM = globalFrerVM;
            this.DataContext = globalFrerVM;

            InitializeComponent();

            // This check runs once per construction. The host builds a new instance on each button
            // click, so a changed interface setting takes effect the next time this view is
            // opened.
            if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
            {
                FrerInitial_Text.Visibility = Visibility.Visible;
            }
            else
            {
                FrerInitial_Text.Visibility = Visibility.Collapsed;
            }

        }
    }
}
