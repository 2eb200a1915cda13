/*
 * Holds global priority source, remarking and remapping settings and seven tables of TableQosVM
 * rows as plain auto-properties; the tables start null until a caller assigns them.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalQos
    {
        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

        #region Priority Source
        /// <summary>
        /// PrioritySource holds the enum while SelectedPrioritySource holds a string. The two are
        /// independent properties, so code that sets one must also set the other if both are read.
        /// </summary>
        public Utilities.DataType.privevio_priority_extraction_source_e PrioritySource { get; set; }

        public string SelectedPrioritySource { get; set; }
        public string SelectedPrioritySourcePort { get; set; }


        #endregion

        #region Priority Remarking
        public string SelectedPriorityRemarkingPort { get; set; } //Index
        /// <summary>
        /// These are plain flags, and no member here reacts when they change.
        /// </summary>
        public bool Is8QueuesPerPort { get; set; }
        public bool IsPrioritySourcePortEnabled { get; set; }
        #endregion

        #region Queue Remapping
        public string SelectedQueueRemappingPort { get; set; }
        #endregion

        #region Table
        public ObservableCollection<ViewModels.TableQosVM> PriDecQueueList { get; set; }

        public ObservableCollection<ViewModels.TableQosVM> PriDecInnerInnerList { get; set; }

        public ObservableCollection<ViewModels.TableQosVM> PriDecOuterOuterList { get; set; }

        public ObservableCollection<ViewModels.TableQosVM> PriDecDscpDscpList { get; set; }

        public ObservableCollection<ViewModels.TableQosVM> PriRmkInnerList { get; set; }

        public ObservableCollection<ViewModels.TableQosVM> PriRmkOuterList { get; set; }

        public ObservableCollection<ViewModels.TableQosVM> PriRmkDscpList { get; set; }

        #endregion
    }
}
