/*
 * Hosts the FRER settings screen: a content area that holds one of three sub-views (global, stream
 * identification or counters) and three buttons that switch between them. Every sub-view is handed
 * the same view model, so all of them read and write one shared state. Each button handler swaps
 * in a fresh sub-view and recolours the buttons, DarkGray for the active one and Gray for the
 * other two.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for GlobalFRER.xaml
    /// </summary>
    public partial class GlobalFRER : UserControl
    {
        /// <summary>
        /// Shared view model, passed on to each sub-view as it is created.
        /// </summary>
        public GlobalFrerVM globalFrerVM;

        public GlobalFRER(GlobalFrerVM globalFrerVM)
        {
            this.globalFrerVM = globalFrerVM;
            // Set before InitializeComponent, so the view model is already in place when the
            // controls from the markup are created.
            this.DataContext = this.globalFrerVM;

            InitializeComponent();

            // The screen opens on the global sub-view, which matches the DarkGray highlight on its
            // button.
            GlobalFrerContentControl.Content = new GlobalFrerGlobal(this.globalFrerVM);
            Global_Btn.Background = Brushes.DarkGray;
            StreamIdentify_Btn.Background = Brushes.Gray;
            Counters_Btn.Background = Brushes.Gray;
        }

        private void GlobalBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalFrerContentControl.Content = new GlobalFrerGlobal(globalFrerVM);
            Global_Btn.Background = Brushes.DarkGray;
            StreamIdentify_Btn.Background = Brushes.Gray;
            Counters_Btn.Background = Brushes.Gray;
        }

        private void StreamIdentifyBtn_Click(object sender, RoutedEventArgs e)
        {
            // A new sub-view is built on every click; its controls (the range text boxes too) show
            // the shared view model, so nothing entered is lost when switching away.
            GlobalFrerContentControl.Content = new GlobalFrerStream(globalFrerVM);
            Global_Btn.Background = Brushes.Gray;
            StreamIdentify_Btn.Background = Brushes.DarkGray;
            Counters_Btn.Background = Brushes.Gray;
        }

        private void CountersBtn_Click(object sender, RoutedEventArgs e)
        {
            GlobalFrerContentControl.Content = new GlobalFrerCounters(globalFrerVM);
            Global_Btn.Background = Brushes.Gray;
            StreamIdentify_Btn.Background = Brushes.Gray;
            Counters_Btn.Background = Brushes.DarkGray;
        }

    }
}
