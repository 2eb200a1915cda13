/*
 * Shows the default priority-decoding sub-view; each constructor only makes its view model the
 * DataContext, before InitializeComponent so the bindings start with it.
 */
using PeldaLor.ViewModels;
using System.Windows.Controls;
using System.Windows.Markup;

#nullable disable
namespace PeldaLor.Views
{
  public partial class GlobalQosPriDecDef : UserControl, IComponentConnector
  {
    public GlobalQosPriDecDef(GlobalQosVM globalQosVM)
    {
      this.DataContext = (object) globalQosVM;
      this.InitializeComponent();
    }

    public GlobalQosPriDecDef(GlobalQos906xVM globalQos906xVM)
    {
      this.DataContext = (object) globalQos906xVM;
      this.InitializeComponent();
    }
  }
}
