using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalRouting segment, used to configure the Routing.
    /// </summary>
    public partial class GlobalRouting : UserControl
    {
        public  GlobalRoutingVM globalRoutingVM;
        /// <summary>
        /// Constructor function.
        /// </summary>
        /// <param name="globalRoutingVM"></param>
       public GlobalRouting(GlobalRoutingVM globalRoutingVM)
        {
            this.globalRoutingVM = globalRoutingVM;
            this.DataContext = this.globalRoutingVM;
            InitializeComponent();
            //create a Object inside the host, this is for dynamicly change the content inside the host contentControl
            this.GlobalRoutingContentControl.Content = new GlobalRoutingHost(this.globalRoutingVM);
        }
        public static object SelectedInterfaceEntry{ get; internal set;}

        private void OtpSecureBtn_Click(object sender, RoutedEventArgs e)
        {
            // A new host replaces the old one, so state held in the old host is lost. Settings
            // kept in the shared view model persist.
            GlobalRoutingContentControl.Content = new GlobalRoutingHost(this.globalRoutingVM);
        }
    }
}
