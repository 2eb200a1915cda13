using PeldaLor.ViewModels;
using Xunit;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Tests
{
    /// <summary>The 906x mirror and QoS pages' menu commands, through the view models the pages use.</summary>
    [Collection("ToolConfig")]
    public class MirrorQos906xTests
    {
        /// <summary>GlobalMirrorFunction: the topology menu turns the topology on for local mirroring, but
        /// marks the RSPAN settings visible only for remote mirroring; Disable turns it off.</summary>
        [Fact]
        public void MirrorTopologyMenuMarksRspanVisibleOnlyForRemoteMirroring()
        {
            SelectedSwitchUnit = 0;
            ConfigObj = null;
            var mirror = new GlobalMirror906xVM();

            mirror.InputMirroringTopology_1.Execute("LocalMirroring");
            Assert.Equal(("LocalMirroring", true, false), (mirror.MirroringTopologySet_1, mirror.IsMirrorTopologyEnable_1, mirror.IsMirrorTopologyVisible_1));
            mirror.InputMirroringTopology_1.Execute("Disable");
            Assert.False(mirror.IsMirrorTopologyEnable_1);
        }
    }
}
