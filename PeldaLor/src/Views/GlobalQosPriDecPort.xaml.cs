/*
 * Code-behind for a WPF view that only sets its data context to either of two view model types
 * before loading the markup, and does nothing else in code.
 */
using System.Windows.Controls;
using PeldaLor.ViewModels; 

namespace PeldaLor.Views
{
    public partial class GlobalQosPriDecPort
    { 
         
        public GlobalQosPriDecPort(GlobalQosVM globalQosVM)
        {
            DataContext = globalQosVM;
            InitializeComponent();
        }
        
        public GlobalQosPriDecPort(GlobalQos906xVM globalQos906xVM)
        {
            DataContext = globalQos906xVM;
            InitializeComponent();
        }
    }
}
