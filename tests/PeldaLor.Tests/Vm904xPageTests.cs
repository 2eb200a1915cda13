using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>The 904x pages (GlobalMain, PortMain): the export's JSON round trip and the input rules of each page.</summary>
    [Collection("ToolConfig")]
    public class Vm904xPageTests
    {
        /// <summary>No configuration loaded: every page starts from its built-in defaults.</summary>
        private static void NoConfig()
        {
            SelectedSwitchUnit = 0;
            ConfigObj = null;
        }

        [Fact]
        public void SettingsRoundTripThroughSaveConfigAndLoad()
        {
            SelectedSwitchUnit = 0;
            ConfigObj = JObject.Parse(@"{ ""ViewModels"": {
                ""Global"": { ""GlobalVlan"": {}, ""GlobalLut"": {}, ""GlobalAcl"": {}, ""GlobalMirror"": {}, ""GlobalQos"": {}, ""GlobalPtp"": {}, ""GlobalOp"": {} },
                ""Port"": { ""1"": { ""PortGeneral"": {}, ""PortVlan"": {} } } } }");
            var vlan = new GlobalVlanVM(); var lut = new GlobalLutVM(); var acl = new GlobalAclVM(); var mirror = new GlobalMirrorVM();
            var qos = new GlobalQosVM(); var ptp = new GlobalPtpVM(); var op = new GlobalOpVM();
            var general = new PortGeneralVM(PortIndex.P1, SwitchIndex.S0); var portVlan = new PortVlanVM(PortIndex.P1, SwitchIndex.S0);

            vlan.addEntry();
            lut.addOnTool();
            lut.MulticastHash = true;
            acl.inputFltr("Tmpl0_2_FILTER_FIELD_ETHERTYPE");
            acl.addEntry(0);
            mirror.MirroredTxPorts[3] = true;
            qos.PriDecDscpDscpList[7].Column7 = 2;
            ptp.BasicJoinedPtpPorts[4] = true;
            ptp.inputWizHwModel("NORVOLIO9044AB");
            op.WupCap[6] = true;
            op.OpRwakeFwList[2].P5 = true;
            general.SelectedE1PortIf = "SGMII";
            portVlan.inputFrameType("ACCEPT_FRAME_TYPE_UNTAG_ONLY");
            foreach (ToolError saved in new[] { vlan.SaveConfig(), lut.SaveConfig(), acl.SaveConfig(), mirror.SaveConfig(), qos.SaveConfig(),
                                                ptp.SaveConfig(), op.SaveConfig(), general.SaveConfig(), portVlan.SaveConfig() })
                Assert.Equal(ToolError.TOOL_ERR_OK, saved);

            Assert.Equal("1", new GlobalVlanVM().EntryVlanList[0].VID);
            var lut2 = new GlobalLutVM();
            Assert.Equal((1, "FID"), (lut2.EntryLutList.Count, lut2.MultiHashStatusLabel));
            var acl2 = new GlobalAclVM();
            Assert.Equal(("ETHERTYPE", "0", "0/0"), (acl2.Tmpl0DisplayedFltr[2], acl2.EntryAclList[0].ComboIndex, acl2.EntryAclList[0].ComboField[2]));
            Assert.True(new GlobalMirrorVM().MirroredTxPorts[3]);
            Assert.Equal(2u, new GlobalQosVM().PriDecDscpDscpList[7].Column7);
            var ptp2 = new GlobalPtpVM();
            Assert.Equal((true, Chip.NORVOLIO9044AB), (ptp2.BasicJoinedPtpPorts[4], ptp2.WizHwModel));
            var op2 = new GlobalOpVM();
            Assert.Equal((true, true), (op2.WupCap[6], op2.OpRwakeFwList[2].P5));
            Assert.True(new PortGeneralVM(PortIndex.P1, SwitchIndex.S0).ShowSgmiiExternalPortCfg);
            Assert.Equal("Untag Only", new PortVlanVM(PortIndex.P1, SwitchIndex.S0).DisplayedFrameType);
        }

        [Fact]
        public void VlanAndL2TablesAreCheckedBeforeTheyAreApplied()
        {
            NoConfig();
            var vlan = new GlobalVlanVM();
            vlan.addEntry();
            vlan.addEntry();
            Assert.Equal("2", vlan.EntryVlanList[1].VID);
            vlan.EntryVlanList[1].VID = "1";
            vlan.applyEntry();
            Assert.Contains("Entry 1: Duplicate VID 1", vlan.ExecutingResult);
            vlan.EntryVlanList[1].VID = "2";
            vlan.EntryVlanList[1].MemberPort = "0x80";   // P7: the 904x has P0..P6
            vlan.applyEntry();
            Assert.Contains("Entry 1: Invalid member ports", vlan.ExecutingResult);
            vlan.EntryVlanList[1].MemberPort = "0x7F";
            vlan.SPID = "0x188A8";
            vlan.applyEntry();
            Assert.Contains("Invalid SPID", vlan.ExecutingResult);
            vlan.SPID = "88A8";
            vlan.applyEntry();
            Assert.Contains("OK", vlan.ExecutingResult);

            var lut = new GlobalLutVM();
            lut.addOnTool();
            lut.EntryLutList[0].Port = "7";
            lut.addRuntime();
            Assert.Contains("Entry 0: Invalid port 7", lut.ExecutingResult);
            lut.EntryLutList[0].Port = "6";
            lut.InputStartIndex = 20;
            lut.InputEndIndex = 10;
            lut.addRuntime();
            Assert.Contains("Index range", lut.ExecutingResult);
            lut.InputEndIndex = 4095;
            lut.addRuntime();
            Assert.Contains("OK", lut.ExecutingResult);
        }

        [Fact]
        public void AclTemplatesRefuseForeignPieEntriesRepeatedFieldsAndNonHexInput()
        {
            NoConfig();
            var acl = new GlobalAclVM();
            acl.inputPie("Tmpl0_32");
            Assert.Equal("0", acl.Tmpl0SelectedPie);
            Assert.Contains("0-31", acl.ExecutingResult);
            acl.inputPie("Tmpl1_40");
            Assert.Equal("40", acl.Tmpl1SelectedPie);

            acl.inputFltr("Tmpl1_0_FILTER_FIELD_DMAC0");
            acl.inputFltr("Tmpl1_1_FILTER_FIELD_DMAC0");
            Assert.Equal(("DMAC0", "UNSET"), (acl.Tmpl1DisplayedFltr[0], acl.Tmpl1DisplayedFltr[1]));
            Assert.Contains("already", acl.ExecutingResult);
            // The other template may use the same field.
            acl.inputFltr("Tmpl0_1_FILTER_FIELD_DMAC0");
            Assert.Equal("DMAC0", acl.Tmpl0DisplayedFltr[1]);

            acl.Tmpl1InputField[0] = "0800x";
            acl.addEntry(1);
            Assert.Empty(acl.EntryAclList);
            acl.Tmpl1InputField[0] = "0800";
            acl.Tmpl1InputMask[0] = "FFFF";
            acl.InputTmpl1AIF = "123456789";
            acl.addEntry(1);
            Assert.Empty(acl.EntryAclList);
            Assert.Contains("AIF", acl.ExecutingResult);

            acl.InputTmpl1AIF = "00000001";
            acl.genericlInputAction("TOOL_ACL_ACTION_VID_REMARK_Tmpl1");
            acl.addEntry(1);
            acl.addEntry(0);
            Assert.Equal(new[] { "0", "40" }, new[] { acl.EntryAclList[0].ComboIndex, acl.EntryAclList[1].ComboIndex });
            Assert.Equal(("0800/FFFF", "VID Remark"), (acl.EntryAclList[1].ComboField[0], acl.EntryAclList[1].Action));
        }

        [Fact]
        public void MirrorQosAndPtpRefuseInconsistentChoices()
        {
            NoConfig();
            var mirror = new GlobalMirrorVM();
            mirror.MirroredRxPorts[2] = true;
            mirror.inputMirrorPort("7");
            Assert.Contains("0-6", mirror.ExecutingResult);
            mirror.inputMirrorPort("2");
            Assert.Contains("mirrored", mirror.ExecutingResult);
            Assert.Equal(0u, mirror.SelectedMirroringPort);
            mirror.inputMirrorPort("5");
            Assert.Equal(5u, mirror.SelectedMirroringPort);

            // Priorities 4-7 go to queues 4-7, which a 4-queue port does not have.
            var qos = new GlobalQosVM();
            qos.Is8QueuesPerPort = false;
            Assert.True(qos.Is8QueuesPerPort);
            Assert.Contains("Priority 4 maps to queue 4", qos.ExecutingResult);
            foreach (var row in qos.PriDecQueueList)
                row.Column4 = row.Column5 = row.Column6 = row.Column7 = 3;
            qos.Is8QueuesPerPort = false;
            Assert.False(qos.Is8QueuesPerPort);

            var ptp = new GlobalPtpVM();
            ptp.inputSlave("P2");
            Assert.Equal("None", ptp.BasicSlave);
            Assert.Contains("not joined", ptp.ExecutingResult);
            ptp.BasicIsJoinedPtpPortsAll = true;
            ptp.BasicIsMasterPortsAll = true;
            ptp.inputSlave("P2");
            Assert.Contains("master", ptp.ExecutingResult);
            ptp.BasicMasterPorts[2] = false;
            ptp.inputSlave("P2");
            Assert.Equal("P2", ptp.BasicSlave);
            ptp.inputWizHwModel("NORVOLIO9072AV2");
            Assert.Equal(Chip.NORVOLIO9047AA, ptp.WizHwModel);
            Assert.Contains("not a 904x", ptp.ExecutingResult);
        }

        [Fact]
        public void PortPagesRefuseSettingsTheirInterfaceOrRangeDoesNotAllow()
        {
            NoConfig();
            var vlan = new PortVlanVM(PortIndex.P1, SwitchIndex.S0);
            vlan.InputVId = 4096;
            vlan.defaultVlanIdExe();
            Assert.Contains("VLAN ID must be 0-4095", vlan.ExecutingResult);
            vlan.InputVId = 4095;
            vlan.InputPriority = 8;
            vlan.defaultVlanIdExe();
            Assert.Contains("Priority must be 0-7", vlan.ExecutingResult);
            vlan.InputPriority = 7;
            vlan.defaultVlanIdExe();
            Assert.Contains("OK", vlan.ExecutingResult);

            var general = new PortGeneralVM(PortIndex.P1, SwitchIndex.S0);
            general.inputRgmiiDelay(2, true);
            general.inputLdoVoltage("2.5V");
            general.inputSgmiiCfg("1000M", true);
            Assert.Equal((0, "3.3V", "N/A"), (general.SelectedRgmiiTxDelay, general.SelectedLdoVoltage, general.SelectedSgmiiComboPortCfg));
            Assert.Contains("SGMII", general.ExecutingResult);
            general.SelectedE0PortIf = "RGMII";
            general.SelectedC0PortIf = "SGMII";
            general.inputRgmiiDelay(2, true);
            general.inputLdoVoltage("2.5V");
            general.inputSgmiiCfg("1000M", true);
            Assert.Equal((2, "2.5V", "1000M"), (general.SelectedRgmiiTxDelay, general.SelectedLdoVoltage, general.SelectedSgmiiComboPortCfg));
        }
    }
}
