/*
 * Keeps the settings of two mirror sessions for the 906x page in one GlobalMirror906x model and
 * exposes each field as a bound property that raises change notice. The constructor first builds
 * four 15-entry port lists, then fills the model from the stored section, and falls back to
 * setDefaults when that load does not return OK. Menu commands turn a clicked item's parameter
 * into a property value, and the topology command also derives the enable and visibility flags.
 * SaveConfig writes every field back under the same keys loadJsonConfig reads, so the two must
 * change together.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the mirror page of the 906x units (GlobalMirror906x, GlobalMirrorFunction for
    /// session 1 and GlobalMirrorFunction_2 for session 2): the mirrored RX/TX ports, the mirroring
    /// port, the sample rate and the RSPAN tag of each session. Settings are kept under
    /// "GlobalMirror906x". The SDK declares no mirror entry points, so nothing is written to a
    /// switch from here.
    /// </summary>
    public class GlobalMirror906xVM : ViewModelBase
    {
        /// <summary>Ports P0..P14.</summary>
        private const int PORT_NUM = 15;

        /// <summary>
        /// The one model every property below forwards to. Setting it raises no change notice, so
        /// bindings would keep showing the old values until each property is raised again.
        /// </summary>
        public GlobalMirror906x globalMirror906x { get; set; }

        public GlobalMirror906xVM() : base()
        {
            // The four port lists must exist before loading, because loadPorts writes into
            // existing lists entry by entry instead of replacing them. Without them the loader
            // would reach a null list.
            globalMirror906x = new GlobalMirror906x();
            globalMirror906x.MirroredRxPorts_1 = newPortList();
            globalMirror906x.MirroredTxPorts_1 = newPortList();
            globalMirror906x.MirroredRxPorts_2 = newPortList();
            globalMirror906x.MirroredTxPorts_2 = newPortList();
            // When the section does not load as OK, the message goes to the run log and
            // setDefaults resets every field. That includes the port lists, so whatever the loader
            // had already written into them is overwritten.
            if (loadJsonConfig(globalMirror906x) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                setDefaults();
            }
        }

        /// <summary>
        /// Builds one list of PORT_NUM false entries and attaches EntryListChanged. Because the
        /// handler is attached before loading, each entry that the loader or setDefaults assigns
        /// raises a Replace change through it.
        /// </summary>
        private ObservableCollection<bool> newPortList()
        {
            ObservableCollection<bool> ports = new ObservableCollection<bool>();
            for (int i = 0; i < PORT_NUM; i++)
                ports.Add(false);
            ports.CollectionChanged += EntryListChanged;
            return ports;
        }

        /// <summary>
        /// Gives every field the same value loadJsonConfig falls back to when a key is missing, so
        /// a failed load and an empty section end in the same state. A new field needs its default
        /// in both places. Port entries are assigned in place, so the lists and their handlers
        /// stay.
        /// </summary>
        private void setDefaults()
        {
            for (int i = 0; i < PORT_NUM; i++)
            {
                globalMirror906x.MirroredRxPorts_1[i] = false;
                globalMirror906x.MirroredTxPorts_1[i] = false;
                globalMirror906x.MirroredRxPorts_2[i] = false;
                globalMirror906x.MirroredTxPorts_2[i] = false;
            }
            // Session 1 starts with mirroring port index 0, sample rate text "0", RSPAN action
            // "Disable", filter and RSPAN check "Disabled", and topology "Disable" with all four
            // derived flags false.
            globalMirror906x.SelectedPortBasedMirrorPort_1 = 0;
            globalMirror906x.InputSampleRate_1 = "0";
            globalMirror906x.SelectedRSPAN_Action_1 = "Disable";
            globalMirror906x.InputTPID_1 = "0x8100";
            globalMirror906x.InputPCP_1 = "0";
            globalMirror906x.InputCFI_1 = "0";
            globalMirror906x.InputTagVID_1 = "1";
            globalMirror906x.InputCheckVID_1 = "1";
            globalMirror906x.IsMirrorFilterOn_1 = "Disabled";
            globalMirror906x.IsRSPAN_Check_1 = "Disabled";
            globalMirror906x.MirroringTopologySet_1 = "Disable";
            globalMirror906x.MirroringTopologyTxt_1 = "Disable";
            globalMirror906x.IsMirrorTopologyEnable_1 = false;
            globalMirror906x.IsMirrorTopologyVisible_1 = false;
            globalMirror906x.EgressPortsEnable_1 = false;
            globalMirror906x.MirrorTopologyEnable_1 = false;
            // Session 2 takes exactly the same defaults on its _2 fields.
            globalMirror906x.SelectedPortBasedMirrorPort_2 = 0;
            globalMirror906x.InputSampleRate_2 = "0";
            globalMirror906x.SelectedRSPAN_Action_2 = "Disable";
            globalMirror906x.InputTPID_2 = "0x8100";
            globalMirror906x.InputPCP_2 = "0";
            globalMirror906x.InputCFI_2 = "0";
            globalMirror906x.InputTagVID_2 = "1";
            globalMirror906x.InputCheckVID_2 = "1";
            globalMirror906x.IsMirrorFilterOn_2 = "Disabled";
            globalMirror906x.IsRSPAN_Check_2 = "Disabled";
            globalMirror906x.MirroringTopologySet_2 = "Disable";
            globalMirror906x.MirroringTopologyTxt_2 = "Disable";
            globalMirror906x.IsMirrorTopologyEnable_2 = false;
            globalMirror906x.IsMirrorTopologyVisible_2 = false;
            globalMirror906x.EgressPortsEnable_2 = false;
            globalMirror906x.MirrorTopologyEnable_2 = false;
        }

        #region Properties
        /// <summary>
        /// Each property below forwards to the field of the same name in globalMirror906x and
        /// raises change notice under that name; SaveConfig reads through them. Replacing a port
        /// list swaps the whole collection, while ticking a port changes one entry inside it.
        /// </summary>
        public ObservableCollection<bool> MirroredRxPorts_1
        {
            get { return globalMirror906x.MirroredRxPorts_1; }
            set { globalMirror906x.MirroredRxPorts_1 = value; RaisePropertyChanged("MirroredRxPorts_1"); }
        }

        public ObservableCollection<bool> MirroredTxPorts_1
        {
            get { return globalMirror906x.MirroredTxPorts_1; }
            set { globalMirror906x.MirroredTxPorts_1 = value; RaisePropertyChanged("MirroredTxPorts_1"); }
        }

        /// <summary>Index of the mirroring port in the port menu.</summary>
        public uint SelectedPortBasedMirrorPort_1
        {
            get { return globalMirror906x.SelectedPortBasedMirrorPort_1; }
            set { globalMirror906x.SelectedPortBasedMirrorPort_1 = value; RaisePropertyChanged("SelectedPortBasedMirrorPort_1"); }
        }

        /// <summary>
        /// Kept as the text typed in the box; nothing here parses or range-checks it, so the stored
        /// value is whatever the box held.
        /// </summary>
        public string InputSampleRate_1
        {
            get { return globalMirror906x.InputSampleRate_1; }
            set { globalMirror906x.InputSampleRate_1 = value; RaisePropertyChanged("InputSampleRate_1"); }
        }

        public string SelectedRSPAN_Action_1
        {
            get { return globalMirror906x.SelectedRSPAN_Action_1; }
            set { globalMirror906x.SelectedRSPAN_Action_1 = value; RaisePropertyChanged("SelectedRSPAN_Action_1"); }
        }

        /// <summary>
        /// Like the sample rate, the tag fields are strings and go to and from the JSON as strings,
        /// so a hex form such as "0x8100" keeps its prefix.
        /// </summary>
        public string InputTPID_1
        {
            get { return globalMirror906x.InputTPID_1; }
            set { globalMirror906x.InputTPID_1 = value; RaisePropertyChanged("InputTPID_1"); }
        }

        public string InputPCP_1
        {
            get { return globalMirror906x.InputPCP_1; }
            set { globalMirror906x.InputPCP_1 = value; RaisePropertyChanged("InputPCP_1"); }
        }

        public string InputCFI_1
        {
            get { return globalMirror906x.InputCFI_1; }
            set { globalMirror906x.InputCFI_1 = value; RaisePropertyChanged("InputCFI_1"); }
        }

        public string InputTagVID_1
        {
            get { return globalMirror906x.InputTagVID_1; }
            set { globalMirror906x.InputTagVID_1 = value; RaisePropertyChanged("InputTagVID_1"); }
        }

        public string InputCheckVID_1
        {
            get { return globalMirror906x.InputCheckVID_1; }
            set { globalMirror906x.InputCheckVID_1 = value; RaisePropertyChanged("InputCheckVID_1"); }
        }

        /// <summary>
        /// A text state, not a bool: the defaults use "Disabled", and the InputMirrorFilter_1
        /// command stores whatever its parameter's ToString gives.
        /// </summary>
        public string IsMirrorFilterOn_1
        {
            get { return globalMirror906x.IsMirrorFilterOn_1; }
            set { globalMirror906x.IsMirrorFilterOn_1 = value; RaisePropertyChanged("IsMirrorFilterOn_1"); }
        }

        public string IsRSPAN_Check_1
        {
            get { return globalMirror906x.IsRSPAN_Check_1; }
            set { globalMirror906x.IsRSPAN_Check_1 = value; RaisePropertyChanged("IsRSPAN_Check_1"); }
        }

        /// <summary>
        /// The topology command sets this and MirroringTopologyTxt_1 to the same text, and it
        /// derives IsMirrorTopologyEnable_1 and IsMirrorTopologyVisible_1 from this one.
        /// </summary>
        public string MirroringTopologySet_1
        {
            get { return globalMirror906x.MirroringTopologySet_1; }
            set { globalMirror906x.MirroringTopologySet_1 = value; RaisePropertyChanged("MirroringTopologySet_1"); }
        }

        public string MirroringTopologyTxt_1
        {
            get { return globalMirror906x.MirroringTopologyTxt_1; }
            set { globalMirror906x.MirroringTopologyTxt_1 = value; RaisePropertyChanged("MirroringTopologyTxt_1"); }
        }

        /// <summary>
        /// Stored in the JSON like any other field, so on load it is taken as saved rather than
        /// recomputed from MirroringTopologySet_1.
        /// </summary>
        public bool IsMirrorTopologyEnable_1
        {
            get { return globalMirror906x.IsMirrorTopologyEnable_1; }
            set { globalMirror906x.IsMirrorTopologyEnable_1 = value; RaisePropertyChanged("IsMirrorTopologyEnable_1"); }
        }

        public bool IsMirrorTopologyVisible_1
        {
            get { return globalMirror906x.IsMirrorTopologyVisible_1; }
            set { globalMirror906x.IsMirrorTopologyVisible_1 = value; RaisePropertyChanged("IsMirrorTopologyVisible_1"); }
        }

        /// <summary>
        /// No command here sets this or MirrorTopologyEnable_1. They change only through their
        /// setters, the JSON load and setDefaults.
        /// </summary>
        public bool EgressPortsEnable_1
        {
            get { return globalMirror906x.EgressPortsEnable_1; }
            set { globalMirror906x.EgressPortsEnable_1 = value; RaisePropertyChanged("EgressPortsEnable_1"); }
        }

        public bool MirrorTopologyEnable_1
        {
            get { return globalMirror906x.MirrorTopologyEnable_1; }
            set { globalMirror906x.MirrorTopologyEnable_1 = value; RaisePropertyChanged("MirrorTopologyEnable_1"); }
        }

        /// <summary>
        /// The session 2 properties repeat the session 1 set one for one over the _2 fields of the
        /// model.
        /// </summary>
        public ObservableCollection<bool> MirroredRxPorts_2
        {
            get { return globalMirror906x.MirroredRxPorts_2; }
            set { globalMirror906x.MirroredRxPorts_2 = value; RaisePropertyChanged("MirroredRxPorts_2"); }
        }

        public ObservableCollection<bool> MirroredTxPorts_2
        {
            get { return globalMirror906x.MirroredTxPorts_2; }
            set { globalMirror906x.MirroredTxPorts_2 = value; RaisePropertyChanged("MirroredTxPorts_2"); }
        }

        /// <summary>Index of the mirroring port in the port menu.</summary>
        public uint SelectedPortBasedMirrorPort_2
        {
            get { return globalMirror906x.SelectedPortBasedMirrorPort_2; }
            set { globalMirror906x.SelectedPortBasedMirrorPort_2 = value; RaisePropertyChanged("SelectedPortBasedMirrorPort_2"); }
        }

        public string InputSampleRate_2
        {
            get { return globalMirror906x.InputSampleRate_2; }
            set { globalMirror906x.InputSampleRate_2 = value; RaisePropertyChanged("InputSampleRate_2"); }
        }

        public string SelectedRSPAN_Action_2
        {
            get { return globalMirror906x.SelectedRSPAN_Action_2; }
            set { globalMirror906x.SelectedRSPAN_Action_2 = value; RaisePropertyChanged("SelectedRSPAN_Action_2"); }
        }

        public string InputTPID_2
        {
            get { return globalMirror906x.InputTPID_2; }
            set { globalMirror906x.InputTPID_2 = value; RaisePropertyChanged("InputTPID_2"); }
        }

        public string InputPCP_2
        {
            get { return globalMirror906x.InputPCP_2; }
            set { globalMirror906x.InputPCP_2 = value; RaisePropertyChanged("InputPCP_2"); }
        }

        public string InputCFI_2
        {
            get { return globalMirror906x.InputCFI_2; }
            set { globalMirror906x.InputCFI_2 = value; RaisePropertyChanged("InputCFI_2"); }
        }

        public string InputTagVID_2
        {
            get { return globalMirror906x.InputTagVID_2; }
            set { globalMirror906x.InputTagVID_2 = value; RaisePropertyChanged("InputTagVID_2"); }
        }

        public string InputCheckVID_2
        {
            get { return globalMirror906x.InputCheckVID_2; }
            set { globalMirror906x.InputCheckVID_2 = value; RaisePropertyChanged("InputCheckVID_2"); }
        }

        public string IsMirrorFilterOn_2
        {
            get { return globalMirror906x.IsMirrorFilterOn_2; }
            set { globalMirror906x.IsMirrorFilterOn_2 = value; RaisePropertyChanged("IsMirrorFilterOn_2"); }
        }

        public string IsRSPAN_Check_2
        {
            get { return globalMirror906x.IsRSPAN_Check_2; }
            set { globalMirror906x.IsRSPAN_Check_2 = value; RaisePropertyChanged("IsRSPAN_Check_2"); }
        }

        public string MirroringTopologySet_2
        {
            get { return globalMirror906x.MirroringTopologySet_2; }
            set { globalMirror906x.MirroringTopologySet_2 = value; RaisePropertyChanged("MirroringTopologySet_2"); }
        }

        public string MirroringTopologyTxt_2
        {
            get { return globalMirror906x.MirroringTopologyTxt_2; }
            set { globalMirror906x.MirroringTopologyTxt_2 = value; RaisePropertyChanged("MirroringTopologyTxt_2"); }
        }

        public bool IsMirrorTopologyEnable_2
        {
            get { return globalMirror906x.IsMirrorTopologyEnable_2; }
            set { globalMirror906x.IsMirrorTopologyEnable_2 = value; RaisePropertyChanged("IsMirrorTopologyEnable_2"); }
        }

        public bool IsMirrorTopologyVisible_2
        {
            get { return globalMirror906x.IsMirrorTopologyVisible_2; }
            set { globalMirror906x.IsMirrorTopologyVisible_2 = value; RaisePropertyChanged("IsMirrorTopologyVisible_2"); }
        }

        public bool EgressPortsEnable_2
        {
            get { return globalMirror906x.EgressPortsEnable_2; }
            set { globalMirror906x.EgressPortsEnable_2 = value; RaisePropertyChanged("EgressPortsEnable_2"); }
        }

        public bool MirrorTopologyEnable_2
        {
            get { return globalMirror906x.MirrorTopologyEnable_2; }
            set { globalMirror906x.MirrorTopologyEnable_2 = value; RaisePropertyChanged("MirrorTopologyEnable_2"); }
        }

        /// <summary>
        /// Status text for the page. It is not loaded, saved or reset by setDefaults.
        /// </summary>
        public string ExecutingResult
        {
            get { return globalMirror906x.ExecutingResult; }
            set { globalMirror906x.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each command is created on the first read of its property and then reused, so every
        /// later read returns the same instance.
        /// </summary>
        private RelayCommandParam _inputPortBasedMirrorPort_1, _inputPortBasedMirrorPort_2;
        private RelayCommandParam _inputRSPAN_Action_1, _inputRSPAN_Action_2;
        private RelayCommandParam _inputMirrorFilter_1, _inputMirrorFilter_2;
        private RelayCommandParam _inputRspanCheck_1, _inputRspanCheck_2;
        private RelayCommandParam _inputMirroringTopology_1, _inputMirroringTopology_2;

        /// <summary>Menu choice of the mirroring port: the parameter is the port index.</summary>
        public ICommand InputPortBasedMirrorPort_1
        {
            // The menu item's parameter goes through Convert.ToUInt32, so "3" or 3 selects index
            // 3. A text parameter that is not a non-negative integer makes the conversion throw
            // inside the command.
            get { return _inputPortBasedMirrorPort_1 ?? (_inputPortBasedMirrorPort_1 = new RelayCommandParam(p => SelectedPortBasedMirrorPort_1 = Convert.ToUInt32(p))); }
        }
        public ICommand InputPortBasedMirrorPort_2
        {
            get { return _inputPortBasedMirrorPort_2 ?? (_inputPortBasedMirrorPort_2 = new RelayCommandParam(p => SelectedPortBasedMirrorPort_2 = Convert.ToUInt32(p))); }
        }
        public ICommand InputRSPAN_Action_1
        {
            // The parameter is stored as its ToString text with no check, so the menu's strings
            // are what gets saved. A null parameter would throw at ToString.
            get { return _inputRSPAN_Action_1 ?? (_inputRSPAN_Action_1 = new RelayCommandParam(p => SelectedRSPAN_Action_1 = p.ToString())); }
        }
        public ICommand InputRSPAN_Action_2
        {
            get { return _inputRSPAN_Action_2 ?? (_inputRSPAN_Action_2 = new RelayCommandParam(p => SelectedRSPAN_Action_2 = p.ToString())); }
        }
        public ICommand InputMirrorFilter_1
        {
            get { return _inputMirrorFilter_1 ?? (_inputMirrorFilter_1 = new RelayCommandParam(p => IsMirrorFilterOn_1 = p.ToString())); }
        }
        public ICommand InputMirrorFilter_2
        {
            get { return _inputMirrorFilter_2 ?? (_inputMirrorFilter_2 = new RelayCommandParam(p => IsMirrorFilterOn_2 = p.ToString())); }
        }
        public ICommand InputRspanCheck_1
        {
            get { return _inputRspanCheck_1 ?? (_inputRspanCheck_1 = new RelayCommandParam(p => IsRSPAN_Check_1 = p.ToString())); }
        }
        public ICommand InputRspanCheck_2
        {
            get { return _inputRspanCheck_2 ?? (_inputRspanCheck_2 = new RelayCommandParam(p => IsRSPAN_Check_2 = p.ToString())); }
        }
        /// <summary>Topology menu (Disable, LocalMirroring, RemoteMirroring): the RSPAN settings are shown only for remote mirroring.</summary>
        public ICommand InputMirroringTopology_1
        {
            get
            {
                // The parameter text is stored twice, and then both flags are derived from it.
                // "LocalMirroring" gives Enable true and Visible false, "RemoteMirroring" makes
                // both true, and "Disable" makes both false. Any other text counts as enabled but
                // not visible.
                return _inputMirroringTopology_1 ?? (_inputMirroringTopology_1 = new RelayCommandParam(p =>
                {
                    MirroringTopologySet_1 = p.ToString();
                    MirroringTopologyTxt_1 = p.ToString();
                    IsMirrorTopologyEnable_1 = MirroringTopologySet_1 != "Disable";
                    IsMirrorTopologyVisible_1 = MirroringTopologySet_1 == "RemoteMirroring";
                }));
            }
        }
        public ICommand InputMirroringTopology_2
        {
            get
            {
                // Same derivation for session 2, on the _2 fields.
                return _inputMirroringTopology_2 ?? (_inputMirroringTopology_2 = new RelayCommandParam(p =>
                {
                    MirroringTopologySet_2 = p.ToString();
                    MirroringTopologyTxt_2 = p.ToString();
                    IsMirrorTopologyEnable_2 = MirroringTopologySet_2 != "Disable";
                    IsMirrorTopologyVisible_2 = MirroringTopologySet_2 == "RemoteMirroring";
                }));
            }
        }
        #endregion

        #region JSON
        /// <summary>
        /// Copies a JSON array into an existing list in order, one entry per element. A missing key
        /// leaves the list unchanged, elements past the list length are ignored, and a short array
        /// leaves the tail as it was. For example, [true,false] sets P0 and P1 and keeps P2 to P14.
        /// An element that cannot be cast to bool throws.
        /// </summary>
        private static void loadPorts(JToken token, ObservableCollection<bool> ports)
        {
            if (token == null)
                return;
            int i = 0;
            foreach (JToken item in token.Children())
            {
                if (i >= ports.Count)
                    break;
                ports[i++] = (bool)item;
            }
        }

        /// <summary>
        /// Reads the section through the base loadGlobalConfig, whose result becomes the
        /// constructor's OK test. Every key is optional: a missing index becomes 0, a missing
        /// string takes its default text and a missing flag becomes false, all matching
        /// setDefaults.
        /// </summary>
        private ToolError loadJsonConfig(GlobalMirror906x globalMirror906x)
        {
            return loadGlobalConfig("GlobalMirror906x", obj =>
            {
                loadPorts(obj["MirroredRxPorts_1"], globalMirror906x.MirroredRxPorts_1);
                loadPorts(obj["MirroredTxPorts_1"], globalMirror906x.MirroredTxPorts_1);
                // The index is cast to uint only when the key exists, so a missing key gives port
                // 0 instead of a failed cast.
                globalMirror906x.SelectedPortBasedMirrorPort_1 = obj["SelectedPortBasedMirrorPort_1"] != null ? (uint)obj["SelectedPortBasedMirrorPort_1"] : 0;
                globalMirror906x.InputSampleRate_1 = (string)obj["InputSampleRate_1"] ?? "0";
                globalMirror906x.SelectedRSPAN_Action_1 = (string)obj["SelectedRSPAN_Action_1"] ?? "Disable";
                globalMirror906x.InputTPID_1 = (string)obj["InputTPID_1"] ?? "0x8100";
                globalMirror906x.InputPCP_1 = (string)obj["InputPCP_1"] ?? "0";
                globalMirror906x.InputCFI_1 = (string)obj["InputCFI_1"] ?? "0";
                globalMirror906x.InputTagVID_1 = (string)obj["InputTagVID_1"] ?? "1";
                globalMirror906x.InputCheckVID_1 = (string)obj["InputCheckVID_1"] ?? "1";
                globalMirror906x.IsMirrorFilterOn_1 = (string)obj["IsMirrorFilterOn_1"] ?? "Disabled";
                globalMirror906x.IsRSPAN_Check_1 = (string)obj["IsRSPAN_Check_1"] ?? "Disabled";
                globalMirror906x.MirroringTopologySet_1 = (string)obj["MirroringTopologySet_1"] ?? "Disable";
                globalMirror906x.MirroringTopologyTxt_1 = (string)obj["MirroringTopologyTxt_1"] ?? "Disable";
                // The && skips the cast when the key is absent, so a missing flag reads as false
                // instead of throwing on a null token.
                globalMirror906x.IsMirrorTopologyEnable_1 = obj["IsMirrorTopologyEnable_1"] != null && (bool)obj["IsMirrorTopologyEnable_1"];
                globalMirror906x.IsMirrorTopologyVisible_1 = obj["IsMirrorTopologyVisible_1"] != null && (bool)obj["IsMirrorTopologyVisible_1"];
                globalMirror906x.EgressPortsEnable_1 = obj["EgressPortsEnable_1"] != null && (bool)obj["EgressPortsEnable_1"];
                globalMirror906x.MirrorTopologyEnable_1 = obj["MirrorTopologyEnable_1"] != null && (bool)obj["MirrorTopologyEnable_1"];
                // Session 2 reads the same keys with the _2 suffix and the same fallbacks.
                loadPorts(obj["MirroredRxPorts_2"], globalMirror906x.MirroredRxPorts_2);
                loadPorts(obj["MirroredTxPorts_2"], globalMirror906x.MirroredTxPorts_2);
                globalMirror906x.SelectedPortBasedMirrorPort_2 = obj["SelectedPortBasedMirrorPort_2"] != null ? (uint)obj["SelectedPortBasedMirrorPort_2"] : 0;
                globalMirror906x.InputSampleRate_2 = (string)obj["InputSampleRate_2"] ?? "0";
                globalMirror906x.SelectedRSPAN_Action_2 = (string)obj["SelectedRSPAN_Action_2"] ?? "Disable";
                globalMirror906x.InputTPID_2 = (string)obj["InputTPID_2"] ?? "0x8100";
                globalMirror906x.InputPCP_2 = (string)obj["InputPCP_2"] ?? "0";
                globalMirror906x.InputCFI_2 = (string)obj["InputCFI_2"] ?? "0";
                globalMirror906x.InputTagVID_2 = (string)obj["InputTagVID_2"] ?? "1";
                globalMirror906x.InputCheckVID_2 = (string)obj["InputCheckVID_2"] ?? "1";
                globalMirror906x.IsMirrorFilterOn_2 = (string)obj["IsMirrorFilterOn_2"] ?? "Disabled";
                globalMirror906x.IsRSPAN_Check_2 = (string)obj["IsRSPAN_Check_2"] ?? "Disabled";
                globalMirror906x.MirroringTopologySet_2 = (string)obj["MirroringTopologySet_2"] ?? "Disable";
                globalMirror906x.MirroringTopologyTxt_2 = (string)obj["MirroringTopologyTxt_2"] ?? "Disable";
                globalMirror906x.IsMirrorTopologyEnable_2 = obj["IsMirrorTopologyEnable_2"] != null && (bool)obj["IsMirrorTopologyEnable_2"];
                globalMirror906x.IsMirrorTopologyVisible_2 = obj["IsMirrorTopologyVisible_2"] != null && (bool)obj["IsMirrorTopologyVisible_2"];
                globalMirror906x.EgressPortsEnable_2 = obj["EgressPortsEnable_2"] != null && (bool)obj["EgressPortsEnable_2"];
                globalMirror906x.MirrorTopologyEnable_2 = obj["MirrorTopologyEnable_2"] != null && (bool)obj["MirrorTopologyEnable_2"];
            });
        }

        /// <summary>
        /// Writes every field the loader reads under the same key, going through the view model
        /// properties. Each port list is written in full, so loading it back fills the same
        /// entries. ExecutingResult is not written.
        /// </summary>
        public ToolError SaveConfig()
        {
            return saveGlobalConfig("GlobalMirror906x", obj =>
            {
                // new JArray adds each bool of the collection as its own element, giving for
                // example [false,true,false,...].
                obj["MirroredRxPorts_1"] = new JArray(MirroredRxPorts_1);
                obj["MirroredTxPorts_1"] = new JArray(MirroredTxPorts_1);
                obj["SelectedPortBasedMirrorPort_1"] = SelectedPortBasedMirrorPort_1;
                obj["InputSampleRate_1"] = InputSampleRate_1;
                obj["SelectedRSPAN_Action_1"] = SelectedRSPAN_Action_1;
                obj["InputTPID_1"] = InputTPID_1;
                obj["InputPCP_1"] = InputPCP_1;
                obj["InputCFI_1"] = InputCFI_1;
                obj["InputTagVID_1"] = InputTagVID_1;
                obj["InputCheckVID_1"] = InputCheckVID_1;
                obj["IsMirrorFilterOn_1"] = IsMirrorFilterOn_1;
                obj["IsRSPAN_Check_1"] = IsRSPAN_Check_1;
                obj["MirroringTopologySet_1"] = MirroringTopologySet_1;
                obj["MirroringTopologyTxt_1"] = MirroringTopologyTxt_1;
                obj["IsMirrorTopologyEnable_1"] = IsMirrorTopologyEnable_1;
                obj["IsMirrorTopologyVisible_1"] = IsMirrorTopologyVisible_1;
                obj["EgressPortsEnable_1"] = EgressPortsEnable_1;
                obj["MirrorTopologyEnable_1"] = MirrorTopologyEnable_1;
                // Session 2 keys follow the session 1 keys with the _2 suffix.
                obj["MirroredRxPorts_2"] = new JArray(MirroredRxPorts_2);
                obj["MirroredTxPorts_2"] = new JArray(MirroredTxPorts_2);
                obj["SelectedPortBasedMirrorPort_2"] = SelectedPortBasedMirrorPort_2;
                obj["InputSampleRate_2"] = InputSampleRate_2;
                obj["SelectedRSPAN_Action_2"] = SelectedRSPAN_Action_2;
                obj["InputTPID_2"] = InputTPID_2;
                obj["InputPCP_2"] = InputPCP_2;
                obj["InputCFI_2"] = InputCFI_2;
                obj["InputTagVID_2"] = InputTagVID_2;
                obj["InputCheckVID_2"] = InputCheckVID_2;
                obj["IsMirrorFilterOn_2"] = IsMirrorFilterOn_2;
                obj["IsRSPAN_Check_2"] = IsRSPAN_Check_2;
                obj["MirroringTopologySet_2"] = MirroringTopologySet_2;
                obj["MirroringTopologyTxt_2"] = MirroringTopologyTxt_2;
                obj["IsMirrorTopologyEnable_2"] = IsMirrorTopologyEnable_2;
                obj["IsMirrorTopologyVisible_2"] = IsMirrorTopologyVisible_2;
                obj["EgressPortsEnable_2"] = EgressPortsEnable_2;
                obj["MirrorTopologyEnable_2"] = MirrorTopologyEnable_2;
            });
        }
        #endregion
    }
}
