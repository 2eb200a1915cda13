/*
 * Code-behind for a port VLAN view that can be bound to either of two view models. Its buttons
 * open drop-down menus below themselves, and the filter handlers turn the view model's filter
 * flags into the Enable or Disable label text.
 */
using PeldaLor.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// PortVlan.xaml 的互動邏輯
    /// </summary>
    public partial class PortVlan : UserControl
    {
        /// <summary>
        /// Set only by the 906x constructor; the filter handlers read it, so they rely on the view
        /// having been built with that constructor.
        /// </summary>
        private PortVlan906xVM portVlan906xVM;

        public PortVlan(PortVlanVM portVlanVM)
        {
            DataContext = portVlanVM;
            InitializeComponent();
        }

        public PortVlan(PortVlan906xVM portVlan906xVM)
        {
            DataContext = portVlan906xVM;
            this.portVlan906xVM = portVlan906xVM;
            InitializeComponent();
        }

        /// <summary>
        /// Each of the three menu handlers places its menu under the clicked button and opens it.
        /// </summary>
        private void ModeBtn_Click(Object sender, RoutedEventArgs e)
        {
            ModeMenu.PlacementTarget = ModeBtn;
            ModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ModeMenu.IsOpen = true;
        }

        private void LearningBasedBtn_Click(Object sender, RoutedEventArgs e)
        {
            LearningBasedMenu.PlacementTarget = LearningBasedBtn;
            LearningBasedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            LearningBasedMenu.IsOpen = true;
        }

        private void FrameTypeBtn_Click(Object sender, RoutedEventArgs e)
        {
            FrameTypeMenu.PlacementTarget = FrameTypeBtn;
            FrameTypeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            FrameTypeMenu.IsOpen = true;
        }

        private void ExecuteBtn_Click(Object sender, RoutedEventArgs e)
        {
        }

        private void SaveBtn_Click(Object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// A true IngressFilter sets the label to Enable; false sets Disable.
        /// </summary>
        private void IngressFilter_Click(Object sender, RoutedEventArgs e)
        {
            if (portVlan906xVM.IngressFilter == true)
            {
                portVlan906xVM.IngressFilterLabel = "Enable";
            }
            else
            {
                portVlan906xVM.IngressFilterLabel = "Disable";
            }
        }

        /// <summary>
        /// Same rule as the ingress handler, applied to the egress flag and label.
        /// </summary>
        private void EgressFilter_Click(Object sender, RoutedEventArgs e)
        {
            if (portVlan906xVM.EgressFilter == true)
            {
                portVlan906xVM.EgressFilterLabel = "Enable";
            }
            else
            {
                portVlan906xVM.EgressFilterLabel = "Disable";
            }
        }
    }
}
