/*
 * Sets up and runs a console tool that turns a JSON configuration into a binary image. Main first
 * resets the static ToolConfig settings to defaults and then overwrites them from positional
 * command-line arguments. It then builds a ToolInit, which loads a default configuration and fills
 * the shared static ToolConfig and StackingConfig state. After that, ConsoleSwitch loads the given
 * JSON and generates the binary. A helper that loads a dependency assembly from embedded resources
 * is also included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;
using System.Runtime.InteropServices;
using System.Reflection;

namespace RptBatchPrintAgent
{
    public class Program
    {

        [DllImport("kernel32.dll")]
        public static extern bool AllocConsole();

        [DllImport("kernel32.dll")]
        public static extern bool FreeConsole();

        /// <summary>
        /// Positional arguments: json path, firmware path, binary version, customer number, then
        /// booleans for QUARIREN, programmer, wake-up pins P6 and P7, config length, hash
        /// attachment and calibration select, then the calibration file. Missing trailing arguments
        /// keep the defaults set first.
        /// </summary>
        public static void Main(string[] args)
        {
            // Gives the process a console window so Console output is visible; FreeConsole is
            // reached only on the full path, since every early return exits before it.
            AllocConsole();
            ToolConfig.IsQUARIREN = false;
            ToolConfig.Programmer = false;
            ToolConfig.Wup_p6 = false;
            ToolConfig.Wup_p7 = false;
            ToolConfig.Cfglen = false;
            ToolConfig.Is_attch_hash = false;
            ToolConfig.Programmer = false;
            ToolConfig.Caliselect = false;
            ToolConfig.Califile = "";
            ToolConfig.CustomizedNumber = "";
            ToolConfig.FirmwarePath = "Firmware/NORVOLIO906X-7XA_Patch-Firmware-Image_v4.9.1.150621.bin";
            string path = "";
            // The JSON path is required: with no arguments the run prints a message and stops
            // before any configuration is loaded.
            if (args.Length != 0)
            {
                path = args[0];
            }
            else
            {
                Console.WriteLine("Invalid json file.");
                return;
            }
            
            // With exactly one argument the run stops here, so the firmware path assigned above is
            // always overwritten by args[1] or never reaches generation.
            if (args.Length > 1)
            {
                ToolConfig.FirmwarePath = args[1];
            }
            else
            {
                Console.WriteLine("Invalid firmware file.");
                return;
            }
            if (args.Length > 2)
            {
                ToolConfig.Binvernum = args[2];
            }
            if (args.Length > 3)
            {
                ToolConfig.CustomizedNumber = args[3];
            }

            if (args.Length > 4)
            {
                // Convert.ToBoolean takes "true" or "false" in any case, with surrounding
                // whitespace allowed; other text such as "1" throws FormatException and ends the
                // run.
                ToolConfig.IsQUARIREN = Convert.ToBoolean(args[4]);
            }

            if (args.Length > 5)
            {
                ToolConfig.Programmer = Convert.ToBoolean(args[5]);
            }

            if (args.Length > 6)
            {
                ToolConfig.Wup_p6 = Convert.ToBoolean(args[6]);
            }

            if (args.Length > 7)
            {
                ToolConfig.Wup_p7 = Convert.ToBoolean(args[7]);
            }
            
            if (args.Length > 8)
            {
                ToolConfig.Cfglen = Convert.ToBoolean(args[8]);
            }

            if (args.Length > 9)
            {
                ToolConfig.Is_attch_hash = Convert.ToBoolean(args[9]);
            }

            if (args.Length > 10)
            {
                ToolConfig.Caliselect = Convert.ToBoolean(args[10]);
            }
            
            if (args.Length > 11)
            {
                ToolConfig.Califile = args[11];
            }

            Console.WriteLine("Start transfering from json to bin.");
            Console.WriteLine("Please wait a minute...");

            // The instance is not used again; it is built for the static configuration it fills in
            // its constructor, which happens before the JSON is loaded.
            ToolInit toolInit = new ToolInit();
            ConsoleSwitch consoleSwitch = new ConsoleSwitch();

            int ret = consoleSwitch.LoadJson(path);
            
            // A LoadJson result of 0 is taken as failure, so no binary is generated.
            if (ret == 0)
            {
                return;
            }

            // Selects binary output as the interface before generation reads ToolConfig.
            ToolConfig.SavedIF = ToolConfig.Interface.BINARY;
            consoleSwitch.GenerateBinary906x();
            FreeConsole();
        }


        /// <summary>
        /// Has the AssemblyResolve handler signature; it returns a dependency that is stored as a
        /// manifest resource in this assembly.
        /// </summary>
        private static Assembly OnResolveAssembly(object sender, ResolveEventArgs args)
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();

            // Get the Name of the AssemblyFile
            var assemblyName = new AssemblyName(args.Name);
            var dllName = assemblyName.Name + ".dll";
            // An assembly with a culture is looked up as "culture/name.dll", for example
            // "fr-FR/Foo.dll"; a culture-neutral one is looked up as "Foo.dll".
            if (!assemblyName.CultureInfo.Equals(CultureInfo.InvariantCulture))
            {
                dllName = string.Format("{0}/{1}", assemblyName.CultureInfo, dllName);
            }

            // Load from Embedded Resources - This function is not called if the Assembly is in the Application Folder
            using (Stream stream = thisAssembly.GetManifestResourceStream(dllName))
            {
                // Returning null reports to the runtime that this handler could not resolve the
                // assembly.
                if (stream == null) return null;
                var block = new byte[stream.Length];
                stream.Read(block, 0, block.Length);
                return Assembly.Load(block);
            } // stream disposed here
        }
    }

    public class ToolInit
    {
        public TabSwitchVM tabSwitchVM;
        public GlobalStackingVM tabStackingVM;
        TabGeneralVM tabGeneralVM;
        public List<EntryStackingVM> stacking_member = new List<EntryStackingVM>();
        /// <summary>
        /// Default interface label and MAC address strings, passed unchanged to TabGeneralVM.
        /// </summary>
        string selectedEtherIfView = "Select An Interface";
        string[] sourceMacView = { "00", "00", "00", "00", "00", "00" };
        string[] destMacView = { "00", "E0", "4C", "00", "00", "00" };

        public ToolInit()
        {
            ConfigHandler ch = new ConfigHandler();
            string configfilename = "DefaultConfig906x.json";
            // The default configuration file is loaded before the view models are created.
            ch.loadConfig(configfilename);
            tabSwitchVM = new TabSwitchVM();
            tabStackingVM = new GlobalStackingVM();
            StackingConfig.StkConfig = false;
            tabGeneralVM = new TabGeneralVM(selectedEtherIfView, sourceMacView, destMacView, false, false);

            int j = 0;

            // All eight stacking-port flags are cleared first, so only entries read below can
            // enable a port.
            for (int i = 0; i < 8; i++)
                ToolConfig.StkPortEnbl[i] = false;

            StackingConfig.GroupID = tabStackingVM.GroupID;
            // The list is cleared before it is refilled, so constructing again does not duplicate
            // entries.
            StackingConfig.entryStackingVMs.Clear();
            // Each entry maps to two consecutive flags: S0 of entry k goes to index 2k and S1 to
            // 2k+1, so the third entry sets indices 4 and 5. A port counts as enabled unless it
            // reads "OFF" or "N/A".
            foreach (EntryStackingVM entryStackingVM in tabStackingVM.StackingList)
            {
                StackingConfig.entryStackingVMs.Add(entryStackingVM);
                if (entryStackingVM.S0 != "OFF" && entryStackingVM.S0 != "N/A")
                    ToolConfig.StkPortEnbl[j] = true;
                if (entryStackingVM.S1 != "OFF" && entryStackingVM.S1 != "N/A")
                    ToolConfig.StkPortEnbl[j + 1] = true;
                j = j + 2;
            }
        }
    }

}
