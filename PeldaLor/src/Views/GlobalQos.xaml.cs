/*
 * Hosts QoS priority pages in one content area for either of two view model types. Each
 * constructor stores and binds its own view model and shows a GlobalQosPriDec page. The two
 * buttons swap in a GlobalQosPriDec or GlobalQosPriRmk page, and ToolConfig.SelectedToolVersion
 * decides which stored view model is passed to the new page.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalQos.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalQos : UserControl
    {
        /// <summary>
        /// Only the field that matches the constructor used is assigned. The other field stays
        /// null.
        /// </summary>
        public GlobalQosVM globalQosVM;
        public GlobalQos906xVM globalQos906xVM;
        public GlobalQos(GlobalQosVM globalQosVM)
        {
            this.globalQosVM = globalQosVM;
            this.DataContext = this.globalQosVM;
            InitializeComponent();
            this.GlobalQosContentControl.Content = new GlobalQosPriDec(this.globalQosVM);
        }
        public GlobalQos(GlobalQos906xVM globalQos906xVM)
        {
            this.globalQos906xVM = globalQos906xVM;
            this.DataContext = this.globalQos906xVM;
            InitializeComponent();
            this.GlobalQosContentControl.Content = new GlobalQosPriDec(this.globalQos906xVM);
        }

        private void QosPdBtn_Click(object sender, RoutedEventArgs e)
        {
            // The selected tool version has to match the constructor that was used. For example,
            // an instance built from GlobalQos906xVM under OBRODEX would pass the unset
            // globalQosVM field, which is null. With any other version, the content is left as it
            // is.
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                this.GlobalQosContentControl.Content = new GlobalQosPriDec(this.globalQosVM);
            else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                this.GlobalQosContentControl.Content = new GlobalQosPriDec(this.globalQos906xVM);
        }

        private void QosPrBtn_Click(object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                GlobalQosContentControl.Content = new GlobalQosPriRmk(globalQosVM);
            else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                GlobalQosContentControl.Content = new GlobalQosPriRmk(globalQos906xVM);
        }
    }
}
