using System.Collections.Generic;
using System.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Xunit;

namespace PeldaLor.Tests
{
    [Collection("ToolConfig")]
    public class TabsSwitchTests
    {
        [Theory]
        [InlineData(ToolConfig.Chip.NORVOLIO9043AA, new[] { 0, 1, 5 })]
        [InlineData(ToolConfig.Chip.NORVOLIO9068AVA, new[] { 4, 5, 6, 7, 8, 9, 10, 11 })]
        [InlineData(ToolConfig.Chip.NORVOLIO9054AVA, new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 12, 13, 14 })]
        [InlineData(ToolConfig.Chip.NORVOLIO9075AV3, new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 })]
        public void PortAvailabilityFollowsTheChipFamily(ToolConfig.Chip chip, int[] ports)
        {
            // Nothing else creates the list: the view model must, before the first chip is set.
            ToolConfig.EnabledPorts = null;
            var vm = new TabSwitchVM();
            ToolConfig.SavedS0Chip = ToolConfig.Chip.NORVOLIO9047AA;

            vm.UpdatePortAvailability(chip);

            Assert.Equal(15, vm.PortAvailability.Length);
            Assert.Equal(ports, Enumerable.Range(0, 15).Where(i => vm.PortAvailability[i]));
            Assert.Equal(ports, ToolConfig.EnabledPorts);
        }

        [Fact]
        public void RegisterAccessStopsBeforeTheDeviceOnBinGenOrBadInput()
        {
            var vm = new TabSwitchVM();
            ToolConfig.SavedIF = ToolConfig.Interface.BINARY;
            vm.InputRegAddr = "4A180000";
            vm.ReadRegVal();
            Assert.Equal("The Function Is Not Supported In Image Generation Mode", vm.ExecutingResult);

            ToolConfig.SavedIF = ToolConfig.Interface.I2C;
            vm.InputRegVal = "xyz";
            vm.WriteRegVal();
            Assert.Equal("Invalid Input", vm.ExecutingResult);
        }
    }
}
