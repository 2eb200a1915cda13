using PeldaLor.ViewModels;
using static PeldaLor.Utilities.ToolConfig;

namespace RptBatchPrintAgent
{
    /// <summary>
    /// The console's settings of one port of a 906x switch unit: the view models PortMain906x
    /// holds, created the same way, without the page.
    /// </summary>
    public class PortSetting906x
    {
        private PortIndex portNum;

        public PortGeneral906xVM portGeneral906xVM;
        public PortVlan906xVM portVlan906xVM;
        public PortQos906xVM portQos906xVM;
        public PortIsolationVM portIsolationVM;
        public PortStormControlVM portStormControlVM;
        public PortTrafficVM portTrafficVM;
        public PortPtpVM portPtpVM;

        public PortSetting906x(PortIndex inputPortNum, SwitchIndex switchNum)
        {
            portNum = inputPortNum;

            portGeneral906xVM = new PortGeneral906xVM(this.portNum, switchNum);
            portVlan906xVM = new PortVlan906xVM(this.portNum, switchNum);
            portQos906xVM = new PortQos906xVM(this.portNum, switchNum);
            portIsolationVM = new PortIsolationVM(this.portNum, switchNum);
            portStormControlVM = new PortStormControlVM(this.portNum, switchNum);
            portTrafficVM = new PortTrafficVM(this.portNum, switchNum);
            portPtpVM = new PortPtpVM(this.portNum, switchNum);
        }
    }
}
