/*
 * Checks the input rules that the 906x global pages apply before they write or add anything. A bad
 * value leaves a message in ExecutingResult, or a false from a format check, and the lists stay as
 * they were. Every case runs on unit 0 in Bin Gen mode with an empty Global section. In the table
 * cases the bad value goes in row 1, which the messages name as Entry 1.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>
    /// The checks the 906x global pages run before they apply or add something: a wrong input
    /// gives a message and changes nothing.
    /// </summary>
    [Collection("ToolConfig")]
    public class Global906xRuleTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this reset runs before every case.
        /// </summary>
        public Global906xRuleTests()
        {
            SelectedSwitchUnit = 0;
            SavedIF = Interface.BINARY;
            ConfigObj = new JObject { ["ViewModels"] = new JObject { ["Global"] = new JObject() } };
        }

        /// <summary>
        /// Row 0 keeps VID 1 from AddEntry, so VID 1 in row 1 is a duplicate. VID 4096 and FID 16
        /// are refused while FID 15 passes, and the member mask 0x8000 sets bit 15, past ports 0 to
        /// 14.
        /// </summary>
        [Theory]
        [InlineData("4096", "0x1", "Yes", "0", "Entry 1: Invalid VID 4096")]
        [InlineData("1", "0x1", "No", "0", "Entry 1: Duplicate VID 1")]
        [InlineData("2", "0x8000", "No", "0", "Entry 1: Invalid member ports 0x8000")]
        [InlineData("2", "0x1", "Yes", "16", "Entry 1: Invalid FID 16")]
        [InlineData("2", "0x1", "Yes", "15", "Apply VLAN table: OK")]
        public void VlanTableIsCheckedBeforeItIsApplied(string vid, string members, string shared, string fid, string message)
        {
            var vlan = new GlobalVlan906xVM();
            vlan.AddEntry.Execute(null);
            vlan.AddEntry.Execute(null);
            var row = vlan.EntryVlanList[1];
            (row.VID, row.MemberPort, row.SharedVlan, row.FId) = (vid, members, shared, fid);

            vlan.ApplyEntry.Execute(null);

            Assert.Equal(message, vlan.ExecutingResult);
        }

        /// <summary>
        /// Row 0 holds 00:11:22:33:44:55, so the dashed form of the same address in row 1 is
        /// reported as a duplicate with VID 1. A five-byte MAC, a unicast row whose first byte 01
        /// has the group bit set, unicast port 15 and multicast mask 0x8000 are each refused.
        /// </summary>
        [Theory]
        [InlineData("Unicast", "00:11:22:33:44", "0", "Entry 1: Invalid MAC address 00:11:22:33:44")]
        [InlineData("Unicast", "01:00:5E:00:00:01", "0", "Entry 1: Unicast entry with a multicast MAC address")]
        [InlineData("Unicast", "00:11:22:33:44:55", "15", "Entry 1: Invalid port 15")]
        [InlineData("Multicast", "01:00:5E:00:00:01", "0x8000", "Entry 1: Invalid port mask 0x8000")]
        [InlineData("Unicast", "00-11-22-33-44-55", "1", "Entry 1: Duplicate entry 00-11-22-33-44-55 VID 1")]
        public void LutRowsAreCheckedBeforeTheyAreApplied(string type, string mac, string port, string message)
        {
            var lut = new GlobalLut906xVM();
            lut.AddOnTool.Execute(null);
            lut.EntryLutList[0].MacAddress = "00:11:22:33:44:55";
            lut.AddOnTool.Execute(null);
            var row = lut.EntryLutList[1];
            (row.LutType, row.MacAddress, row.Port) = (type, mac, port);

            lut.AddRuntime.Execute(null);

            Assert.Equal(message, lut.ExecutingResult);
        }

        [Fact]
        public void WrongRangesAndIdsAreRefusedWithAMessage()
        {
            var frer = new GlobalFrerVM();
            // Start index 0 is refused as a bad range before any row is checked.
            frer.StreamStartIndex = 0;
            frer.StreamIdentifySet.Execute(null);
            Assert.Equal("Invalid Stream Identification Table Range.", frer.ExecutingResult);
            frer.StreamStartIndex = 1;
            frer.EntryStreamList[1].Valid = true;
            // VID 5000 is above the 12-bit VLAN ID range.
            frer.EntryStreamList[1].VID = "5000";
            frer.StreamIdentifySet.Execute(null);
            Assert.Equal("Entry 1: Invalid VID 5000", frer.ExecutingResult);

            // A short port ID is refused before the switch is touched.
            var otp = new GlobalOtpVM();
            // Four hex digits make 2 bytes, short of the 4 bytes the message asks for.
            otp.P11SMID = "0011";
            otp.P11Program.Execute(null);
            Assert.Equal("Port 11 SMID Length incorrect, please input 4 bytes as data length", otp.ExecutingResult);

            var reg = new GlobalRegVM();
            // No register type was chosen, so AddReg refuses and the list stays empty.
            reg.AddReg.Execute(null);
            Assert.Equal("Select a register type first", reg.ExecutingResult);
            Assert.Empty(reg.EntryRegList);
        }

        /// <summary>
        /// A three-octet address, a prefix length of 33 (above IPv4's 32), and an IPv6 route with
        /// an IPv4 next hop each make the row count as wrong.
        /// </summary>
        [Theory]
        [InlineData(IpTypeEnum.IPv4, "10.1.2.0", "24", "10.1.2.254", true)]
        [InlineData(IpTypeEnum.IPv4, "10.1.2", "24", "10.1.2.254", false)]
        [InlineData(IpTypeEnum.IPv4, "10.1.2.0", "33", "10.1.2.254", false)]
        [InlineData(IpTypeEnum.IPv6, "2001:db8::", "64", "fe80::1", true)]
        [InlineData(IpTypeEnum.IPv6, "2001:db8::", "64", "10.0.0.1", false)]
        public void StaticRouteFormatDecidesWhetherTheRowIsUsed(IpTypeEnum type, string ip, string mask, string nextHop, bool correct)
        {
            var routing = new GlobalRoutingVM();
            var entry = new EntryRoutingStaticVM { IpType = type, Ip = ip, Mask = mask, NextHopIp = nextHop };

            Assert.Equal(correct, routing.isStaticEntryFormatCorrect(entry));
        }

        [Fact]
        public void RouteRowsNeedAMulticastGroupAndDistinctInterfaceVlans()
        {
            var routing = new GlobalRoutingVM();
            var multi = new EntryRoutingMultiVM { IpType = IpTypeEnum.IPv4, Sip = "10.0.0.1", Dip = "10.0.0.2" };
            Assert.False(routing.isMultiEntryFormatCorrect(multi));
            multi.Dip = "239.1.1.1";
            Assert.True(routing.isMultiEntryFormatCorrect(multi));

            // Both rows are built with 20 as their last value. The close check reports a duplicate
            // VLAN ID until row 1's ID is set to 30.
            routing.RoutingInterfaceList.Add(new EntryRoutingInterfaceVM(true, 0, IpTypeEnum.IPv4, "10.0.0.1", "24", "00:11:22:33:44:55", 1, 20));
            routing.RoutingInterfaceList.Add(new EntryRoutingInterfaceVM(true, 1, IpTypeEnum.IPv4, "10.0.1.1", "24", "00:11:22:33:44:56", 2, 20));
            Assert.False(routing.closeIntfWindow(routing.RoutingInterfaceList[0], routing));
            Assert.Equal("Duplicate VLAN ID in Routing Interface", routing.ExecutingResult);

            routing.RoutingInterfaceList[1].ID = 30;
            // With the VLAN clash gone, a five-byte MAC still blocks closing, and six bytes let
            // the window close.
            routing.RoutingInterfaceList[1].Mac = "00:11:22:33:44";
            Assert.False(routing.closeIntfWindow(routing.RoutingInterfaceList[1], routing));
            routing.RoutingInterfaceList[1].Mac = "00:11:22:33:44:56";
            Assert.True(routing.closeIntfWindow(routing.RoutingInterfaceList[1], routing));
        }
    }
}
