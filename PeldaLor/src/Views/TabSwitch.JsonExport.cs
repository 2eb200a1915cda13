/*
 * Exports the switch configuration to a JSON file that the user picks in a save dialog. The
 * handler first asks for a path, then makes every relevant view model call SaveConfig so its
 * settings land in a ConfigHandler. For the 906x tool it then stamps extra fields into the
 * "TabGeneral" and "TabStacking" sections, and finally writes everything out with exportConfig.
 * The 906x path runs once per stacked switch unit (up to four), temporarily changing the shared
 * ToolConfig.SelectedSwitchUnit and restoring it at the end.
 */
using MahApps.Metro.Controls;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;


using System.Windows.Media.Animation;



namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for TabSwitch.xaml
    /// </summary>
    public partial class TabSwitch : UserControl
    {
        /// <summary>
        /// Click handler for the export button. If the dialog is cancelled it returns before any
        /// view model state is pushed or any file is written; otherwise it saves by tool version
        /// and exports to the chosen path.
        /// </summary>
        private void ExportConfigBtn_Click(object sender, RoutedEventArgs e)
        {
            // Holds the path chosen in the dialog; it is only read after the dialog returned OK,
            // so exportConfig never sees this empty initial value.
            string fileName = "";

            // The using block disposes the WinForms dialog as soon as the path has been captured,
            // before the long save sequence starts.
            using (System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog())
            {
                // Shifts UTC by a fixed eight hours rather than using the machine's time zone, so
                // the suggested name is the same whatever zone the PC is set to.
                DateTime localTime = DateTime.UtcNow;
                localTime = localTime.AddHours(8);
                // Seconds since the Unix epoch of the shifted time, rounded to an int: an instant
                // 100 seconds after the epoch in UTC becomes 100 + 8 × 3600 = 28900.
                var timestamp = Convert.ToInt32((localTime - new DateTime(1970, 1, 1)).TotalSeconds);

                // Stays empty for any tool version other than the two tested here, so the
                // suggested name is then only the timestamp plus ".json".
                string prefix = "";
                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                    prefix = "obrodex_config_";
                else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                    prefix = "norvolio906x_config_";

                // Suggested name only, distinct from fileName above: for OBRODEX with timestamp
                // 28900 this gives "obrodex_config_28900.json".
                var filename = prefix + timestamp + ".json";

                // Opens the dialog in the folder the executable was started from.
                dlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                // Two filter entries, each a "label|pattern" pair, with JSON files listed first.
                dlg.Filter = "JSON Files (*.json)|*.json|All files (*.*)|*.*";
                // Used as the extension when the user types a name without one.
                dlg.DefaultExt = ".json";
                dlg.FileName = filename;

                // Modal call; the handler waits here until the user confirms or cancels.
                System.Windows.Forms.DialogResult result = dlg.ShowDialog();
                // Only OK yields a path; any other result (cancel, close) leaves the method with
                // nothing saved or written.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    fileName = dlg.FileName;
                }
                else
                    return;
            }

            // One handler collects the output of all the SaveConfig calls below and is the object
            // that finally writes the file.
            var configHdlr = new ConfigHandler();
            // These initial empty objects are replaced by GetGlobalConfig before they are used in
            // the 906x path, and are not used at all in the OBRODEX path.
            var jsonObject = new JObject();
            var jsonObject_Stacking = new JObject();

            // OBRODEX path: pushes global and per-port view model state only; no extra TabGeneral
            // or TabStacking fields are added for this version.
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
            {
                globalMain.globalVlanVM.SaveConfig();
                globalMain.globalAclVM.SaveConfig();
                globalMain.globalLutVM.SaveConfig();
                globalMain.globalMirrorVM.SaveConfig();
                globalMain.globalQosVM.SaveConfig();
                globalMain.globalPtpVM.SaveConfig();
                globalMain.globalOpVM.SaveConfig();
                globalMain.globalMiscVM.SaveConfig();
                globalMain.globalRegVM.SaveConfig();

                // Every port in portMainList saves its general, VLAN and QoS settings; an empty
                // list simply skips this step.
                foreach (var p_main in portMainList)
                {
                    p_main.portGeneralVM.SaveConfig();
                    p_main.portVlanVM.SaveConfig();
                    p_main.portQosVM.SaveConfig();
                }
            }
            else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
            {
                // The current unit is kept so it can be restored after the loop over units below
                // has moved it.
                var tmp_SelectedSwitchUnit = ToolConfig.SelectedSwitchUnit;
                // Unit 0 is selected before the S0 view models save, so the global
                // SelectedSwitchUnit matches the unit whose settings are being pushed.
                ToolConfig.SelectedSwitchUnit = 0;
                globalMainS0.globalVlan906xVM.SaveConfig();
                globalMainS0.globalAcl906xVM.SaveConfig();
                globalMainS0.globalLut906xVM.SaveConfig();
                globalMainS0.globalMirror906xVM.SaveConfig();
                globalMainS0.globalQos906xVM.SaveConfig();
                globalMainS0.globalMisc906xVM.SaveConfig();
                globalMainS0.globalRegVM.SaveConfig();
                globalMainS0.globalRoutingVM.SaveConfig();
                globalMainS0.globalgPtpVM.SaveConfig();
                globalMainS0.globalSleepVM.SaveConfig();
                globalMainS0.globalPtp9075VM.SaveConfig();
                globalMainS0.globalFlowControlVM.SaveConfig();
                globalMainS0.globalFrerVM.SaveConfig();
                globalMainS0.globalPsfpVM.SaveConfig();
                // Bounds 0 through 95 inclusive visit 96 stream entries, so psfpStreamGclVMList
                // must hold at least 96 items.
                for (int stream_id = 0; stream_id <= 95; stream_id++)
                {
                    globalMainS0.globalPsfpVM.psfpStreamGclVMList[stream_id].SaveConfig();
                }
                globalMainS0.globalPhyMasterVM.SaveConfig();
                globalMainS0.globalIgmpVM.SaveConfig();
                globalMainS0.globalOtpVM.SaveConfig();

                // Seven per-port view models save for each port of unit 0.
                foreach (var p_main in portMainListS0)
                {
                    p_main.portGeneral906xVM.SaveConfig();
                    p_main.portVlan906xVM.SaveConfig();
                    p_main.portQos906xVM.SaveConfig();
                    p_main.portTrafficVM.SaveConfig();
                    p_main.portIsolationVM.SaveConfig();
                    p_main.portPtpVM.SaveConfig();
                    p_main.portStormControlVM.SaveConfig();
                }

                // The section is fetched only after all unit 0 SaveConfig calls have run; a null
                // result skips the extra fields for this unit.
                jsonObject = configHdlr.GetGlobalConfig("TabGeneral");
                if (jsonObject != null)
                {
                    // Any exception while filling in the fields is swallowed; if it happens before
                    // SetGlobalConfig, this section is left as fetched and the export still goes
                    // ahead.
                    try
                    {
                        // Chip and interface selections are written as their string forms.
                        jsonObject["SavedChip"] = ToolConfig.SavedS0Chip.ToString();
                        jsonObject["SavedIF"] = ToolConfig.SavedIF.ToString();

                        // SelectedSwitchUnit was set to 0 just above, so case 0 is the branch
                        // taken here and the unit 0 EtherDis value is used.
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                // In this unit 0 block the value is stored as its own JSON value,
                                // whereas the blocks for units 1 to 3 store its ToString form.
                                jsonObject["EtherDis"] = ToolConfig.EtherDis;
                                break;
                            case 1:
                                jsonObject["EtherDis"] = ToolConfig.EtherDis_S1;
                                break;
                            case 2:
                                jsonObject["EtherDis"] = ToolConfig.EtherDis_S2;
                                break;
                            case 3:
                                jsonObject["EtherDis"] = ToolConfig.EtherDis_S3;
                                break;
                        }
                        // A fixed version string is written into the section on every export.
                        jsonObject["JSON_Version"] = "2.1.6.19.1";
                        // Writes the edited object back so that exportConfig includes the added
                        // fields.
                        configHdlr.SetGlobalConfig("TabGeneral", jsonObject);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Stacking data comes from StackingConfig, not from a unit, so this section gets
                // the same content whichever unit is being processed.
                jsonObject_Stacking = configHdlr.GetGlobalConfig("TabStacking");
                if (jsonObject_Stacking != null)
                {
                    try
                    {
                        // GroupID is stored alongside the list that is built below.
                        jsonObject_Stacking["GroupID"] = StackingConfig.GroupID;
                        // Built fresh each time, so it replaces any earlier EntryStackingList
                        // instead of adding to it; an empty entryStackingVMs yields an empty
                        // array.
                        var lst = new JArray();
                        foreach (var v in StackingConfig.entryStackingVMs)
                        {
                            // Each stacking entry becomes one object with six keys; Model and
                            // Master are converted to strings, while MAC address, unit id and the
                            // two link fields are stored as they are.
                            lst.Add(new JObject
                            {
                                new JProperty("Model", v.Model.ToString()),
                                new JProperty("MAC Address", v.Mac_addr),
                                new JProperty("isMaster", v.Master.ToString()),
                                new JProperty("Unit ID", v.Uid),
                                new JProperty("S0 Link To", v.S0),
                                new JProperty("S1 Link To", v.S1)
                            });
                        }
                        // Assigning by key replaces the previous EntryStackingList value in the
                        // section.
                        jsonObject_Stacking["EntryStackingList"] = lst;
                        configHdlr.SetGlobalConfig("TabStacking", jsonObject_Stacking);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Stackmem counts stack members: above 1 unit 1 is saved, above 2 unit 2, above 3
                // unit 3; with Stackmem 3, units 0, 1 and 2 are saved and unit 3 is skipped.
                if (ToolConfig.Stackmem > 1)
                {
                    // Selects unit 1 before its view models save, following the same sequence as
                    // unit 0.
                    ToolConfig.SelectedSwitchUnit = 1;
                    globalMainS1.globalVlan906xVM.SaveConfig();
                    globalMainS1.globalAcl906xVM.SaveConfig();
                    globalMainS1.globalLut906xVM.SaveConfig();
                    globalMainS1.globalMirror906xVM.SaveConfig();
                    globalMainS1.globalQos906xVM.SaveConfig();
                    globalMainS1.globalMisc906xVM.SaveConfig();
                    globalMainS1.globalRegVM.SaveConfig();
                    globalMainS1.globalRoutingVM.SaveConfig();
                    globalMainS1.globalgPtpVM.SaveConfig();
                    globalMainS1.globalSleepVM.SaveConfig();
                    globalMainS1.globalPtp9075VM.SaveConfig();
                    globalMainS1.globalFlowControlVM.SaveConfig();
                    globalMainS1.globalFrerVM.SaveConfig();
                    globalMainS1.globalPsfpVM.SaveConfig();
                    // Same 96-entry stream loop for unit 1's PSFP view model.
                    for (int stream_id = 0; stream_id <= 95; stream_id++)
                    {
                        globalMainS1.globalPsfpVM.psfpStreamGclVMList[stream_id].SaveConfig();
                    }
                    globalMainS1.globalPhyMasterVM.SaveConfig();
                    globalMainS1.globalIgmpVM.SaveConfig();
                    globalMainS1.globalOtpVM.SaveConfig();

                    // Per-port saves for the ports of unit 1.
                    foreach (var p_main in portMainListS1)
                    {
                        p_main.portGeneral906xVM.SaveConfig();
                        p_main.portVlan906xVM.SaveConfig();
                        p_main.portQos906xVM.SaveConfig();
                        p_main.portTrafficVM.SaveConfig();
                        p_main.portIsolationVM.SaveConfig();
                        p_main.portPtpVM.SaveConfig();
                        p_main.portStormControlVM.SaveConfig();
                    }

                    // TabGeneral is fetched again after unit 1 has saved, and its fields are
                    // rewritten from unit 1's values.
                    jsonObject = configHdlr.GetGlobalConfig("TabGeneral");
                    if (jsonObject != null)
                    {
                        try
                        {
                            // Uses the chip saved for unit 1; the interface value is the one
                            // shared by every unit.
                            jsonObject["SavedChip"] = ToolConfig.SavedS1Chip.ToString();
                            jsonObject["SavedIF"] = ToolConfig.SavedIF.ToString();

                            // SelectedSwitchUnit is 1 at this point, so EtherDis_S1 is the value
                            // written.
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    jsonObject["EtherDis"] = ToolConfig.EtherDis.ToString();
                                    break;
                                case 1:
                                    jsonObject["EtherDis"] = ToolConfig.EtherDis_S1.ToString();
                                    break;
                                case 2:
                                    jsonObject["EtherDis"] = ToolConfig.EtherDis_S2.ToString();
                                    break;
                                case 3:
                                    jsonObject["EtherDis"] = ToolConfig.EtherDis_S3.ToString();
                                    break;
                            }
                            jsonObject["JSON_Version"] = "2.1.6.19.1";
                            configHdlr.SetGlobalConfig("TabGeneral", jsonObject);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Rebuilds the stacking section from the same StackingConfig data as for unit
                    // 0.
                    jsonObject_Stacking = configHdlr.GetGlobalConfig("TabStacking");
                    if (jsonObject_Stacking != null)
                    {
                        try
                        {
                            jsonObject_Stacking["GroupID"] = StackingConfig.GroupID;
                            var lst = new JArray();
                            foreach (var v in StackingConfig.entryStackingVMs)
                            {
                                lst.Add(new JObject
                                {
                                    new JProperty("Model", v.Model.ToString()),
                                    new JProperty("MAC Address", v.Mac_addr),
                                    new JProperty("isMaster", v.Master.ToString()),
                                    new JProperty("Unit ID", v.Uid),
                                    new JProperty("S0 Link To", v.S0),
                                    new JProperty("S1 Link To", v.S1)
                                });
                            }
                            jsonObject_Stacking["EntryStackingList"] = lst;
                            configHdlr.SetGlobalConfig("TabStacking", jsonObject_Stacking);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Nested inside the unit 1 block, so unit 2 is saved only when unit 1 was
                    // saved too.
                    if (ToolConfig.Stackmem > 2)
                    {
                        // Selects unit 2 before its view models save.
                        ToolConfig.SelectedSwitchUnit = 2;
                        globalMainS2.globalVlan906xVM.SaveConfig();
                        globalMainS2.globalAcl906xVM.SaveConfig();
                        globalMainS2.globalLut906xVM.SaveConfig();
                        globalMainS2.globalMirror906xVM.SaveConfig();
                        globalMainS2.globalQos906xVM.SaveConfig();
                        globalMainS2.globalMisc906xVM.SaveConfig();
                        globalMainS2.globalRegVM.SaveConfig();
                        globalMainS2.globalRoutingVM.SaveConfig();
                        globalMainS2.globalgPtpVM.SaveConfig();
                        globalMainS2.globalSleepVM.SaveConfig();
                        globalMainS2.globalPtp9075VM.SaveConfig();
                        globalMainS2.globalFlowControlVM.SaveConfig();
                        globalMainS2.globalFrerVM.SaveConfig();
                        globalMainS2.globalPsfpVM.SaveConfig();
                        // Same 96-entry stream loop for unit 2.
                        for (int stream_id = 0; stream_id <= 95; stream_id++)
                        {
                            globalMainS2.globalPsfpVM.psfpStreamGclVMList[stream_id].SaveConfig();
                        }
                        globalMainS2.globalPhyMasterVM.SaveConfig();
                        globalMainS2.globalIgmpVM.SaveConfig();
                        globalMainS2.globalOtpVM.SaveConfig();

                        foreach (var p_main in portMainListS2)
                        {
                            p_main.portGeneral906xVM.SaveConfig();
                            p_main.portVlan906xVM.SaveConfig();
                            p_main.portQos906xVM.SaveConfig();
                            p_main.portTrafficVM.SaveConfig();
                            p_main.portIsolationVM.SaveConfig();
                            p_main.portPtpVM.SaveConfig();
                            p_main.portStormControlVM.SaveConfig();
                        }

                        // TabGeneral is fetched and rewritten again after unit 2 has saved.
                        jsonObject = configHdlr.GetGlobalConfig("TabGeneral");
                        if (jsonObject != null)
                        {
                            try
                            {
                                // Uses the chip saved for unit 2.
                                jsonObject["SavedChip"] = ToolConfig.SavedS2Chip.ToString();
                                jsonObject["SavedIF"] = ToolConfig.SavedIF.ToString();

                                // SelectedSwitchUnit is 2 here, so EtherDis_S2 is the value
                                // written.
                                switch (ToolConfig.SelectedSwitchUnit)
                                {
                                    case 0:
                                        jsonObject["EtherDis"] = ToolConfig.EtherDis.ToString();
                                        break;
                                    case 1:
                                        jsonObject["EtherDis"] = ToolConfig.EtherDis_S1.ToString();
                                        break;
                                    case 2:
                                        jsonObject["EtherDis"] = ToolConfig.EtherDis_S2.ToString();
                                        break;
                                    case 3:
                                        jsonObject["EtherDis"] = ToolConfig.EtherDis_S3.ToString();
                                        break;
                                }
                                jsonObject["JSON_Version"] = "2.1.6.19.1";
                                configHdlr.SetGlobalConfig("TabGeneral", jsonObject);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // The stacking section is rebuilt again from the same StackingConfig data.
                        jsonObject_Stacking = configHdlr.GetGlobalConfig("TabStacking");
                        if (jsonObject_Stacking != null)
                        {
                            try
                            {
                                jsonObject_Stacking["GroupID"] = StackingConfig.GroupID;
                                var lst = new JArray();
                                foreach (var v in StackingConfig.entryStackingVMs)
                                {
                                    lst.Add(new JObject
                                    {
                                        new JProperty("Model", v.Model.ToString()),
                                        new JProperty("MAC Address", v.Mac_addr),
                                        new JProperty("isMaster", v.Master.ToString()),
                                        new JProperty("Unit ID", v.Uid),
                                        new JProperty("S0 Link To", v.S0),
                                        new JProperty("S1 Link To", v.S1)
                                    });
                                }
                                jsonObject_Stacking["EntryStackingList"] = lst;
                                configHdlr.SetGlobalConfig("TabStacking", jsonObject_Stacking);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // Deepest level: unit 3 is saved only when Stackmem is at least 4.
                        if (ToolConfig.Stackmem > 3)
                        {
                            // Selects unit 3 before its view models save.
                            ToolConfig.SelectedSwitchUnit = 3;
                            globalMainS3.globalVlan906xVM.SaveConfig();
                            globalMainS3.globalAcl906xVM.SaveConfig();
                            globalMainS3.globalLut906xVM.SaveConfig();
                            globalMainS3.globalMirror906xVM.SaveConfig();
                            globalMainS3.globalQos906xVM.SaveConfig();
                            globalMainS3.globalMisc906xVM.SaveConfig();
                            globalMainS3.globalRegVM.SaveConfig();
                            globalMainS3.globalRoutingVM.SaveConfig();
                            globalMainS3.globalgPtpVM.SaveConfig();
                            globalMainS3.globalSleepVM.SaveConfig();
                            globalMainS3.globalPtp9075VM.SaveConfig();
                            globalMainS3.globalFlowControlVM.SaveConfig();
                            globalMainS3.globalFrerVM.SaveConfig();
                            globalMainS3.globalPsfpVM.SaveConfig();
                            // Same 96-entry stream loop for unit 3.
                            for (int stream_id = 0; stream_id <= 95; stream_id++)
                            {
                                globalMainS3.globalPsfpVM.psfpStreamGclVMList[stream_id].SaveConfig();
                            }
                            globalMainS3.globalPhyMasterVM.SaveConfig();
                            globalMainS3.globalIgmpVM.SaveConfig();
                            globalMainS3.globalOtpVM.SaveConfig();

                            foreach (var p_main in portMainListS3)
                            {
                                p_main.portGeneral906xVM.SaveConfig();
                                p_main.portVlan906xVM.SaveConfig();
                                p_main.portQos906xVM.SaveConfig();
                                p_main.portTrafficVM.SaveConfig();
                                p_main.portIsolationVM.SaveConfig();
                                p_main.portPtpVM.SaveConfig();
                                p_main.portStormControlVM.SaveConfig();
                            }

                            // TabGeneral is fetched and rewritten once more after unit 3 has
                            // saved.
                            jsonObject = configHdlr.GetGlobalConfig("TabGeneral");
                            if (jsonObject != null)
                            {
                                try
                                {
                                    // Uses the chip saved for unit 3.
                                    jsonObject["SavedChip"] = ToolConfig.SavedS3Chip.ToString();
                                    jsonObject["SavedIF"] = ToolConfig.SavedIF.ToString();

                                    // SelectedSwitchUnit is 3 here, so EtherDis_S3 is the value
                                    // written.
                                    switch (ToolConfig.SelectedSwitchUnit)
                                    {
                                        case 0:
                                            jsonObject["EtherDis"] = ToolConfig.EtherDis.ToString();
                                            break;
                                        case 1:
                                            jsonObject["EtherDis"] = ToolConfig.EtherDis_S1.ToString();
                                            break;
                                        case 2:
                                            jsonObject["EtherDis"] = ToolConfig.EtherDis_S2.ToString();
                                            break;
                                        case 3:
                                            jsonObject["EtherDis"] = ToolConfig.EtherDis_S3.ToString();
                                            break;
                                    }
                                    jsonObject["JSON_Version"] = "2.1.6.19.1";
                                    configHdlr.SetGlobalConfig("TabGeneral", jsonObject);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // Last rebuild of the stacking section, with the same StackingConfig
                            // data as before.
                            jsonObject_Stacking = configHdlr.GetGlobalConfig("TabStacking");
                            if (jsonObject_Stacking != null)
                            {
                                try
                                {
                                    jsonObject_Stacking["GroupID"] = StackingConfig.GroupID;
                                    var lst = new JArray();
                                    foreach (var v in StackingConfig.entryStackingVMs)
                                    {
                                        lst.Add(new JObject
                                        {
                                            new JProperty("Model", v.Model.ToString()),
                                            new JProperty("MAC Address", v.Mac_addr),
                                            new JProperty("isMaster", v.Master.ToString()),
                                            new JProperty("Unit ID", v.Uid),
                                            new JProperty("S0 Link To", v.S0),
                                            new JProperty("S1 Link To", v.S1)
                                        });
                                    }
                                    jsonObject_Stacking["EntryStackingList"] = lst;
                                    configHdlr.SetGlobalConfig("TabStacking", jsonObject_Stacking);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                // Puts back the unit that was selected before the export, so the rest of the UI
                // continues on the unit it showed; with one member it goes from 0 back to the
                // original value.
                ToolConfig.SelectedSwitchUnit = tmp_SelectedSwitchUnit;
            }
            // Runs once for either tool version, after all sections have been filled in, and
            // writes them to the path chosen in the dialog.
            configHdlr.exportConfig(fileName);
        }
    }
}
