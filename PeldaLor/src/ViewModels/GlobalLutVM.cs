using static PeldaLor.Utilities.DataType;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the 904x L2 lookup table page (GlobalLut view): the table kept on the tool,
    /// the dump range and whether the multicast hash keys on FID or on VLAN ID, under "GlobalLut".
    /// The 904x SDK declares no L2 table entry points, so the table is edited and checked here only.
    /// It is GlobalLut906xVM for the seven 904x ports P0..P6, with the dump range checked too and
    /// no hash choice handed to the 906x image.
    /// </summary>
    public class GlobalLutVM : GlobalLut906xVM
    {
        public GlobalLutVM() : base("GlobalLut", 6)
        {
        }

        protected override void handHashToImage(bool value)
        {
        }

        /// <summary>
        /// Checks the dump range (within TOOL_MIN_LUT_INDEX..TOOL_MAX_LUT_INDEX, start not past
        /// the end) before the rows; a wrong range is reported and nothing is applied.
        /// </summary>
        public override void addRuntime()
        {
            if (InputStartIndex < TOOL_MIN_LUT_INDEX || InputEndIndex > TOOL_MAX_LUT_INDEX || InputStartIndex > InputEndIndex)
            {
                RuntimeExecLogs = new System.IO.StringWriter();
                ExecLogsWriter("Index range must be " + TOOL_MIN_LUT_INDEX + "-" + TOOL_MAX_LUT_INDEX + ", start not above end");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            base.addRuntime();
        }
    }
}
