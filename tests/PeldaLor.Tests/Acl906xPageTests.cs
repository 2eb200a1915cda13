using Newtonsoft.Json.Linq;
using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>
    /// The 906x ACL page's rule table through GlobalAcl906xVM, as its Delete button runs it.
    /// </summary>
    [Collection("ToolConfig")]
    public class Acl906xPageTests
    {
        private static GlobalAcl906xVM PageWithRows(Interface savedIF, params string[] indexes)
        {
            SelectedSwitchUnit = 0;
            SavedIF = savedIF;
            ConfigObj = new JObject { ["ViewModels"] = new JObject { ["Global"] = new JObject() } };
            var acl = new GlobalAcl906xVM();
            foreach (string index in indexes)
                acl.EntryAclList.Add(new EntryAcl906xVM { ComboIndex = index });
            return acl;
        }

        [Fact]
        public void DeleteRemovesTheSelectedRowInBinGenAndRefusesATemplateRowOnADevice()
        {
            var acl = PageWithRows(Interface.BINARY, "3", "35");
            acl.SelectedEntry = acl.EntryAclList[0];
            acl.DeleteEntry.Execute(null);
            Assert.Equal("35", Assert.Single(acl.EntryAclList).ComboIndex);

            // On a device a template row is refused before the switch is asked anything.
            acl = PageWithRows(Interface.ETHERNET, "Temp 0", "3");
            acl.SelectedEntry = acl.EntryAclList[0];
            acl.DeleteEntry.Execute(null);
            Assert.Equal("Template Can't Be Deleted directly", acl.ExecutingResult);
            Assert.Equal(2, acl.EntryAclList.Count);
        }
    }
}
