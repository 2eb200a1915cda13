/*
 * Keeps the PSFP page's five tables as observable lists of row view models, each with its selected
 * row and a uint start and end index, plus the last execution result. Nothing here fills the lists
 * or checks the indexes, and every collection is null until assigned.
 */
using System;
using System.Collections.ObjectModel;
using PeldaLor.ViewModels;

namespace PeldaLor.Models
{
    /// <summary>
    /// PSFP page state (GlobalPsfpVM): the stream filter, stream gate, flow meter, counters and error tables with their selected rows and index ranges.
    /// </summary>
    public class GlobalPsfp
    {
        /// <summary>
        /// The end and start indexes are separate uint values, so neither can be negative. This
        /// class does not require start to be at most end: a start of 5 and an end of 2 are stored
        /// as given.
        /// </summary>
        public uint CountersEndIndex { get; set; }
        public uint CountersStartIndex { get; set; }
        public ObservableCollection<EntryPsfpCountersVM> EntryCountersList { get; set; }
        public ObservableCollection<EntryPsfpErrorVM> EntryErrorList { get; set; }
        public ObservableCollection<EntryPsfpFlowMeterVM> EntryFlowMeterList { get; set; }
        public ObservableCollection<EntryPsfpStreamFilterVM> EntryStreamFilterList { get; set; }
        public ObservableCollection<EntryPsfpStreamGateVM> EntryStreamGateList { get; set; }
        public uint ErrorEndIndex { get; set; }
        public uint ErrorStartIndex { get; set; }
        public string ExecutingResult { get; set; }
        public uint FlowMeterEndIndex { get; set; }
        public uint FlowMeterStartIndex { get; set; }
        public EntryPsfpCountersVM SelectedCountersEntry { get; set; }
        public EntryPsfpErrorVM SelectedErrorEntry { get; set; }
        public EntryPsfpFlowMeterVM SelectedFlowMeterEntry { get; set; }
        public EntryPsfpStreamFilterVM SelectedStreamFilterEntry { get; set; }
        public EntryPsfpStreamGateVM SelectedStreamGateEntry { get; set; }
        public uint StreamFilterEndIndex { get; set; }
        public uint StreamFilterStartIndex { get; set; }
        public uint StreamGateEndIndex { get; set; }
        public uint StreamGateStartIndex { get; set; }
    }
}
