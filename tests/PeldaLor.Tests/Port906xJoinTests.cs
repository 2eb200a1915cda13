/*
 * Runs the 906x port pages' commands the way their buttons and menus do, with no configuration
 * loaded. It checks which shared ToolConfig flags and page values change.
 */
using System.Linq;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>The commands the 906x port pages (PortMain906x) run from their buttons and menus.</summary>
    [Collection("ToolConfig")]
    public class Port906xJoinTests
    {
        public Port906xJoinTests()
        {
            // Each test starts with no ConfigObj, so no saved page values are in play.
            ConfigObj = null;
        }

        [Fact]
        public void GateEnableMenuSetsTheFlagOfThePortsOwnUnit()
        {
            SelectedSwitchUnit = 2;
            // Unit 0's flag for port 5 is cleared here and checked later to still be false, which
            // shows that the S2 page writes only IsGateEnabled_S2.
            IsGateEnabled[5] = false;
            var traffic = new PortTrafficVM(PortIndex.P5, SwitchIndex.S2);

            traffic.InputGateEnable.Execute("Enabled");
            Assert.Equal((true, "Enabled"), (IsGateEnabled_S2[5], traffic.GateEnableState));
            Assert.False(IsGateEnabled[5]);

            traffic.InputGateEnable.Execute("Disabled");
            Assert.Equal((false, "Disabled"), (IsGateEnabled_S2[5], traffic.GateEnableState));
        }

        [Fact]
        public void DeviceCommandsStopAtNoConnectionAndKeepThePageValues()
        {
            SelectedSwitchUnit = 0;
            // The I2C interface is selected, and the expected results show each command ending in
            // Connection Failed.
            SavedIF = Interface.I2C;
            var isolation = new PortIsolationVM(PortIndex.P3, SwitchIndex.S0);
            isolation.BlockedFwPortMask[7] = true;
            var traffic = new PortTrafficVM(PortIndex.P3, SwitchIndex.S0);

            isolation.PortIsolationGet.Execute(null);
            Assert.Equal("Connection Failed", isolation.ExecutingResult);
            // The failed Get leaves the page's mask as it was set, with only port 7 blocked.
            Assert.Equal(new[] { 7 }, Enumerable.Range(0, 15).Where(i => isolation.BlockedFwPortMask[i]));
            isolation.PortIsolationSet.Execute(null);
            // TrimEnd drops trailing whitespace from this result before the comparison.
            Assert.Equal("Set Port Isolation Parameter:Connection Failed", isolation.ExecutingResult.TrimEnd());
            traffic.GateEnabledSet.Execute(null);
            Assert.Equal("Set Port 3 Gate Enabled: Connection Failed", traffic.ExecutingResult);
        }
    }
}
