/*
 * Shows the PSFP global settings page bound to the shared view model, and shows the
 * PsfpInitial_Text element only when the saved interface is BINARY, collapsing it otherwise.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    public partial class GlobalPsfpGlobal : UserControl
    {
        public GlobalPsfpVM globalPsfpVM;

        public GlobalPsfpGlobal(GlobalPsfpVM globalPsfpVM)
        {
            this.globalPsfpVM = globalPsfpVM;
            DataContext = globalPsfpVM;
            InitializeComponent();

            PsfpInitial_Text.Visibility = ToolConfig.SavedIF == ToolConfig.Interface.BINARY
                ? Visibility.Visible
                : Visibility.Collapsed;
        }
    }
}
