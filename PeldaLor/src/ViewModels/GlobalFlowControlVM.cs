/*
 * Holds the global flow control flag and fifteen per-port flags, and loads them from and saves
 * them to the "GlobalFlowControl" configuration section. The constructor first fills the port list
 * with fifteen false slots and then loads, so stored values overwrite those slots by index.
 * EnableAll, DisableAll and the loader all write through the same field, and SaveConfig writes the
 * flag and the list back as a JSON array.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the flow control page (globalflowcontrol view): the global switch and one
    /// flag per port P0..P14. Settings are kept under "GlobalFlowControl". The SDK declares no
    /// flow control entry points, so nothing is written to a switch from here.
    /// </summary>
    public class GlobalFlowControlVM : ViewModelBase
    {
        /// <summary>
        /// Fixes the port list at 15 slots (ports 0..14), and every loop over the ports is bounded
        /// by it.
        /// </summary>
        private const int PORT_NUM = 15;

        private bool flowControlEnable;
        private ObservableCollection<bool> flowControlPorts;
        private string executingResult;

        public GlobalFlowControlVM() : base()
        {
            flowControlPorts = new ObservableCollection<bool>();
            for (int i = 0; i < PORT_NUM; i++)
                flowControlPorts.Add(false);
            // Hooked after the initial fill, so the fifteen Add calls do not raise it, but each
            // later index write does, including those made by loading and setAll.
            flowControlPorts.CollectionChanged += EntryListChanged;
            // On a failed load the flag and all ports go back to false, which discards any slots
            // the loader had already written.
            if (loadJsonConfig() != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                FlowControlEnable = false;
                for (int i = 0; i < PORT_NUM; i++)
                    flowControlPorts[i] = false;
            }
        }

        #region Properties
        public bool FlowControlEnable
        {
            get { return flowControlEnable; }
            set { flowControlEnable = value; RaisePropertyChanged("FlowControlEnable"); }
        }

        /// <summary>Flow control of each port, index = port number.</summary>
        public ObservableCollection<bool> FlowControlPorts
        {
            get { return flowControlPorts; }
            set { flowControlPorts = value; RaisePropertyChanged("FlowControlPorts"); }
        }

        public string ExecutingResult
        {
            get { return executingResult; }
            set { executingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        public ICommand EnableAll { get { return new RelayCommand(() => setAll(true), CanExecute); } }
        public ICommand DisableAll { get { return new RelayCommand(() => setAll(false), CanExecute); } }

        private void setAll(bool enable)
        {
            for (int i = 0; i < PORT_NUM; i++)
                flowControlPorts[i] = enable;
        }
        #endregion

        #region JSON
        private ToolError loadJsonConfig()
        {
            return loadGlobalConfig("GlobalFlowControl", obj =>
            {
                FlowControlEnable = obj["FlowControlEnable"] != null && (bool)obj["FlowControlEnable"];
                if (obj["FlowControlPorts"] != null)
                {
                    // Items are copied by position: a stored array shorter than fifteen leaves the
                    // remaining ports false, and items past the fifteenth are ignored.
                    int i = 0;
                    foreach (JToken item in obj["FlowControlPorts"].Children())
                    {
                        if (i >= PORT_NUM)
                            break;
                        flowControlPorts[i++] = (bool)item;
                    }
                }
            });
        }

        public ToolError SaveConfig()
        {
            return saveGlobalConfig("GlobalFlowControl", obj =>
            {
                obj["FlowControlEnable"] = FlowControlEnable;
                // Written as a plain array in port order, which is the order the loader reads it
                // back.
                obj["FlowControlPorts"] = new JArray(FlowControlPorts);
            });
        }
        #endregion
    }
}
