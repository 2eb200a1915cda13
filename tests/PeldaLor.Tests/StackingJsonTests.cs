/*
 * Checks that the stacking view model reads its group ID and entry list from the shared ToolConfig
 * JSON when it is constructed. LoadStacking replaces ToolConfig.ConfigObj with a
 * ViewModels.Global.TabStacking object, so it must run before each view model is built. One test
 * loads two fully filled entries whose isMaster values are bool text; the other loads empty
 * objects and checks what each field falls back to. The ToolConfig collection keeps these tests
 * from running in parallel with others that change the same static state.
 */
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Xunit;

namespace PeldaLor.Tests
{
    [Collection("ToolConfig")]
    public class StackingJsonTests
    {
        private static void LoadStacking(JArray entries)
        {
            // Resetting the selected unit first means every run starts from unit 0, whatever an
            // earlier test left behind.
            ToolConfig.SelectedSwitchUnit = 0;
            ToolConfig.ConfigObj = new JObject(new JProperty("ViewModels", new JObject(
                new JProperty("Global", new JObject(new JProperty("TabStacking", new JObject(
                    new JProperty("GroupID", "7"), new JProperty("EntryStackingList", entries))))))));
        }

        [Fact]
        public void EntriesInTheExportFormLoadBackIntoTheStackingList()
        {
            // The form TabSwitch's export and the console write: isMaster as bool text.
            LoadStacking(JArray.Parse(@"[
                { ""Model"": ""NORVOLIO9072AVA"", ""MAC Address"": ""00:E0:4C:00:00:01"", ""isMaster"": ""True"", ""Unit ID"": ""1"", ""S0 Link To"": ""2"", ""S1 Link To"": ""OFF"" },
                { ""Model"": ""NORVOLIO9068AVA"", ""MAC Address"": ""00:E0:4C:00:00:02"", ""isMaster"": ""False"", ""Unit ID"": ""2"", ""S0 Link To"": ""N/A"", ""S1 Link To"": ""1"" } ]"));

            var vm = new GlobalStackingVM();

            Assert.Equal("7", vm.GroupID);
            Assert.Equal(2, vm.StackingList.Count);
            // Stackmem is expected to follow the number of loaded entries, which is 2 here.
            Assert.Equal(2, ToolConfig.Stackmem);
            var loaded = vm.StackingList[0];
            Assert.Equal(ModelEnum.NORVOLIO9072AVA, loaded.Model);
            Assert.Equal("00:E0:4C:00:00:01", loaded.Mac_addr);
            Assert.True(loaded.Master);
            Assert.Equal(("1", "2", "OFF"), (loaded.Uid, loaded.S0, loaded.S1));
            Assert.False(vm.StackingList[1].Master);
            Assert.Equal("1", vm.StackingList[1].S1);
            // The loaded pair has exactly one row marked master and is expected to pass
            // CheckManual.
            Assert.True(vm.CheckManual());
        }

        [Fact]
        public void MissingKeysTakeTheDefaults()
        {
            // Neither object has a key, yet the second row is expected to get Uid "2", so the
            // default unit ID depends on the row's position.
            LoadStacking(new JArray(new JObject(), new JObject()));

            var vm = new GlobalStackingVM();

            var second = vm.StackingList[1];
            Assert.Equal(ModelEnum.NORVOLIO9075AVA, second.Model);
            Assert.Equal("00:00:00:00:00:00", second.Mac_addr);
            Assert.False(second.Master);
            Assert.Equal(("2", "OFF", "OFF"), (second.Uid, second.S0, second.S1));
        }
    }
}
