/*
 * Plain auto-properties with no logic keep the PHY master page's values, so whatever is set is
 * read back unchanged.
 */
using System;
using System.Collections.ObjectModel;
using PeldaLor.ViewModels;

namespace PeldaLor.Models
{
    /// <summary>
    /// PHY master page state (GlobalPhyMasterVM): PHY IDs, register address/value, mapping and preamble/power settings.
    /// </summary>
    public class GlobalPhyMaster
    {
        public string ExecutingResult { get; set; }
        /// <summary>
        /// Each PHY ID is a byte, so 0 to 255, and the list stays null until something assigns it.
        /// </summary>
        public ObservableCollection<byte> InputPhyID { get; set; }
        public string Mapping_Ext { get; set; }
        public string Mapping_Page { get; set; }
        public string Mapping_Reg { get; set; }
        public string PhyAddr { get; set; }
        public string PhyVal { get; set; }
        /// <summary>
        /// The rate and the preamble are held as uint numbers, while the mapping and PHY ID choices
        /// are strings.
        /// </summary>
        public uint SelectPower_Rate { get; set; }
        public string SelectedMappingMode { get; set; }
        public string SelectedPhyIdMode { get; set; }
        public uint SelectedPreamble { get; set; }
    }
}
