using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// The 904x OP (sleep and wake) page of GlobalMain, over GlobalOpVM.
    /// </summary>
    public partial class GlobalOp : UserControl
    {
        public GlobalOp(GlobalOpVM globalOpVM)
        {
            this.DataContext = globalOpVM;
            InitializeComponent();
        }
    }
}
