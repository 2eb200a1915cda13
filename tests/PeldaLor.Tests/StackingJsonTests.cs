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
            ToolConfig.SelectedSwitchUnit = 0;
            ToolConfig.ConfigObj = new JObject(new JProperty("ViewModels", new JObject(
                new JProperty("Global", new JObject(new JProperty("TabStacking", new JObject(
                    new JProperty("GroupID", "7"), new JProperty("EntryStackingList", entries))))))));
        }

        [Fact]
        public void EntriesInTheExportFormLoadBackIntoTheStackingList()
        {
            // The form TabSwitch's export and the console write: isMaster as bool text.
            var master = new EntryStackingVM(ModelEnum.NORVOLIO9072AVA, "00:E0:4C:00:00:01", true, "1", "2", "OFF");
            var member = new EntryStackingVM(ModelEnum.NORVOLIO9068AVA, "00:E0:4C:00:00:02", false, "2", "OFF", "1");
            var lst = new JArray();
            foreach (var v in new[] { master, member })
                lst.Add(new JObject
                {
                    new JProperty("Model", v.Model.ToString()),
                    new JProperty("MAC Address", v.Mac_addr),
                    new JProperty("isMaster", v.Master.ToString()),
                    new JProperty("Unit ID", v.Uid),
                    new JProperty("S0 Link To", v.S0),
                    new JProperty("S1 Link To", v.S1)
                });
            LoadStacking(lst);

            var vm = new GlobalStackingVM();

            Assert.Equal("7", vm.GroupID);
            Assert.Equal(2, vm.StackingList.Count);
            Assert.Equal(2, ToolConfig.Stackmem);
            var loaded = vm.StackingList[0];
            Assert.Equal(ModelEnum.NORVOLIO9072AVA, loaded.Model);
            Assert.Equal("00:E0:4C:00:00:01", loaded.Mac_addr);
            Assert.True(loaded.Master);
            Assert.Equal(("1", "2", "OFF"), (loaded.Uid, loaded.S0, loaded.S1));
            Assert.False(vm.StackingList[1].Master);
            Assert.Equal("1", vm.StackingList[1].S1);
            Assert.True(vm.CheckManual());
        }

        [Fact]
        public void MissingKeysTakeTheDefaults()
        {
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
