/*
 * Keeps the 9075 PTP page's values as auto-properties with no logic. The settings of the three
 * slave instances repeat under the suffixes 0, 1 and 2 (domain, priority, joined ports, VLAN
 * support and its ID, one-step Tx, signal enable), so the same field is found once under each
 * suffix. The port-number list and the three joined-port lists start as null.
 */
using System;
using System.Collections.ObjectModel;
using PeldaLor.ViewModels;

namespace PeldaLor.Models
{
    /// <summary>
    /// PTP page state of the 9075 chips (GlobalPtp9075VM): basic mode, the three slave instances, intervals, packet fields and GPIO settings.
    /// </summary>
    public class GlobalPtp9075
    {
        public string AsCapableMaskDef { get; set; }
        public bool AssignPriority { get; set; }
        /// <summary>
        /// The delay threshold is split into whole seconds and nanoseconds, each a UInt32. Nothing
        /// here carries a nanosecond value above 999999999 over into the seconds part.
        /// </summary>
        public UInt32 DelayTh_NanoSec { get; set; }
        public UInt32 DelayTh_Sec { get; set; }
        public string ExecutingResult { get; set; }
        public bool GPIOB1 { get; set; }
        public bool GPIOB2 { get; set; }
        public bool NoSyncRecovery { get; set; }
        public bool OneStepTx0 { get; set; }
        public bool OneStepTx1 { get; set; }
        public bool OneStepTx2 { get; set; }
        public bool OverwriteClockID { get; set; }
        public string PacketDestAddr { get; set; }
        public bool PacketDestAddrEnable { get; set; }
        public string PacketEtherType { get; set; }
        public bool PacketEtherTypeEnable { get; set; }
        /// <summary>
        /// Holds one uint per entry, and the list is null until assigned.
        /// </summary>
        public ObservableCollection<uint> PortNumRemapping { get; set; }
        public bool PortNumRemappingEnable { get; set; }
        public string SelectedBasicMode { get; set; }
        public string SelectedEnableSync { get; set; }
        public string SelectedGPIOB1 { get; set; }
        public string SelectedGPIOB2 { get; set; }
        public string SelectedSlave0 { get; set; }
        public string SelectedSlave1 { get; set; }
        public string SelectedSlave2 { get; set; }
        public bool SendPdelayReq { get; set; }
        public bool SignalEnableDomain0 { get; set; }
        public bool SignalEnableDomain1 { get; set; }
        public bool SignalEnableDomain2 { get; set; }
        /// <summary>
        /// Domain and priority are bytes, 0 to 255 each, and the same holds for Slave1 and Slave2.
        /// </summary>
        public byte Slave0Domain { get; set; }
        public ObservableCollection<bool> Slave0JoinedPtpPorts { get; set; }
        public byte Slave0Pri { get; set; }
        public byte Slave1Domain { get; set; }
        public ObservableCollection<bool> Slave1JoinedPtpPorts { get; set; }
        public byte Slave1Pri { get; set; }
        public byte Slave2Domain { get; set; }
        public ObservableCollection<bool> Slave2JoinedPtpPorts { get; set; }
        public byte Slave2Pri { get; set; }
        public string SyncInterval { get; set; }
        public UInt32 TimeoutVal { get; set; }
        public bool VlanSupport0 { get; set; }
        public bool VlanSupport1 { get; set; }
        public bool VlanSupport2 { get; set; }
        /// <summary>
        /// The VID fields are UInt16, so they can hold up to 65535, and no narrower range is kept
        /// here.
        /// </summary>
        public UInt16 VlanSupportVID0 { get; set; }
        public UInt16 VlanSupportVID1 { get; set; }
        public UInt16 VlanSupportVID2 { get; set; }
        public bool isIntervalCheck { get; set; }
        public bool ispDelayCheck { get; set; }
        public string pdelayReq { get; set; }
    }
}
