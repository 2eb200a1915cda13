/*
 * Adds class boundary flags, class-to-queue strings and bandwidth strings to the members inherited
 * from PortMain. The three collections are independent and start null, and the bandwidths are
 * stored as unparsed text.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class PortSrp : PortMain
    {
        #region Talker - Class Boundary

        public ObservableCollection<bool> SelectedClassBoundary { get; set; }
        #endregion

        #region Class Mapping

        public ObservableCollection<string> SelectedClassMapQ { get; set; }
        #endregion

        #region PhaseII - Bandwidth allocation

        public ObservableCollection<string> InputBw { get; set; }
        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion
    }
}
