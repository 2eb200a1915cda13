/*
 * Checks that each 906x global page's settings survive SaveConfig into the shared
 * ToolConfig.ConfigObj and come back when a new view model of the same page is built. Each test
 * first builds an empty ConfigObj for unit 2 with one object per page section. It then sets values
 * through commands and properties, saves every page, constructs second view models and compares
 * the values. Shared unit flags are cleared before the reload, so the assertions on them show that
 * loading the pages set the flags again.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>
    /// The 906x global pages' settings through SaveConfig and back through the loading a new
    /// view model does, as the export and import use them (unit 2, Bin Gen mode).
    /// </summary>
    [Collection("ToolConfig")]
    public class Global906xPageTests
    {
        /// <summary>
        /// Resets the shared ToolConfig statics that every page reads: unit 2 in Bin Gen mode, and
        /// a fresh ConfigObj whose ViewModels.Global_S2 holds an empty object for each named
        /// section. SaveConfig then has a place to write, and no values carry over from an earlier
        /// test.
        /// </summary>
        private static void EmptyGlobalSections(params string[] components)
        {
            SelectedSwitchUnit = 2;
            SavedIF = Interface.BINARY;
            var global = new JObject();
            foreach (string component in components)
                global[component] = new JObject();
            // Unit 2's pages use the Global_S2 key, while the unit 0 tests use plain Global.
            ConfigObj = new JObject { ["ViewModels"] = new JObject { ["Global_S2"] = global } };
        }

        [Fact]
        public void VlanAndLutTablesRoundTrip()
        {
            EmptyGlobalSections("GlobalVlan906x", "GlobalLut906x");
            var vlan = new GlobalVlan906xVM();
            // The two added rows get VIDs 1 and 2, which the reload expects back in that order.
            vlan.AddEntry.Execute(null);
            vlan.AddEntry.Execute(null);
            vlan.EntryVlanList[1].MemberPort = "0x7";
            vlan.EntryVlanList[1].SharedVlan = "Yes";
            vlan.EntryVlanList[1].FId = "3";
            vlan.TPID = "0x9100";
            var lut = new GlobalLut906xVM();
            // Row 0 of the LUT is filled as a multicast entry, and MulticastHash set to true is
            // what later shows as the FID label.
            lut.AddOnTool.Execute(null);
            lut.EntryLutList[0].LutType = "Multicast";
            lut.EntryLutList[0].MacAddress = "01:00:5E:00:00:01";
            lut.EntryLutList[0].Port = "0x30";
            lut.MulticastHash = true;
            // Both pages must save with TOOL_ERR_OK before the reload is compared.
            Assert.Equal(ToolError.TOOL_ERR_OK, vlan.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, lut.SaveConfig());

            // Cleared before the reload, so the Assert.True below passes only if loading the LUT
            // page sets the unit 2 hash flag from the saved MulticastHash.
            LutHashWithFid9072_S2 = false;
            var vlan2 = new GlobalVlan906xVM();
            var lut2 = new GlobalLut906xVM();

            Assert.Equal(new[] { "1", "2" }, vlan2.EntryVlanList.Select(x => x.VID));
            // The reloaded row is expected to report IsFIdEnabled true, together with SharedVlan
            // Yes and FID 3.
            Assert.Equal(("0x7", "Yes", "3", true), (vlan2.EntryVlanList[1].MemberPort, vlan2.EntryVlanList[1].SharedVlan, vlan2.EntryVlanList[1].FId, vlan2.EntryVlanList[1].IsFIdEnabled));
            Assert.Equal("0x9100", vlan2.TPID);
            Assert.Equal(("Multicast", "01:00:5E:00:00:01", "0x30"), (lut2.EntryLutList[0].LutType, lut2.EntryLutList[0].MacAddress, lut2.EntryLutList[0].Port));
            // The hash choice reaches the image generation through the unit's flag.
            Assert.True(LutHashWithFid9072_S2);
            // MulticastHash true comes back as the label FID.
            Assert.Equal("FID", lut2.MultiHashStatusLabel);
        }

        [Fact]
        public void MirrorQosAndFlowControlSettingsRoundTrip()
        {
            EmptyGlobalSections("GlobalMirror906x", "GlobalQos906x", "GlobalFlowControl");
            var mirror = new GlobalMirror906xVM();
            // Index 14 is the last of the 15 ports that the flow control assertions count.
            mirror.MirroredRxPorts_2[14] = true;
            // The menu commands take their choice as a string parameter, here port 5, which
            // reloads as the number 5u.
            mirror.InputPortBasedMirrorPort_1.Execute("5");
            // Remote mirroring is the choice that makes the topology settings visible, checked as
            // IsMirrorTopologyVisible_2 after the reload.
            mirror.InputMirroringTopology_2.Execute("RemoteMirroring");
            mirror.InputTagVID_2 = "100";
            var qos = new GlobalQos906xVM();
            qos.InputPrioritySource.Execute("DSCP-based");
            // Only row 7, column 7 changes. Column 6 of that row is expected to keep its value 7,
            // so the save must keep the untouched cells as well.
            qos.PriDecDscpDscpList[7].Column7 = 2;
            var flow = new GlobalFlowControlVM();
            flow.FlowControlEnable = true;
            // EnableAll turns on all 15 ports and port 0 is then turned off, so 14 are expected on
            // after the reload.
            flow.EnableAll.Execute(null);
            flow.FlowControlPorts[0] = false;
            Assert.Equal(ToolError.TOOL_ERR_OK, mirror.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, qos.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, flow.SaveConfig());

            // These view models are built after the saves, so their values come from ConfigObj and
            // not from the first instances.
            var mirror2 = new GlobalMirror906xVM();
            var qos2 = new GlobalQos906xVM();
            var flow2 = new GlobalFlowControlVM();

            Assert.True(mirror2.MirroredRxPorts_2[14]);
            Assert.Equal(5u, mirror2.SelectedPortBasedMirrorPort_1);
            Assert.Equal(("RemoteMirroring", true, "100"), (mirror2.MirroringTopologySet_2, mirror2.IsMirrorTopologyVisible_2, mirror2.InputTagVID_2));
            Assert.Equal(DataType.privevio_priority_extraction_source_e.QOS_DSCP_BASE_PRIORITY, qos2.PrioritySource);
            Assert.Equal(8, qos2.PriDecDscpDscpList.Count);
            Assert.Equal(2u, qos2.PriDecDscpDscpList[7].Column7);
            Assert.Equal(7u, qos2.PriDecDscpDscpList[7].Column6);
            Assert.True(flow2.FlowControlEnable);
            Assert.Equal(14, flow2.FlowControlPorts.Count(x => x));
            Assert.False(flow2.FlowControlPorts[0]);
        }

        [Fact]
        public void RegOtpFrerAndIgmpSettingsRoundTrip()
        {
            EmptyGlobalSections("GlobalReg", "GlobalOtp", "GlobalFrer", "GlobalIgmp");
            var reg = new GlobalRegVM();
            // A register type is chosen before AddReg; without one, AddReg refuses and adds no
            // row, as the rule tests show.
            reg.InputRegType.Execute("PHY");
            reg.AddReg.Execute(null);
            reg.EntryRegList[0].Address = "0x1F";
            var otp = new GlobalOtpVM();
            // Twelve hex digits: a 6-byte MAC ID written without separators.
            otp.P10MacID = "001122334455";
            otp.InputStackingRole.Execute("Slave");
            // S1 is enabled while S0 is never set, and S0 is expected to reload as Disabled.
            otp.InputS1Enable.Execute("Enabled");
            otp.DisDualChk = true;
            var frer = new GlobalFrerVM();
            // Row 3 of the stream table is marked valid. The reloaded table is expected to hold 96
            // rows.
            frer.EntryStreamList[3].Valid = true;
            frer.EntryStreamList[3].DestMac = "00:11:22:33:44:55";
            frer.StreamEndIndex = 40;
            var igmp = new GlobalIgmpVM();
            igmp.IGMP = true;
            igmp.GroupMember = "64";
            igmp.L2Drop = true;
            Assert.Equal(ToolError.TOOL_ERR_OK, reg.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, otp.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, frer.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, igmp.SaveConfig());

            // Cleared before the reload, so the final Assert.True shows that the IGMP load sets
            // the unit 2 flag from the saved L2Drop.
            IsIgmp_S2 = false;
            var reg2 = new GlobalRegVM();
            var otp2 = new GlobalOtpVM();
            var frer2 = new GlobalFrerVM();
            var igmp2 = new GlobalIgmpVM();

            Assert.Equal(("PHY", "0x1F"), (reg2.EntryRegList.Single().RegType, reg2.EntryRegList[0].Address));
            // These are the values the image generation reads from the unit's OTP view model.
            Assert.Equal(("001122334455", "Slave", "Disabled", "Enabled", true),
                (otp2.P10MacID, otp2.OtpStackingRole, otp2.OtpS0Enable, otp2.OtpS1Enable, otp2.DisDualChk));
            Assert.Equal(96, frer2.EntryStreamList.Count);
            Assert.Equal((true, "00:11:22:33:44:55", 40u), (frer2.EntryStreamList[3].Valid, frer2.EntryStreamList[3].DestMac, frer2.StreamEndIndex));
            Assert.Equal((true, "64", true), (igmp2.IGMP, igmp2.GroupMember, igmp2.L2Drop));
            // The L2 drop choice locks routing of the unit (read by the routing page).
            Assert.True(IsIgmp_S2);
        }

        [Fact]
        public void PhyMasterPreambleIsSavedAndASavedPageWithoutItLoads32()
        {
            EmptyGlobalSections("GlobalPhyMaster");
            // Writes a saved PHY master section that has PHY IDs but no preamble key, and the
            // constructor is expected to show a preamble of 32.
            ConfigObj["ViewModels"]["Global_S2"]["GlobalPhyMaster"]["InputPhyID"] = new JArray(1, 2, 3, 4);
            var phy = new GlobalPhyMasterVM();
            Assert.Equal(32u, phy.SelectedPreamble);

            // Choosing 8 and saving stores the preamble, so a new view model reads 8 instead of
            // 32.
            phy.InputPreamble.Execute("8");
            Assert.Equal(ToolError.TOOL_ERR_OK, phy.SaveConfig());
            Assert.Equal(8u, new GlobalPhyMasterVM().SelectedPreamble);
        }

        [Fact]
        public void AclTemplateGroupsAndTablesRoundTrip()
        {
            EmptyGlobalSections("GlobalAcl906x");
            var acl = new GlobalAcl906xVM();
            // Template group 2 of the ACL page: filter slot 1 is set to the EtherType field with
            // the value 0800.
            var tg = acl.GlobalAclTg906xVmList[2];
            tg.SelectedFltr[1] = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_ETHERTYPE;
            tg.InputField[1] = "0800";
            tg.SelectedAction = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_FORWARD;
            // DefaultAction false is expected to reload as the text Drop.
            acl.DefaultAction = false;
            // Rule index 65, with field 1 given as value/mask 0800/FFFF.
            var rule = new EntryAcl906xVM { ComboIndex = "65", Reserve = "Off", Valid = "1", Action = "Forward" };
            rule.ComboField[1] = "0800/FFFF";
            acl.EntryAclList.Add(rule);
            // One range row and one aggregation row are added straight to their lists, so the save
            // has one of each to write.
            acl.EntryAclRangeList.Add(new EntryAclRangeVM("L4 Port", 3, "TCP Dest Port", "80", "8080"));
            acl.EntryAclAggreList.Add(new EntryAclAggreVM(5, 1, "Index 5 and Index 37 are aggregated"));
            Assert.Equal(ToolError.TOOL_ERR_OK, acl.SaveConfig());

            var acl2 = new GlobalAcl906xVM();
            var tg2 = acl2.GlobalAclTg906xVmList[2];

            Assert.Equal((DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_ETHERTYPE, "0800", DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_FORWARD),
                (tg2.SelectedFltr[1], tg2.InputField[1], tg2.SelectedAction));
            Assert.Equal("Drop", acl2.DefaultAct);
            Assert.Equal(("65", "Forward", "0800/FFFF"), (acl2.EntryAclList.Single().ComboIndex, acl2.EntryAclList[0].Action, acl2.EntryAclList[0].ComboField[1]));
            Assert.Equal(("TCP Dest Port", "8080"), (acl2.EntryAclRangeList.Single().SubType, acl2.EntryAclRangeList[0].UpperValue));
            Assert.Equal((5, 1u), (acl2.EntryAclAggreList.Single().Index, acl2.EntryAclAggreList[0].Aggre_oper));
        }

        [Fact]
        public void PsfpAndRoutingRowsRoundTrip()
        {
            EmptyGlobalSections("GlobalPsfp", "GlobalRouting");
            var psfp = new GlobalPsfpVM();
            // Row 5 of each of the three PSFP tables is changed directly; the tables are indexed
            // without an add step.
            psfp.EntryStreamFilterList[5].StreamGateID = "7";
            psfp.EntryStreamGateList[5].GateControlListEnable = "Enabled";
            psfp.EntryFlowMeterList[5].CommitInfoRate = "100";
            var routing = new GlobalRoutingVM();
            routing.AddStaticEntry.Execute(null);
            routing.RoutingStaticList[0].Ip = "10.0.0.0";
            routing.RoutingStaticList[0].Mask = "8";
            routing.AddMultiEntry.Execute(null);
            Assert.Equal(ToolError.TOOL_ERR_OK, psfp.SaveConfig());
            Assert.Equal(ToolError.TOOL_ERR_OK, routing.SaveConfig());

            var psfp2 = new GlobalPsfpVM();
            var routing2 = new GlobalRoutingVM();

            Assert.Equal("7", psfp2.EntryStreamFilterList[5].StreamGateID);
            Assert.True(psfp2.EntryStreamGateList[5].IsGclEnabled);
            Assert.Equal("100", psfp2.EntryFlowMeterList[5].CommitInfoRate);
            Assert.Equal(("10.0.0.0", "8"), (routing2.RoutingStaticList.Single().Ip, routing2.RoutingStaticList[0].Mask));
            Assert.Equal("224.0.0.0", routing2.RoutingMultiList.Single().Dip);
        }
    }
}
