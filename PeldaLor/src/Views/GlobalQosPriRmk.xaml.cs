/*
 * Builds a priority remark table page from either of two view model types. Each constructor stores
 * its view model in its own field, makes it the DataContext, builds the XAML tree, then gives
 * twenty-four named columns their option lists. Eight inner and eight outer columns share
 * QosPriorityLevel8, and eight DSCP columns share QosPriorityLevel64. Only the field matching the
 * constructor used is set; the other stays null.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalQosPriRmk segment, which is used to configure the Qos priority mapping table for the OBRODEX
	/// platform and the NORVOLIO906X platform
    /// </summary>
    public partial class GlobalQosPriRmk : UserControl
    {
        /// <summary>
        /// Set only by the first constructor, so it is null when the page was built through the
        /// other one. Code that reads it must first check which view model is present.
        /// </summary>
        public GlobalQosVM globalQosVM;
        /// <summary>
        /// Set only by the second constructor, and null otherwise, mirroring the field above.
        /// </summary>
        public GlobalQos906xVM globalQos906xVM;

        /// <summary>
        /// Constructor function.
        /// Used to create OBRODEX platform pages.
        /// </summary>
        /// <param name="globalQosVM"></param>
        public GlobalQosPriRmk(GlobalQosVM globalQosVM)
        {
            this.globalQosVM = globalQosVM;
            // DataContext is assigned before InitializeComponent, so the XAML bindings find this
            // view model as soon as they are created rather than after a later DataContext change.
            this.DataContext = this.globalQosVM;
            // InitializeComponent creates the named columns. Moving any ItemsSource assignment
            // above this call would throw a null reference, because the column fields are still
            // unset.
            InitializeComponent();

            // Every inner column receives the same collection instance. When that collection
            // raises change notifications, an update to it shows in all eight columns at once.
            PriRmkInnerColumn0.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkInnerColumn1.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkInnerColumn2.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkInnerColumn3.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkInnerColumn4.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkInnerColumn5.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkInnerColumn6.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkInnerColumn7.ItemsSource = globalQosVM.QosPriorityLevel8;

            // Outer columns draw from the same list as the inner columns, so both groups offer
            // identical choices.
            PriRmkOuterColumn0.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkOuterColumn1.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkOuterColumn2.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkOuterColumn3.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkOuterColumn4.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkOuterColumn5.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkOuterColumn6.ItemsSource = globalQosVM.QosPriorityLevel8;
            PriRmkOuterColumn7.ItemsSource = globalQosVM.QosPriorityLevel8;

            // DSCP columns are the only group bound to QosPriorityLevel64 instead of
            // QosPriorityLevel8.
            PriRemDscpColumn0.ItemsSource = globalQosVM.QosPriorityLevel64;
            PriRemDscpColumn1.ItemsSource = globalQosVM.QosPriorityLevel64;
            PriRemDscpColumn2.ItemsSource = globalQosVM.QosPriorityLevel64;
            PriRemDscpColumn3.ItemsSource = globalQosVM.QosPriorityLevel64;
            PriRemDscpColumn4.ItemsSource = globalQosVM.QosPriorityLevel64;
            PriRemDscpColumn5.ItemsSource = globalQosVM.QosPriorityLevel64;
            PriRemDscpColumn6.ItemsSource = globalQosVM.QosPriorityLevel64;
            PriRemDscpColumn7.ItemsSource = globalQosVM.QosPriorityLevel64;
        }

        /// <summary>
        /// Constructor function.
        /// Used to create NORVOLIO906X platform pages.
        /// </summary>
        /// <param name="globalQos906xVM"></param>
        public GlobalQosPriRmk(GlobalQos906xVM globalQos906xVM)
        {
            // Same setup as the OBRODEX constructor. The XAML columns are shared, so both view
            // models must expose QosPriorityLevel8 and QosPriorityLevel64.
            this.globalQos906xVM = globalQos906xVM;
            this.DataContext = this.globalQos906xVM;
            // The same ordering rule applies here: the columns exist only after this call returns.
            InitializeComponent();

            // These assignments mirror the first constructor column for column. A column added to
            // or renamed in the XAML needs a matching line in both constructors, or it stays empty
            // on one of the two pages.
            PriRmkInnerColumn0.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkInnerColumn1.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkInnerColumn2.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkInnerColumn3.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkInnerColumn4.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkInnerColumn5.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkInnerColumn6.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkInnerColumn7.ItemsSource = globalQos906xVM.QosPriorityLevel8;

            PriRmkOuterColumn0.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkOuterColumn1.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkOuterColumn2.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkOuterColumn3.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkOuterColumn4.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkOuterColumn5.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkOuterColumn6.ItemsSource = globalQos906xVM.QosPriorityLevel8;
            PriRmkOuterColumn7.ItemsSource = globalQos906xVM.QosPriorityLevel8;

            PriRemDscpColumn0.ItemsSource = globalQos906xVM.QosPriorityLevel64;
            PriRemDscpColumn1.ItemsSource = globalQos906xVM.QosPriorityLevel64;
            PriRemDscpColumn2.ItemsSource = globalQos906xVM.QosPriorityLevel64;
            PriRemDscpColumn3.ItemsSource = globalQos906xVM.QosPriorityLevel64;
            PriRemDscpColumn4.ItemsSource = globalQos906xVM.QosPriorityLevel64;
            PriRemDscpColumn5.ItemsSource = globalQos906xVM.QosPriorityLevel64;
            PriRemDscpColumn6.ItemsSource = globalQos906xVM.QosPriorityLevel64;
            PriRemDscpColumn7.ItemsSource = globalQos906xVM.QosPriorityLevel64;
        }
    }
}
