using System;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>
    /// The sleep and OTP pages through the view models they are joined to (Bin Gen mode, no
    /// GlobalSleep section loaded, as the plain default configuration starts).
    /// </summary>
    [Collection("ToolConfig")]
    public class SleepOtpPageTests : IDisposable
    {
        public SleepOtpPageTests()
        {
            SelectedSwitchUnit = 1;
            SavedIF = Interface.BINARY;
            ConfigObj = new JObject { ["ViewModels"] = new JObject { ["Global_S1"] = new JObject() } };
            TC10SC_Ports_S1 = new bool[11];
            ForwardSR_Ports_S1 = new bool[11];
            RemoteWakePorts_9_S1 = new bool[11];
            RemoteWakeEnable_S1 = new bool[11];
        }

        public void Dispose()
        {
            SelectedSwitchUnit = 0;
            Savedchip = Chip.NORVOLIO9075AVA;
        }

        [Fact]
        public void SleepListsSavedInBinGenComeBackForTheirOptionAndPort()
        {
            var sleep = new GlobalSleepVM();
            sleep.InputSleepWakeConfig.Execute("Forward the Sleep Request");
            sleep.SleepWakePorts[5] = true;
            sleep.SaveTC10Config.Execute(null);
            Assert.Equal("Saving TC10 Configuration: Forward the Sleep Request: OK" + Environment.NewLine, sleep.ExecutingResult);

            // Each option of the selected unit keeps its own list.
            sleep.InputSleepWakeConfig.Execute("TC10 Sleep Capability");
            Assert.False(sleep.SleepWakePorts[5]);
            sleep.InputSleepWakeConfig.Execute("Forward the Sleep Request");
            Assert.True(sleep.SleepWakePorts[5]);
            Assert.False(ForwardSR_Ports[5]);

            // The remote wake forward list and its enable are kept per port.
            sleep.InputRemoteWakePorts.Execute("9");
            sleep.InputRemoteWake.Execute("Enable");
            sleep.RemoteWakePorts[4] = true;
            sleep.SaveForward.Execute(null);
            sleep.InputRemoteWakePorts.Execute("4");
            Assert.Equal(("Disable", false), (sleep.SelectedRemoteWake, sleep.RemoteWakePorts[4]));
            sleep.InputRemoteWakePorts.Execute("9");
            Assert.Equal(("Enable", true), (sleep.SelectedRemoteWake, sleep.RemoteWakePorts[4]));
        }

        [Fact]
        public void SelectAllLeavesOutThePortsTheChipDoesNotHave()
        {
            Savedchip = Chip.NORVOLIO9068BA;
            var sleep = new GlobalSleepVM();
            // The All box is ticked (its binding sets SleepWakeSelectAll before the command runs).
            sleep.SleepWakeSelectAll = true;
            sleep.SleepWakePortsSelectOrClearAll.Execute(null);
            Assert.Equal(new[] { false, false, false, false, true, true, true, true, false, true, true }, sleep.SleepWakePorts);

            // Unticking a port the chip has clears the All box; the ports it lacks do not count.
            sleep.SleepWakeSelectAll_Reset.Execute(null);
            Assert.True(sleep.SleepWakeSelectAll);
            sleep.SleepWakePorts[6] = false;
            sleep.SleepWakeSelectAll_Reset.Execute(null);
            Assert.False(sleep.SleepWakeSelectAll);
        }

        [Fact]
        public void OtpProgramRefusesAnIdThatIsNotHexAndTheBinGenMode()
        {
            var otp = new GlobalOtpVM();
            otp.P10MacID = "00112233445G";
            otp.P10Program.Execute(null);
            Assert.Equal("Port 10 ID must be hexadecimal", otp.ExecutingResult);

            // The OTP of a switch is not written while an image is being built.
            otp.InputStackingRole.Execute("Slave");
            otp.StackingProgram.Execute(null);
            Assert.Equal("Program Stacking OTP: Not available in Bin Gen mode", otp.ExecutingResult);
        }
    }
}
