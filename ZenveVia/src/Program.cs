using System;
using CommandLine;
using ETHflash_Lib;

namespace ZenveVia
{
    class Program
    {
        /// <summary>
        /// Process exit codes for the flash verb; the values are part of the tool's external
        /// interface, so keep them stable.
        /// </summary>
        public enum RETURN
        {
            IO = 0,
            ARG_MISSING = 1,
            NO_FLASHFILE = 2,
            ETH_MISSING = 3,
            MAC_ISSUE = 4,
            FORMAT_ISSUE = 5,
            DLL_MISSING = 6,
            ETH_ISSUE = 7,
            ETH_NO_CONNECTION = 8,
            FILE_TOOBIG = 9,
            FILE_EMPTY = 10,
            ERR_API = 11,
            ETH_TIMEOUT = 12,
            FILE_ERROR = 13,
        }


        /// <summary>
        /// Order fixes the values: each member equals the hex value in its comment, so inserting or
        /// reordering members shifts every later code.
        /// </summary>
        public enum rt_error_code_e
        {
            RT_ERR_OK,              /* 0x00 No error                       */
            RT_ERR_FAILED,          /* 0x01 General error                  */
            RT_ERR_INPUT,           /* 0x02 Invalid input parameters       */
            RT_ERR_UNIT_ID,         /* 0x03 Unit id error                  */
            RT_ERR_PORT_ID,         /* 0x04 Invalid port number            */
            RT_ERR_PORT_MASK,       /* 0x05 Invalid port mask              */
            RT_ERR_PORT_LINKDOWN,   /* 0x06 Link is down                   */
            RT_ERR_ENTRY_INDEX,     /* 0x07 Error index of table entry     */
            RT_ERR_NULL_POINTER,    /* 0x08 Null pointer                   */
            RT_ERR_QUEUE_ID,        /* 0x09 Invalid queue number           */
            RT_ERR_QUEUE_NUM,       /* 0x0a No queue or queue is deadlock  */
            RT_ERR_BUSYWAIT_TIMEOUT,/* 0x0b Polling completed condition timeout */
            RT_ERR_MAC,             /* 0x0c Invalid mac address            */
            RT_ERR_OUT_OF_RANGE,    /* 0x0d out of table range             */
            RT_ERR_CHIP_NOT_SUPPORTED,  /* 0x0e Unsupported chip family       */
            RT_ERR_SMI,             /* 0x0f SMI read/write error           */
            RT_ERR_NOT_INIT,        /* 0x10 The module is not initial      */
            RT_ERR_CHIP_NOT_FOUND,  /* 0x11 The chip is not found          */
            RT_ERR_NOT_ALLOWED,     /* 0x12 Actions are not allowed        */
            RT_ERR_DRIVER_NOT_FOUND,/* 0x13 The driver is not hooked       */
            RT_ERR_SEM_LOCK_FAILED, /* 0x14 Semaphore locked failed        */
            RT_ERR_SEM_UNLOCK_FAILED,/* 0x15 Semaphore unlocked failed     */
            RT_ERR_ENABLE,          /* 0x16 Invalid enable input           */
            RT_ERR_TBL_FULL,        /* 0x17 Tables are full                */
            RT_ERR_NO_ACK,		    /* 0x18 There's no ack response     */
            RT_ERR_PORT_MODE,       /* 0x19 Port mode error             */
            RT_ERR_END              /* 0x1a Mark of error code enum end    */
        }


        //ETHflash object
        static ETHflash_Lib.ETHflash_Lib ethFlash = new ETHflash_Lib.ETHflash_Lib();


        public static void Main(params string[] args)
        {
            // Exactly one verb is acted on; "flash" is the default verb, so arguments with no verb
            // are parsed as FlashOptions. Parse errors only print a message and the exit code
            // stays 0.
            var parseResult = Parser.Default.ParseArguments<FlashOptions, DeviceOptions>(args)
             .WithParsed<FlashOptions>(options => runFlashProcess(options))
             .WithParsed<DeviceOptions>(options => printDeviceList(options))
             .WithNotParsed(errors=>Console.WriteLine("ERROR: Wrong parameters!"));
        }


        [Verb("flash", isDefault: true, HelpText = "Flashes the given File to the addressed device. Type -f --help for more information")]
        class FlashOptions
        {
            [Option('m', "mac", Required = true, HelpText = "Set mac address of local source device.")]
            public string mac { get; set; }
            [Option('f', "file", Required = true, HelpText = "Set filename of binary.")]
            public string file { get; set; }
        }

        [Verb("devices", isDefault: false, HelpText = "Prints the availiable network devices on local mashine.")]
        class DeviceOptions
        {
            /// <summary>
            /// The option is never read; it only gives the "devices" verb an option of its own.
            /// </summary>
            [Option('d', "dummy", Required = false, HelpText = "Dummy option.")]
            public string dummy { get; set; }
        }

        static int runFlashProcess(FlashOptions opts)
        {
            // Starts as IO (0); a thrown exception prints its message and ends the process with
            // ERR_API, so the shell does not see a failed flash as a success.
            int exitCode = (int)Program.RETURN.IO;

            try
            {
                // The third argument is a fixed MAC handed to the library next to the technician's
                // local adapter MAC; its meaning is decided inside ETHflash_Lib.
                exitCode = (int)ethFlash.flash(opts.file, opts.mac, "00:E0:4C:00:00:00");
            }
            catch (Exception e)
            {
                Console.WriteLine("An exception was thrown.");
                Console.WriteLine(e.Message);
                exitCode = (int)RETURN.ERR_API;

                // Exception.Data is never null, so Count is safe to read; the block prints only
                // when the thrower attached key/value details.
                if (e.Data.Count > 0)
                {
                    Console.WriteLine("  Extra details:");
                    foreach (System.Collections.DictionaryEntry de in e.Data)
                        Console.WriteLine("    Key: {0,-20}      Value: {1}",
                           "'" + de.Key.ToString() + "'", de.Value);
                }
            }

            // Only a nonzero result ends the process here, so the shell sees the RETURN code; zero
            // falls through and Main exits normally with code 0.
            if (exitCode != (int)RETURN.IO)
            {
                System.Environment.Exit(exitCode);
            }

            return exitCode;
        }

        static int printDeviceList(DeviceOptions options)
        {
            // Listing devices has no failure code of its own; this always returns IO (0), even
            // after an exception.
            int exitCode = (int)Program.RETURN.IO;

            try
            {
                ethFlash.printEthDevices();
            }
            catch (Exception e)
            {
                Console.WriteLine("An exception was thrown.");
                Console.WriteLine(e.Message);

                if (e.Data.Count > 0)
                {
                    Console.WriteLine("  Extra details:");
                    foreach (System.Collections.DictionaryEntry de in e.Data)
                        Console.WriteLine("    Key: {0,-20}      Value: {1}",
                           "'" + de.Key.ToString() + "'", de.Value);
                }
            }
            return exitCode;
        }
    }
}
