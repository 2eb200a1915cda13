/*
 * Code-behind for a WPF view holding two sets of eight named columns, inner and outer, each of
 * which gets the QosPriorityLevel8 list of the view model passed in. One constructor takes a
 * GlobalQosVM and the other a GlobalQos906xVM. Apart from the type, they match line for line: set
 * the data context, load the markup, then assign all sixteen sources. Any edit must therefore be
 * made to both.
 */
using System.Windows.Controls;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    public partial class GlobalQosPriDecHybrid
    {
        public GlobalQosPriDecHybrid(GlobalQosVM globalQosVM)
        {
            // Assigned ahead of InitializeComponent so any binding in the markup sees the view
            // model as soon as it is created.
            DataContext = globalQosVM;
            InitializeComponent();
            // All sixteen assignments reuse one collection instance, so every inner and outer
            // column offers the same choice list. They must follow InitializeComponent, which
            // creates the named fields.
            PriDecHybridInnerColumn0.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridInnerColumn1.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridInnerColumn2.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridInnerColumn3.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridInnerColumn4.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridInnerColumn5.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridInnerColumn6.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridInnerColumn7.ItemsSource = globalQosVM.QosPriorityLevel8;

            // The outer set takes the same list as the inner set, so both sides show identical
            // priority choices.
            PriDecHybridOuterColumn0.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridOuterColumn1.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridOuterColumn2.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridOuterColumn3.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridOuterColumn4.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridOuterColumn5.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridOuterColumn6.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecHybridOuterColumn7.ItemsSource = globalQosVM.QosPriorityLevel8;
        }

        /// <summary>
        /// Same steps as the GlobalQosVM constructor, applied to the other view model type.
        /// </summary>
        public GlobalQosPriDecHybrid(GlobalQos906xVM globalQos906xVM)
        {
            DataContext = globalQos906xVM;
            InitializeComponent();
            PriDecHybridInnerColumn0.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridInnerColumn1.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridInnerColumn2.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridInnerColumn3.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridInnerColumn4.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridInnerColumn5.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridInnerColumn6.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridInnerColumn7.ItemsSource = globalQos906xVM.QosPriorityLevel8;

            PriDecHybridOuterColumn0.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridOuterColumn1.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridOuterColumn2.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridOuterColumn3.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridOuterColumn4.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridOuterColumn5.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridOuterColumn6.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecHybridOuterColumn7.ItemsSource = globalQos906xVM.QosPriorityLevel8;
        }
    }
}
