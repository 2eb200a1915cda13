/*
 * Loads a saved JSON configuration chosen by the user and writes it into the static ToolConfig and
 * StackingConfig state, then rebuilds the control's objects and view models from that state. The
 * "TabGeneral" section sets the Ethernet flag, chip, interface, tool version and
 * register-interface code. If the file's chip and the current chip disagree on whether their names
 * contain "VA", the load stops before the chip, interface or stacking data are applied. The
 * "TabStacking" section fills the stacking entry list and Stackmem. For the 906X tool version,
 * four unit sets of global and port objects are rebuilt and the first four stack entries are
 * mapped onto switch units S0 to S3. The view is then refreshed once per stacked unit and finally
 * for unit 0, with SelectedSwitchUnit and StackUnit set before each refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Newtonsoft.Json.Linq;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    /// <summary>
    /// TabSwitch.xaml 的互動邏輯
    /// </summary>
    public partial class TabSwitch:System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs the whole import in one pass. A cancelled dialog ends it with nothing changed. A
        /// failed chip check ends it after only the Ethernet flag was written. In both of those
        /// cases no refresh happens. If loadConfig reports an error, both JSON sections are
        /// skipped, but the refresh chain at the end still runs with whatever Stackmem held before.
        /// </summary>
        private void LoadConfigBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string filePath;
            // The WinForms dialog is disposed when the using block ends. The else branch returns,
            // so filePath is always assigned before it is read below.
            using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog())
            {
                // Browsing starts in the executable's folder. The first filter entry makes JSON
                // files the default view, while "All files" stays selectable.
                dlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                dlg.Filter = "JSON Files (*.json)|*.json|All files (*.*)|*.*";

                // ShowDialog blocks until the dialog closes. Any result other than OK, such as
                // Cancel, ends the handler.
                System.Windows.Forms.DialogResult Dlgresult = dlg.ShowDialog();
                if (Dlgresult == System.Windows.Forms.DialogResult.OK)
                {
                    filePath = dlg.FileName;
                }
                else
                    return;
            }

            // A new ConfigHandler is created for each import, so the sections read below through
            // GetGlobalConfig come from the file just chosen.
            Utilities.ConfigHandler config = new Utilities.ConfigHandler();
            var err = config.loadConfig(filePath);
            // Both JSON sections are applied only when loading returned TOOL_ERR_OK. The refresh
            // at the end of the method sits outside this block and runs either way.
            if (err == Utilities.ErrorCode.ToolError.TOOL_ERR_OK)
            {
                JObject TabGeneral = new JObject();
                // The unit is reset to 0 before TabGeneral is read, so the EtherDis switch below
                // follows its case 0 branch and writes EtherDis rather than one of the per-unit
                // copies.
                Utilities.ToolConfig.SelectedSwitchUnit = 0;
                // The empty JObject created above is replaced by this call's result. When that
                // result is null, the check below skips the whole section.
                TabGeneral = config.GetGlobalConfig("TabGeneral");

                if (TabGeneral != null)
                {
                    try
                    {
                        // A missing EtherDis key gives a null token, and the flag then defaults to
                        // true. A value that cannot be cast to bool throws, and the catch skips
                        // the rest of TabGeneral.
                        JToken token = TabGeneral["EtherDis"];
                        if (token != null)
                        {
                            switch (Utilities.ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    Utilities.ToolConfig.EtherDis = (bool)token;
                                    break;

                                case 1:
                                    Utilities.ToolConfig.EtherDis_S1 = (bool)token;
                                    break;

                                case 2:
                                    Utilities.ToolConfig.EtherDis_S2 = (bool)token;
                                    break;

                                case 3:
                                    Utilities.ToolConfig.EtherDis_S3 = (bool)token;
                                    break;

                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // This mirrors the switch above, with true as the default for the
                            // selected unit.
                            switch (Utilities.ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    Utilities.ToolConfig.EtherDis = true;
                                    break;

                                case 1:
                                    Utilities.ToolConfig.EtherDis_S1 = true;
                                    break;

                                case 2:
                                    Utilities.ToolConfig.EtherDis_S2 = true;
                                    break;

                                case 3:
                                    Utilities.ToolConfig.EtherDis_S3 = true;
                                    break;

                                default:
                                    break;
                            }
                        }

                        // SavedChip is required. If it is absent, the JObject indexer yields null
                        // and ToString throws. The catch then skips the chip, interface and
                        // tool-version settings, while EtherDis keeps the value just written.
                        string chipStr = TabGeneral["SavedChip"].ToString();
                        // A file chip containing "VA" fails the check when SavedS0Chip's name
                        // lacks it, and the reverse fails too. A mismatch shows a message and
                        // returns from the whole handler, so no stacking data is read and no
                        // refresh follows.
                        if (chipStr.Contains("VA"))
                        {
                            if (!Utilities.ToolConfig.SavedS0Chip.ToString().Contains("VA"))
                            {
                                System.Windows.MessageBox.Show("Chip version in .json is not matched.");
                                return;
                            }
                        }
                        else
                        {
                            if (Utilities.ToolConfig.SavedS0Chip.ToString().Contains("VA"))
                            {
                                System.Windows.MessageBox.Show("Chip version in .json is not matched.");
                                return;
                            }
                        }
                        // Enum.Parse matches names case-sensitively and throws on an unknown name,
                        // which lands in the catch. SavedS0Chip is written before SavedIF is
                        // parsed. A bad interface name therefore leaves the new chip in place
                        // without updating the tool version or the register interface.
                        Utilities.ToolConfig.SavedS0Chip =
                                (Utilities.ToolConfig.Chip)Enum.Parse(typeof(Utilities.ToolConfig.Chip),
                                                                            TabGeneral["SavedChip"].ToString());
                        Utilities.ToolConfig.SavedIF =
                                (Utilities.ToolConfig.Interface)Enum.Parse(typeof(Utilities.ToolConfig.Interface),
                                                                            TabGeneral["SavedIF"].ToString());
                        // A chip in neither list leaves SelectedToolVersion as it was. The version
                        // chosen here decides which object set is rebuilt further down.
                        if (Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9043AA ||
                            Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9044AA ||
                            Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9044AB ||
                            Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9047AA )
                            Utilities.ToolConfig.SelectedToolVersion = Utilities.ToolConfig.ToolVersion.OBRODEX;
                        else if (Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9072AV2 ||
                                Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9072AV3 ||
                                Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9068AV2 ||
                                Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9068AV3 ||
                                 Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9075AV2 ||
                                  Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9075AV3 ||
                                   Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9075AVA ||
                                    Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9068AVA ||
                                Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9072AVA ||
                                Utilities.ToolConfig.SavedS0Chip == Utilities.ToolConfig.Chip.NORVOLIO9054AVA )
                            Utilities.ToolConfig.SelectedToolVersion = Utilities.ToolConfig.ToolVersion.NORVOLIO906X;

                        // Each interface sends the same numeric code to both register-interface
                        // setters: I2C 0, MDC_MDIO 1, SPI 2, BINARY 3, ETHERNET 4. Any other
                        // interface value calls neither setter.
                        switch (Utilities.ToolConfig.SavedIF)
                        {
                            case Utilities.ToolConfig.Interface.I2C:
                                NORVOLIO9040_REGIF_SET(0);
                                NORVOLIO906X_REGIF_SET(0);
                                break;
                            case Utilities.ToolConfig.Interface.SPI:
                                NORVOLIO9040_REGIF_SET(2);
                                NORVOLIO906X_REGIF_SET(2);
                                break;
                            case Utilities.ToolConfig.Interface.MDC_MDIO:
                                NORVOLIO9040_REGIF_SET(1);
                                NORVOLIO906X_REGIF_SET(1);
                                break;
                            case Utilities.ToolConfig.Interface.ETHERNET:
                                NORVOLIO9040_REGIF_SET(4);
                                NORVOLIO906X_REGIF_SET(4);
                                break;
                            case Utilities.ToolConfig.Interface.BINARY:
                                NORVOLIO9040_REGIF_SET(3);
                                NORVOLIO906X_REGIF_SET(3);
                                break;

                            default:
                                break;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                // As with TabGeneral, a null section skips stacking entirely. The entry list,
                // Stackmem and StkConfig then keep their previous values.
                JObject TabStacking = new JObject();
                TabStacking = config.GetGlobalConfig("TabStacking");
                if (TabStacking != null)
                {
                    // StkConfig is raised as soon as the section exists and before any parsing, so
                    // it stays true even when an entry later throws.
                    Utilities.StackingConfig.StkConfig = true;
                    try
                    {
                        // A missing GroupID falls back to "1". A present one is stored as its JSON
                        // text.
                        if (TabStacking["GroupID"] != null)
                            Utilities.StackingConfig.GroupID = TabStacking["GroupID"].ToString();
                        else
                            Utilities.StackingConfig.GroupID = "1";

                        // The list is cleared even when "EntryStackingList" is absent, and Stackmem
                        // is reset to 0 with it so that it never counts entries the list lacks.
                        Utilities.StackingConfig.entryStackingVMs.Clear();
                        Utilities.ToolConfig.Stackmem = 0;
                        if (TabStacking["EntryStackingList"] != null)
                        {
                            JArray entryStackingVMsArray = TabStacking["EntryStackingList"].ToObject<JArray>();
                            // Each entry key is optional and gets a default. The model defaults to
                            // NORVOLIO9075AVA, the MAC to all zeros, isMaster to false and both
                            // links to "OFF". A missing "Unit ID" becomes the 1-based position:
                            // the third entry, with two already added, gets "3". An unknown model
                            // name throws and drops the rest of the list, and Stackmem then stays 0.
                            foreach (var item in entryStackingVMsArray.Children())
                            {
                                // Entries are added in file order. The unit mapping and master
                                // search further down rely on that order.
                                EntryStackingVM entryStackingVM = new EntryStackingVM();

                                IEnumerable<JProperty> itemProps = item.Children<JProperty>();

                                // Each lookup takes the first property with that exact,
                                // case-sensitive name, so a key that appears twice in an entry
                                // uses its first occurrence.
                                var myElement = itemProps.FirstOrDefault(x => x.Name == "Model");
                                if (myElement != null)
                                    entryStackingVM.Model = (PeldaLor.ViewModels.ModelEnum)Enum.Parse(typeof(ViewModels.ModelEnum), myElement.Value.ToString());
                                else
                                    entryStackingVM.Model = ViewModels.ModelEnum.NORVOLIO9075AVA;

                                // The MAC address and both link values are stored as their JSON
                                // text, with no format check.
                                var myElement1 = itemProps.FirstOrDefault(x => x.Name == "MAC Address");
                                if (myElement1 != null)
                                    entryStackingVM.Mac_addr = myElement1.Value.ToString();
                                else
                                    entryStackingVM.Mac_addr = "00:00:00:00:00:00";

                                var myElement2 = itemProps.FirstOrDefault(x => x.Name == "isMaster");
                                // Convert.ToBoolean throws on a value it cannot read as a boolean.
                                // Like a bad model name, that ends the loop through the catch.
                                if (myElement2 != null)
                                    entryStackingVM.Master = Convert.ToBoolean(myElement2.Value);
                                else
                                    entryStackingVM.Master = false;

                                var myElement3 = itemProps.FirstOrDefault(x => x.Name == "Unit ID");
                                if (myElement3 != null)
                                    entryStackingVM.Uid = myElement3.Value.ToString();
                                else
                                    entryStackingVM.Uid = (Utilities.StackingConfig.entryStackingVMs.Count()+1).ToString();

                                var myElement4 = itemProps.FirstOrDefault(x => x.Name == "S0 Link To");
                                if (myElement4 != null)
                                    entryStackingVM.S0 = myElement4.Value.ToString();
                                else
                                    entryStackingVM.S0 = "OFF";

                                var myElement5 = itemProps.FirstOrDefault(x => x.Name == "S1 Link To");
                                if (myElement5 != null)
                                    entryStackingVM.S1 = myElement5.Value.ToString();
                                else
                                    entryStackingVM.S1 = "OFF";
                                Utilities.StackingConfig.entryStackingVMs.Add(entryStackingVM);
                            }
                            // Stackmem is set only after every entry has parsed, so it equals the
                            // list count after a full pass. Later steps index entryStackingVMs
                            // from 0 up to Stackmem - 1.
                            Utilities.ToolConfig.Stackmem = Utilities.StackingConfig.entryStackingVMs.Count;
                        }
                    }
                    catch (Exception)
                    {

                    }

                }

                // Only these two tool versions rebuild objects. Any other version leaves the
                // existing global and port objects as they were.
                if(PeldaLor.Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.OBRODEX)
                {
                    // The OBRODEX set is one GlobalMain plus seven PortMain objects, P0 to P6, all
                    // on switch S0. The stack mapping below runs only in the 906X branch, not
                    // here.
                    globalMain = new GlobalMain();
                    portMainList = new List<PortMain>() {
                        new PortMain(Utilities.ToolConfig.PortIndex.P0, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain(Utilities.ToolConfig.PortIndex.P1, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain(Utilities.ToolConfig.PortIndex.P2, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain(Utilities.ToolConfig.PortIndex.P3, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain(Utilities.ToolConfig.PortIndex.P4, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain(Utilities.ToolConfig.PortIndex.P5, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain(Utilities.ToolConfig.PortIndex.P6, Utilities.ToolConfig.SwitchIndex.S0)
                    };
                }
                else if(PeldaLor.Utilities.ToolConfig.SelectedToolVersion == Utilities.ToolConfig.ToolVersion.NORVOLIO906X)
                {
                    // In the 906X branch, each of the four unit sets gets one GlobalMain906x and
                    // fifteen PortMain906x objects, P0 to P14, tagged with that unit's
                    // SwitchIndex. SelectedSwitchUnit is set to the matching unit before each set
                    // is built. The order is 1, 2, 3 and then 0.
                    PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit = 1;
                    globalMainS1 = new GlobalMain906x();
                    portMainListS1 = new List<PortMain906x>() {
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P0, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P1, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P2, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P3, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P4, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P5, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P6, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P7, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P8, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P9, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P10, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P11, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P12, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P13, Utilities.ToolConfig.SwitchIndex.S1),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P14, Utilities.ToolConfig.SwitchIndex.S1)
                    };
                    PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit = 2;
                    globalMainS2 = new GlobalMain906x();
                    portMainListS2 = new List<PortMain906x>() {
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P0, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P1, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P2, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P3, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P4, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P5, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P6, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P7, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P8, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P9, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P10, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P11, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P12, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P13, Utilities.ToolConfig.SwitchIndex.S2),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P14, Utilities.ToolConfig.SwitchIndex.S2)
                    };
                    PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit = 3;
                    globalMainS3 = new GlobalMain906x();
                    portMainListS3 = new List<PortMain906x>() {
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P0, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P1, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P2, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P3, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P4, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P5, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P6, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P7, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P8, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P9, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P10, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P11, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P12, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P13, Utilities.ToolConfig.SwitchIndex.S3),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P14, Utilities.ToolConfig.SwitchIndex.S3)
                    };
                    // Building S0 last leaves SelectedSwitchUnit at 0 for the mapping steps that
                    // follow.
                    PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit = 0;
                    globalMainS0 = new GlobalMain906x();
                    portMainListS0 = new List<PortMain906x>() {
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P0, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P1, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P2, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P3, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P4, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P5, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P6, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P7, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P8, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P9, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P10, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P11, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P12, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P13, Utilities.ToolConfig.SwitchIndex.S0),
                        new PortMain906x(Utilities.ToolConfig.PortIndex.P14, Utilities.ToolConfig.SwitchIndex.S0)
                    };

                    // Entries map by list position: entry 0 to S0, entry 1 to S1, and so on up to
                    // entry 3. The nested checks stop at Stackmem, so with Stackmem 2 only S0 and
                    // S1 are written, and S2 and S3 keep their earlier ids and chips. Entries past
                    // the fourth get no unit.
                    if (Utilities.ToolConfig.Stackmem > 0)
                    {
                        Utilities.StackingConfig.S0id = Utilities.StackingConfig.entryStackingVMs[0].Uid;
                        // This overwrites the SavedS0Chip read from SavedChip above with the first
                        // entry's model. The model is converted to a Chip by name, so every
                        // ModelEnum name used in the file must also be a Chip name.
                        Utilities.ToolConfig.SavedS0Chip = (Utilities.ToolConfig.Chip)Enum.Parse(typeof(Utilities.ToolConfig.Chip), Utilities.StackingConfig.entryStackingVMs[0].Model.ToString());
                        if (Utilities.ToolConfig.Stackmem > 1)
                        {
                            Utilities.StackingConfig.S1id = Utilities.StackingConfig.entryStackingVMs[1].Uid;
                            Utilities.ToolConfig.SavedS1Chip = (Utilities.ToolConfig.Chip)Enum.Parse(typeof(Utilities.ToolConfig.Chip), Utilities.StackingConfig.entryStackingVMs[1].Model.ToString());

                            if (Utilities.ToolConfig.Stackmem > 2)
                            {
                                Utilities.StackingConfig.S2id = Utilities.StackingConfig.entryStackingVMs[2].Uid;
                                Utilities.ToolConfig.SavedS2Chip = (Utilities.ToolConfig.Chip)Enum.Parse(typeof(Utilities.ToolConfig.Chip), Utilities.StackingConfig.entryStackingVMs[2].Model.ToString());

                                if (Utilities.ToolConfig.Stackmem > 3)
                                {
                                    Utilities.StackingConfig.S3id = Utilities.StackingConfig.entryStackingVMs[3].Uid;
                                    Utilities.ToolConfig.SavedS3Chip = (Utilities.ToolConfig.Chip)Enum.Parse(typeof(Utilities.ToolConfig.Chip), Utilities.StackingConfig.entryStackingVMs[3].Model.ToString());
                                }
                            }
                        }
                    }

                    if (Utilities.ToolConfig.Stackmem != 0)
                    {
                        // Every entry is checked, and a later match overwrites an earlier one.
                        // With isMaster true on entries 1 and 2, Masterpos ends at 2 and
                        // Whoismaster holds entry 2's Uid. If no entry is master, both keep their
                        // previous values.
                        for (int i=0;i<Utilities.ToolConfig.Stackmem;i++)
                        {
                            if (Utilities.StackingConfig.entryStackingVMs[i].Master)
                            {
                                Utilities.ToolConfig.Masterpos = i;
                                Utilities.StackingConfig.Whoismaster = Utilities.StackingConfig.entryStackingVMs[i].Uid;
                            }
                        }
                    }
                }
            }
            // !(Stackmem < 2) means two or more entries, and each deeper level adds one unit. With
            // Stackmem 3, RefreshContext is called for unit 1, then unit 2, then unit 0 below:
            // three calls in all. With Stackmem 0 or 1, only the unit 0 refresh runs.
            if(!(Utilities.ToolConfig.Stackmem < 2))
            {
                // SelectedSwitchUnit and StackUnit are both set before the TabSwitchVM is
                // constructed, so each new view model is created while its own unit is selected.
                Utilities.ToolConfig.SelectedSwitchUnit = 1;
                Utilities.ToolConfig.StackUnit = 1;
                RefreshContext(new TabSwitchVM());
                if( !(Utilities.ToolConfig.Stackmem < 3))
                {
                    Utilities.ToolConfig.SelectedSwitchUnit = 2;
                    Utilities.ToolConfig.StackUnit = 2;
                    RefreshContext(new TabSwitchVM());
                    if (!(Utilities.ToolConfig.Stackmem < 4))
                    {
                        Utilities.ToolConfig.SelectedSwitchUnit = 3;
                        Utilities.ToolConfig.StackUnit = 3;
                        RefreshContext(new TabSwitchVM());
                    }
                }
            }
            // Unit 0 is refreshed last in every path that reaches this point. The handler
            // therefore ends with SelectedSwitchUnit and StackUnit both at 0 and the view showing
            // a model built for unit 0.
            Utilities.ToolConfig.SelectedSwitchUnit = 0;
            Utilities.ToolConfig.StackUnit = 0;
            RefreshContext(new TabSwitchVM());
        }
    }
}
