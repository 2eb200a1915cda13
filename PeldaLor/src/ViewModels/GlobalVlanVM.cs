using static PeldaLor.Utilities.DataType;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the 904x VLAN page (GlobalVlan view): the tag EtherTypes, the table range and
    /// the VLAN table kept on the tool, under "GlobalVlan". The 904x SDK declares no VLAN entry
    /// points, so the table is edited and checked here only. It is GlobalVlan906xVM for the seven
    /// 904x ports P0..P6, with a bounded table and the EtherTypes checked too.
    /// </summary>
    public class GlobalVlanVM : GlobalVlan906xVM
    {
        /// <summary>Port mask of the seven 904x ports P0..P6.</summary>
        public GlobalVlanVM() : base("GlobalVlan", 0x7F)
        {
        }

        /// <summary>
        /// Adds a row with the lowest VID not in the table yet, no member ports and no shared
        /// learning; the 904x table holds at most TOOL_MAX_VLAN_ENTRY rows.
        /// </summary>
        public override void addEntry()
        {
            if (EntryVlanList.Count >= TOOL_MAX_VLAN_ENTRY)
            {
                RuntimeExecLogs = new System.IO.StringWriter();
                ExecLogsWriter("VLAN table is full");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            base.addEntry();
        }

        /// <summary>
        /// Checks the EtherTypes, TPID and SPID of at most four hex digits, before the rows; the
        /// first wrong input is reported and nothing is applied.
        /// </summary>
        public override void applyEntry()
        {
            uint etherType;
            string error = null;
            if (!parseHex(TPID, out etherType) || etherType > 0xFFFF)
                error = "Invalid TPID " + TPID;
            else if (!parseHex(SPID, out etherType) || etherType > 0xFFFF)
                error = "Invalid SPID " + SPID;
            if (error == null)
            {
                base.applyEntry();
                return;
            }
            RuntimeExecLogs = new System.IO.StringWriter();
            ExecLogsWriter(error);
            ExecutingResult = RuntimeExecLogs.ToString();
        }
    }
}
