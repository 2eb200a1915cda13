/*
 * Exposes a switch port's Qbv gate settings to a WPF view by wrapping a PortQbv model. The
 * constructor builds that model with defaults and two observable lists, each seeded with one row.
 * Bound properties read and write straight through to the model and raise change notifications.
 * The admin gate-state command parses its parameter into AdminGSEnum and decides whether the
 * specific gate-state input is shown, while checkCTSpecific keeps IsCTEnabled derived from
 * IsGateEnabled and IsCTSpecific. Both lists share one collection handler that subscribes to
 * property changes of added rows and unsubscribes removed rows, routing each row edit to SaveData.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using PeldaLor.Views;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PeldaLor.ViewModels
{
    public class PortQbvVM : ViewModelBase
    {

        #region Field

        RelayCommandParam _inputAdminGS;

        public ObservableCollection<QbvControlEntry> qbvControlList = new ObservableCollection<QbvControlEntry>();

        public ObservableCollection<QbvQueueSDU> qbvQueueSDUList = new ObservableCollection<QbvQueueSDU>();

        bool showGSInput;

        #endregion

        //Model
        public Models.PortQbv portQbv { get; set; }

        #region Constructor

        public PortQbvVM(ToolConfig.PortIndex portNum, ToolConfig.SwitchIndex switchNum)
        {
            //Using ObservableCollection and add new row in list time the notification message.
            qbvControlList = new ObservableCollection<QbvControlEntry>();
            // The handler is attached before the first Add so the seed row's PropertyChanged is
            // subscribed too; adding the row first would leave it unwatched.
            qbvControlList.CollectionChanged += qbvControlListChanged;
            qbvControlList.Add(new QbvControlEntry("00", 0, QbvOpEnum.None));

            qbvQueueSDUList = new ObservableCollection<QbvQueueSDU>();
            qbvQueueSDUList.CollectionChanged += qbvControlListChanged;
            // Seeds one SDU row built with 1500; both lists are then handed to the model, so later
            // additions here are seen by the model as well.
            qbvQueueSDUList.Add(new QbvQueueSDU(1500));
          
            //Display model
            portQbv = new Models.PortQbv
            {
                PortNum = portNum,
                SelectedAdminGS = AdminGSEnum.All_Open,
                IsSDUSpecific = false,
                IsGateEnabled = false,
                IsCTSpecific = false,
                IsCTEnabled = false,
                
                //QbvControlEntry List
                QbvQueueSDUList = qbvQueueSDUList,
                QbvControlList = qbvControlList,

            };

        }
        #endregion

        #region Command

        public ICommand InputAdminGS
        {
            get
            {
                if (_inputAdminGS == null)
                {
                    // Created on first access and cached, so every binding reads the same command
                    // instance.
                    _inputAdminGS = new RelayCommandParam(param => this.inputAdminGS(param));
                }
                return _inputAdminGS;
            }
        }

        public ICommand AddNewQbv
        {
            get
            {
                // Unlike InputAdminGS, a fresh command is built on each read, with CanAddNewQbv as
                // its enable check.
                return new RelayCommand(addNewQbv, CanAddNewQbv);
            }
        }

        #endregion

        #region DisplyaParam

        public AdminGSEnum SelectedAdminGS
        {
            get
            {
                return this.portQbv.SelectedAdminGS;
            }
            set
            {
                this.portQbv.SelectedAdminGS = value;
                base.RaisePropertyChanged("SelectedAdminGS");

            }
        }

        public bool IsSDUSpecific
        {
            get
            {
                return this.portQbv.IsSDUSpecific;

            }
            set
            {
                this.portQbv.IsSDUSpecific = value;
                RaisePropertyChanged("IsSDUSpecific");

            }
        }

        public bool IsGateEnabled
        {
            get
            {
                return this.portQbv.IsGateEnabled;
            }
            set
            {
                this.portQbv.IsGateEnabled = value;
                // Runs after the model is updated so the derived IsCTEnabled sees the new gate
                // state, and it raises its own notification before this one.
                checkCTSpecific();
                RaisePropertyChanged("IsGateEnabled");
            }
        }

        public bool IsCTSpecific
        {
            get
            {
                return portQbv.IsCTSpecific;
            }
            set
            {
                this.portQbv.IsCTSpecific = value;
                // Same recompute as in IsGateEnabled, since IsCTEnabled depends on both flags.
                checkCTSpecific();
                RaisePropertyChanged("IsCTSpecific");
            }
        }

        public bool IsCTEnabled
        {
            get
            {
                return portQbv.IsCTEnabled;
            }
            set
            {
                this.portQbv.IsCTEnabled = value;
                RaisePropertyChanged("IsCTEnabled");
            }
        }


        public ObservableCollection<QbvQueueSDU> QbvQueueSDUList
        {
            get { return portQbv.QbvQueueSDUList; }
            set
            {

                this.portQbv.QbvQueueSDUList = value;
                RaisePropertyChanged("QbvQueueSDUList");

            }
        }

        public ObservableCollection<QbvControlEntry> QbvControlList
        {
            // Reads the view model's own field, and the setter replaces only that field, not
            // portQbv.QbvControlList.
            get { return qbvControlList; }
            set
            {
                qbvControlList = value;
                RaisePropertyChanged("QbvControlList");

            }
        }

        public bool ShowGSInput
        {
            get
            {
                return showGSInput;
            }
            set
            {
                showGSInput = value;
                RaisePropertyChanged("ShowGSInput");
            }
        }

        #endregion

        #region Function

        public void inputAdminGS(object paramAdminGS)
        {
            // The parameter's text must match an AdminGSEnum member name: "Specific" parses to
            // AdminGSEnum.Specific, an unknown name makes Enum.Parse throw ArgumentException, and
            // a null parameter fails at ToString.
            AdminGSEnum selectedAdminGS = (AdminGSEnum)Enum.Parse(typeof(AdminGSEnum), paramAdminGS.ToString());
            SelectedAdminGS = selectedAdminGS;
            // Reads back through the model after the setter, so choosing Specific sets ShowGSInput
            // to true and any other value, for example All_Open, sets it to false.
            if (this.portQbv.SelectedAdminGS == AdminGSEnum.Specific)
            {
                ShowGSInput = true;
            }
            else
            {
                ShowGSInput = false;
            }
            
        }

        public void checkCTSpecific()
        {
            // IsCTEnabled is the AND of the two flags: gate enabled with CT specific yields true,
            // while gate enabled with CT not specific, or gate disabled, yields false.
            if (this.portQbv.IsGateEnabled && portQbv.IsCTSpecific)
            {
                IsCTEnabled = true;
            }
            else
            {
                IsCTEnabled = false;
            }

        }

        public void addNewQbv()
        {
            //if addNewQbv button is clicked, add new QbvControlEntry.
            qbvControlList.Add(new QbvControlEntry("00", 0, QbvOpEnum.None));
        }
        /// <summary>
        /// Shared by both lists, so rows in either list are wired to controlEntryPropertyChanged.
        /// </summary>
        private void qbvControlListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //event
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                // OfType skips items that do not implement INotifyPropertyChanged, so such rows
                // are never watched.
                foreach (var item in e.NewItems.OfType<INotifyPropertyChanged>())
                {
                    item.PropertyChanged += controlEntryPropertyChanged;
                }
            }

            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                // Removed rows are unsubscribed so their later edits no longer reach SaveData.
                foreach (var item in e.OldItems.OfType<INotifyPropertyChanged>())
                {
                    item.PropertyChanged -= controlEntryPropertyChanged;
                }
            }
        }
        private void controlEntryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //property changed.
            QbvControlEntry row = sender as QbvControlEntry;
            // The as cast gives null when the sender is not a QbvControlEntry, and that null is
            // passed on unchanged.
            SaveData(row);
        }

        private void SaveData(QbvControlEntry row)
        {
        }

        private bool CanAddNewQbv()
        {
            return true;
        }


        #endregion

    }
}
