/*
 * Builds the code-behind for a WPF view with eight named columns, each fed the same
 * QosPriorityLevel8 list from whichever of two view model types the caller passes. Both
 * constructors follow one order: set the data context, load the markup, then fill the columns. Any
 * column added to the markup therefore needs a line in both constructors.
 */
using System.Windows.Controls;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    public partial class GlobalQosPriDecDscp
    {
        public GlobalQosPriDecDscp(GlobalQosVM globalQosVM)
        {
            // Set before InitializeComponent so any binding created while the markup loads
            // resolves against this view model from the start.
            DataContext = globalQosVM;
            InitializeComponent();
            // Runs after InitializeComponent, which assigns the named element fields; before that
            // call they are null and this line would throw.
            PriDecDscpDscpColumn0.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecDscpDscpColumn1.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecDscpDscpColumn2.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecDscpDscpColumn3.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecDscpDscpColumn4.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecDscpDscpColumn5.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecDscpDscpColumn6.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriDecDscpDscpColumn7.ItemsSource = globalQosVM.QosPriorityLevel8;
        }
        
        public GlobalQosPriDecDscp(GlobalQos906xVM globalQos906xVM)
        {
            DataContext = globalQos906xVM;
            InitializeComponent();
            PriDecDscpDscpColumn0.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecDscpDscpColumn1.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecDscpDscpColumn2.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecDscpDscpColumn3.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecDscpDscpColumn4.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecDscpDscpColumn5.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecDscpDscpColumn6.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriDecDscpDscpColumn7.ItemsSource = globalQos906xVM.QosPriorityLevel8;
        }
    }
}
