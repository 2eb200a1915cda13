/*
 * Keeps the sleep and wake-up page's values as auto-properties with no logic. It holds per-port
 * bool lists for sleep/wake, remote wake, OP local state, WUP and WUR, along with the selected
 * options and flags as strings.
 */
using System;
using System.Collections.ObjectModel;
using PeldaLor.ViewModels;

namespace PeldaLor.Models
{
    /// <summary>
    /// Sleep/wake-up page state (GlobalSleepVM): whole-chip sleep, per-port sleep/wake, remote wake, WUP/WUR and OP states.
    /// </summary>
    public class GlobalSleep
    {
        public string ExecutingResult { get; set; }
        public string OPGlobal_State { get; set; }
        /// <summary>
        /// Each SelectAll flag and its port list are separate values, and setting one does not
        /// change the other here.
        /// </summary>
        public bool OPLocalSelectAll { get; set; }
        public ObservableCollection<bool> OPLocalStatePorts { get; set; }
        /// <summary>
        /// OPLocal_State is a list of strings, unlike the bool port lists beside it.
        /// </summary>
        public ObservableCollection<string> OPLocal_State { get; set; }
        public ObservableCollection<bool> RemoteWakePorts { get; set; }
        public bool RemoteWakeSelectAll { get; set; }
        public string SelectedOPGlobalState { get; set; }
        public string SelectedOPLocalState { get; set; }
        public string SelectedRemotWakePorts { get; set; }
        public string SelectedRemoteWake { get; set; }
        public string SelectedSleepWakeConfig { get; set; }
        public ObservableCollection<bool> SleepWakePorts { get; set; }
        public bool SleepWakeSelectAll { get; set; }
        public string WUPFlag { get; set; }
        public ObservableCollection<bool> WUPports { get; set; }
        public string WURFlag { get; set; }
        public ObservableCollection<bool> WURports { get; set; }
        public Boolean WholeChipSleep { get; set; }
    }
}
