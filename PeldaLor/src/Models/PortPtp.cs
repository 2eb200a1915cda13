namespace PeldaLor.Models
{
    /// <summary>
    /// Per-port time-sync settings: the enable flags as "Enable"/"Disable" text and the log2
    /// interval values.
    /// </summary>
    public class PortPtp : PortMain
    {
        public string PortPtpEnable { get; set; }
        public string ComputeDelayEnable { get; set; }
        public string ComputeRatioEnable { get; set; }

        public sbyte IniLogSyncInt { get; set; }
        public sbyte IniLogPdelReqInt { get; set; }
        public sbyte OperLogPdelReqInt { get; set; }

        public string ExecutingResult { get; set; }
    }
}
