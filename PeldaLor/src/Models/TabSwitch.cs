/*
 * Holds the switch tab's state as plain auto-properties: selected chip and mode, register address
 * and value inputs, read and execution results, stacking settings, per-port availability, flags
 * and four ID strings.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;

namespace PeldaLor.Models
{
    public class TabSwitch
    {
        public ToolConfig.Chip SelectedChip { get; set; }
        public string RegReadResult { get; set; }
        public string HexRegReadResult { get; set; }
        public string ExecutingResult { get; set; }
        /// <summary>
        /// The address and value inputs stay raw text; no parsing or validation happens here.
        /// </summary>
        public string InputRegAddr { get; set; }
        public string InputRegVal { get; set; }
        public string SelectedMode { get; set; }
        public bool isstkenbl { get; set; }  
        public string stackuid { get; set; }  
        public string SelectedToolVersion { get; set; } 
        /// <summary>
        /// Null until assigned; its length is not tied to any port count here.
        /// </summary>
        public bool[] PortAvailability { get; set; }

        public bool IsOCPChecked { get; set; }
        public bool IsU1Enabled { get; set; }
        public bool IsU2Enabled { get; set; }
        public bool IsU3Enabled { get; set; }
        public string S0ID { get; set; }
        public string S1ID { get; set; }
        public string S2ID { get; set; }
        public string S3ID { get; set; }
    }
}
