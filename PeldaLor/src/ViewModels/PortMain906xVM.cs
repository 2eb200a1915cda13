/*
 * Wraps a PortMain model for data binding, exposing its switch number, port number and label as
 * properties that write straight to the model and then raise a change notification. The
 * constructor creates the model with all three values; later changes to SwitchNum or PortNum do
 * not rebuild the label.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using System.Timers;
using System.Windows;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    public class PortMain906xVM : ViewModelBase
    {
        /// <summary>
        /// Replacing this object or editing its fields directly raises no notification from this
        /// class, so bound views may keep showing the old values.
        /// </summary>
        public PortMain portMain { get; set; }

        public PortMain906xVM(PortIndex portNum, SwitchIndex switchNum)
        {  
            // The label is built once from the constructor arguments as "switch-port" text; the
            // arguments themselves are also stored in portMain here.
            portMain = new PortMain() { SwitchNum = switchNum, PortNum = portNum, portInfo = switchNum.ToString() + "-" + portNum.ToString()};
        }

        #region UI Propertys
        public SwitchIndex SwitchNum
        {
            get { return portMain.SwitchNum; }
            set
            {
                portMain.SwitchNum = value;
                RaisePropertyChanged(nameof(this.SwitchNum));
            }
        }

        public PortIndex PortNum
        {
            get { return portMain.PortNum; }
            set
            {
                portMain.PortNum = value;
                RaisePropertyChanged(nameof(this.PortNum));
            }
        }

        public string PortInfo
        {
            get { return portMain.portInfo; }
            set
            {
                portMain.portInfo = value;
                RaisePropertyChanged(nameof(this.PortInfo));
            }
        }

        #endregion

    }

}
