/*
 * Row view models for the PSFP pages: stream filters, stream gates, flow meters, frame counters,
 * config change errors and gate control list entries. Filter, gate and meter rows inherit
 * EntryIndex and Valid from EntryValidRowVM. Counter and error rows inherit only EntryIndex from
 * EntryTableRowVM. Gate control list entries derive straight from ViewModelBase and carry their
 * own StreamGateIndex and ListIndex. Each setter stores its value and raises PropertyChanged with
 * the property name, with no validation or equality check. Filter, gate, meter and list rows also
 * have a parameterless constructor that leaves defaults; counter and error rows have only the full
 * one.
 */
namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of the PSFP stream filter table (GlobalPsfpVM): -1 fields are shown empty; the gate ID is required.
    /// </summary>
    public class EntryPsfpStreamFilterVM : EntryValidRowVM
    {
        private string _matchingStreamHandle;
        private string _matchingPriority;
        private string _streamGateID;
        private string _flowMeterID;
        private string _maxSDUsize;
        private string _blockStreamEnable;
        private string _blockStreamStatus;

        /// <summary>
        /// Leaves every string property here null, with EntryIndex and Valid at whatever
        /// EntryValidRowVM gives them.
        /// </summary>
        public EntryPsfpStreamFilterVM()
        {
        }

        /// <summary>
        /// Each value after valid is a string, so arguments passed out of order still compile.
        /// Callers must keep the order handle, priority, gate ID, flow meter ID, max SDU size,
        /// block enable, block status.
        /// </summary>
        public EntryPsfpStreamFilterVM(uint entryIndex, bool valid, string matchingStreamHandle, string matchingPriority, string streamGateID, string flowMeterID, string maxSDUsize, string blockStreamEnable, string blockStreamStatus)
        {
            EntryIndex = entryIndex;
            Valid = valid;
            MatchingStreamHandle = matchingStreamHandle;
            MatchingPriority = matchingPriority;
            StreamGateID = streamGateID;
            FlowMeterID = flowMeterID;
            MaxSDUsize = maxSDUsize;
            BlockStreamEnable = blockStreamEnable;
            BlockStreamStatus = blockStreamStatus;
        }

        public string MatchingStreamHandle
        {
            get { return _matchingStreamHandle; }
            set
            {
                _matchingStreamHandle = value;
                RaisePropertyChanged("MatchingStreamHandle");
            }
        }

        public string MatchingPriority
        {
            get { return _matchingPriority; }
            set
            {
                _matchingPriority = value;
                RaisePropertyChanged("MatchingPriority");
            }
        }

        /// <summary>
        /// Stored as text with no check in this class, like the other filter fields.
        /// </summary>
        public string StreamGateID
        {
            get { return _streamGateID; }
            set
            {
                _streamGateID = value;
                RaisePropertyChanged("StreamGateID");
            }
        }

        public string FlowMeterID
        {
            get { return _flowMeterID; }
            set
            {
                _flowMeterID = value;
                RaisePropertyChanged("FlowMeterID");
            }
        }

        public string MaxSDUsize
        {
            get { return _maxSDUsize; }
            set
            {
                _maxSDUsize = value;
                RaisePropertyChanged("MaxSDUsize");
            }
        }

        public string BlockStreamEnable
        {
            get { return _blockStreamEnable; }
            set
            {
                _blockStreamEnable = value;
                RaisePropertyChanged("BlockStreamEnable");
            }
        }

        /// <summary>
        /// Held apart from BlockStreamEnable; nothing here derives the status from the enable value
        /// or the other way round.
        /// </summary>
        public string BlockStreamStatus
        {
            get { return _blockStreamStatus; }
            set
            {
                _blockStreamStatus = value;
                RaisePropertyChanged("BlockStreamStatus");
            }
        }
    }

    /// <summary>
    /// One row of the PSFP stream gate table (GlobalPsfpVM): admin values are written, oper values and statuses are only read.
    /// </summary>
    public class EntryPsfpStreamGateVM : EntryValidRowVM
    {
        private string _adminGateState;
        private string _operGateState;
        private string _adminIPV;
        private string _operIPV;
        private string _gateControlListEnable;
        /// <summary>
        /// A bool copy of the list-enable state kept next to the GateControlListEnable text. The
        /// constructor takes both separately and no setter keeps them in step, so code that changes
        /// one must change the other.
        /// </summary>
        private bool _isGclEnabled;
        private string _gateClose_RX;
        private string _gateClose_RXStatus;
        private string _gateClose_OctetStatus;

        public EntryPsfpStreamGateVM()
        {
        }

        /// <summary>
        /// Order is index and valid, the admin/oper gate state pair, the admin/oper IPV pair, the
        /// list enable as text and then as bool, then the gate-close setting and its two statuses.
        /// Every argument but the index and the two bools is a string, so positions must match.
        /// </summary>
        public EntryPsfpStreamGateVM(uint entryIndex, bool valid, string adminGateState, string operGateState, string adminIPV, string operIPV, string gateControlListEnable, bool isGclEnabled, string gateClose_RX, string gateClose_RXStatus, string gateClose_OctetStatus)
        {
            EntryIndex = entryIndex;
            Valid = valid;
            AdminGateState = adminGateState;
            OperGateState = operGateState;
            AdminIPV = adminIPV;
            OperIPV = operIPV;
            GateControlListEnable = gateControlListEnable;
            IsGclEnabled = isGclEnabled;
            GateClose_RX = gateClose_RX;
            GateClose_RXStatus = gateClose_RXStatus;
            GateClose_OctetStatus = gateClose_OctetStatus;
        }

        /// <summary>
        /// Each admin property has its own oper counterpart, and this class never copies one into
        /// the other, so both hold exactly what the row builder supplied.
        /// </summary>
        public string AdminGateState
        {
            get { return _adminGateState; }
            set
            {
                _adminGateState = value;
                RaisePropertyChanged("AdminGateState");
            }
        }

        public string OperGateState
        {
            get { return _operGateState; }
            set
            {
                _operGateState = value;
                RaisePropertyChanged("OperGateState");
            }
        }

        public string AdminIPV
        {
            get { return _adminIPV; }
            set
            {
                _adminIPV = value;
                RaisePropertyChanged("AdminIPV");
            }
        }

        public string OperIPV
        {
            get { return _operIPV; }
            set
            {
                _operIPV = value;
                RaisePropertyChanged("OperIPV");
            }
        }

        public string GateControlListEnable
        {
            get { return _gateControlListEnable; }
            set
            {
                _gateControlListEnable = value;
                RaisePropertyChanged("GateControlListEnable");
            }
        }

        public bool IsGclEnabled
        {
            get { return _isGclEnabled; }
            set
            {
                _isGclEnabled = value;
                RaisePropertyChanged("IsGclEnabled");
            }
        }

        /// <summary>
        /// GateClose_RX and its two status properties are stored independently, with nothing here
        /// linking them.
        /// </summary>
        public string GateClose_RX
        {
            get { return _gateClose_RX; }
            set
            {
                _gateClose_RX = value;
                RaisePropertyChanged("GateClose_RX");
            }
        }

        public string GateClose_RXStatus
        {
            get { return _gateClose_RXStatus; }
            set
            {
                _gateClose_RXStatus = value;
                RaisePropertyChanged("GateClose_RXStatus");
            }
        }

        public string GateClose_OctetStatus
        {
            get { return _gateClose_OctetStatus; }
            set
            {
                _gateClose_OctetStatus = value;
                RaisePropertyChanged("GateClose_OctetStatus");
            }
        }
    }

    /// <summary>
    /// One row of the PSFP flow meter table (GlobalPsfpVM); the strings are the ones flowMeterSet compares against.
    /// </summary>
    public class EntryPsfpFlowMeterVM : EntryValidRowVM
    {
        private string _commitInfoRate;
        private string _commitBurstSize;
        private string _excessInfoRate;
        private string _excessBurstSize;
        private string _couplingFlag;
        private string _colorMode;
        private string _deiSelection;
        private string _dropOnYellowFrame;
        private string _iPVforYellowFrame;
        private string _markAllFramesRed;
        private string _markAllFramesRedStatus;

        public EntryPsfpFlowMeterVM()
        {
        }

        /// <summary>
        /// Thirteen parameters, eleven of them strings in a fixed order; a swapped pair such as
        /// commitBurstSize and excessInfoRate compiles but fills the wrong columns.
        /// </summary>
        public EntryPsfpFlowMeterVM(uint entryIndex, bool valid, string commitInfoRate, string commitBurstSize, string excessInfoRate, string excessBurstSize, string couplingFlag, string colorMode, string deiSelection, string dropOnYellowFrame, string ipVforYellowFrame, string markAllFramesRed, string markAllFramesRedStatus)
        {
            EntryIndex = entryIndex;
            Valid = valid;
            CommitInfoRate = commitInfoRate;
            CommitBurstSize = commitBurstSize;
            ExcessInfoRate = excessInfoRate;
            ExcessBurstSize = excessBurstSize;
            CouplingFlag = couplingFlag;
            ColorMode = colorMode;
            DeiSelection = deiSelection;
            DropOnYellowFrame = dropOnYellowFrame;
            IPVforYellowFrame = ipVforYellowFrame;
            MarkAllFramesRed = markAllFramesRed;
            MarkAllFramesRedStatus = markAllFramesRedStatus;
        }

        /// <summary>
        /// Rates and burst sizes are held as display text; no unit conversion or numeric check
        /// happens here.
        /// </summary>
        public string CommitInfoRate
        {
            get { return _commitInfoRate; }
            set
            {
                _commitInfoRate = value;
                RaisePropertyChanged("CommitInfoRate");
            }
        }

        public string CommitBurstSize
        {
            get { return _commitBurstSize; }
            set
            {
                _commitBurstSize = value;
                RaisePropertyChanged("CommitBurstSize");
            }
        }

        public string ExcessInfoRate
        {
            get { return _excessInfoRate; }
            set
            {
                _excessInfoRate = value;
                RaisePropertyChanged("ExcessInfoRate");
            }
        }

        public string ExcessBurstSize
        {
            get { return _excessBurstSize; }
            set
            {
                _excessBurstSize = value;
                RaisePropertyChanged("ExcessBurstSize");
            }
        }

        public string CouplingFlag
        {
            get { return _couplingFlag; }
            set
            {
                _couplingFlag = value;
                RaisePropertyChanged("CouplingFlag");
            }
        }

        public string ColorMode
        {
            get { return _colorMode; }
            set
            {
                _colorMode = value;
                RaisePropertyChanged("ColorMode");
            }
        }

        public string DeiSelection
        {
            get { return _deiSelection; }
            set
            {
                _deiSelection = value;
                RaisePropertyChanged("DeiSelection");
            }
        }

        public string DropOnYellowFrame
        {
            get { return _dropOnYellowFrame; }
            set
            {
                _dropOnYellowFrame = value;
                RaisePropertyChanged("DropOnYellowFrame");
            }
        }

        /// <summary>
        /// The constructor parameter is spelled ipVforYellowFrame, but the notification name is
        /// "IPVforYellowFrame", and bindings must use that exact spelling.
        /// </summary>
        public string IPVforYellowFrame
        {
            get { return _iPVforYellowFrame; }
            set
            {
                _iPVforYellowFrame = value;
                RaisePropertyChanged("IPVforYellowFrame");
            }
        }

        /// <summary>
        /// MarkAllFramesRed and MarkAllFramesRedStatus sit side by side with no link between them,
        /// so each must be set on its own.
        /// </summary>
        public string MarkAllFramesRed
        {
            get { return _markAllFramesRed; }
            set
            {
                _markAllFramesRed = value;
                RaisePropertyChanged("MarkAllFramesRed");
            }
        }

        public string MarkAllFramesRedStatus
        {
            get { return _markAllFramesRedStatus; }
            set
            {
                _markAllFramesRedStatus = value;
                RaisePropertyChanged("MarkAllFramesRedStatus");
            }
        }
    }

    /// <summary>
    /// One row of the PSFP frame counters (GlobalPsfpVM.countersGet): the six counters of one entry.
    /// </summary>
    public class EntryPsfpCountersVM : EntryTableRowVM
    {
        private string _filterMatch;
        private string _gatePass;
        private string _gateDrop;
        private string _maxSDUpass;
        private string _maxSDUdrop;
        private string _flowMeterDrop;

        /// <summary>
        /// Counts arrive as strings, so even very large counters are shown exactly as the caller
        /// formatted them, with no overflow or arithmetic here. The order is filter match, gate
        /// pass, gate drop, max SDU pass, max SDU drop, flow meter drop.
        /// </summary>
        public EntryPsfpCountersVM(uint entryIndex, string filterMatch, string gatePass, string gateDrop, string maxSDUpass, string maxSDUdrop, string flowMeterDrop)
        {
            EntryIndex = entryIndex;
            FilterMatch = filterMatch;
            GatePass = gatePass;
            GateDrop = gateDrop;
            MaxSDUpass = maxSDUpass;
            MaxSDUdrop = maxSDUdrop;
            FlowMeterDrop = flowMeterDrop;
        }

        public string FilterMatch
        {
            get { return _filterMatch; }
            set
            {
                _filterMatch = value;
                RaisePropertyChanged("FilterMatch");
            }
        }

        public string GatePass
        {
            get { return _gatePass; }
            set
            {
                _gatePass = value;
                RaisePropertyChanged("GatePass");
            }
        }

        public string GateDrop
        {
            get { return _gateDrop; }
            set
            {
                _gateDrop = value;
                RaisePropertyChanged("GateDrop");
            }
        }

        public string MaxSDUpass
        {
            get { return _maxSDUpass; }
            set
            {
                _maxSDUpass = value;
                RaisePropertyChanged("MaxSDUpass");
            }
        }

        public string MaxSDUdrop
        {
            get { return _maxSDUdrop; }
            set
            {
                _maxSDUdrop = value;
                RaisePropertyChanged("MaxSDUdrop");
            }
        }

        public string FlowMeterDrop
        {
            get { return _flowMeterDrop; }
            set
            {
                _flowMeterDrop = value;
                RaisePropertyChanged("FlowMeterDrop");
            }
        }
    }

    /// <summary>
    /// One row of the PSFP config change error counters (GlobalPsfpVM).
    /// </summary>
    public class EntryPsfpErrorVM : EntryTableRowVM
    {
        private string _configChangeError;

        /// <summary>
        /// One error count per entry, passed in as text.
        /// </summary>
        public EntryPsfpErrorVM(uint entryIndex, string configChangeError)
        {
            EntryIndex = entryIndex;
            ConfigChangeError = configChangeError;
        }

        public string ConfigChangeError
        {
            get { return _configChangeError; }
            set
            {
                _configChangeError = value;
                RaisePropertyChanged("ConfigChangeError");
            }
        }
    }

    /// <summary>
    /// One entry of a stream gate's control list (PsfpStreamGclVM).
    /// </summary>
    public class EntryPsfpGateControlListVM : ViewModelBase
    {
        private uint _streamGateIndex;
        private uint _listIndex;
        private string _gateState;
        private string _iPV;
        private string _duration;
        private string _intervalOctets;

        public EntryPsfpGateControlListVM()
        {
        }

        /// <summary>
        /// Both indices come first as uint values; the four strings follow in the order gate state,
        /// IPV, duration, interval octets.
        /// </summary>
        public EntryPsfpGateControlListVM(uint streamGateIndex, uint listIndex, string gateState, string ipv, string duration, string intervalOctets)
        {
            StreamGateIndex = streamGateIndex;
            ListIndex = listIndex;
            GateState = gateState;
            IPV = ipv;
            Duration = duration;
            IntervalOctets = intervalOctets;
        }

        /// <summary>
        /// Ties the list entry to its stream gate; together with ListIndex it tells apart entries
        /// of different gates held in one collection.
        /// </summary>
        public uint StreamGateIndex
        {
            get { return _streamGateIndex; }
            set
            {
                _streamGateIndex = value;
                RaisePropertyChanged("StreamGateIndex");
            }
        }

        public uint ListIndex
        {
            get { return _listIndex; }
            set
            {
                _listIndex = value;
                RaisePropertyChanged("ListIndex");
            }
        }

        public string GateState
        {
            get { return _gateState; }
            set
            {
                _gateState = value;
                RaisePropertyChanged("GateState");
            }
        }

        public string IPV
        {
            get { return _iPV; }
            set
            {
                _iPV = value;
                RaisePropertyChanged("IPV");
            }
        }

        /// <summary>
        /// Duration and IntervalOctets are text; nothing in this class converts or validates them.
        /// </summary>
        public string Duration
        {
            get { return _duration; }
            set
            {
                _duration = value;
                RaisePropertyChanged("Duration");
            }
        }

        public string IntervalOctets
        {
            get { return _intervalOctets; }
            set
            {
                _intervalOctets = value;
                RaisePropertyChanged("IntervalOctets");
            }
        }
    }

}
