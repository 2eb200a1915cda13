/*
 * Adds an admin gate state choice, four flags and two tables, one of QbvControlEntry items and one
 * of QbvQueueSDU items, to the members inherited from PortMain. All are plain auto-properties, and
 * both tables start null until assigned.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class PortQbv : PortMain
    {

        public AdminGSEnum SelectedAdminGS { get; set; }

        #region SDU Setting
        public bool IsSDUSpecific { get; set; }
        #endregion

        #region Gate Control List Setting
        public bool IsGateEnabled { get; set; }

        #endregion

        #region Scheduled Traffic Table Setting
        public bool IsCTSpecific { get; set; }
        #endregion

        #region Cycle Time Setting
        public bool IsCTEnabled { get; set; }
        #endregion

        #region Table
        public ObservableCollection<QbvControlEntry> QbvControlList { get; set; }
        public ObservableCollection<QbvQueueSDU> QbvQueueSDUList { get; set; }

        #endregion
    }
}
