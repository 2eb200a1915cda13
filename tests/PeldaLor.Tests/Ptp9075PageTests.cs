using Newtonsoft.Json.Linq;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>
    /// The 9075 PTP page (GlobalPtp9075VM) in the Bin Gen interface, where the running program shows it.
    /// </summary>
    [Collection("ToolConfig")]
    public class Ptp9075PageTests
    {
        public Ptp9075PageTests()
        {
            SelectedSwitchUnit = 0;
            SavedIF = Interface.BINARY;
            ConfigObj = new JObject { ["ViewModels"] = new JObject { ["Global"] = new JObject() } };
        }

        [Fact]
        public void MiscSetRefusesWrongValuesWithAMessage()
        {
            var ptp = new GlobalPtp9075VM();
            ptp.PortNumRemappingEnable = true;
            ptp.PortNumRemapping[5] = 4;
            ptp.AsCapableMaskDef = "0xZZ";
            ptp.DelayTh_NanoSec = 0;
            ptp.PacketDestAddr = "01:80:C2:00:00";
            ptp.PacketEtherType = "0x5FF";
            ptp.VlanSupportVID1 = 4096;

            ptp.TestSet.Execute(null);

            string log = ptp.ExecutingResult;
            Assert.StartsWith("Port Number remapping: Repeated Value", log);
            // An unreadable domain 1 mask is not sent as 0, which would drop every port from domain 1.
            Assert.Contains("asCapableMask: Invalid Format", log);
            Assert.DoesNotContain("ptp_protocolPortmask_set", log);
            Assert.Contains("Delay threshold unit: Input Nanoseconds Overflow.", log);
            Assert.Contains("Invalid MAC Address", log);
            Assert.Contains("Input EtherType Overflow", log);
            Assert.Contains("VLAN support: Domain 1: Input Domain1 VID Overflow.", log);
        }
    }
}
