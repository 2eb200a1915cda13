using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Packet tester page of the debug tab: sends packets and reads the MIB counters through TabDebugVM.
    /// </summary>
    public partial class DebugPacket : UserControl
    {
        public DebugPacket(TabDebugVM tabDebugVM)
        {
            this.DataContext = tabDebugVM;
            InitializeComponent();
        }
    }
}
