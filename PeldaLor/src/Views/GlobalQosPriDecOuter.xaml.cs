/*
 * Code-behind for a WPF view whose eight named outer columns each take the QosPriorityLevel8 list
 * of the supplied view model, with one constructor per view model type. Both constructors set the
 * data context, load the markup and then assign the sources, in that order, so a change to one
 * needs the same change in the other.
 */
using System.Windows.Controls;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    public partial class GlobalQosPriDecOuter
    {
        public GlobalQosPriDecOuter(GlobalQosVM globalQosVM)
        {
            // Assigned before InitializeComponent so bindings created during loading find the view
            // model immediately.
            DataContext = globalQosVM;
            InitializeComponent();
            // Placed after InitializeComponent because the named fields are null until it runs.
            // One shared collection backs all eight columns, so they offer identical choices.
            PriDecOuterOuterColumn0.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecOuterOuterColumn1.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecOuterOuterColumn2.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecOuterOuterColumn3.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecOuterOuterColumn4.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecOuterOuterColumn5.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecOuterOuterColumn6.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecOuterOuterColumn7.ItemsSource = globalQosVM.QosPriorityLevel8;
        }
         
        public GlobalQosPriDecOuter(GlobalQos906xVM globalQos906xVM)
        {
            DataContext = globalQos906xVM;
            InitializeComponent();
            PriDecOuterOuterColumn0.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecOuterOuterColumn1.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecOuterOuterColumn2.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecOuterOuterColumn3.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecOuterOuterColumn4.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecOuterOuterColumn5.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecOuterOuterColumn6.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecOuterOuterColumn7.ItemsSource = globalQos906xVM.QosPriorityLevel8;
        }
    }
}
