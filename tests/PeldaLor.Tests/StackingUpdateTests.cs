using System;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Xunit;

namespace PeldaLor.Tests
{
    /// <summary>
    /// The Stacking tab's manual list: the one TabSwitch imports is what Save Bin checks and hands
    /// to the SDK, and the page's edits are what TabSwitch's export writes.
    /// </summary>
    [Collection("ToolConfig")]
    public class StackingUpdateTests
    {
        private static GlobalStackingVM stackingPage()
        {
            ToolConfig.SelectedSwitchUnit = 0;
            ToolConfig.SavedIF = ToolConfig.Interface.BINARY;
            ToolConfig.ConfigObj = new JObject { ["ViewModels"] = new JObject { ["Global"] = new JObject() } };
            return new GlobalStackingVM();
        }

        private static EntryStackingVM unit(string uid, bool master, string linkTo)
        {
            return new EntryStackingVM(ModelEnum.NORVOLIO9075AVA, "00:E0:4C:00:00:0" + uid, master, uid, linkTo, "OFF");
        }

        [Fact]
        public void SaveBinHandsAnImportedTwoUnitListToTheSdkAndRefusesOneWithNoMaster()
        {
            var page = stackingPage();
            // As TabSwitch's import leaves it; the Stacking tab takes it when it is shown.
            StackingConfig.GroupID = "7";
            StackingConfig.entryStackingVMs.Clear();
            StackingConfig.entryStackingVMs.Add(unit("1", true, "2"));
            StackingConfig.entryStackingVMs.Add(unit("2", false, "1"));
            page.TakeStackingConfig();

            page.ManualGen.Execute(null);

            Assert.Equal(2, page.StackingList.Count);
            Assert.True(ToolConfig.IsSavedToBin);
            Assert.Equal("Save to Bin: OK", page.ExecutingResult);

            page.StackingList[0].Master = false;
            page.ManualGen.Execute(null);

            Assert.False(ToolConfig.IsSavedToBin);
            Assert.Equal("No Master.", page.ExecutingResult);
        }

        [Fact]
        public void ARowDeletedOnThePageLeavesTheListTheExportWrites()
        {
            var page = stackingPage();
            page.StackingList.Add(unit("1", true, "OFF"));
            page.StackingList.Add(unit("2", false, "OFF"));

            page.SelectedStackingEntry = page.StackingList[0];
            page.DeleteStackingEntry.Execute(null);

            Assert.Equal("2", Assert.Single(StackingConfig.entryStackingVMs).Uid);
        }
    }
}
