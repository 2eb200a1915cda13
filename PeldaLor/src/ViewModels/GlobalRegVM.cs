/*
 * Keeps register rows in a GlobalReg model that the public properties read and write through, each
 * setter raising its change notice. The constructor builds the row list, hooks it to
 * EntryListChanged, then fills it from the saved "GlobalReg" section; a failed load empties the
 * list and clears the chosen type. A type must be picked through InputRegType before addReg will
 * add a row. SaveConfig writes the type and each row's five fields under the same keys that
 * loadJsonConfig reads.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the register page (GlobalReg view, shown in Bin Gen mode by both GlobalMain
    /// and GlobalMain906x): a list of register settings of several types kept on the tool. A type
    /// is picked from the menu, then Add puts a row of that type in the list. Settings are kept
    /// under "GlobalReg".
    /// </summary>
    public class GlobalRegVM : ViewModelBase
    {
        public GlobalReg globalReg { get; set; }

        public GlobalRegVM() : base()
        {
            globalReg = new GlobalReg();
            // The list must exist before loading, because the load callback adds rows straight
            // into it.
            globalReg.EntryRegList = new ObservableCollection<EntryRegVM>();
            // Hooked before loading, so rows added by the load also reach EntryListChanged.
            globalReg.EntryRegList.CollectionChanged += EntryListChanged;
            if (loadJsonConfig(globalReg) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                // Clearing here drops any rows the callback added before the load reported
                // failure, so the page never starts with a partly read table.
                globalReg.EntryRegList.Clear();
                // With no type, addReg refuses to add a row until the user picks one from the
                // menu.
                globalReg.AddRegType = null;
            }
        }

        #region Properties
        public ObservableCollection<EntryRegVM> EntryRegList
        {
            get { return globalReg.EntryRegList; }
            set { globalReg.EntryRegList = value; RaisePropertyChanged("EntryRegList"); }
        }

        public EntryRegVM SelectedEntry
        {
            get { return globalReg.SelectedEntry; }
            set { globalReg.SelectedEntry = value; RaisePropertyChanged("SelectedEntry"); }
        }

        /// <summary>Register type that Add gives the new row.</summary>
        public string AddRegType
        {
            get { return globalReg.AddRegType; }
            set { globalReg.AddRegType = value; RaisePropertyChanged("AddRegType"); }
        }

        public string ExecutingResult
        {
            get { return globalReg.ExecutingResult; }
            set { globalReg.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        private RelayCommandParam _inputRegType;

        /// <summary>Menu choice of the register type to add.</summary>
        public ICommand InputRegType
        {
            // The command is built once and cached in _inputRegType; the menu passes the type name
            // as the parameter.
            get { return _inputRegType ?? (_inputRegType = new RelayCommandParam(p => AddRegType = p.ToString())); }
        }
        public ICommand AddReg { get { return new RelayCommand(addReg, CanExecute); } }
        public ICommand DeleteReg { get { return new RelayCommand(deleteReg, CanExecute); } }
        public ICommand CleanTable { get { return new RelayCommand(cleanTable, CanExecute); } }

        private void addReg()
        {
            // A fresh writer, so ExecutingResult shows only this attempt's message.
            RuntimeExecLogs = new System.IO.StringWriter();
            if (string.IsNullOrEmpty(AddRegType))
            {
                ExecLogsWriter("Select a register type first");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            // New rows get an empty SgType and "0x0" for page, address and value, the same
            // defaults the load uses for missing fields.
            EntryRegList.Add(new EntryRegVM(AddRegType, "", "0x0", "0x0", "0x0"));
        }

        private void deleteReg()
        {
            // The lambda lets removeSelected report its text through this page's ExecutingResult.
            removeSelected(EntryRegList, SelectedEntry, text => ExecutingResult = text);
        }

        private void cleanTable()
        {
            EntryRegList.Clear();
        }
        #endregion

        #region JSON
        private ToolError loadJsonConfig(GlobalReg globalReg)
        {
            return loadGlobalConfig("GlobalReg", obj =>
            {
                // A missing key casts to null, which leaves Add blocked until a type is chosen.
                globalReg.AddRegType = (string)obj["AddRegType"];
                if (obj["EntryRegList"] != null)
                {
                    // Each array element becomes one row; a missing field falls back to the same
                    // default that addReg uses.
                    foreach (JToken item in obj["EntryRegList"].Children())
                    {
                        globalReg.EntryRegList.Add(new EntryRegVM(
                            (string)item["RegType"] ?? "",
                            (string)item["SgType"] ?? "",
                            (string)item["Page"] ?? "0x0",
                            (string)item["Address"] ?? "0x0",
                            (string)item["Value"] ?? "0x0"));
                    }
                }
            });
        }

        public ToolError SaveConfig()
        {
            return saveGlobalConfig("GlobalReg", obj =>
            {
                obj["AddRegType"] = AddRegType;
                // The key names and their order must match the loader's reads and the EntryRegVM
                // constructor's arguments, or saved rows reload into the wrong fields.
                obj["EntryRegList"] = saveRows(EntryRegList, "RegType", "SgType", "Page", "Address", "Value");
            });
        }
        #endregion
    }
}
