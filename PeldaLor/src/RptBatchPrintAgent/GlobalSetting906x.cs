using PeldaLor.ViewModels;

namespace RptBatchPrintAgent
{
    /// <summary>
    /// The console's settings of one 906x switch unit: the view models GlobalMain906x holds,
    /// created the same way, without the page. A console has no WPF window, so it cannot create
    /// GlobalMain906x itself.
    /// </summary>
    public class GlobalSetting906x
    {
        public GlobalVlan906xVM globalVlan906xVM;
        public GlobalAcl906xVM globalAcl906xVM;
        public GlobalLut906xVM globalLut906xVM;
        public GlobalMirror906xVM globalMirror906xVM;
        public GlobalQos906xVM globalQos906xVM;
        public GlobalRoutingNetworkVM globalRoutingNetwork906xVM;
        public GlobalRoutingVM globalRoutingVM;
        public GlobalMisc906xVM globalMisc906xVM;

        public GlobalRegVM globalRegVM;
        public GlobalPhyMasterVM globalPhyMasterVM;
        public GlobalPtp9075VM globalPtp9075VM;
        public GlobalSleepVM globalSleepVM;
        public GlobalOtpVM globalOtpVM;
        public GlobalFlowControlVM globalFlowControlVM;
        public GlobalgPtpVM globalgPtpVM;
        public GlobalFrerVM globalFrerVM;
        public GlobalPsfpVM globalPsfpVM;
        public GlobalIgmpVM globalIgmpVM;

        /// <summary>
        /// Each view model loads its settings of the selected switch unit from the configuration
        /// loaded last, so ToolConfig.SelectedSwitchUnit must name the unit first.
        /// </summary>
        public GlobalSetting906x()
        {
            globalVlan906xVM = new GlobalVlan906xVM();
            globalAcl906xVM = new GlobalAcl906xVM();
            globalLut906xVM = new GlobalLut906xVM();
            globalMirror906xVM = new GlobalMirror906xVM();
            globalQos906xVM = new GlobalQos906xVM();
            globalMisc906xVM = new GlobalMisc906xVM();
            globalRegVM = new GlobalRegVM();
            globalRoutingVM = new GlobalRoutingVM();
            globalRoutingNetwork906xVM = new GlobalRoutingNetworkVM();
            globalPhyMasterVM = new GlobalPhyMasterVM();
            globalPtp9075VM = new GlobalPtp9075VM();
            globalSleepVM = new GlobalSleepVM();
            globalOtpVM = new GlobalOtpVM();
            globalFlowControlVM = new GlobalFlowControlVM();
            globalgPtpVM = new GlobalgPtpVM();
            globalFrerVM = new GlobalFrerVM();
            globalPsfpVM = new GlobalPsfpVM();
            globalIgmpVM = new GlobalIgmpVM();
        }
    }
}
