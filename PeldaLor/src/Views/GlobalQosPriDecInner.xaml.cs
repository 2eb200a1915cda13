/*
 * Code-behind for a WPF view whose eight named inner columns each take the QosPriorityLevel8 list
 * from the view model passed in, with one constructor per view model type. Each constructor sets
 * the data context, loads the markup, then assigns the sources in that order, so the two must stay
 * in step.
 */
using System.Windows.Controls;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    public partial class GlobalQosPriDecInner
    {
        public GlobalQosPriDecInner(GlobalQosVM globalQosVM)
        {
            // Set before InitializeComponent so bindings built while loading the markup resolve
            // against this view model.
            DataContext = globalQosVM;
            InitializeComponent();
            // Only valid after InitializeComponent, which fills the named fields. All eight
            // columns share one collection and so list the same choices.
            PriDecInnerInnerColumn0.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecInnerInnerColumn1.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecInnerInnerColumn2.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecInnerInnerColumn3.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecInnerInnerColumn4.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecInnerInnerColumn5.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecInnerInnerColumn6.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecInnerInnerColumn7.ItemsSource = globalQosVM.QosPriorityLevel8;
        }
        public GlobalQosPriDecInner(GlobalQos906xVM globalQos906xVM)
        {
            DataContext = globalQos906xVM;
            InitializeComponent();
            PriDecInnerInnerColumn0.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecInnerInnerColumn1.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecInnerInnerColumn2.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecInnerInnerColumn3.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecInnerInnerColumn4.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecInnerInnerColumn5.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecInnerInnerColumn6.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecInnerInnerColumn7.ItemsSource = globalQos906xVM.QosPriorityLevel8;
        }
    }
}
