/*
 * Holds Phy and port selections and an execution result as plain auto-properties with no logic;
 * the strings start null and the three flags start false until a caller sets them.
 */
namespace PeldaLor.Models
{
    public class GlobalMisc906x
    {
        public string PhyId { get; set; }
        public string PortId { get; set; }
        public string TestMode { get; set; }
        public string phyRole { get; set; }
        public string phyIntf { get; set; }
        public bool Is1000BaseT1 { get; set; }
        public bool IsotpEnable { get; set; }
        public bool Is1000BaseT1Master { get; set; }

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion
    }
}
