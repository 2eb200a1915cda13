/*
 * Row view models for the FRER page: stream identification rows and per-stream packet counter
 * rows. Stream rows take EntryIndex and Valid from EntryValidRowVM, counter rows take only
 * EntryIndex from EntryTableRowVM, and each class adds string properties whose setters store the
 * value and raise PropertyChanged with the property name. Both classes have only a full
 * constructor, so a row is built with every value at once and can then be edited through its
 * setters.
 */
namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of the FRER stream identification table (GlobalFrerVM): destination MAC and VLAN identifying the stream, its stream handle and whether sequence recovery is on.
    /// </summary>
    public class EntryFrerStreamVM : EntryValidRowVM
    {
        private string _destMac;
        private string _vID;
        private string _streamHandle;
        private string _sequenceRecovery;

        /// <summary>
        /// Valid is a bool while the other stream fields are text, so the caller turns device
        /// values into display strings before building the row. The four trailing strings are
        /// positional, so their order must stay destMac, vid, streamHandle, sequenceRecovery.
        /// </summary>
        public EntryFrerStreamVM(uint entryIndex, bool valid, string destMac, string vid, string streamHandle, string sequenceRecovery)
        {
            EntryIndex = entryIndex;
            Valid = valid;
            DestMac = destMac;
            VID = vid;
            StreamHandle = streamHandle;
            SequenceRecovery = sequenceRecovery;
        }

        public string DestMac
        {
            get { return _destMac; }
            set
            {
                _destMac = value;
                RaisePropertyChanged("DestMac");
            }
        }

        public string VID
        {
            get { return _vID; }
            set
            {
                _vID = value;
                RaisePropertyChanged("VID");
            }
        }

        public string StreamHandle
        {
            get { return _streamHandle; }
            set
            {
                _streamHandle = value;
                RaisePropertyChanged("StreamHandle");
            }
        }

        /// <summary>
        /// Text, not a bool, so the wording shown is whatever the caller passes.
        /// </summary>
        public string SequenceRecovery
        {
            get { return _sequenceRecovery; }
            set
            {
                _sequenceRecovery = value;
                RaisePropertyChanged("SequenceRecovery");
            }
        }
    }

    /// <summary>
    /// One row of the FRER counters (GlobalFrerVM): the packet counters of one stream.
    /// </summary>
    public class EntryFrerCountersVM : EntryTableRowVM
    {
        private string _passedPackets;
        private string _discardedPackets;
        private string _outOfOrderPackets;
        private string _roguePackets;
        private string _lostPackets;

        /// <summary>
        /// All five counters arrive as strings, so no arithmetic or overflow handling happens here
        /// and each count is shown exactly as the caller formatted it. Their order is passed,
        /// discarded, out-of-order, rogue, lost, and a swap compiles without complaint.
        /// </summary>
        public EntryFrerCountersVM(uint entryIndex, string passedPackets, string discardedPackets, string outOfOrderPackets, string roguePackets, string lostPackets)
        {
            EntryIndex = entryIndex;
            PassedPackets = passedPackets;
            DiscardedPackets = discardedPackets;
            OutOfOrderPackets = outOfOrderPackets;
            RoguePackets = roguePackets;
            LostPackets = lostPackets;
        }

        public string PassedPackets
        {
            get { return _passedPackets; }
            set
            {
                _passedPackets = value;
                RaisePropertyChanged("PassedPackets");
            }
        }

        public string DiscardedPackets
        {
            get { return _discardedPackets; }
            set
            {
                _discardedPackets = value;
                RaisePropertyChanged("DiscardedPackets");
            }
        }

        public string OutOfOrderPackets
        {
            get { return _outOfOrderPackets; }
            set
            {
                _outOfOrderPackets = value;
                RaisePropertyChanged("OutOfOrderPackets");
            }
        }

        public string RoguePackets
        {
            get { return _roguePackets; }
            set
            {
                _roguePackets = value;
                RaisePropertyChanged("RoguePackets");
            }
        }

        public string LostPackets
        {
            get { return _lostPackets; }
            set
            {
                _lostPackets = value;
                RaisePropertyChanged("LostPackets");
            }
        }
    }

}
