/*
 * Keeps the 906x QoS page settings in a GlobalQos model, under a configuration section chosen at
 * construction: "GlobalQos906x" unless a subclass passes another name. The constructor builds the
 * choice lists and creates the seven tables with EntryListChanged attached. It fills them with the
 * default maps and then loads the section over them; if the load reports an error, the tables and
 * single values are reset. The priority source is held twice, as menu text and as the enum that
 * prioritySources maps it to, and only the SelectedPrioritySource setter updates both. SaveConfig
 * writes every key loadJsonConfig reads, each table as rows of Item and Column0 to Column7.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the QoS page of the 906x units (GlobalQos and the GlobalQosPriDec*/PriRmk
    /// pages): where the priority is taken from, the priority-to-queue map, the decoding tables
    /// (inner/outer tag PCP and DSCP to priority) and the remarking tables. Each table row is a
    /// TableQosVM with eight columns. Settings are kept under "GlobalQos906x".
    /// </summary>
    public class GlobalQos906xVM : ViewModelBase
    {
        /// <summary>
        /// This maps menu text to a priority source. The lookup is exact and case-sensitive, and
        /// text missing from the map leaves PrioritySource as it was.
        /// </summary>
        private static readonly Dictionary<string, privevio_priority_extraction_source_e> prioritySources =
            new Dictionary<string, privevio_priority_extraction_source_e>
            {
                { "Default", privevio_priority_extraction_source_e.QOS_DEFAULT_PRIORITY },
                { "Port-based", privevio_priority_extraction_source_e.QOS_PORT_BASE_PRIORITY },
                { "InnerTag-based", privevio_priority_extraction_source_e.QOS_ITAG_PRIORITY },
                { "OuterTag-based", privevio_priority_extraction_source_e.QOS_OTAG_PRIORITY },
                { "Hybrid-based", privevio_priority_extraction_source_e.QOS_DOT1Q_PORT_BASE_PRIORITY },
                { "DSCP-based", privevio_priority_extraction_source_e.QOS_DSCP_BASE_PRIORITY },
            };

        /// <summary>
        /// This is the model behind every property below.
        /// </summary>
        public GlobalQos globalQos { get; set; }

        /// <summary>Choices of the queue columns (8 traffic classes).</summary>
        public List<uint> QosTrafficClass { get; private set; }
        /// <summary>Choices of the PCP/priority columns.</summary>
        public List<uint> QosPriorityLevel8 { get; private set; }
        /// <summary>Choices of the DSCP columns.</summary>
        public List<uint> QosPriorityLevel64 { get; private set; }

        /// <summary>The section the settings are kept under.</summary>
        private readonly string component;

        /// <summary>
        /// Public construction keeps the settings under "GlobalQos906x".
        /// </summary>
        public GlobalQos906xVM() : this("GlobalQos906x")
        {
        }

        /// <summary>The same page kept under another section: the 904x twin GlobalQosVM.</summary>
        protected GlobalQos906xVM(string component) : base()
        {
            // The section name is set before loading, since loadJsonConfig and SaveConfig use it.
            this.component = component;
            // Both eight-value choice lists hold 0 to 7, and the DSCP choice list holds 0 to 63.
            QosTrafficClass = Enumerable.Range(0, 8).Select(x => (uint)x).ToList();
            QosPriorityLevel8 = Enumerable.Range(0, 8).Select(x => (uint)x).ToList();
            QosPriorityLevel64 = Enumerable.Range(0, 64).Select(x => (uint)x).ToList();
            globalQos = new GlobalQos();
            // Each table is created and hooked before it is filled. fillTable and loadTable clear
            // and refill the same instance, so the handler stays attached through every reset.
            globalQos.PriDecQueueList = new ObservableCollection<TableQosVM>();
            globalQos.PriDecQueueList.CollectionChanged += EntryListChanged;
            globalQos.PriDecInnerInnerList = new ObservableCollection<TableQosVM>();
            globalQos.PriDecInnerInnerList.CollectionChanged += EntryListChanged;
            globalQos.PriDecOuterOuterList = new ObservableCollection<TableQosVM>();
            globalQos.PriDecOuterOuterList.CollectionChanged += EntryListChanged;
            globalQos.PriDecDscpDscpList = new ObservableCollection<TableQosVM>();
            globalQos.PriDecDscpDscpList.CollectionChanged += EntryListChanged;
            globalQos.PriRmkInnerList = new ObservableCollection<TableQosVM>();
            globalQos.PriRmkInnerList.CollectionChanged += EntryListChanged;
            globalQos.PriRmkOuterList = new ObservableCollection<TableQosVM>();
            globalQos.PriRmkOuterList.CollectionChanged += EntryListChanged;
            globalQos.PriRmkDscpList = new ObservableCollection<TableQosVM>();
            globalQos.PriRmkDscpList.CollectionChanged += EntryListChanged;
            // The defaults go in before loading, so a section that lacks a table key keeps that
            // table's default map.
            setDefaultTables();
            if (loadJsonConfig(globalQos) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                // Earlier tables may already hold loaded rows when a later one fails, so all seven
                // are reset together.
                setDefaultTables();
                // This goes through the property so that PrioritySource also becomes
                // QOS_DEFAULT_PRIORITY.
                SelectedPrioritySource = "Default";
                globalQos.SelectedPrioritySourcePort = "0";
                globalQos.SelectedPriorityRemarkingPort = "0";
                globalQos.SelectedQueueRemappingPort = "0";
                globalQos.Is8QueuesPerPort = true;
                globalQos.IsPrioritySourcePortEnabled = false;
            }
        }

        /// <summary>
        /// The value goes into the column of that index; an index above 7 matches no case and is
        /// ignored.
        /// </summary>
        private static void setColumn(TableQosVM entry, uint column, uint value)
        {
            switch (column)
            {
                case 0: entry.Column0 = value; break;
                case 1: entry.Column1 = value; break;
                case 2: entry.Column2 = value; break;
                case 3: entry.Column3 = value; break;
                case 4: entry.Column4 = value; break;
                case 5: entry.Column5 = value; break;
                case 6: entry.Column6 = value; break;
                case 7: entry.Column7 = value; break;
            }
        }

        /// <summary>Identity maps: priority i to queue i, PCP i to priority i, DSCP d to priority d/8 and priority i to DSCP 8i.</summary>
        private void setDefaultTables()
        {
            // This builds one row named "Queue", with column i holding i.
            fillTable(globalQos.PriDecQueueList, 1, row => "Queue", (row, i) => i);
            fillTable(globalQos.PriDecInnerInnerList, 1, row => "Priority", (row, i) => i);
            fillTable(globalQos.PriDecOuterOuterList, 1, row => "Priority", (row, i) => i);
            // Eight rows each cover eight DSCP values. For example, row 5 is named "DSCP 40-47"
            // and column 3 holds (40 + 3) >> 3 = 5, so every column of a row holds its row number.
            fillTable(globalQos.PriDecDscpDscpList, 8, row => "DSCP " + (row * 8) + "-" + (row * 8 + 7), (row, i) => (row * 8 + i) >> 3);
            fillTable(globalQos.PriRmkInnerList, 1, row => "PCP", (row, i) => i);
            fillTable(globalQos.PriRmkOuterList, 1, row => "PCP", (row, i) => i);
            // Column 7 holds 7 << 3 = 56.
            fillTable(globalQos.PriRmkDscpList, 1, row => "DSCP", (row, i) => i << 3);
        }

        /// <summary>Replaces the rows of the table by rows named item(row) whose column i holds value(row, i).</summary>
        private static void fillTable(ObservableCollection<TableQosVM> table, uint rows, Func<uint, string> item, Func<uint, uint, uint> value)
        {
            // The table is cleared in place rather than replaced, so bindings and handlers keep
            // the same collection; with rows 0 it is left empty.
            table.Clear();
            for (uint row = 0; row < rows; row++)
            {
                TableQosVM entry = new TableQosVM(item(row));
                for (uint i = 0; i < 8; i++)
                    setColumn(entry, i, value(row, i));
                table.Add(entry);
            }
        }

        #region Properties
        /// <summary>Text of the priority source menu; also sets PrioritySource, the value for the chip.</summary>
        public string SelectedPrioritySource
        {
            get { return globalQos.SelectedPrioritySource; }
            set
            {
                globalQos.SelectedPrioritySource = value;
                privevio_priority_extraction_source_e source;
                // The text is stored whatever it is, while PrioritySource changes only for a known
                // key. The null test skips the lookup, which would throw on a null key.
                if (value != null && prioritySources.TryGetValue(value, out source))
                    globalQos.PrioritySource = source;
                RaisePropertyChanged("SelectedPrioritySource");
            }
        }

        /// <summary>
        /// This is read-only and changes only through SelectedPrioritySource.
        /// </summary>
        public privevio_priority_extraction_source_e PrioritySource
        {
            get { return globalQos.PrioritySource; }
        }

        public string SelectedPrioritySourcePort
        {
            get { return globalQos.SelectedPrioritySourcePort; }
            set { globalQos.SelectedPrioritySourcePort = value; RaisePropertyChanged("SelectedPrioritySourcePort"); }
        }

        public string SelectedPriorityRemarkingPort
        {
            get { return globalQos.SelectedPriorityRemarkingPort; }
            set { globalQos.SelectedPriorityRemarkingPort = value; RaisePropertyChanged("SelectedPriorityRemarkingPort"); }
        }

        public string SelectedQueueRemappingPort
        {
            get { return globalQos.SelectedQueueRemappingPort; }
            set { globalQos.SelectedQueueRemappingPort = value; RaisePropertyChanged("SelectedQueueRemappingPort"); }
        }

        /// <summary>
        /// The property is virtual, so a subclass can override how the flag is read and written.
        /// </summary>
        public virtual bool Is8QueuesPerPort
        {
            get { return globalQos.Is8QueuesPerPort; }
            set { globalQos.Is8QueuesPerPort = value; RaisePropertyChanged("Is8QueuesPerPort"); }
        }

        public bool IsPrioritySourcePortEnabled
        {
            get { return globalQos.IsPrioritySourcePortEnabled; }
            set { globalQos.IsPrioritySourcePortEnabled = value; RaisePropertyChanged("IsPrioritySourcePortEnabled"); }
        }

        public ObservableCollection<TableQosVM> PriDecQueueList
        {
            // Like the other tables, the getter hands out the model's live collection, so rows
            // edited in the view change the model directly.
            get { return globalQos.PriDecQueueList; }
            set { globalQos.PriDecQueueList = value; RaisePropertyChanged("PriDecQueueList"); }
        }

        public ObservableCollection<TableQosVM> PriDecInnerInnerList
        {
            get { return globalQos.PriDecInnerInnerList; }
            set { globalQos.PriDecInnerInnerList = value; RaisePropertyChanged("PriDecInnerInnerList"); }
        }

        public ObservableCollection<TableQosVM> PriDecOuterOuterList
        {
            get { return globalQos.PriDecOuterOuterList; }
            set { globalQos.PriDecOuterOuterList = value; RaisePropertyChanged("PriDecOuterOuterList"); }
        }

        public ObservableCollection<TableQosVM> PriDecDscpDscpList
        {
            get { return globalQos.PriDecDscpDscpList; }
            set { globalQos.PriDecDscpDscpList = value; RaisePropertyChanged("PriDecDscpDscpList"); }
        }

        public ObservableCollection<TableQosVM> PriRmkInnerList
        {
            get { return globalQos.PriRmkInnerList; }
            set { globalQos.PriRmkInnerList = value; RaisePropertyChanged("PriRmkInnerList"); }
        }

        public ObservableCollection<TableQosVM> PriRmkOuterList
        {
            get { return globalQos.PriRmkOuterList; }
            set { globalQos.PriRmkOuterList = value; RaisePropertyChanged("PriRmkOuterList"); }
        }

        public ObservableCollection<TableQosVM> PriRmkDscpList
        {
            get { return globalQos.PriRmkDscpList; }
            set { globalQos.PriRmkDscpList = value; RaisePropertyChanged("PriRmkDscpList"); }
        }

        public string ExecutingResult
        {
            get { return globalQos.ExecutingResult; }
            set { globalQos.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        private RelayCommandParam _inputPrioritySource;
        private RelayCommandParam _inputQueueRemappingPort;

        public ICommand InputPrioritySource
        {
            // The command goes through the setter so the enum follows the chosen text.
            get { return _inputPrioritySource ?? (_inputPrioritySource = new RelayCommandParam(p => SelectedPrioritySource = p.ToString())); }
        }
        public ICommand InputQueueRemappingPort
        {
            get { return _inputQueueRemappingPort ?? (_inputQueueRemappingPort = new RelayCommandParam(p => SelectedQueueRemappingPort = p.ToString())); }
        }
        #endregion

        #region JSON
        /// <summary>Replaces the rows of the table by the saved ones, when the key is there.</summary>
        private static void loadTable(JToken token, ObservableCollection<TableQosVM> table)
        {
            // A missing key keeps the rows the table already has, which are the defaults on first
            // load.
            if (token == null)
                return;
            List<TableQosVM> rows = new List<TableQosVM>();
            // Every child of the saved array becomes one row, whatever the number of children.
            foreach (JToken row in token.Children())
            {
                // A row without "Item" gets a null name.
                TableQosVM entry = new TableQosVM((string)row["Item"]);
                for (uint i = 0; i < 8; i++)
                    setColumn(entry, i, (uint)row["Column" + i]);
                rows.Add(entry);
            }
            // Rows are collected first and the table is cleared only after all of them parsed, so
            // a throw on a bad row leaves the old rows in place.
            table.Clear();
            foreach (TableQosVM entry in rows)
                table.Add(entry);
        }

        private static JArray saveTable(ObservableCollection<TableQosVM> table)
        {
            // These names must match what loadTable reads: "Item" and "Column0" to "Column7".
            return saveRows(table, "Item", "Column0", "Column1", "Column2", "Column3", "Column4", "Column5", "Column6", "Column7");
        }

        private ToolError loadJsonConfig(GlobalQos globalQos)
        {
            // The parameter shadows the field, and the constructor passes the field itself, so
            // both refer to the same model.
            return loadGlobalConfig(component, obj =>
            {
                // This goes through the property so PrioritySource is set from the text. Each
                // single value below has a fallback when its key is absent.
                SelectedPrioritySource = (string)obj["SelectedPrioritySource"] ?? "Default";
                globalQos.SelectedPrioritySourcePort = (string)obj["SelectedPrioritySourcePort"] ?? "0";
                globalQos.SelectedPriorityRemarkingPort = (string)obj["SelectedPriorityRemarkingPort"] ?? "0";
                globalQos.SelectedQueueRemappingPort = (string)obj["SelectedQueueRemappingPort"] ?? "0";
                // A missing key gives true here, while a missing IsPrioritySourcePortEnabled gives
                // false on the next line.
                globalQos.Is8QueuesPerPort = obj["Is8QueuesPerPort"] == null || (bool)obj["Is8QueuesPerPort"];
                globalQos.IsPrioritySourcePortEnabled = obj["IsPrioritySourcePortEnabled"] != null && (bool)obj["IsPrioritySourcePortEnabled"];
                loadTable(obj["PriDecQueueList"], globalQos.PriDecQueueList);
                loadTable(obj["PriDecInnerInnerList"], globalQos.PriDecInnerInnerList);
                loadTable(obj["PriDecOuterOuterList"], globalQos.PriDecOuterOuterList);
                loadTable(obj["PriDecDscpDscpList"], globalQos.PriDecDscpDscpList);
                loadTable(obj["PriRmkInnerList"], globalQos.PriRmkInnerList);
                loadTable(obj["PriRmkOuterList"], globalQos.PriRmkOuterList);
                loadTable(obj["PriRmkDscpList"], globalQos.PriRmkDscpList);
            });
        }

        public ToolError SaveConfig()
        {
            // The PrioritySource enum is not written; loading rebuilds it from the saved text
            // through prioritySources.
            return saveGlobalConfig(component, obj =>
            {
                obj["SelectedPrioritySource"] = SelectedPrioritySource;
                obj["SelectedPrioritySourcePort"] = SelectedPrioritySourcePort;
                obj["SelectedPriorityRemarkingPort"] = SelectedPriorityRemarkingPort;
                obj["SelectedQueueRemappingPort"] = SelectedQueueRemappingPort;
                obj["Is8QueuesPerPort"] = Is8QueuesPerPort;
                obj["IsPrioritySourcePortEnabled"] = IsPrioritySourcePortEnabled;
                obj["PriDecQueueList"] = saveTable(PriDecQueueList);
                obj["PriDecInnerInnerList"] = saveTable(PriDecInnerInnerList);
                obj["PriDecOuterOuterList"] = saveTable(PriDecOuterOuterList);
                obj["PriDecDscpDscpList"] = saveTable(PriDecDscpDscpList);
                obj["PriRmkInnerList"] = saveTable(PriRmkInnerList);
                obj["PriRmkOuterList"] = saveTable(PriRmkOuterList);
                obj["PriRmkDscpList"] = saveTable(PriRmkDscpList);
            });
        }
        #endregion
    }
}
