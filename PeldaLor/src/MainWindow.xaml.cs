using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;

namespace PeldaLor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: hosts the five top-level tabs. They share their
    /// state through the static ToolConfig, so each tab is refreshed when it is selected, and a
    /// chip or interface chosen in TabGeneral reaches the others.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            Utilities.Global.context = System.Threading.SynchronizationContext.Current;
        }

        private void MainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes of lists and combo boxes inside the tabs bubble up to here too.
            if (e.OriginalSource != MainTabControl)
                return;

            if (MainTabControl.SelectedItem == GeneralTab)
                tabGeneral.RefreshContext();
            else if (MainTabControl.SelectedItem == SwitchTab)
                tabSwitch.RefreshContext(new TabSwitchVM());
            else if (MainTabControl.SelectedItem == DebugTab)
                tabDebug.RefreshContext(tabDebug.tabDebugVM);
            else if (MainTabControl.SelectedItem == StackingTab)
                tabStacking.RefreshContext(tabStacking.globalStackingVM);
        }
    }
}
