/*
 * Exposes a GlobalPtp906X model as a bindable view model for two PTP instances, Ins0 and Ins1,
 * plus one shared set of GPIO settings. Each property reads from and writes to the model and then
 * raises PropertyChanged under its own name, so the model holds all the state and the view model
 * keeps no copies. Lazily built commands pass a parameter from the view to the input methods,
 * which turn it into a value for one of the Selected properties. The "All" properties copy one
 * flag into all twelve entries of a port list, and each entry write raises CollectionChanged into
 * EntryListChanged.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Derives from ViewModelBase, whose RaisePropertyChanged every setter here calls after it
    /// writes to the model; the model is created in the constructor and no property here can be
    /// used before that.
    /// </summary>
    public class GlobalPtp906xVM :ViewModelBase
    {
        /// <summary>
        ///  Properties
        /// </summary>
        /// 
        #region == Properties ==

        public GlobalPtp906X globalPtp906X { get; set; }

        public GlobalPtp906xVM()
        {
            // The model must exist before the default assignments below, because each of those
            // setters writes straight into globalPtp906X and would throw on a null model.
            this.globalPtp906X = new GlobalPtp906X();

            // Defaults go through the view model setters, not the model fields, so each one also
            // raises PropertyChanged; the strings match the values the input methods assign, for
            // example "gPTP" for a GPTP parameter and "Time Trigger" for TIME.
            SelectedModeIns0 = "gPTP";
            SelectedModeIns1 = "gPTP";
            SelectedSyncGenModeIns0 = "Time Trigger";
            SelectedSyncGenModeIns1 = "Time Trigger";
            SelectedSyncItvIns0 = "2^-5";
            SelectedSyncItvIns1 = "2^-5";
            SelectedPdelayItvIns0 = "2^-5";
            SelectedPdelayItvIns1 = "2^-5";
            SelectedGpioMode = "Event Capture";
            SelectedPtpInstance = "0";
            SelectedEventType = "Rising Edge";
            SelectedDuty = "25%";

            // Each list holds twelve entries, one per port, all starting false; the "All" setters
            // index 0 to 11, so a list shorter than twelve would make them throw
            // ArgumentOutOfRangeException.
            var disabledPortIns0 = new ObservableCollection<bool> { false, false, false, false,
                false, false, false, false, false, false, false , false};
            var disabledPortIns1 = new ObservableCollection<bool> { false, false, false, false,
                false, false, false, false, false, false, false, false };
            var masterPortIns0 = new ObservableCollection<bool> { false, false, false, false,
                false, false, false, false, false, false, false, false};
            var masterPortIns1 = new ObservableCollection<bool> { false, false, false, false,
                false, false, false, false, false, false, false, false};
            var slavePortIns0 = new ObservableCollection<bool> { false, false, false, false,
                false, false, false, false, false, false, false, false};
            var slavePortIns1 = new ObservableCollection<bool> { false, false, false, false,
                false, false, false, false, false, false, false, false};

            // Subscribing before the lists are handed to the model means a later index write, such
            // as one made by an "All" setter, raises CollectionChanged into EntryListChanged for
            // all six lists.
            disabledPortIns0.CollectionChanged += this.EntryListChanged;
            disabledPortIns1.CollectionChanged += this.EntryListChanged;
            masterPortIns0.CollectionChanged += this.EntryListChanged;
            masterPortIns1.CollectionChanged += this.EntryListChanged;
            slavePortIns0.CollectionChanged += this.EntryListChanged;
            slavePortIns1.CollectionChanged += this.EntryListChanged;

            // The lists are stored on the model fields directly rather than through the view model
            // properties, so no PropertyChanged is raised for them during construction.
            globalPtp906X.DisabledPortIns0 = disabledPortIns0;
            globalPtp906X.DisabledPortIns1 = disabledPortIns1;
            globalPtp906X.MasterPortIns0 = masterPortIns0;
            globalPtp906X.MasterPortIns1 = masterPortIns1;
            globalPtp906X.SlavePortIns0 = slavePortIns0;
            globalPtp906X.SlavePortIns1 = slavePortIns1;
        }
        /// <summary>
        /// Enable flag for instance 0, kept only on the model; the getter always reflects the
        /// model's current value, so a change made to the model elsewhere shows up here but raises
        /// no notification.
        /// </summary>
        public bool PtpEnableIns0
        {
            set
            {
                globalPtp906X.PtpEnableIns0 = value;
                RaisePropertyChanged("PtpEnableIns0");
            }
            get
            {
                return globalPtp906X.PtpEnableIns0;
            }
        }

        public bool PtpEnableIns1
        {
            set
            {
                globalPtp906X.PtpEnableIns1 = value;
                RaisePropertyChanged("PtpEnableIns1");
            }
            get
            {
                return globalPtp906X.PtpEnableIns1;
            }
        }

        /// <summary>
        /// PtpModeIns0 is a separate model field from SelectedModeIns0; the inputMode command only
        /// writes SelectedModeIns0 and never touches this one.
        /// </summary>
        public string PtpModeIns0
        {
            set
            {
                globalPtp906X.PtpModeIns0 = value;
                RaisePropertyChanged("PtpModeIns0");
            }
            get
            {
                return globalPtp906X.PtpModeIns0;
            }
        }

        public string PtpModeIns1
        {
            set
            {
                globalPtp906X.PtpModeIns1 = value;
                RaisePropertyChanged("PtpModeIns1");
            }
            get
            {
                return globalPtp906X.PtpModeIns1;
            }
        }

        /// <summary>
        /// Written by inputSyncGenMode as either "Time Trigger" or "Event Trigger"; the constructor
        /// starts it at "Time Trigger".
        /// </summary>
        public string SelectedSyncGenModeIns0
        {
            set
            {
                globalPtp906X.SelectedSyncGenModeIns0 = value;
                RaisePropertyChanged("SelectedSyncGenModeIns0");
            }
            get
            {
                return globalPtp906X.SelectedSyncGenModeIns0;
            }
        }

        public string SelectedSyncGenModeIns1
        {
            set
            {
                globalPtp906X.SelectedSyncGenModeIns1 = value;
                RaisePropertyChanged("SelectedSyncGenModeIns1");
            }
            get
            {
                return globalPtp906X.SelectedSyncGenModeIns1;
            }
        }
        /// <summary>
        /// Flag for instance 0, passed to and from the model with no checks; setting the same value
        /// again still raises PropertyChanged.
        /// </summary>
        public bool IsGMIns0
        {
            set
            {
                globalPtp906X.IsGMIns0 = value;
                RaisePropertyChanged("IsGMIns0");
            }
            get
            {
                return globalPtp906X.IsGMIns0;
            }
        }

        public bool IsGMIns1
        {
            set
            {
                globalPtp906X.IsGMIns1 = value;
                RaisePropertyChanged("IsGMIns1");
            }
            get
            {
                return globalPtp906X.IsGMIns1;
            }
        }

        /// <summary>
        /// The domain number is held as a string, so the view model does no parsing or range check;
        /// whatever text the view binds is stored as it stands.
        /// </summary>
        public string DomainNumIns0
        {
            set
            {
                globalPtp906X.DomainNumIns0 = value;
                RaisePropertyChanged("DomainNumIns0");
            }
            get
            {
                return globalPtp906X.DomainNumIns0;
            }
        }

        public string DomainNumIns1
        {
            set
            {
                globalPtp906X.DomainNumIns1 = value;
                RaisePropertyChanged("DomainNumIns1");
            }
            get
            {
                return globalPtp906X.DomainNumIns1;
            }
        }

        /// <summary>
        /// Mode shown for instance 0; inputMode sets it to "gPTP", "P2P BC" or "P2P TC", and the
        /// constructor starts it at "gPTP".
        /// </summary>
        public string SelectedModeIns0
        {
            set
            {
                globalPtp906X.SelectedModeIns0 = value;
                RaisePropertyChanged("SelectedModeIns0");
            }
            get
            {
                return globalPtp906X.SelectedModeIns0;
            }
        }

        public string SelectedModeIns1
        {
            set
            {
                globalPtp906X.SelectedModeIns1 = value;
                RaisePropertyChanged("SelectedModeIns1");
            }
            get
            {
                return globalPtp906X.SelectedModeIns1;
            }
        }

        /// <summary>
        /// Sync interval text for instance 0, set by inputSyncItv from strings such as "2^-5" and
        /// defaulting to "2^-5".
        /// </summary>
        public string SelectedSyncItvIns0
        {
            set
            {
                globalPtp906X.SelectedSyncItvIns0 = value;
                RaisePropertyChanged("SelectedSyncItvIns0");
            }
            get
            {
                return globalPtp906X.SelectedSyncItvIns0;
            }
        }

        public string SelectedSyncItvIns1
        {
            set
            {
                globalPtp906X.SelectedSyncItvIns1 = value;
                RaisePropertyChanged("SelectedSyncItvIns1");
            }
            get
            {
                return globalPtp906X.SelectedSyncItvIns1;
            }
        }

        /// <summary>
        /// Pdelay interval text for instance 0, set by inputPdelayItv in the same form as the sync
        /// interval.
        /// </summary>
        public string SelectedPdelayItvIns0
        {
            set
            {
                globalPtp906X.SelectedPdelayItvIns0 = value;
                RaisePropertyChanged("SelectedPdelayItvIns0");
            }
            get
            {
                return globalPtp906X.SelectedPdelayItvIns0;
            }
        }

        public string SelectedPdelayItvIns1
        {
            set
            {
                globalPtp906X.SelectedPdelayItvIns1 = value;
                RaisePropertyChanged("SelectedPdelayItvIns1");
            }
            get
            {
                return globalPtp906X.SelectedPdelayItvIns1;
            }
        }

        /// <summary>
        /// The GPIO settings are not split by instance; SelectedPtpInstance names which instance,
        /// "0" by default, they go with.
        /// </summary>
        public string SelectedGpioMode
        {
            set
            {
                globalPtp906X.SelectedGpioMode = value;
                RaisePropertyChanged("SelectedGpioMode");
            }
            get
            {
                return globalPtp906X.SelectedGpioMode;
            }
        }

        /// <summary>
        /// Holds the instance as the raw text passed to inputInstance, "0" by default; nothing here
        /// limits it to 0 or 1.
        /// </summary>
        public string SelectedPtpInstance
        {
            set
            {
                globalPtp906X.SelectedPtpInstance = value;
                RaisePropertyChanged("SelectedPtpInstance");
            }
            get
            {
                return globalPtp906X.SelectedPtpInstance;
            }
        }

        public string SelectedEventType
        {
            set
            {
                globalPtp906X.SelectedEventType = value;
                RaisePropertyChanged("SelectedEventType");
            }
            get
            {
                return globalPtp906X.SelectedEventType;
            }
        }

        /// <summary>
        /// Event time is kept as two strings, seconds and nanoseconds, with no parsing or range
        /// check in this class.
        /// </summary>
        public string EvenetTimeSecond
        {
            set
            {
                globalPtp906X.EvenetTimeSecond = value;
                RaisePropertyChanged("EvenetTimeSecond");
            }
            get
            {
                return globalPtp906X.EvenetTimeSecond;
            }
        }

        public string EvenetTimeNanoSecond
        {
            set
            {
                globalPtp906X.EvenetTimeNanoSecond = value;
                RaisePropertyChanged("EvenetTimeNanoSecond");
            }
            get
            {
                return globalPtp906X.EvenetTimeNanoSecond;
            }
        }

        /// <summary>
        /// Period text for the pulse output, stored as entered; SelectedDuty holds the matching
        /// duty string, "25%" by default.
        /// </summary>
        public string PulsePriod
        {
            set
            {
                globalPtp906X.PulsePriod = value;
                RaisePropertyChanged("PulsePriod");
            }
            get
            {
                return globalPtp906X.PulsePriod;
            }
        }

        public string SelectedDuty
        {
            set
            {
                globalPtp906X.SelectedDuty = value;
                RaisePropertyChanged("SelectedDuty");
            }
            get
            {
                return globalPtp906X.SelectedDuty;
            }
        }

        /// <summary>
        /// Replacing a list here swaps the model's reference and notifies the view, but
        /// EntryListChanged is attached only to the lists built in the constructor, and the "All"
        /// setters still expect twelve entries.
        /// </summary>
        public ObservableCollection<bool> DisabledPortIns0
        {
            set
            {
                globalPtp906X.DisabledPortIns0 = value;
                RaisePropertyChanged("DisabledPortIns0");
            }
            get
            {
                return globalPtp906X.DisabledPortIns0;
            }
        }

        public ObservableCollection<bool> DisabledPortIns1
        {
            set
            {
                globalPtp906X.DisabledPortIns1 = value;
                RaisePropertyChanged("DisabledPortIns1");
            }
            get
            {
                return globalPtp906X.DisabledPortIns1;
            }
        }

        public ObservableCollection<bool> MasterPortIns0
        {
            set
            {
                globalPtp906X.MasterPortIns0 = value;
                RaisePropertyChanged("MasterPortIns0");
            }
            get
            {
                return globalPtp906X.MasterPortIns0;
            }
        }

        public ObservableCollection<bool> MasterPortIns1
        {
            set
            {
                globalPtp906X.MasterPortIns1 = value;
                RaisePropertyChanged("MasterPortIns1");
            }
            get
            {
                return globalPtp906X.MasterPortIns1;
            }
        }

        public ObservableCollection<bool> SlavePortIns0
        {
            set
            {
                globalPtp906X.SlavePortIns0 = value;
                RaisePropertyChanged("SlavePortIns0");
            }
            get
            {
                return globalPtp906X.SlavePortIns0;
            }
        }

        public ObservableCollection<bool> SlavePortIns1
        {
            set
            {
                globalPtp906X.SlavePortIns1 = value;
                RaisePropertyChanged("SlavePortIns1");
            }
            get
            {
                return globalPtp906X.SlavePortIns1;
            }
        }

        /// <summary>
        /// Result text written to the model and shown by the view; nothing in this class assigns
        /// it.
        /// </summary>
        public string ExecutingResult
        {
            set
            {
                globalPtp906X.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
            get
            {
                return globalPtp906X.ExecutingResult;
            }
        }

        /// <summary>
        /// Backing field for InputMode, left null until the getter first runs.
        /// </summary>
        private RelayCommandParam _inputMode;

        /// <summary>
        /// Built on first get and cached, so every binding gets the same command object; the lambda
        /// passes the command parameter unchanged to inputMode.
        /// </summary>
        public ICommand InputMode
        {
            get
            {
                if (_inputMode == null)
                {
                    _inputMode = new RelayCommandParam(param => this.inputMode(param));
                }

                return _inputMode;
            }
        }

        private RelayCommandParam _inputSyncGenMode;

        /// <summary>
        /// Cached like InputMode; routes its parameter to inputSyncGenMode.
        /// </summary>
        public ICommand InputSyncGenMode
        {
            get
            {
                if (_inputSyncGenMode == null)
                {
                    _inputSyncGenMode = new RelayCommandParam(param => this.inputSyncGenMode(param));
                }

                return _inputSyncGenMode;
            }
        }

        private RelayCommandParam _inputSyncItv;

        /// <summary>
        /// Cached on first use; routes its parameter to inputSyncItv.
        /// </summary>
        public ICommand InputSyncItv
        {
            get
            {
                if (_inputSyncItv == null)
                {
                    _inputSyncItv = new RelayCommandParam(param => this.inputSyncItv(param));
                }

                return _inputSyncItv;
            }
        }

        private RelayCommandParam _inputPdelayItv;

        /// <summary>
        /// Cached on first use; routes its parameter to inputPdelayItv.
        /// </summary>
        public ICommand InputPdelayItv
        {
            get
            {
                if (_inputPdelayItv == null)
                {
                    _inputPdelayItv = new RelayCommandParam(param => this.inputPdelayItv(param));
                }

                return _inputPdelayItv;
            }
        }

        private RelayCommandParam _inputGpioMode;

        /// <summary>
        /// Cached on first use; the parameter becomes SelectedGpioMode through inputGpioMode.
        /// </summary>
        public ICommand InputGpioMode
        {
            get
            {
                if (_inputGpioMode == null)
                {
                    _inputGpioMode = new RelayCommandParam(param => this.inputGpioMode(param));
                }

                return _inputGpioMode;
            }
        }

        private RelayCommandParam _inputInstance;

        /// <summary>
        /// Cached on first use; the parameter becomes SelectedPtpInstance through inputInstance.
        /// </summary>
        public ICommand InputInstance
        {
            get
            {
                if (_inputInstance == null)
                {
                    _inputInstance = new RelayCommandParam(param => this.inputInstance(param));
                }

                return _inputInstance;
            }
        }

        private RelayCommandParam _inputEventType;

        /// <summary>
        /// Cached on first use; the parameter becomes SelectedEventType through inputEventType.
        /// </summary>
        public ICommand InputEventType
        {
            get
            {
                if (_inputEventType == null)
                {
                    _inputEventType = new RelayCommandParam(param => this.inputEventType(param));
                }

                return _inputEventType;
            }
        }

        private RelayCommandParam _inputDuty;

        /// <summary>
        /// Cached on first use; the parameter becomes SelectedDuty through inputDuty.
        /// </summary>
        public ICommand InputDuty
        {
            get
            {
                if (_inputDuty == null)
                {
                    _inputDuty = new RelayCommandParam(param => this.inputDuty(param));
                }

                return _inputDuty;
            }
        }

        #endregion


        /// <summary>
        /// Selection All
        /// </summary>
        /// 
        #region == SelectAll ==

        public bool DisabledPortAllIns0
        {
            set
            {
                // The flag is stored first and each entry is then read back from the model, so all
                // twelve entries end equal to the new value, for example true turns entries 0 to
                // 11 true.
                globalPtp906X.DisabledPortAllIns0 = value;
                // Every index write raises a Replace CollectionChanged even when the value does
                // not change, so EntryListChanged runs twelve times for each set.
                for (int i = 0; i < 12; i++)
                {
                    DisabledPortIns0[i] = globalPtp906X.DisabledPortAllIns0;
                }
                // Raised after the loop, so by the time listeners hear of the new "All" value the
                // twelve entries already hold it.
                RaisePropertyChanged("DisabledPortAllIns0");
            }
            get
            {
                return globalPtp906X.DisabledPortAllIns0;
            }
        }

        public bool DisabledPortAllIns1
        {
            set
            {
                // Same pattern as DisabledPortAllIns0, applied to the instance 1 list.
                globalPtp906X.DisabledPortAllIns1 = value;
                for (int i = 0; i < 12; i++)
                {
                    DisabledPortIns1[i] = globalPtp906X.DisabledPortAllIns1;
                }
                RaisePropertyChanged("DisabledPortAllIns1");
            }
            get
            {
                return globalPtp906X.DisabledPortAllIns1;
            }
        }

        //slave
        public bool SlavePortAllIns0
        {
            set
            {
                // Fills all twelve slave entries of instance 0 with the flag; it does not clear or
                // change the master or disabled lists of that instance.
                globalPtp906X.SlavePortAllIns0 = value;
                for (int i = 0; i < 12; i++)
                {
                    SlavePortIns0[i] = globalPtp906X.SlavePortAllIns0;
                }
                RaisePropertyChanged("SlavePortAllIns0");
            }
            get
            {
                return globalPtp906X.SlavePortAllIns0;
            }
        }

        public bool SlavePortAllIns1
        {
            set
            {
                // Fills the instance 1 slave list the same way; the instance 0 lists are left
                // alone.
                globalPtp906X.SlavePortAllIns1 = value;
                for (int i = 0; i < 12; i++)
                {
                    SlavePortIns1[i] = globalPtp906X.SlavePortAllIns1;
                }
                RaisePropertyChanged("SlavePortAllIns1");
            }
            get
            {
                return globalPtp906X.SlavePortAllIns1;
            }
        }

        //master
        public bool MasterPortAllIns0
        {
            set
            {
                // Fills all twelve master entries of instance 0; a port can end up flagged in more
                // than one list, since nothing here keeps them exclusive.
                globalPtp906X.MasterPortAllIns0 = value;
                for (int i = 0; i < 12; i++)
                {
                    MasterPortIns0[i] = globalPtp906X.MasterPortAllIns0;
                }
                RaisePropertyChanged("MasterPortAllIns0");
            }
            get
            {
                return globalPtp906X.MasterPortAllIns0;
            }
        }

        public bool MasterPortAllIns1
        {
            set
            {
                // Fills the instance 1 master list, raising twelve CollectionChanged events before
                // PropertyChanged.
                globalPtp906X.MasterPortAllIns1 = value;
                for (int i = 0; i < 12; i++)
                {
                    MasterPortIns1[i] = globalPtp906X.MasterPortAllIns1;
                }
                RaisePropertyChanged("MasterPortAllIns1");
            }
            get
            {
                return globalPtp906X.MasterPortAllIns1;
            }
        }

        #endregion

        /// <summary>
        ///  ComboBox 
        /// </summary>
        /// 
        #region == ComboBox ==     

        /// <summary>
        /// PtpMode
        /// </summary>
        /// param: Insx_xxxx xxxx=GPTP, 
        /// Insx_P2PBC,
        /// Insx_P2PTC
        public void inputMode(object param)
        {
            // The parameter is turned into text and split on every underscore; "Ins1_P2PBC" gives
            // {"Ins1", "P2PBC"}, and a parameter with no underscore makes index 1 throw
            // IndexOutOfRangeException, while a null parameter throws at ToString.
            string[] paramArry = param.ToString().Split('_');
            string content = paramArry[1];
            // Only the second part picks the case and is matched exactly and case-sensitively; any
            // other value, such as "gptp", leaves both instances unchanged.
            switch (content)
            {
                case "GPTP":
                    // Only the exact prefix "Ins0" selects instance 0; any other prefix, including
                    // "Ins2" or an empty one, falls to instance 1.
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedModeIns0 = "gPTP";
                    }
                    else
                    {
                        SelectedModeIns1 = "gPTP";
                    }
                    break;
                case "P2PBC":
                    if (paramArry[0] == "Ins0")
                    {
                        // The display text differs from the parameter, "P2PBC" turns into "P2P
                        // BC", so the view shows the spaced form.
                        SelectedModeIns0 = "P2P BC";
                    }
                    else
                    {
                        SelectedModeIns1 = "P2P BC";
                    }
                    break;
                case "P2PTC":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedModeIns0 = "P2P TC";
                    }
                    else
                    {
                        SelectedModeIns1 = "P2P TC";
                    }
                    break;
                default:
                    // Returning on an unknown value raises no PropertyChanged, so the view keeps
                    // its previous selection.
                    return;
            }            
        }

        /// <summary>
        /// SyncGenMode
        /// </summary>
        /// param: Insx_xxxx xxxx=TIME, 
        /// Insx_EVENT
        public void inputSyncGenMode(object param)
        {
            // Same "InsN_value" parsing as inputMode; "Ins0_EVENT" splits into {"Ins0", "EVENT"}
            // and sets instance 0 to "Event Trigger".
            string[] paramArry = param.ToString().Split('_');
            string content = paramArry[1];
            switch (content)
            {
                case "TIME":
                    // Any prefix other than "Ins0" updates instance 1, as in inputMode.
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedSyncGenModeIns0 = "Time Trigger";
                    }
                    else
                    {
                        SelectedSyncGenModeIns1 = "Time Trigger";
                    }
                    break;
                case "EVENT":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedSyncGenModeIns0 = "Event Trigger";
                    }
                    else
                    {
                        SelectedSyncGenModeIns1 = "Event Trigger";
                    }
                    break;
                default:
                    // Values other than TIME and EVENT are ignored and change nothing.
                    return;
            }
        }

        /// <summary>
        /// SyncItv
        /// </summary>
        /// param: Insx_xxxx xxxx=2^-5,
        /// Insx_2^-4,
        /// Insx_2^-3,
        /// Insx_2^-2,
        /// Insx_2^-1,
        /// Insx_2^-0,
        public void inputSyncItv(object param)
        {
            // Split on '_' only; the caret and minus in a value such as "2^-3" stay part of the
            // second piece, so "Ins1_2^-3" sets SelectedSyncItvIns1 to "2^-3".
            string[] paramArry = param.ToString().Split('_');
            string content = paramArry[1];
            // Cases match the interval text exactly, so "2^-6" or a value with spaces reaches
            // default and is ignored.
            switch (content)
            {
                case "2^-5":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedSyncItvIns0 = "2^-5";
                    }
                    else
                    {
                        SelectedSyncItvIns1 = "2^-5";
                    }
                    break;
                case "2^-4":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedSyncItvIns0 = "2^-4";
                    }
                    else
                    {
                        SelectedSyncItvIns1 = "2^-4";
                    }
                    break;
                case "2^-3":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedSyncItvIns0 = "2^-3";
                    }
                    else
                    {
                        SelectedSyncItvIns1 = "2^-3";
                    }
                    break;
                case "2^-2":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedSyncItvIns0 = "2^-2";
                    }
                    else
                    {
                        SelectedSyncItvIns1 = "2^-2";
                    }
                    break;
                case "2^-1":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedSyncItvIns0 = "2^-1";
                    }
                    else
                    {
                        SelectedSyncItvIns1 = "2^-1";
                    }
                    break;
                case "2^-0":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedSyncItvIns0 = "2^-0";
                    }
                    else
                    {
                        SelectedSyncItvIns1 = "2^0";
                    }
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// PdelayItv
        /// </summary>
        /// param: Insx_xxxx xxxx=2^-5,
        /// Insx_2^-4,
        /// Insx_2^-3,
        /// Insx_2^-2,
        /// Insx_2^-1,
        /// Insx_2^-0,
        public void inputPdelayItv(object param)
        {
            // Parsed the same way as inputSyncItv; "Ins0_2^-1" sets SelectedPdelayItvIns0 to
            // "2^-1".
            string[] paramArry = param.ToString().Split('_');
            string content = paramArry[1];
            // Each case copies the matched text into the instance chosen by the prefix; anything
            // unlisted returns without a change.
            switch (content)
            {
                case "2^-5":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedPdelayItvIns0 = "2^-5";
                    }
                    else
                    {
                        SelectedPdelayItvIns1 = "2^-5";
                    }
                    break;
                case "2^-4":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedPdelayItvIns0 = "2^-4";
                    }
                    else
                    {
                        SelectedPdelayItvIns1 = "2^-4";
                    }
                    break;
                case "2^-3":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedPdelayItvIns0 = "2^-3";
                    }
                    else
                    {
                        SelectedPdelayItvIns1 = "2^-3";
                    }
                    break;
                case "2^-2":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedPdelayItvIns0 = "2^-2";
                    }
                    else
                    {
                        SelectedPdelayItvIns1 = "2^-2";
                    }
                    break;
                case "2^-1":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedPdelayItvIns0 = "2^-1";
                    }
                    else
                    {
                        SelectedPdelayItvIns1 = "2^-1";
                    }
                    break;
                case "2^-0":
                    if (paramArry[0] == "Ins0")
                    {
                        SelectedPdelayItvIns0 = "2^-0";
                    }
                    else
                    {
                        SelectedPdelayItvIns1 = "2^0";
                    }
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// GpioMode
        /// </summary>
        public void inputGpioMode(object param)
        {
            // Unlike the instance-based inputs, the whole parameter text is stored with no split
            // or check, so any value the view sends becomes the GPIO mode.
            string content = param.ToString();
            SelectedGpioMode = content;
        }

        /// <summary>
        /// PTP Instance
        /// </summary>
        public void inputInstance(object param)
        {
            // Stores the parameter text as it stands; a value such as "1" switches the instance
            // the GPIO settings refer to, and a null parameter throws at ToString.
            string content = param.ToString();
            SelectedPtpInstance = content;
        }

        /// <summary>
        /// GpioMode:EventType
        /// </summary>
        public void inputEventType(object param)
        {
            // Stores the event type text with no check against "Rising Edge" or any other list.
            string content = param.ToString();
            SelectedEventType = content;
        }

        /// <summary>
        /// GpioMode:Duty
        /// </summary>
        public void inputDuty(object param)
        {
            // Stores the duty text as given, for example "25%", with no parsing into a number.
            string content = param.ToString();
            SelectedDuty = content;
        }
        #endregion
    }
}
