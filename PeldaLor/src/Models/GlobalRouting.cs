/*
 * Holds routing tables, their selected entries and network, host and gateway parameters as plain
 * auto-properties with no logic. Each Selected...Entry has the element type of its list but is not
 * tied to it, so it can refer to an entry the list no longer holds. Collections and arrays start
 * null until assigned.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalRouting
    {
        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

        #region Table
        public ViewModels.EntryRoutingHostVM SelectedHostEntry { get; set; }
        public ViewModels.EntryRoutingNetVM SelectedNetEntry { get; set; }
        public ViewModels.EntryRoutingInterfaceVM SelectedInterfaceEntry { get; set; }
        public ViewModels.EntryRoutingStaticVM SelectedStaticEntry { get; set; }
        public ViewModels.EntryRoutingMultiVM SelectedMultiEntry { get; set; }

        public ViewModels.EntrySpecialUnicastVM SelectedUniEntry { get; set; }

        public ObservableCollection<ViewModels.EntryRoutingHostVM> RoutingHostList { get; set; }

        /// <summary>
        /// RoutingHostList_temp is a second collection of the same type as RoutingHostList, and
        /// this class never copies between the two.
        /// </summary>
        public ObservableCollection<ViewModels.EntryRoutingHostVM> RoutingHostList_temp { get; set; }
        public ObservableCollection<ViewModels.EntryRoutingInterfaceVM> RoutingInterfaceList { get; set; }

        public string SelectedACLExtension { get; set; }
        public ObservableCollection<ViewModels.EntryRoutingStaticVM> RoutingStaticList { get; set; }

        public ObservableCollection<ViewModels.EntryRoutingMultiVM> RoutingMultiList { get; set; }
        /// <summary>
        /// The _image lists hold EntryRoutingHostVM items, while RoutingMultiList holds
        /// EntryRoutingMultiVM and RoutingUniList holds EntrySpecialUnicastVM, so an item cannot be
        /// moved between a list and its image.
        /// </summary>
        public ObservableCollection<ViewModels.EntryRoutingHostVM> RoutingMultiList_image { get; set; }

        public ObservableCollection<ViewModels.EntrySpecialUnicastVM> RoutingUniList { get; set; }
        public ObservableCollection<ViewModels.EntryRoutingHostVM> RoutingUniList_image { get; set; }


        public ObservableCollection<ViewModels.EntryRoutingNetVM> RoutingNetworkList { get; set; }
        #endregion

        #region Network
        public bool downgrade_L2 { get; set; }
        public string InputNetworkDestAddress { get; set; }
        public string SelectedNetworkIpVer { get; set; }
        #endregion

        #region Parameter

        public bool RoutingEnable { get; set; }
        public bool IsVlanSource { get; set; }

        public string InputNetworkGateway { get; set; }
        /// <summary>
        /// The VIds are uint, so negative input cannot be stored and must be rejected before
        /// assignment; any upper limit is left to the caller.
        /// </summary>
        public uint InputNetworkVId { get; set; }

        public string InputHostDestAddress { get; set; }

        public string SelectedHostIpVer { get; set; }
        public string InputHostGateway { get; set; }
        public uint InputHostVId { get; set; }

        /// <summary>
        /// GatewayMac and GatewayIp are separate arrays with no enforced common length, so pairing
        /// them by index needs a length check.
        /// </summary>
        public string[] GatewayMac { get; set; }
        public string[] GatewayIp { get; set; }

        public bool InterfaceIDEnable { get; set; }
        public bool RoutingFirewall { get; set; }
        public bool RoutingTTL { get; set; }

        #endregion
    }
}
