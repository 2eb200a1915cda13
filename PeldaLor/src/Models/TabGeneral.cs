/*
 * Holds the general tab's state as plain auto-properties with no logic and no change notification.
 * It covers the selected chip and interface, the flags that enable the connection check, init,
 * version check and firmware update or erase actions, and the result texts. It also holds the
 * Ethernet settings, with the chosen interface kept as both a name and a Pcap.Net
 * LivePacketDevice, plus source and destination MACs and a progress range. Every bool starts
 * false, so every action begins disabled until a caller sets it.
 */
using PcapDotNet.Core;
using PeldaLor.Utilities;

namespace PeldaLor.Models
{
    public class TabGeneral
    {
        public ToolConfig.Chip SelectedChip { get; set; }
        public ToolConfig.Interface SelectedIF { get; set; }
        public bool IsCheckConnEnabled { get; set; } 
        public bool IsEthernetDisEnabled { get; set; } 
        public bool IsEthernetCheckDisEnabled { get; set; } 
        public bool IsEthernetLabelDisEnabled { get; set; } 
        public bool IsTool904xMode { get; set; }
        public bool Is904xUpdateEnabled { get; set; }
        public bool Is904xEraseEnabled { get; set; }
        public bool Is906xUpdateEnabled { get; set; }
        public bool Is9075UpdateEnabled { get; set; }
        public bool Is906xEthernetUpdateEnabled { get; set; }
        public bool Is906xEthernetEraseEnabled { get; set; }
        public bool IsCheckVerEnabled { get; set; }
        public bool IsInitEnabled { get; set; }
        public bool IsBinaryMode { get; set; }
        public string CheckConnResult { get; set; }
        public string InitResult { get; set; }
        public string CheckVerResult { get; set; }
        public string SaveEtherResult { get; set; }
        public string DisplayedMode { get; set; }
        public string SelectedEtherIf { get; set; }
        /// <summary>
        /// Both MAC arrays are null until assigned; nothing here fixes their length or format.
        /// </summary>
        public string[] SourceMac { get; set; }
        public string[] DestMac { get; set; }
        /// <summary>
        /// Kept as text, with no parsing or range check here.
        /// </summary>
        public string EtherTimeout { get; set; }
        public string IntfI2cID { get; set; }
        public string IntfMdxID { get; set; }

        public string ReadTimeoutResult { get; set; }

        public bool IsFwUpdating { get; set; }
        public bool IsTabGeneralEditable { get; set; }
        public LivePacketDevice SelectedEtherIfDevice { get; set; }
        /// <summary>
        /// ProgressMin, ProgressMax and ProgressValue all start at 0; nothing here keeps the value
        /// between min and max.
        /// </summary>
        public int ProgressValue { get; set; }
        public int ProgressMax { get; set; }
        public int ProgressMin { get; set; }
        public bool IsUnicast { get; set; }
        public bool IsStackingCheck { get; set; }
    }
}
