/*
 * Binds one port's settings model to a view. The constructor creates a PortSrp for the given port
 * and fills it through loadJsonConfig. If that returns a nonzero code, it resets the model to
 * defaults: three boundary flags set to true, eight map values of "0" and seven InputBw values of
 * "0". The properties pass straight through to that model. The two commands parse "letter_value"
 * parameters from the view into the first three slots of the boundary or map collections, so edits
 * change the model's collections in place.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    public class PortSrpVM : ViewModelBase
    {
        RelayCommandParam _inputClassBoundary = null;
        RelayCommandParam _inputClassMapQ = null;

        /// <summary>
        /// The model that every property reads and writes; on the default path the constructor
        /// replaces it, so any values set on the first instance are discarded.
        /// </summary>
        public PortSrp portSrp { get; set; }

        #region Constructor
        public PortSrpVM(PortIndex portNum, SwitchIndex switchNum)
        {
            var writer = new System.IO.StringWriter();
            portSrp = new PortSrp();
            portSrp.PortNum = portNum;

            if (loadJsonConfig((int)portNum, portSrp) != 0)
            {
                ExecLogsWriter("Failed to load default setting");
                ExecutingResult = writer.ToString();

                // A fresh instance is built so nothing partly set survives, which means PortNum
                // has to be assigned again.
                portSrp = new PortSrp();
                portSrp.PortNum = portNum;

                ObservableCollection<bool> _selectedClassBoundary = new ObservableCollection<bool>() {
                        true,
                        true,
                        true
                    };
                ObservableCollection<string> _selectedClassMapQ = new ObservableCollection<string>() {"0", "0", "0", "0", "0", "0", "0", "0"};
                ObservableCollection<string> _inputBw = new ObservableCollection<string>() {"0", "0", "0", "0", "0", "0", "0"};

                // Change handlers are attached only on this default path; collections assigned
                // later through the property setters get none from this class.
                _selectedClassBoundary.CollectionChanged += EntryListChanged;
                _selectedClassMapQ.CollectionChanged += EntryListChanged;
                _inputBw.CollectionChanged += EntryListChanged;

                portSrp.SelectedClassBoundary = _selectedClassBoundary;
                portSrp.SelectedClassMapQ = _selectedClassMapQ;
                portSrp.InputBw = _inputBw;
            }
        }
        #endregion

        #region Properities
        public ICommand InputClassBoundary
        {
            get
            {
                if (_inputClassBoundary == null)
                {
                    // Created on first read and reused afterwards, so every binding gets the same
                    // command instance.
                    _inputClassBoundary = new RelayCommandParam(param => inputClassBoundary(param));
                }
                return _inputClassBoundary;
            }
        }

        public ICommand InputClassMapQ
        {
            get
            {
                if (_inputClassMapQ == null)
                {
                    _inputClassMapQ = new RelayCommandParam(param => inputClassMapQ(param));
                }
                return _inputClassMapQ;
            }
        }
        #endregion
        #region Properity
        public ObservableCollection<bool> SelectedClassBoundary
        {
            set
            {
                portSrp.SelectedClassBoundary = value;
                RaisePropertyChanged("SelectedClassBoundary");
            }

            get { return portSrp.SelectedClassBoundary; }
        }

        public ObservableCollection<string> SelectedClassMapQ
        {
            set
            {
                portSrp.SelectedClassMapQ = value;
                RaisePropertyChanged("SelectedClassMapQ");
            }
            get { return portSrp.SelectedClassMapQ; }
        }

        public ObservableCollection<string> InputBw
        {
            set
            {
                portSrp.InputBw = value;
                RaisePropertyChanged("InputBw");
            }
            get { return portSrp.InputBw; }
        }
        /// <summary>
        /// On the default path the constructor sets this after logging the load failure.
        /// </summary>
        public string ExecutingResult
        {
            set
            {
                portSrp.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }

            get { return portSrp.ExecutingResult; }
        }

        #endregion

        #region Functions
        public void inputClassBoundary(object param)
        {
            // Expects "X_n": "A_0" sets slot 0 to true, while "A_1" or any other nonzero number
            // sets it to false. A letter other than A, B or C changes nothing; a missing "_" or a
            // non-numeric n throws.
            String[] key = param.ToString().Split('_');

            switch (key[0])
            {
                case "A":
                    // Writing through the indexer replaces the item and raises CollectionChanged,
                    // which reaches EntryListChanged when that handler is attached.
                    SelectedClassBoundary[0] = (Convert.ToInt32(key[1]) == 0) ? true : false;
                    break;
                case "B":
                    SelectedClassBoundary[1] = (Convert.ToInt32(key[1]) == 0) ? true : false;
                    break;
                case "C":
                    SelectedClassBoundary[2] = (Convert.ToInt32(key[1]) == 0) ? true : false;
                    break;
            }
        }

        public void inputClassMapQ(object param)
        {
            // The text after the first "_" is stored without parsing, so "B_5" puts "5" in slot 1.
            // Slots 3 to 7 are never set here, and a missing "_" throws.
            String[] mapQ = param.ToString().Split('_');

            switch (mapQ[0])
            {
                case "A":
                    SelectedClassMapQ[0] = mapQ[1].ToString();
                    break;
                case "B":
                    SelectedClassMapQ[1] = mapQ[1].ToString();
                    break;
                case "C":
                    SelectedClassMapQ[2] = mapQ[1].ToString();
                    break;
            }
        }

        private ToolError loadJsonConfig(int portNum, PortSrp portSrp)
        {
            // The passed model is left unchanged; the constructor treats any nonzero code as
            // failure and falls back to defaults.
            ToolError result = ToolError.TOOL_ERR_CONFIG_SAVE;
            return result;
        }

        #endregion

    }
}
