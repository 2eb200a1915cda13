/*
 * Holds two matching groups of mirroring settings, one with the _1 suffix and one with _2, as
 * plain auto-properties with no logic, validation or change notification of their own. No property
 * has an initializer, so the port collections and every string stay null until a caller assigns
 * them. The two groups repeat the same names but share a single ExecutingResult.
 */
namespace PeldaLor.Models
{
    public class GlobalMirror906x
    {

        #region Mirroring
        /// <summary>
        /// The Rx and Tx flag collections are separate objects and nothing here keeps their counts
        /// equal, so code that walks them side by side must check both lengths.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<bool> MirroredRxPorts_1 { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<bool> MirroredTxPorts_1 { get; set; }
        public uint SelectedPortBasedMirrorPort_1 { get; set; } //Index

        public string InputSampleRate_1 { get; set; }

        public string SelectedRSPAN_Action_1 { get; set; }

        /// <summary>
        /// The TPID, PCP, CFI and VID values are kept as strings, so any text, even an empty one,
        /// is stored unchecked and converting it falls to the code that reads it.
        /// </summary>
        public string InputTPID_1 { get; set; }

        public string InputPCP_1 { get; set; }
        public string InputCFI_1 { get; set; }
        public string InputTagVID_1 { get; set; }
        public string InputCheckVID_1 { get; set; }

        public string ExecutingResult { get; set; }

        public string IsMirrorFilterOn_1 { get; set; }
        public string IsRSPAN_Check_1 { get; set; }

        public string MirroringTopologySet_1 { get; set; }
        public bool IsMirrorTopologyEnable_1 { get; set; }
        /// <summary>
        /// Whether the topology settings are shown; kept as bool so the model loads without WPF
        /// (the console converter).
        /// </summary>
        public bool IsMirrorTopologyVisible_1 { get; set; }
        public bool EgressPortsEnable_1 { get; set; }
        public bool MirrorTopologyEnable_1 { get; set; }
        public string MirroringTopologyTxt_1 { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<bool> MirroredRxPorts_2 { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<bool> MirroredTxPorts_2 { get; set; }
        public uint SelectedPortBasedMirrorPort_2 { get; set; }
        public string IsMirrorFilterOn_2 { get; set; }
        public string IsRSPAN_Check_2 { get; set; }

        public string InputSampleRate_2 { get; set; }

        public string SelectedRSPAN_Action_2 { get; set; }

        public string InputTPID_2 { get; set; }

        public string InputPCP_2 { get; set; }
        public string InputCFI_2 { get; set; }
        public string InputTagVID_2 { get; set; }
        public string InputCheckVID_2 { get; set; }

        public string MirroringTopologySet_2 { get; set; }
        public bool IsMirrorTopologyEnable_2 { get; set; }
        public bool IsMirrorTopologyVisible_2 { get; set; }
        public bool EgressPortsEnable_2 { get; set; }
        public bool MirrorTopologyEnable_2 { get; set; }
        public string MirroringTopologyTxt_2 { get; set; }
        #endregion

    }
}
