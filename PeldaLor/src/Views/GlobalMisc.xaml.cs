/*
 * Builds a settings panel for a GlobalMiscVM in which the PHY ID and test mode are chosen from
 * dropdown menus. The constructor creates the PHY ID menu items in code and binds the button
 * caption to the view model's PhyId. Clicking an item writes its header both to the button and to
 * the view model, and the button handlers open their menus below the buttons.
 */
using MahApps.Metro.Controls;
using PeldaLor.ViewModels;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Windows.Forms;
using PeldaLor.Utilities;
using System.IO;
using System.Xml.Serialization;
using static PeldaLor.Utilities.ToolConfig;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using System.Windows.Media.Media3D;
using System.Windows.Interop;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for GlobalMisc.xaml
    /// </summary>
    public partial class GlobalMisc : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// Only the length of this array is used: it sets how many PHY ID items are created, while
        /// their headers come from the loop index.
        /// </summary>
        private string[] PhyId = new string[] { "0", "1", "2", "3", "4" };

        public GlobalMisc( GlobalMiscVM globalMiscVM)
        {
            DataContext = globalMiscVM;
            InitializeComponent();

            System.Windows.Controls.MenuItem[] PhyIdItem = new System.Windows.Controls.MenuItem[PhyId.Length];
            // TryFindResource returns null when MenuItemAclStyle is absent, leaving the items with
            // the default MenuItem style instead of throwing.
            System.Windows.Style menuItemStyle = System.Windows.Application.Current.TryFindResource("MenuItemAclStyle") as System.Windows.Style;

            for (int i = 0; i < PhyId.Length; i++)
            {
                PhyIdItem[i] = new System.Windows.Controls.MenuItem();
                PhyIdItem[i].Style = menuItemStyle;
                BrushConverter bc = new BrushConverter();
                PhyIdItem[i].Background = (Brush)bc.ConvertFrom("#1C1C1C");
                PhyIdItem[i].Foreground = Brushes.LightGray;
                PhyIdItem[i].FontSize = 12;
                PhyIdItem[i].Width = 80;
                PhyIdItem[i].Height = 25;
                PhyIdItem[i].BorderBrush = (Brush)bc.ConvertFrom("#1C1C1C");
                // The header is the loop index, which equals PhyId[i] only while the array holds
                // "0" through "4" in order.
                PhyIdItem[i].Header = (i).ToString();
                PhyIdItem[i].AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(PhyIdClick));
                // PhyIdBtn.ContextMenu must already be set by the XAML; if it were null this line
                // would throw.
                PhyIdBtn.ContextMenu.Items.Add(PhyIdItem[i]);

                System.Windows.Data.Binding b = new System.Windows.Data.Binding();
                b.Path = new PropertyPath("PhyId");
                b.Source = globalMiscVM;
                BindingOperations.SetBinding(PhyIdBtn, System.Windows.Controls.ContentControl.ContentProperty, b);
            }
        }

        private void PhyIdClick(object sender, RoutedEventArgs e)
        {
            // e.Source is expected to be a MenuItem; for any other source myMenuItem is null and
            // the next line throws.
            var myMenuItem = e.Source as System.Windows.Controls.MenuItem;
            PhyIdBtn.Content = myMenuItem.Header;
            GlobalMiscVM appViewModel = (GlobalMiscVM)this.DataContext;
            // The view model receives the header as a string, e.g. clicking the third item stores
            // "2".
            appViewModel.PhyId = myMenuItem.Header.ToString();
        }

        private void TestModeClick(object sender, RoutedEventArgs e)
        {
            var myMenuItem = e.Source as System.Windows.Controls.MenuItem;
            // Handles test mode the same way as PhyIdClick, copying the clicked header to
            // TestModeBtn and to TestMode.
            TestModeBtn.Content = myMenuItem.Header;
            GlobalMiscVM appViewModel = (GlobalMiscVM)this.DataContext;
            appViewModel.TestMode = myMenuItem.Header.ToString();
        }

        private void PhyIdBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PhyIdMenu.PlacementTarget = (PhyIdBtn);
            this.PhyIdMenu.Placement = PlacementMode.Bottom;
            this.PhyIdMenu.IsOpen = true;
        }

        private void TestModeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.TestModeMenu.PlacementTarget = (TestModeBtn);
            this.TestModeMenu.Placement = PlacementMode.Bottom;
            this.TestModeMenu.IsOpen = true;
        }
    }
}
