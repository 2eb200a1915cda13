using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// MIB counter page of the debug tab in 906x mode.
    /// </summary>
    public partial class DebugMibCounter : UserControl
    {
        public DebugMibCounter(DebugMibCounterVM debugMibCounterVM)
        {
            this.DataContext = debugMibCounterVM;
            InitializeComponent();
        }
    }
}
