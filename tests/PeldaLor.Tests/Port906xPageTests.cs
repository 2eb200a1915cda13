/*
 * Checks that the 906x port pages for unit 1, port 3 save into and load from
 * ConfigObj.ViewModels.Port_S1."3". It also checks that a port without a section fails to save,
 * and that the gate control list survives export to a CSV file and import from it. The tests share
 * ToolConfig statics and write a file in the working directory.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>
    /// The ToolConfig collection keeps these tests from running in parallel with the other classes
    /// that change the same statics.
    /// </summary>
    [Collection("ToolConfig")]
    public class Port906xPageTests
    {
        /// <summary>Unit 1's port 3 with empty page sections, as a default configuration holds them.</summary>
        private static void EmptyPortSections()
        {
            SelectedSwitchUnit = 1;
            // Only port 3 has sections, and each is empty: PortGeneral, PortVlan and PortTraffic,
            // the sections that the three page view models save into.
            ConfigObj = JObject.Parse(@"{ ""ViewModels"": { ""Port_S1"": { ""3"": {
                ""PortGeneral"": {}, ""PortVlan"": {}, ""PortTraffic"": {} } } } }");
        }

        [Fact]
        public void PortPageSettingsRoundTripThroughSaveConfigAndLoad()
        {
            EmptyPortSections();
            var general = new PortGeneral906xVM(PortIndex.P3, SwitchIndex.S1);
            var vlan = new PortVlan906xVM(PortIndex.P3, SwitchIndex.S1);
            var traffic = new PortTrafficVM(PortIndex.P3, SwitchIndex.S1);

            general.SelectedPortIf = "RGMII";
            general.Role = true;
            vlan.InputVId = 100;
            vlan.SelectedFrameType = DataType.privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_TAG_ONLY;
            // Two gate list rows are added and only row 1 gets a time, so the cycle time expected
            // after the reload equals its 250000.
            traffic.addEntry();
            traffic.addEntry();
            traffic.EntryTrafficList[1].GateState = "0F";
            traffic.EntryTrafficList[1].TimeInterval = 250000;
            traffic.QueueMaxSDU[7] = "9000";
            traffic.IsGateEnabled = true;
            Assert.Equal(ToolError.TOOL_ERR_OK, general.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, vlan.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, traffic.SaveConfig());

            // Cleared before the reload, so the Assert.True at the end shows that the traffic page
            // load sets the unit 1 flag again.
            IsGateEnabled_S1[3] = false;
            var general2 = new PortGeneral906xVM(PortIndex.P3, SwitchIndex.S1);
            var vlan2 = new PortVlan906xVM(PortIndex.P3, SwitchIndex.S1);
            var traffic2 = new PortTrafficVM(PortIndex.P3, SwitchIndex.S1);

            // Role true is expected to read back as Master in the label.
            Assert.Equal(("RGMII", true, "Master"), (general2.SelectedPortIf, general2.Role, general2.Rolelabel));
            Assert.Equal(100u, vlan2.InputVId);
            Assert.Equal(DataType.privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_TAG_ONLY, vlan2.SelectedFrameType);
            Assert.Equal(2, traffic2.EntryTrafficList.Count);
            Assert.Equal(("0F", 250000u), (traffic2.EntryTrafficList[1].GateState, traffic2.EntryTrafficList[1].TimeInterval));
            Assert.Equal("250000", traffic2.CycleTime);
            Assert.Equal("9000", traffic2.QueueMaxSDU[7]);
            // The page shows its gate settings from the unit's flag, which the load restores.
            Assert.True(IsGateEnabled_S1[3]);
        }

        [Fact]
        public void SaveWithoutThePortSectionReportsAnError()
        {
            EmptyPortSections();
            // Port 4 has no section under Port_S1, so SaveConfig returns TOOL_ERR_CONFIG_SAVE.
            var vlan = new PortVlan906xVM(PortIndex.P4, SwitchIndex.S1);

            Assert.Equal(ToolError.TOOL_ERR_CONFIG_SAVE, vlan.SaveConfig());
        }

        [Fact]
        public void GateControlListExportsAndImportsAndKeepsTheCycleTime()
        {
            EmptyPortSections();
            var traffic = new PortTrafficVM(PortIndex.P3, SwitchIndex.S1);
            traffic.addEntry();
            traffic.addEntry();
            traffic.addEntry();
            traffic.EntryTrafficList[0].TimeInterval = 1000;
            traffic.EntryTrafficList[2].TimeInterval = 3000;
            traffic.SelectedEntry = traffic.EntryTrafficList[1];
            // Deleting the middle row leaves intervals 1000 and 3000, a cycle time of 4000, and
            // the remaining rows are renumbered 0 and 1.
            traffic.deleteEntry();
            Assert.Equal("4000", traffic.CycleTime);
            Assert.Equal(new uint[] { 0, 1 }, new[] { traffic.EntryTrafficList[0].Index, traffic.EntryTrafficList[1].Index });

            // The export writes Port3_GateControlList.csv in the working directory. The import
            // below reads it by full path, and the test deletes it at the end.
            traffic.exportTable();
            var other = new PortTrafficVM(PortIndex.P3, SwitchIndex.S1);
            Assert.Equal("Import completed", other.LoadTable(Path.GetFullPath("Port3_GateControlList.csv")));

            Assert.Equal(2u, other.ControlListLength);
            Assert.Equal("4000", other.CycleTime);
            // A name without .csv and a missing .csv file are each refused with a message, and
            // neither changes the two imported rows.
            Assert.Equal("Please choose .csv file", other.LoadTable("table.txt"));
            Assert.Equal("Open .csv failed", other.LoadTable("no_such_table.csv"));
            Assert.Equal(2, other.EntryTrafficList.Count);
            File.Delete("Port3_GateControlList.csv");
        }
    }
}
