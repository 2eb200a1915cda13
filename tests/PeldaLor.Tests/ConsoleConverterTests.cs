/*
 * Runs RptBatchPrintAgent.exe as a child mono process against JSON configs and firmware files
 * written into a per-test temporary folder, then checks its console text and the image files it
 * leaves. A second class calls ConsoleSwitch.AddXgmiiParams directly. Each converter test writes
 * cfg.json, and usually fw.bin, calls Run, and only then reads the outputs. Both classes sit in
 * the "ToolConfig" collection, which xUnit runs one test at a time, because they set ToolConfig's
 * static fields (SelectedSwitchUnit, ConfigObj, StkPortEnbl).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using RptBatchPrintAgent;
using Xunit;

namespace PeldaLor.Tests
{
    /// <summary>RptBatchPrintAgent.exe run under Mono, as its users run it, in a fresh folder.</summary>
    [Collection("ToolConfig")]
    public class ConsoleConverterTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder per test instance; xUnit builds one instance per test, so runs
        /// never see each other's files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rbpa-" + Guid.NewGuid().ToString("N"));
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Copies DefaultConfig906x.json from the build output beside the inputs, since Run uses
        /// this folder as the converter's working directory.
        /// </summary>
        public ConsoleConverterTests()
        {
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Bin, "DefaultConfig906x.json"), Path.Combine(dir, "DefaultConfig906x.json"));
        }

        /// <summary>
        /// Removes the folder recursively, outputs included, after every test.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        private string Run(string args)
        {
            // The exe path is quoted so a build folder containing spaces stays one argument; args
            // are appended exactly as the test gives them.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "RptBatchPrintAgent.exe") + "\" " + args)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(info))
            {
                // Returns stdout followed by stderr as one string, so assertions match a message
                // printed to either stream.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        private void WriteJson(string savedChip, string otp = "", string more = "")
        {
            // Builds the config as text: otp becomes the body of GlobalOtp and more is spliced in
            // right after it inside Global, so more must begin with a comma; SavedIF is always
            // BINARY.
            File.WriteAllText(Path.Combine(dir, "cfg.json"), "{\"ViewModels\":{\"Global\":{\"TabGeneral\":{\"SavedChip\":\"" + savedChip
                + "\",\"SavedIF\":\"BINARY\"},\"GlobalOtp\":{" + otp + "}" + more + "},\"Port\":{}}}");
        }

        /// <summary>A manual stacking list of units 1 and 2, their S0 ports linked to each other and their
        /// S1 ports unused ("OFF" on unit 1, "N/A" on unit 2).</summary>
        private void WriteStackOfTwo(bool master1, bool master2)
        {
            // For id 1: MAC ending 01, S0 linked to unit 3 - 1 = 2, S1 "OFF"; for id 2: MAC ending
            // 02, S0 linked to unit 1, S1 "N/A".
            Func<int, bool, string> unit = (id, master) => "{\"Model\":\"NORVOLIO9075AVA\",\"MAC Address\":\"00:E0:4C:00:00:0" + id
                + "\",\"isMaster\":\"" + master + "\",\"Unit ID\":\"" + id + "\",\"S0 Link To\":\"" + (3 - id) + "\",\"S1 Link To\":\"" + (id == 1 ? "OFF" : "N/A") + "\"}";
            WriteJson("NORVOLIO9075AVA", "", ",\"TabStacking\":{\"GroupID\":\"1\",\"EntryStackingList\":[" + unit(1, master1) + "," + unit(2, master2) + "]}");
        }

        /// <summary>
        /// Lists only what the converter produced, by dropping the three input files.
        /// </summary>
        private string[] Written() =>
            Directory.GetFiles(dir).Select(Path.GetFileName).Except(new[] { "DefaultConfig906x.json", "cfg.json", "fw.bin" }).ToArray();

        [Fact]
        public void QuarirenRunWritesTheBootImageWithFirmwareHeaderAndOtpBlock()
        {
            WriteJson("NORVOLIO9075AVA", "\"P10MacID\":\"001122334455\",\"P10SMID\":\"A1B2C3D4\",\"P10SerNum\":\"0102030405060708\",\"P11MacID\":\"66778899AABB\"");
            byte[] fw = Enumerable.Range(0, 0x1234).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "fw.bin"), fw);

            string output = Run("cfg.json fw.bin 1 0 True");

            Assert.Contains("Generate OTP Programming Image success!", output);
            byte[] img = File.ReadAllBytes(Path.Combine(dir, "OTP_Boot_Image.bin"));
            Assert.Equal(0x60000, img.Length);
            Assert.Equal(fw, img.Take(fw.Length).ToArray());
            Assert.Equal(new byte[] { 0x99, 0x88 }, img.Skip(0x40020).Take(2).ToArray());
            // Traced: 0x1234 + 15 = 0x1243, shifted right by 4 gives 0x124, stored low byte first
            // as 0x24, 0x01.
            Assert.Equal(new byte[] { 0x24, 0x01 }, img.Skip(0x40024).Take(2).ToArray()); // (0x1234 + 15) >> 4
            // Port 10 OTP block: enable bits of MAC, SMID and serial cleared, MAC split 3 + 3.
            byte[] otp = img.Skip(0x40060).Take(ToolConfig.QUARIREN_OTP_data_Len).ToArray();
            // 19 bytes: the flag byte, then 6 MAC, 4 SMID and 8 serial bytes, each in the order
            // written in the JSON.
            Assert.Equal(new byte[] { 0xF8, 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0xA1, 0xB2, 0xC3, 0xD4, 1, 2, 3, 4, 5, 6, 7, 8 },
                otp.Skip(384).Take(19).ToArray());
            // Port 11 block in the same layout at 405: only the MAC enabled, no byte of it lost.
            Assert.Equal(new byte[] { 0xFE, 0x66, 0x77, 0x88, 0x99, 0xAA, 0xBB, 0xFF }, otp.Skip(405).Take(8).ToArray());
            // The byte directly after the OTP block must equal the XOR of every byte in it.
            Assert.Equal(otp.Aggregate((byte)0, (a, b) => (byte)(a ^ b)), img[0x40060 + otp.Length]);
        }

        [Fact]
        public void OtpChoicesOfThePageReachTheQuarirenImage()
        {
            // Sets the static config the view model reads, then drives it as the page's buttons
            // would; the choices go through SaveConfig and exportConfig into cfg.json, so the
            // converter reads them as it would a user's saved file.
            ToolConfig.SelectedSwitchUnit = 0;
            ToolConfig.ConfigObj = JObject.Parse("{\"ViewModels\":{\"Global\":{\"TabGeneral\":{\"SavedChip\":\"NORVOLIO9075AVA\",\"SavedIF\":\"BINARY\"},"
                + "\"GlobalOtp\":{}},\"Port\":{}}}");
            var otp = new GlobalOtpVM();
            otp.InputStackingRole.Execute("Slave");
            otp.InputS0Enable.Execute("Enabled");
            otp.DisDualChk = true;
            otp.SaveConfig();
            new ConfigHandler().exportConfig(Path.Combine(dir, "cfg.json"));
            File.WriteAllBytes(Path.Combine(dir, "fw.bin"), new byte[0x100]);

            Assert.Contains("Generate OTP Programming Image success!", Run("cfg.json fw.bin 1 0 True"));
            byte[] otpBlock = File.ReadAllBytes(Path.Combine(dir, "OTP_Boot_Image.bin")).Skip(0x40060).Take(ToolConfig.QUARIREN_OTP_data_Len).ToArray();
            // Byte 196: Slave clears bit 6, S0 enabled bits 7 and 2; byte 197: dual image check off.
            Assert.Equal(new byte[] { 0x3B, 0xFB }, otpBlock.Skip(196).Take(2).ToArray());
        }

        [Fact]
        public void MissingFirmwareArgumentWritesNothing()
        {
            WriteJson("NORVOLIO9075AVA");
            // Given only the config argument, the converter must stop at the firmware check.
            Assert.Contains("Invalid firmware file.", Run("cfg.json"));
            Assert.Empty(Written());
        }

        [Fact]
        public void JsonOfTheOtherChipGenerationWritesNothing()
        {
            // AV3 is not the AVA chip the other tests use, so the chip check must reject this file
            // before any image is written.
            WriteJson("NORVOLIO9075AV3");
            File.WriteAllBytes(Path.Combine(dir, "fw.bin"), new byte[16]);
            Assert.Contains("Chip version in .json is not matched.", Run("cfg.json fw.bin 1 0 True"));
            Assert.Empty(Written());
        }

        [Fact]
        public void StackOfTwoWithAnInvalidManualListIsNotSavedToBinAndWritesNothing()
        {
            // Two masters: the manual stacking check fails before the SDK builds the stacking setup.
            WriteStackOfTwo(true, true);
            File.WriteAllBytes(Path.Combine(dir, "fw.bin"), new byte[16]);
            string output = Run("cfg.json fw.bin 1 0 True");
            Assert.Contains("Invalid Stacking List", output);
            Assert.Contains("Please Click Save to Bin in Stacking-Manual Setup.", output);
            Assert.Empty(Written());
        }

        [Fact]
        public void StackOfTwoWithAValidManualListIsHandedToTheSdkAndWritesTheBootImageOfEachUnit()
        {
            // Unit 1 master, unit 2 not: the manual list passes, and one image is written per
            // unit, the second with an _S1 suffix.
            WriteStackOfTwo(true, false);
            File.WriteAllBytes(Path.Combine(dir, "fw.bin"), new byte[16]);
            string output = Run("cfg.json fw.bin 1 0 True");
            Assert.DoesNotContain("Save to Bin", output);
            Assert.Contains("Generate OTP Programming Image success!", output);
            Assert.Equal(new[] { "OTP_Boot_Image.bin", "OTP_Boot_Image_S1.bin" }, Written().OrderBy(name => name));
        }
    }

    [Collection("ToolConfig")]
    public class ConsoleSerdesTests
    {
        [Fact]
        public void SerdesParameterStringsParseForEachInterfaceOfPorts10And11()
        {
            var console = new ConsoleSwitch();
            // Interface, stacking port, first direct PHY register written (-1: none).
            var cases = new[] { ("SGMII", false, 0x104), ("HISGMII", false, 0x145), ("USXGMII", false, 0x185),
                                ("SGMII", true, 0x185), ("PCIE_5G", false, -1), ("RGMII", false, 0x370) };
            foreach (int port in new[] { 10, 11 })
                foreach (var (selectedIf, stacking, firstReg) in cases)
                {
                    var dphy = new LinkedList<ConsoleSwitch.dphy_serdis_struct>();
                    var pcs = new LinkedList<ConsoleSwitch.pcs_serdis_struct>();
                    for (int i = 0; i < 8; i++)
                        ToolConfig.StkPortEnbl[i] = false;
                    // StkPortEnbl is indexed from port 10 (port 10 uses index 0, port 11 index 1);
                    // clearing all eight first keeps the previous case's stacking flag out of this
                    // one.
                    ToolConfig.StkPortEnbl[port - 10] = stacking;
                    console.AddXgmiiParams(port, selectedIf, dphy, pcs, new List<struct_final_reg>(), 0);

                    // Port 10 is bit 2 (mask 4) and port 11 bit 3 (mask 8) of portMask.
                    byte mask = (byte)(port == 10 ? 4 : 8);
                    // PCIE_5G writes no direct PHY register at all, so nothing more is checked for
                    // it.
                    if (firstReg < 0)
                    {
                        Assert.Empty(dphy);
                        continue;
                    }
                    var w = dphy.First.Value;
                    // The register address is split high byte first: 0x104 becomes regAddr0 0x01
                    // and regAddr1 0x04.
                    Assert.Equal(new[] { mask, (byte)(firstReg >> 8), (byte)firstReg }, new[] { w.portMask, w.regAddr0, w.regAddr1 });
                    if (selectedIf == "RGMII")
                    {
                        // Only the PCIe disable write: (port, 0, 0x370, 0, 15, 0x1500).
                        Assert.Single(dphy);
                        Assert.Equal(new byte[] { 0x15, 0x00 }, new[] { w.regData0, w.regData1 });
                    }
                    else
                    {
                        Assert.NotEmpty(pcs);
                        Assert.All(pcs, x => Assert.Equal(mask, x.portMask));
                    }
                }
            // Leaves port 11's stacking flag off in the shared static array for later tests of the
            // collection.
            ToolConfig.StkPortEnbl[1] = false;
        }
    }
}
