/*
 * Builds and switches the pages of a switch configuration view. The constructor creates every page
 * up front: a global page and seven port pages for the OBRODEX mode, and for each of four switch
 * units S0 to S3 a global page, fifteen port pages and two linked lists. The button handlers only
 * swap which prebuilt page SwitchContentControl shows, choosing by ToolConfig.SelectedToolVersion
 * and ToolConfig.SelectedSwitchUnit, so a page keeps its state while the user moves between pages.
 * Enter in the read and write boxes calls the view model held in DataContext, and the update
 * buttons copy each enabled port's selected interface into labels looked up by name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using PeldaLor.Utilities;
using MahApps.Metro.Controls;
using Microsoft.Win32;

using Newtonsoft.Json;
using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;
using System.Linq.Expressions;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for TabSwitch.xaml
    /// </summary>
    public partial class TabSwitch : UserControl
    {
        /// <summary>
        /// One-byte buffer, allocated when the page is created.
        /// </summary>
        private byte[] fwVer = new byte[1];

        private ToolConfig.Chip chip = ToolConfig.Chip.NORVOLIO9075AV2;

        /// <summary>
        /// Fixed 16-byte table, kept exactly as stored here.
        /// </summary>
        private byte[] flash_speed_channel = new byte[] { 64, 61, 192, 2, 3, 21, 255, 240, 255, 255, 255, 255, 255, 153, 136, 254 };

        /// <summary>
        /// Second fixed 16-byte table, also kept as stored.
        /// </summary>
        private byte[] flash_cal_pattern = new byte[] { 153, 153, 150, 150, 63, 204, 102, 252, 192, 51, 204, 3, 229, 220, 49, 98 };


        /// <summary>
        /// Builds the pages in this order: view model, XAML, OBRODEX pages, config load, per-unit
        /// pages. It then shows unit S0's global page.
        /// </summary>
        public TabSwitch()
        {

            // DataContext is set before InitializeComponent, so bindings created while the XAML
            // loads already resolve against this view model.
            tabSwitchVM= new TabSwitchVM();
            DataContext = tabSwitchVM;

            InitializeComponent();

            globalMain = new GlobalMain();

            // In OBRODEX mode the port buttons index into this list. It has only seven entries, P0
            // to P6, so a higher port index there would be out of range.
            portMainList = new List<PortMain>()
            {
                new PortMain(ToolConfig.PortIndex.P0, ToolConfig.SwitchIndex.S0),
                new PortMain(ToolConfig.PortIndex.P1, ToolConfig.SwitchIndex.S0),
                new PortMain(ToolConfig.PortIndex.P2, ToolConfig.SwitchIndex.S0),
                new PortMain(ToolConfig.PortIndex.P3, ToolConfig.SwitchIndex.S0),
                new PortMain(ToolConfig.PortIndex.P4, ToolConfig.SwitchIndex.S0),
                new PortMain(ToolConfig.PortIndex.P5, ToolConfig.SwitchIndex.S0),
                new PortMain(ToolConfig.PortIndex.P6, ToolConfig.SwitchIndex.S0),

            };

            ConfigHandler configHandler = new ConfigHandler();
            string filePath = "DefaultConfig906x.json";

            // The file name has no directory part, so where the file is found depends on how
            // loadConfig resolves a relative name.
            configHandler.loadConfig(filePath);

            //portMainListS0
            globalMainS0 = new GlobalMain906x();

            // Fifteen port pages for unit S0, in P0 to P14 order. PortBtn_Click and the update
            // handlers index this list by the port number, so the order must match.
            portMainListS0 = new List<PortMain906x>()
            {
                new PortMain906x(ToolConfig.PortIndex.P0, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P1, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P2, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P3, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P4, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P5, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P6, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P7, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P8, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P9, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P10, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P11, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P12, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P13, ToolConfig.SwitchIndex.S0),
                new PortMain906x(ToolConfig.PortIndex.P14, ToolConfig.SwitchIndex.S0),
            };


            // Each unit gets its own pair of lists: this pair belongs to S0, and the pairs with
            // suffixes 1 to 3 belong to S1 to S3.
            gPRIVEVIOPcsLstHdr = new LinkedList<pcs_serdis_struct>();
            gPRIVEVIODphyLstHdr = new LinkedList<dphy_serdis_struct>();

            //portMainListS1

            globalMainS1 = new GlobalMain906x();

            portMainListS1 = new List<PortMain906x>()
            {
                new PortMain906x(ToolConfig.PortIndex.P0, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P1, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P2, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P3, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P4, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P5, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P6, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P7, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P8, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P9, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P10, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P11, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P12, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P13, ToolConfig.SwitchIndex.S1),
                new PortMain906x(ToolConfig.PortIndex.P14, ToolConfig.SwitchIndex.S1),
            };

            gPRIVEVIOPcsLst1Hdr = new LinkedList<pcs_serdis_struct>();
            gPRIVEVIODphyLst1Hdr = new LinkedList<dphy_serdis_struct>();

            globalMainS2 = new GlobalMain906x();

            portMainListS2 = new List<PortMain906x>()
            {
                new PortMain906x(ToolConfig.PortIndex.P0, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P1, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P2, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P3, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P4, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P5, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P6, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P7, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P8, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P9, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P10, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P11, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P12, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P13, ToolConfig.SwitchIndex.S2),
                new PortMain906x(ToolConfig.PortIndex.P14, ToolConfig.SwitchIndex.S2),
            };

            gPRIVEVIOPcsLst2Hdr = new LinkedList<pcs_serdis_struct>();
            gPRIVEVIODphyLst2Hdr = new LinkedList<dphy_serdis_struct>();

            globalMainS3 = new GlobalMain906x();

            portMainListS3 = new List<PortMain906x>()
            {
                new PortMain906x(ToolConfig.PortIndex.P0, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P1, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P2, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P3, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P4, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P5, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P6, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P7, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P8, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P9, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P10, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P11, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P12, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P13, ToolConfig.SwitchIndex.S3),
                new PortMain906x(ToolConfig.PortIndex.P14, ToolConfig.SwitchIndex.S3),
            };

            gPRIVEVIOPcsLst3Hdr = new LinkedList<pcs_serdis_struct>();
            gPRIVEVIODphyLst3Hdr = new LinkedList<dphy_serdis_struct>();

            // Unit 0 is selected and its global page is shown, so the first view matches the S0
            // case of both switch handlers.
            ToolConfig.SelectedSwitchUnit = 0;
            SwitchContentControl.Content = globalMainS0;

            // Units S1 to S3 start with the NORVOLIO9075AV3 chip setting, while this page's own chip
            // field starts as NORVOLIO9075AV2.
            ToolConfig.SavedS1Chip = ToolConfig.Chip.NORVOLIO9075AV3;
            ToolConfig.SavedS2Chip = ToolConfig.Chip.NORVOLIO9075AV3;
            ToolConfig.SavedS3Chip = ToolConfig.Chip.NORVOLIO9075AV3;

            // The second assignment wins, so the element ends Collapsed and takes no layout space,
            // not just hidden.
            JsonToBin.Visibility = Visibility.Hidden;
            JsonToBin.Visibility = Visibility.Collapsed;

        }


        /// <summary>
        /// Shows the prebuilt page for the clicked port. For example, a button named "P4" parses to
        /// PortIndex.P4, and with unit 2 selected, portMainListS2 at that index is shown.
        /// </summary>
        private void PortBtn_Click(object sender, RoutedEventArgs e)
        {
            // The event's Source must be a Button. Any other source gives null, and reading its
            // Name then throws.
            Button btn = (e.Source as Button);
            // The button's Name must spell a PortIndex member exactly, such as "P4", or Enum.Parse
            // throws. The enum's integer value is then used as the list position.
            ToolConfig.PortIndex index = (ToolConfig.PortIndex)Enum.Parse(typeof(ToolConfig.PortIndex), btn.Name);

            if (ToolConfig.SelectedToolVersion==ToolConfig.ToolVersion.OBRODEX)
            {
                SwitchContentControl.Content = portMainList[(int)index];
            }
            else
            {
                // Any unit value other than 0, 1 or 2 falls to the default and shows an S3 port
                // page.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0: SwitchContentControl.Content = portMainListS0[(int)index]; break;
                    case 1: SwitchContentControl.Content = portMainListS1[(int)index]; break;
                    case 2: SwitchContentControl.Content = portMainListS2[(int)index]; break;
                    default: SwitchContentControl.Content = portMainListS3[(int)index]; break;
                }
            }    
        }


        /// <summary>
        /// Reads the register only on Enter, so ordinary typing in the box does nothing.
        /// </summary>
        private void Read_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // The cast relies on DataContext still holding the TabSwitchVM set in the
                // constructor. Any other object would make the cast throw.
                TabSwitchVM vm = (TabSwitchVM)this.DataContext;
                vm.ReadRegVal();
            }
        }

        private void Write_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                TabSwitchVM vm = (TabSwitchVM)this.DataContext;
                vm.WriteRegVal();
            }
        }

        /// <summary>
        /// Refreshes the S0 interface labels. Each enabled port number picks both the label name
        /// and the page whose view model supplies the text.
        /// </summary>
        private void UpdateIFsButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (int i in ToolConfig.EnabledPorts)
            {
                // For port 3 this looks up "P3If". If no element has that name, FindName returns
                // null and the next line throws on null.
                Label ifLabel = (Label)FindName("P" + i.ToString() + "If");
                // The port number is also the index into the 15-entry S0 list, so an enabled port
                // above 14 would be out of range.
                ifLabel.Content = portMainListS0[i].portGeneral906xVM.SelectedPortIf;
            }
        }

        /// <summary>
        /// Same as the S0 handler, but reads unit S1's pages and writes labels with the "IfS1"
        /// suffix, for example "P3IfS1" for port 3.
        /// </summary>
        private void UpdateIFsButtonS1_Click(object sender, RoutedEventArgs e)
        {
            foreach (int i in ToolConfig.EnabledPorts)
            {
                Label ifLabel = (Label)FindName("P" + i.ToString() + "IfS1");
                ifLabel.Content = portMainListS1[i].portGeneral906xVM.SelectedPortIf;
            }
        }

        /// <summary>
        /// S2 version: reads portMainListS2 and writes labels named like "P3IfS2".
        /// </summary>
        private void UpdateIFsButtonS2_Click(object sender, RoutedEventArgs e)
        {
            foreach (int i in ToolConfig.EnabledPorts)
            {
                Label ifLabel = (Label)FindName("P" + i.ToString() + "IfS2");
                ifLabel.Content = portMainListS2[i].portGeneral906xVM.SelectedPortIf;
            }
        }

        /// <summary>
        /// S3 version: reads portMainListS3 and writes labels named like "P3IfS3".
        /// </summary>
        private void UpdateIFsButtonS3_Click(object sender, RoutedEventArgs e)
        {
            foreach (int i in ToolConfig.EnabledPorts)
            {
                Label ifLabel = (Label)FindName("P" + i.ToString() + "IfS3");
                ifLabel.Content = portMainListS3[i].portGeneral906xVM.SelectedPortIf;
            }
        }

        /// <summary>
        /// ShowDialog blocks this handler until the dialog closes.
        /// </summary>
        private void SecureBootBtn_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new SecureBoot();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Opens the image dialog modally, the same way as the boot dialog above.
        /// </summary>
        private void SecureImgBtn_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new SecureImg();
            dlg.ShowDialog();
        }

       
        /// <summary>
        /// Shows the global page that matches the current mode and switch unit.
        /// </summary>
        private void GlobalMainBtn_Click(object sender, RoutedEventArgs e)
        {
            // The OBRODEX mode has a single global page. Other modes keep one page per switch
            // unit.
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
            {
                SwitchContentControl.Content = globalMain;
            }
            else
            {
                // Only 0 to 3 are handled. Any other unit value leaves the current page on screen,
                // unlike PortBtn_Click, which falls back to S3.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0: SwitchContentControl.Content = globalMainS0; break;
                    case 1: SwitchContentControl.Content = globalMainS1;break;
                    case 2: SwitchContentControl.Content = globalMainS2;break;
                    case 3: SwitchContentControl.Content = globalMainS3;break;
                }
            }
        }

       
    }
}
