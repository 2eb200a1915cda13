/*
 * Holds one 906x port's QoS settings in a PortQos model and changes them through commands that the
 * QoS views bind to. The constructor fills the model from the port's "PortQos" configuration
 * section, or from built-in defaults when that load fails, and SaveConfig writes the same keys
 * back. Per-queue settings sit in eight-element observable lists indexed by queue number.
 * inputQueueSchedComb and inputQueueSched rewrite these lists together so each queue's scheduler
 * name and its enabled inputs agree. Every list is built through collection, so an element edit
 * reaches EntryListChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of one 906x port's QoS pages (priority decision, remarking, boundary port,
    /// queue scheduling). It has the property and command names of its 904x twin PortQosVM, so
    /// the shared QoS views bind to either, and keeps the same keys in the "PortQos" section of the
    /// port's configuration. The tree declares no 906x port QoS entry point, so the settings are
    /// held for the export and image only.
    /// </summary>
    public class PortQos906xVM : ViewModelBase
    {
        /// <summary>
        /// Each command is created on the first read of its property and then reused, so every
        /// binding gets the same instance.
        /// </summary>
        private RelayCommandParam _inputITagPriority;
        private RelayCommandParam _inputOTagPriority;
        private RelayCommandParam _inputDscpPriority;
        private RelayCommandParam _inputPriDecPriority;
        private RelayCommandParam _inputQueueSchedComb;
        private RelayCommandParam _inputQueueSched;

        /// <summary>
        /// The model is the only store; each property below reads and writes it directly and raises
        /// the change under its own name.
        /// </summary>
        public PortQos portQos { get; set; }

        public PortQos906xVM(PortIndex portNum, SwitchIndex switchNum)
        {
            portQos = new PortQos();
            portQos.PortNum = portNum;
            portQos.SwitchNum = switchNum;

            // A failed load starts from a fresh model, so no half-loaded field stays.
            if (loadJsonConfig((int)portNum, portQos) != ToolError.TOOL_ERR_OK)
            {
                // The fresh model starts without port and switch, so both are set again before the
                // defaults.
                portQos = new PortQos();
                portQos.PortNum = portNum;
                portQos.SwitchNum = switchNum;
                loadBuiltInConfig(portQos);
            }
        }

        #region Properties

        /// <summary>
        /// No method in this class writes this message; it holds what the model or a binding puts
        /// there.
        /// </summary>
        public string ExecutingResult
        {
            get { return portQos.ExecutingResult; }
            set { portQos.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        /// <summary>
        /// Set by InputPriDecPriority through Convert.ToUInt32, so a parameter that is not a number
        /// throws instead of being stored.
        /// </summary>
        public uint PriDecPriority
        {
            get { return portQos.PriDecPriority; }
            set { portQos.PriDecPriority = value; RaisePropertyChanged("PriDecPriority"); }
        }

        /// <summary>
        /// The inner, outer and DSCP remark choices are menu texts, "Disabled" by default, each set
        /// by its own command.
        /// </summary>
        public string PriRmkInnerTag
        {
            get { return portQos.PriRmkInnerTag; }
            set { portQos.PriRmkInnerTag = value; RaisePropertyChanged("PriRmkInnerTag"); }
        }

        public string PriRmkOuterTag
        {
            get { return portQos.PriRmkOuterTag; }
            set { portQos.PriRmkOuterTag = value; RaisePropertyChanged("PriRmkOuterTag"); }
        }

        public string PriRmkDscp
        {
            get { return portQos.PriRmkDscp; }
            set { portQos.PriRmkDscp = value; RaisePropertyChanged("PriRmkDscp"); }
        }

        public string PriRmkBoundaryPort
        {
            get { return portQos.PriRmkBoundaryPort; }
            set { portQos.PriRmkBoundaryPort = value; RaisePropertyChanged("PriRmkBoundaryPort"); }
        }

        /// <summary>
        /// Rows of the boundary-port remark table; the defaults hold one row, "Remark to PCP",
        /// whose columns are not set here.
        /// </summary>
        public ObservableCollection<TableQosVM> PriRmkBoundaryPortList
        {
            get { return portQos.PriRmkBoundaryPortList; }
            set { portQos.PriRmkBoundaryPortList = value; RaisePropertyChanged("PriRmkBoundaryPortList"); }
        }

        /// <summary>
        /// The number inputQueueSchedComb compares against, so picking the current combination
        /// again changes nothing.
        /// </summary>
        public uint QueueSchedComb
        {
            get { return portQos.QueueSchedComb; }
            set { portQos.QueueSchedComb = value; RaisePropertyChanged("QueueSchedComb"); }
        }

        /// <summary>
        /// Title of the chosen combination, e.g. "Strict Priority + WRR", written by
        /// inputQueueSchedComb.
        /// </summary>
        public string SelectedQueueSchedComb
        {
            get { return portQos.SelectedQueueSchedComb; }
            set { portQos.SelectedQueueSchedComb = value; RaisePropertyChanged("SelectedQueueSchedComb"); }
        }

        /// <summary>
        /// Headers of the two scheduler columns; the second follows the combination, e.g. "WFQ" for
        /// 1.
        /// </summary>
        public string DisplayedSchedItem0
        {
            get { return portQos.DisplayedSchedItem0; }
            set { portQos.DisplayedSchedItem0 = value; RaisePropertyChanged("DisplayedSchedItem0"); }
        }

        public string DisplayedSchedItem1
        {
            get { return portQos.DisplayedSchedItem1; }
            set { portQos.DisplayedSchedItem1 = value; RaisePropertyChanged("DisplayedSchedItem1"); }
        }

        /// <summary>
        /// Per-queue parameters, "SP_i" and "NAME_i", that the two scheduler columns pass back to
        /// InputQueueSched; inputQueueSchedComb rewrites both lists.
        /// </summary>
        public ObservableCollection<string> QueueSchedItem0
        {
            get { return portQos.QueueSchedItem0; }
            set { portQos.QueueSchedItem0 = value; RaisePropertyChanged("QueueSchedItem0"); }
        }

        public ObservableCollection<string> QueueSchedItem1
        {
            get { return portQos.QueueSchedItem1; }
            set { portQos.QueueSchedItem1 = value; RaisePropertyChanged("QueueSchedItem1"); }
        }

        /// <summary>
        /// Scheduler name per queue, kept in step with the three flag lists below by setQueueSched.
        /// </summary>
        public ObservableCollection<string> SelectedQueueSched
        {
            get { return portQos.SelectedQueueSched; }
            set { portQos.SelectedQueueSched = value; RaisePropertyChanged("SelectedQueueSched"); }
        }

        /// <summary>
        /// True where the queue's scheduler takes a weight; with IsRateLimitingEnabled and
        /// IsCbsBwEnabled it marks which inputs apply to each queue.
        /// </summary>
        public ObservableCollection<bool> IsQueueWeightEnabled
        {
            get { return portQos.IsQueueWeightEnabled; }
            set { portQos.IsQueueWeightEnabled = value; RaisePropertyChanged("IsQueueWeightEnabled"); }
        }

        public ObservableCollection<bool> IsRateLimitingEnabled
        {
            get { return portQos.IsRateLimitingEnabled; }
            set { portQos.IsRateLimitingEnabled = value; RaisePropertyChanged("IsRateLimitingEnabled"); }
        }

        /// <summary>
        /// Neither scheduler method touches this list; it is only loaded, saved, defaulted and
        /// bound.
        /// </summary>
        public ObservableCollection<bool> IsRateEnableOn
        {
            get { return portQos.IsRateEnableOn; }
            set { portQos.IsRateEnableOn = value; RaisePropertyChanged("IsRateEnableOn"); }
        }

        public ObservableCollection<bool> IsCbsBwEnabled
        {
            get { return portQos.IsCbsBwEnabled; }
            set { portQos.IsCbsBwEnabled = value; RaisePropertyChanged("IsCbsBwEnabled"); }
        }

        /// <summary>
        /// Bandwidth per queue for CBS, matched by index with IsCbsBwEnabled.
        /// </summary>
        public ObservableCollection<ulong> InputCbsBw
        {
            get { return portQos.InputCbsBw; }
            set { portQos.InputCbsBw = value; RaisePropertyChanged("InputCbsBw"); }
        }

        /// <summary>
        /// Weight per queue, matched by index with IsQueueWeightEnabled, which WRR and WFQ set.
        /// </summary>
        public ObservableCollection<uint> InputQueueWeight
        {
            get { return portQos.InputQueueWeight; }
            set { portQos.InputQueueWeight = value; RaisePropertyChanged("InputQueueWeight"); }
        }

        /// <summary>
        /// Rate limit per queue; the defaults put every queue at 1048568 with limiting on.
        /// </summary>
        public ObservableCollection<uint> InputRateLimiting
        {
            get { return portQos.InputRateLimiting; }
            set { portQos.InputRateLimiting = value; RaisePropertyChanged("InputRateLimiting"); }
        }

        #endregion

        #region Commands

        public ICommand InputITagPriority
        {
            // The chosen menu text is stored as is; nothing checks it against the menu items.
            get { return _inputITagPriority ?? (_inputITagPriority = new RelayCommandParam(param => PriRmkInnerTag = param.ToString())); }
        }

        public ICommand InputOTagPriority
        {
            get { return _inputOTagPriority ?? (_inputOTagPriority = new RelayCommandParam(param => PriRmkOuterTag = param.ToString())); }
        }

        public ICommand InputDscpPriority
        {
            get { return _inputDscpPriority ?? (_inputDscpPriority = new RelayCommandParam(param => PriRmkDscp = param.ToString())); }
        }

        public ICommand InputPriDecPriority
        {
            get { return _inputPriDecPriority ?? (_inputPriDecPriority = new RelayCommandParam(param => PriDecPriority = Convert.ToUInt32(param))); }
        }

        public ICommand InputQueueSchedComb
        {
            // The method group is handed over, so the command calls inputQueueSchedComb with its
            // parameter.
            get { return _inputQueueSchedComb ?? (_inputQueueSchedComb = new RelayCommandParam(inputQueueSchedComb)); }
        }

        public ICommand InputQueueSched
        {
            // Bound to the per-queue scheduler menus, whose parameters are the QueueSchedItem
            // strings.
            get { return _inputQueueSched ?? (_inputQueueSched = new RelayCommandParam(inputQueueSched)); }
        }

        /// <summary>
        /// 0, 1 or 2 picks SP+WRR, SP+WFQ or SP+CBS; a new choice relabels both scheduler columns
        /// and puts every queue back to Strict Priority, as PortQosVM does.
        /// </summary>
        public void inputQueueSchedComb(object paramObject)
        {
            // Accepts a number or a numeric string, such as "1" from a menu; other text throws.
            uint queueSchedComb = Convert.ToUInt32(paramObject);
            // Choosing the current combination again returns here, so per-queue choices made since
            // are kept.
            if (QueueSchedComb == queueSchedComb)
                return;
            // Stored before the switch, so a value outside 0..2, such as 3, is kept while the
            // labels and queues stay as they were.
            QueueSchedComb = queueSchedComb;

            string second;
            switch (QueueSchedComb)
            {
                case 0: second = "WRR"; break;
                case 1: second = "WFQ"; break;
                case 2: second = "CBS"; break;
                default: return;
            }
            // For 2: the title becomes "Strict Priority + CBS", the columns "Strict Priority" and
            // "CBS", and the second column's items "CBS_0" to "CBS_7".
            SelectedQueueSchedComb = "Strict Priority + " + second;
            DisplayedSchedItem0 = "Strict Priority";
            DisplayedSchedItem1 = second;
            // The loop writes indexes 0..7, so each list it touches needs at least eight entries
            // or the indexer throws ArgumentOutOfRangeException.
            for (int ind = 0; ind < 8; ind++)
            {
                QueueSchedItem0[ind] = "SP_" + ind;
                QueueSchedItem1[ind] = second + "_" + ind;
                // Each queue goes back through the same path a click takes, ending with rate
                // limiting on and weight and CBS off.
                inputQueueSched("SP_" + ind);
            }
        }

        /// <summary>
        /// The parameter reads "NAME_index" (NAME SP, WRR, WFQ or CBS, index 0..7); the scheduler
        /// fixes which inputs apply: SP rate only, WRR weight and rate, WFQ weight only, CBS
        /// bandwidth only. An unknown name changes nothing.
        /// </summary>
        public void inputQueueSched(object paramObject)
        {
            // For "WRR_3" the parts are "WRR" and "3", giving queue 3; text without '_' throws at
            // itemString[1], and the index is converted before the name is checked.
            string[] itemString = paramObject.ToString().Split('_');
            int index = Convert.ToInt32(itemString[1]);
            switch (itemString[0])
            {
                case "SP": setQueueSched(index, "Strict Priority", false, true, false); break;
                case "WRR": setQueueSched(index, "WRR", true, true, false); break;
                case "WFQ": setQueueSched(index, "WFQ", true, false, false); break;
                case "CBS": setQueueSched(index, "CBS", false, false, true); break;
            }
        }

        /// <summary>
        /// Writes the four parallel lists at one index so the name and its flags agree; each write
        /// replaces an element and so raises CollectionChanged.
        /// </summary>
        private void setQueueSched(int index, string sched, bool weight, bool rate, bool cbs)
        {
            SelectedQueueSched[index] = sched;
            IsQueueWeightEnabled[index] = weight;
            IsRateLimitingEnabled[index] = rate;
            IsCbsBwEnabled[index] = cbs;
        }

        #endregion

        #region Config Handling

        /// <summary>
        /// Queue 0 strict priority and queues 1..7 WRR, every rate at the 1048568 maximum with
        /// limiting on, no CBS bandwidth: the defaults of PortQosVM.
        /// </summary>
        private void loadBuiltInConfig(PortQos portQos)
        {
            // Every field is set here because the model was just created; no value is kept from
            // the failed load.
            portQos.PriDecPriority = 0;
            portQos.PriRmkInnerTag = "Disabled";
            portQos.PriRmkOuterTag = "Disabled";
            portQos.PriRmkDscp = "Disabled";
            portQos.PriRmkBoundaryPort = "Disabled";
            portQos.SelectedQueueSchedComb = "Strict Priority + WRR";
            portQos.DisplayedSchedItem0 = "Strict Priority";
            portQos.DisplayedSchedItem1 = "WRR";

            // Each list goes through collection, so defaulted lists raise EntryListChanged the
            // same as loaded ones.
            portQos.PriRmkBoundaryPortList = collection(new[] { new TableQosVM("Remark to PCP") });
            portQos.SelectedQueueSched = collection(new[] { "Strict Priority", "WRR", "WRR", "WRR", "WRR", "WRR", "WRR", "WRR" });
            portQos.QueueSchedItem0 = collection(Enumerable.Range(0, 8).Select(i => "SP_" + i));
            portQos.QueueSchedItem1 = collection(Enumerable.Range(0, 8).Select(i => "WRR_" + i));
            portQos.IsQueueWeightEnabled = collection(new[] { false, true, true, true, true, true, true, true });
            // Rate limiting is on for all eight queues, matching SP and WRR, which both take a
            // rate.
            portQos.IsRateLimitingEnabled = collection(Enumerable.Repeat(true, 8));
            portQos.IsRateEnableOn = collection(Enumerable.Repeat(true, 8));
            portQos.IsCbsBwEnabled = collection(Enumerable.Repeat(false, 8));
            portQos.InputCbsBw = collection(Enumerable.Repeat(0ul, 8));
            // Queue 0 gets weight 0, which is unused while its weight input is off under Strict
            // Priority.
            portQos.InputQueueWeight = collection(new[] { 0u, 2u, 4u, 8u, 1u, 2u, 4u, 8u });
            portQos.InputRateLimiting = collection(Enumerable.Repeat(1048568u, 8));
        }

        /// <summary>
        /// Every list raises EntryListChanged, so an edit of an element reaches the bindings.
        /// </summary>
        private ObservableCollection<T> collection<T>(IEnumerable<T> items)
        {
            // The items are copied into the new list before the handler is attached, so filling it
            // raises no event.
            ObservableCollection<T> list = new ObservableCollection<T>(items);
            list.CollectionChanged += EntryListChanged;
            return list;
        }

        /// <summary>
        /// Reads the "PortQos" section of this port; a missing section or key, or a value that
        /// does not convert, gives TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        private ToolError loadJsonConfig(int port, PortQos portQos)
        {
            // loadPortConfig receives a callback that fills the model from the section's object.
            return loadPortConfig(port, "PortQos", jsonObj =>
            {
                // Fields are written into the given model one by one, so a failure midway leaves
                // it partly filled; the constructor then drops it for a fresh one.
                portQos.PriDecPriority = (uint)jsonObj["PriDecPriority"];
                portQos.PriRmkInnerTag = jsonObj["PriRmkInnerTag"].ToString();
                portQos.PriRmkOuterTag = jsonObj["PriRmkOuterTag"].ToString();
                portQos.PriRmkDscp = jsonObj["PriRmkDscp"].ToString();
                portQos.PriRmkBoundaryPort = jsonObj["PriRmkBoundaryPort"].ToString();
                portQos.SelectedQueueSchedComb = jsonObj["SelectedQueueSchedComb"].ToString();
                portQos.DisplayedSchedItem0 = jsonObj["DisplayedSchedItem0"].ToString();
                portQos.DisplayedSchedItem1 = jsonObj["DisplayedSchedItem1"].ToString();

                // Each boundary-port row is an object with Item and Column0..Column7.
                portQos.PriRmkBoundaryPortList = collection(jsonObj["PriRmkBoundaryPortList"].Select(row => new TableQosVM(row["Item"].ToString())
                {
                    Column0 = (uint)row["Column0"],
                    Column1 = (uint)row["Column1"],
                    Column2 = (uint)row["Column2"],
                    Column3 = (uint)row["Column3"],
                    Column4 = (uint)row["Column4"],
                    Column5 = (uint)row["Column5"],
                    Column6 = (uint)row["Column6"],
                    Column7 = (uint)row["Column7"],
                }));
                // List lengths are taken from the file as stored; nothing here checks for the
                // eight entries the scheduler methods index.
                portQos.SelectedQueueSched = collection(jsonObj["SelectedQueueSched"].ToObject<List<string>>());
                portQos.QueueSchedItem0 = collection(jsonObj["QueueSchedItem0"].ToObject<List<string>>());
                portQos.QueueSchedItem1 = collection(jsonObj["QueueSchedItem1"].ToObject<List<string>>());
                portQos.IsQueueWeightEnabled = collection(jsonObj["IsQueueWeightEnabled"].ToObject<List<bool>>());
                portQos.IsRateLimitingEnabled = collection(jsonObj["IsRateLimitingEnabled"].ToObject<List<bool>>());
                portQos.IsRateEnableOn = collection(jsonObj["IsRateEnableOn"].ToObject<List<bool>>());
                portQos.IsCbsBwEnabled = collection(jsonObj["IsCbsBwEnabled"].ToObject<List<bool>>());
                // Read as ulong to match InputCbsBw; the weights and rates below are uint.
                portQos.InputCbsBw = collection(jsonObj["InputCbsBw"].ToObject<List<ulong>>());
                portQos.InputQueueWeight = collection(jsonObj["InputQueueWeight"].ToObject<List<uint>>());
                portQos.InputRateLimiting = collection(jsonObj["InputRateLimiting"].ToObject<List<uint>>());
            });
        }

        /// <summary>
        /// Writes the settings back under the keys loadJsonConfig reads; the port's "PortQos"
        /// section must already exist.
        /// </summary>
        public ToolError SaveConfig()
        {
            // savePortConfig receives a callback that fills the section's object; the property
            // values are read when it runs.
            return savePortConfig((int)portQos.PortNum, "PortQos", jsonObj =>
            {
                // Values come from the view-model properties, which read the same model, so the
                // file gets exactly what the model holds.
                jsonObj["PriDecPriority"] = PriDecPriority;
                jsonObj["PriRmkInnerTag"] = PriRmkInnerTag;
                jsonObj["PriRmkOuterTag"] = PriRmkOuterTag;
                jsonObj["PriRmkDscp"] = PriRmkDscp;
                jsonObj["PriRmkBoundaryPort"] = PriRmkBoundaryPort;
                jsonObj["SelectedQueueSchedComb"] = SelectedQueueSchedComb;
                jsonObj["DisplayedSchedItem0"] = DisplayedSchedItem0;
                jsonObj["DisplayedSchedItem1"] = DisplayedSchedItem1;
                // The key names passed match the ones loadJsonConfig reads from each row.
                jsonObj["PriRmkBoundaryPortList"] = saveRows(PriRmkBoundaryPortList, "Item", "Column0", "Column1", "Column2", "Column3", "Column4", "Column5", "Column6", "Column7");
                // Each list is written whole as a JSON array of its current elements, so a list's
                // length in the file follows its length here.
                jsonObj["SelectedQueueSched"] = JArray.FromObject(SelectedQueueSched);
                jsonObj["QueueSchedItem0"] = JArray.FromObject(QueueSchedItem0);
                jsonObj["QueueSchedItem1"] = JArray.FromObject(QueueSchedItem1);
                jsonObj["IsQueueWeightEnabled"] = JArray.FromObject(IsQueueWeightEnabled);
                jsonObj["IsRateLimitingEnabled"] = JArray.FromObject(IsRateLimitingEnabled);
                jsonObj["IsRateEnableOn"] = JArray.FromObject(IsRateEnableOn);
                jsonObj["IsCbsBwEnabled"] = JArray.FromObject(IsCbsBwEnabled);
                jsonObj["InputCbsBw"] = JArray.FromObject(InputCbsBw);
                jsonObj["InputQueueWeight"] = JArray.FromObject(InputQueueWeight);
                jsonObj["InputRateLimiting"] = JArray.FromObject(InputRateLimiting);
            });
        }

        #endregion
    }
}
