using System.Linq;
using Newtonsoft.Json.Linq;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>
    /// Rules of the 906x global page commands run from their controls that the page and rule
    /// tests do not reach, one page at a time.
    /// </summary>
    [Collection("ToolConfig")]
    public class Global906xJoinTests
    {
        public Global906xJoinTests()
        {
            SelectedSwitchUnit = 0;
            SavedIF = Interface.BINARY;
            ConfigObj = new JObject { ["ViewModels"] = new JObject { ["Global"] = new JObject() } };
        }

        // VLAN page, Delete Entry (the L2 and register pages' Delete take the same step).
        [Fact]
        public void VlanDeleteNeedsASelectedRowAndRemovesOnlyThatRow()
        {
            var vlan = new GlobalVlan906xVM();
            vlan.AddEntry.Execute(null);
            vlan.AddEntry.Execute(null);

            vlan.DeleteEntry.Execute(null);
            Assert.Equal("No entry selected", vlan.ExecutingResult);
            Assert.Equal(2, vlan.EntryVlanList.Count);

            vlan.SelectedEntry = vlan.EntryVlanList[0];
            vlan.DeleteEntry.Execute(null);
            Assert.Equal(new[] { "2" }, vlan.EntryVlanList.Select(x => x.VID));
        }

        // Misc page, test mode Set and Get.
        [Fact]
        public void MiscTestModeWithAPhyIdThatIsNoNumberStopsWithTheError()
        {
            var misc = new GlobalMisc906xVM { PhyId = "x" };
            misc.TestModeSet.Execute(null);
            misc.TestModeGet.Execute(null);
            Assert.Contains("FormatException", misc.RuntimeExecLogs.ToString());
        }

        // Flow control page, Enable All / Disable All.
        [Fact]
        public void FlowControlEnableAllAndDisableAllSetEveryPort()
        {
            var flow = new GlobalFlowControlVM();

            flow.EnableAll.Execute(null);
            Assert.Equal(15, flow.FlowControlPorts.Count(x => x));

            flow.DisableAll.Execute(null);
            Assert.DoesNotContain(true, flow.FlowControlPorts);
        }
    }
}
