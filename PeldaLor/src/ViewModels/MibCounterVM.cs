/*
 * Holds one port's counters as values set once by the constructor; every property has only a
 * getter and none calls RaisePropertyChanged, so a row never changes after it is made.
 */
using System;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of the packet counter dump: a port and the counters read for it.
    /// </summary>
    public class MibCounterVM : ViewModelBase
    {
        /// <summary>
        /// The arguments are stored as given, in order and unchecked; a new reading needs a new
        /// row.
        /// </summary>
        public MibCounterVM(uint port, UInt64 packetReceived, UInt64 packetTransmitted, UInt64 packetError,
            UInt64 fcsErrors, UInt64 symbolErrors, UInt64 etherStatsFragments, UInt64 etherStatsJabbers)
        {
            Port = port;
            PacketReceived = packetReceived;
            PacketTransmitted = packetTransmitted;
            PacketError = packetError;
            FcsErrors = fcsErrors;
            SymbolErrors = symbolErrors;
            EtherStatsFragments = etherStatsFragments;
            EtherStatsJabbers = etherStatsJabbers;
        }

        public uint Port { get; }
        public UInt64 PacketReceived { get; }
        public UInt64 PacketTransmitted { get; }
        public UInt64 PacketError { get; }
        public UInt64 FcsErrors { get; }
        public UInt64 SymbolErrors { get; }
        public UInt64 EtherStatsFragments { get; }
        public UInt64 EtherStatsJabbers { get; }
    }
}
