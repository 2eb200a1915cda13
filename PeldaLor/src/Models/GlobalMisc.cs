/*
 * Holds general chip-wide switches and an execution result as plain auto-properties; SwitchMac has
 * no initializer and starts null, so a caller must create it before adding entries.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalMisc
    {
        #region Miscellaneous
        public bool IsLdoEnable { get; set; }
        #endregion

        #region Miscellaneous - General

        public bool BinaryChipVer { get; set; }
        public ObservableCollection<string> SwitchMac { get; set; }
        public string PhyId { get; set; }
        public string TestMode { get; set; }
        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion
    }
}
