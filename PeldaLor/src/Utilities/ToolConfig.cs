/*
 * Holds the tool's process-wide settings in one static class and wraps the native switch SDK
 * libraries that reach the device over I2C, SPI, MDC/MDIO or Ethernet. SelectedToolVersion picks
 * which import family CheckConn and Init call, SavedIF picks which read import runs, and Savedchip
 * picks the identification value CheckConn expects back from address 0x4A46FFFC. Assigning
 * SavedS0Chip rebuilds EnabledPorts through ModifyEnabledPorts, which needs EnabledPorts to hold a
 * list already. CheckVer runs CheckConn first and only then reads a second address to derive a
 * chip model from four of its bits. Most remaining members are plain static fields and properties,
 * many in four copies without suffix and with _S1, _S2 and _S3, readable and writable from any
 * thread with no locking.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PcapDotNet.Core;
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace PeldaLor.Utilities
{
    using static DataType;
    
    /// <summary>
    /// Being static, every member exists once per process (once per AppDomain on .NET Framework)
    /// and the field initializers all run when the type is first touched, so the large byte tables
    /// further down are allocated at that moment whether or not stacking is used.
    /// </summary>
    public static class ToolConfig
    {
        /// <summary>
        /// Every NORVOLIO9040 import binds to this name, and with it the OBRODEX path of CheckConn
        /// and Init and every read CheckVer makes. The runtime loads the library on the first call
        /// to one of those imports, so a missing file shows up as a DllNotFoundException at that
        /// call, which CheckConn turns into false and Init into EXCEPTION.
        /// </summary>
        public const string PeldaLor_SDK904X = "PeldaLor_SDK904X.dll";
        public const string PeldaLor_SDK906X = "PeldaLor_SDK906X.dll";
        /// <summary>
        /// Every NORVOLIO906X import below is bound to this file name.
        /// </summary>
        public const string PeldaLor_SDK6620 = "PeldaLor_SDK6620.dll";

        /// <summary>
        /// Member order fixes the numeric values. NORVOLIO9075AVA is 0, the default for any unset Chip
        /// field, and CheckConn compares Savedchip with 0. New models should be appended, not
        /// inserted.
        /// </summary>
        public enum Chip
        {
            NORVOLIO9075AVA,
            /// <summary>
            /// CheckVer only ever assigns this model and the next three (NORVOLIO9043AA,
            /// NORVOLIO9044AA, NORVOLIO9044AB, NORVOLIO9047AA), decoded from bits 7..4 of its
            /// version read; every other member has to be set by a caller.
            /// </summary>
            NORVOLIO9043AA,
            NORVOLIO9044AA,
            NORVOLIO9044AB,
            NORVOLIO9047AA,
            NORVOLIO9072AV2,
            NORVOLIO9072AV3,
            NORVOLIO9072AVA,
            NORVOLIO9068AV2,
            NORVOLIO9068AV3,
            NORVOLIO9068AVA,
            NORVOLIO9075AV2,
            NORVOLIO9075AV3,
            NORVOLIO9054AVA,
            NORVOLIO9068BA,
            NORVOLIO9066BA,
            NORVOLIO9048BA,
            NORVOLIO9046BA,
        };
        /// <summary>
        /// Holds NORVOLIO9075AVA, the zero member, until a caller assigns Savedchip.
        /// </summary>
        private static Chip savedchip;
        /// <summary>
        /// The per-model port enums map a port name to the number ModifyEnabledPorts stores in
        /// EnabledPorts. Values here are explicit and gapped, so the list for NORVOLIO9043AA is [0,
        /// 1, 5]: three entries, and the third entry is 5, not 2. Code walking EnabledPorts by
        /// position must read the stored value to learn the port number.
        /// </summary>
        public enum NORVOLIO9043AAPort { P0 = 0, P1 = 1, P5 = 5 };
        /// <summary>
        /// Skips 1..3, so NORVOLIO9044AA yields [0, 4, 5, 6].
        /// </summary>
        public enum NORVOLIO9044AAPort {  P0 = 0, P4 = 4, P5 = 5, P6 = 6 };
        /// <summary>
        /// NORVOLIO9044AB yields [0, 1, 4, 5], sharing only 0, 4 and 5 with NORVOLIO9044AA.
        /// </summary>
        public enum NORVOLIO9044ABPort {  P0 = 0, P1 = 1, P4 = 4, P5 = 5} ;
        /// <summary>
        /// Seven consecutive ports, 0..6, with names and values equal.
        /// </summary>
        public enum NORVOLIO9047AAPort {  P0 = 0, P1 = 1, P2 = 2, P3 = 3, P4 = 4, P5 = 5, P6 = 6 };
        /// <summary>
        /// Shared by the three NORVOLIO9072A chips; twelve ports, 0..11, names and values equal.
        /// </summary>
        public enum NORVOLIO9072APort { P0 = 0, P1 = 1, P2 = 2, P3 = 3, P4 = 4, P5 = 5, P6 = 6, P7 = 7, P8 = 8, P9 = 9, P10 = 10, P11 = 11 };
        /// <summary>
        /// Implicit numbering starts at 0, so P14 is 14; fifteen ports, the same range as PortIndex
        /// and as the fifteen-slot per-port arrays such as PerPortPtp and IsGateEnabled.
        /// </summary>
        public enum NORVOLIO9075APort { P0, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10, P11, P12, P13, P14};
        /// <summary>
        /// Names and values differ here: P0 is 4 and P7 is 11, so the name P3 stores 7. Anything
        /// keyed by the enum name rather than its value lands four places off for the three 9068A
        /// chips.
        /// </summary>
        public enum NORVOLIO9068APort { P0=4, P1=5, P2=6, P3=7, P4=8, P5=9, P6=10, P7=11 };
        /// <summary>
        /// There is no P10 member, so EnabledPorts for NORVOLIO9054AVA has 14 entries: 0..9 and 11..14.
        /// </summary>
        public enum NORVOLIO9054APort { P0 = 0, P1 = 1, P2 = 2, P3 = 3, P4 = 4, P5 = 5, P6 = 6, P7 = 7, P8 = 8, P9 = 9, P11 = 11, P12 = 12, P13 = 13, P14 = 14 };
        /// <summary>
        /// Plain numbering 0..7, so NORVOLIO9068BA gets [0..7] while the 9068A variants get [4..11]
        /// from the enum above.
        /// </summary>
        public enum NORVOLIO9068BAPort { P0 = 0, P1 = 1,  P2 = 2, P3 = 3, P4 = 4, P5 = 5, P6 = 6, P7 = 7 };
        /// <summary>
        /// Six ports 0..5; NORVOLIO9046BAPort below has the same members and values.
        /// </summary>
        public enum NORVOLIO9066BAPort { P0 = 0, P1 = 1,  P2 = 2, P3 = 3, P4 = 4, P5 = 5 };
        public enum NORVOLIO9048BAPort { P0 = 0, P1 = 1,  P2 = 2, P3 = 3, P4 = 4, P5 = 5, P6 = 6, P7 = 7 };
        public enum NORVOLIO9046BAPort { P0 = 0, P1 = 1,  P2 = 2, P3 = 3, P4 = 4, P5 = 5  };
        /// <summary>
        /// Backed by uint, so it converts to and from the uint values the imports use without sign
        /// handling; P0..P14 are 0..14 and cover the highest port number any model enum above
        /// produces, 14, reached by the 9075 and 9054 models.
        /// </summary>
        public enum PortIndex : uint
        {
            P0,
            P1,
            P2,
            P3,
            P4,
            P5,
            P6,
            P7,
            P8,
            P9,
            P10,
            P11,
            P12,
            P13,
            P14
        };
        /// <summary>
        /// Four values, 0..3, backed by uint; nothing in this class converts between these and the
        /// _S1, _S2 and _S3 copies of the settings below.
        /// </summary>
        public enum SwitchIndex : uint
        {
            S0,
            S1,
            S2,
            S3
        }
        /// <summary>
        /// SavedIF holds one of these and CheckConn and CheckVer choose their read import from it.
        /// BINARY has no branch in CheckConn, so it returns false for it, and CheckVer, which calls
        /// CheckConn first, then returns 1.
        /// </summary>
        public enum Interface
        {
            /// <summary>
            /// I2C is the zero member, so SavedIF reads as I2C until some caller assigns it.
            /// </summary>
            I2C,
            BINARY,
            MDC_MDIO,
            SPI,
            ETHERNET
        }
        /// <summary>
        /// Main is the zero member and is also the explicit starting value of all four
        /// selectedOtpFunction fields.
        /// </summary>
        public enum OtpFunction
        {
            Main,
            Pcie,
            Secure,
            Stacking,
            DualImg,
            test
        }
        /// <summary>
        /// NORVOLIO906X is 0, so the new ToolVersion() default below selects the 906X library family.
        /// </summary>
        public enum ToolVersion
        {
            NORVOLIO906X,
            /// <summary>
            /// Selects the imports from the 904X library in CheckConn and Init.
            /// </summary>
            OBRODEX
        }
        /// <summary>
        /// Null until a caller assigns a parsed JSON object; the setter stores whatever reference
        /// it is given.
        /// </summary>
        public static JObject ConfigObj { get; set; }

        /// <summary>
        /// Auto-property, so it starts at PortIndex.P0 until assigned.
        /// </summary>
        public static PortIndex SavedPort { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until a caller assigns a list. ModifyEnabledPorts
        /// calls Clear on it first, so that method, and therefore the SavedS0Chip setter, throws
        /// NullReferenceException before a list is assigned. The list is rebuilt in place, so any
        /// caller holding the same reference sees the new contents.
        /// </summary>
        public static List<int> EnabledPorts { get; set; }
        #region Modify EnabledPorts
        /// <summary>
        /// Replaces the contents of EnabledPorts with the port numbers of the given chip, in
        /// ascending order, taken from that chip's port enum. It clears first, so calling it twice
        /// with the same chip gives the same list rather than duplicates. All eighteen Chip members
        /// have a case; a value cast from an int outside them matches none and leaves the list
        /// empty. It takes the chip as a parameter instead of reading a field, and the only caller
        /// shown is the SavedS0Chip setter.
        /// </summary>
        public static void ModifyEnabledPorts(Chip savedChip)
        {
            EnabledPorts.Clear();
            switch (savedChip)
            {
                case Chip.NORVOLIO9043AA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9043AAPort.P0);
                        EnabledPorts.Add((int)NORVOLIO9043AAPort.P1);
                        EnabledPorts.Add((int)NORVOLIO9043AAPort.P5);
                        break;
                    }
                case Chip.NORVOLIO9044AA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9044AAPort.P0);
                        EnabledPorts.Add((int)NORVOLIO9044AAPort.P4);
                        EnabledPorts.Add((int)NORVOLIO9044AAPort.P5);
                        EnabledPorts.Add((int)NORVOLIO9044AAPort.P6);
                        break;
                    }
                case Chip.NORVOLIO9044AB:
                    {
                        EnabledPorts.Add((int)NORVOLIO9044ABPort.P0);
                        EnabledPorts.Add((int)NORVOLIO9044ABPort.P1);
                        EnabledPorts.Add((int)NORVOLIO9044ABPort.P4);
                        EnabledPorts.Add((int)NORVOLIO9044ABPort.P5);
                        break;
                    }
                // Seven ports, 0..6; the largest list among the 904X models in this switch.
                case Chip.NORVOLIO9047AA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9047AAPort.P0);
                        EnabledPorts.Add((int)NORVOLIO9047AAPort.P1);
                        EnabledPorts.Add((int)NORVOLIO9047AAPort.P2);
                        EnabledPorts.Add((int)NORVOLIO9047AAPort.P3);
                        EnabledPorts.Add((int)NORVOLIO9047AAPort.P4);
                        EnabledPorts.Add((int)NORVOLIO9047AAPort.P5);
                        EnabledPorts.Add((int)NORVOLIO9047AAPort.P6);
                        break;
                    }
                // AVA, AV2 and AV3 share NORVOLIO9072APort and produce the same twelve ports, 0..11.
                case Chip.NORVOLIO9072AVA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9072APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P7);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P8);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P9);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P10);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P11);
                        break;
                    }
                case Chip.NORVOLIO9072AV2:
                    {
                        EnabledPorts.Add((int)NORVOLIO9072APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P7);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P8);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P9);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P10);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P11);
                        break;
                    }
                case Chip.NORVOLIO9072AV3:
                    {
                        EnabledPorts.Add((int)NORVOLIO9072APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P7);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P8);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P9);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P10);
                        EnabledPorts.Add((int)NORVOLIO9072APort.P11);
                        break;
                    }
                // NORVOLIO9075AVA, AV2 and AV3 each add fifteen ports, 0..14. Since
                // NORVOLIO9075AVA is the zero member, this is also the case taken when a
                // never-assigned Chip value is passed.
                case Chip.NORVOLIO9075AVA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9075APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P7);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P8);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P9);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P10);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P11);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P12);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P13);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P14);
                        break;
                    }
                case Chip.NORVOLIO9075AV2:
                    {
                        EnabledPorts.Add((int)NORVOLIO9075APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P7);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P8);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P9);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P10);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P11);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P12);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P13);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P14);
                        break;
                    }
                case Chip.NORVOLIO9075AV3:
                    {
                        EnabledPorts.Add((int)NORVOLIO9075APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P7);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P8);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P9);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P10);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P11);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P12);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P13);
                        EnabledPorts.Add((int)NORVOLIO9075APort.P14);
                        break;
                    }
                // The three 9068A variants produce 4..11 through NORVOLIO9068APort's offset values, not
                // 0..7 as NORVOLIO9068BA does.
                case Chip.NORVOLIO9068AV2:
                    {
                        EnabledPorts.Add((int)NORVOLIO9068APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P7);
                        break;
                    }
                case Chip.NORVOLIO9068AV3:
                    {
                        EnabledPorts.Add((int)NORVOLIO9068APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P7);
                        break;
                    }
                case Chip.NORVOLIO9068AVA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9068APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9068APort.P7);
                        break;
                    }
                // Skips P10, giving 0..9 and then 11..14, so EnabledPorts.Contains(10) is false
                // for this chip while Contains(14) is true.
                case Chip.NORVOLIO9054AVA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9054APort.P0);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P1);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P2);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P3);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P4);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P5);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P6);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P7);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P8);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P9);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P11);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P12);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P13);
                        EnabledPorts.Add((int)NORVOLIO9054APort.P14);
                        break;
                    }
                // Plain 0..7, whereas the 9068A variants above give 4..11.
                case Chip.NORVOLIO9068BA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9068BAPort.P0);
                        EnabledPorts.Add((int)NORVOLIO9068BAPort.P1);
                        EnabledPorts.Add((int)NORVOLIO9068BAPort.P2);
                        EnabledPorts.Add((int)NORVOLIO9068BAPort.P3);
                        EnabledPorts.Add((int)NORVOLIO9068BAPort.P4);
                        EnabledPorts.Add((int)NORVOLIO9068BAPort.P5);
                        EnabledPorts.Add((int)NORVOLIO9068BAPort.P6);
                        EnabledPorts.Add((int)NORVOLIO9068BAPort.P7);
                        break;
                    }
                // Six ports, 0..5; NORVOLIO9046BA below yields the same list.
                case Chip.NORVOLIO9066BA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9066BAPort.P0);
                        EnabledPorts.Add((int)NORVOLIO9066BAPort.P1);
                        EnabledPorts.Add((int)NORVOLIO9066BAPort.P2);
                        EnabledPorts.Add((int)NORVOLIO9066BAPort.P3);
                        EnabledPorts.Add((int)NORVOLIO9066BAPort.P4);
                        EnabledPorts.Add((int)NORVOLIO9066BAPort.P5);
                        break;
                    }
                // Same [0..7] list as NORVOLIO9068BA.
                case Chip.NORVOLIO9048BA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9048BAPort.P0);
                        EnabledPorts.Add((int)NORVOLIO9048BAPort.P1);
                        EnabledPorts.Add((int)NORVOLIO9048BAPort.P2);
                        EnabledPorts.Add((int)NORVOLIO9048BAPort.P3);
                        EnabledPorts.Add((int)NORVOLIO9048BAPort.P4);
                        EnabledPorts.Add((int)NORVOLIO9048BAPort.P5);
                        EnabledPorts.Add((int)NORVOLIO9048BAPort.P6);
                        EnabledPorts.Add((int)NORVOLIO9048BAPort.P7);
                        break;
                    }
                case Chip.NORVOLIO9046BA:
                    {
                        EnabledPorts.Add((int)NORVOLIO9046BAPort.P0);
                        EnabledPorts.Add((int)NORVOLIO9046BAPort.P1);
                        EnabledPorts.Add((int)NORVOLIO9046BAPort.P2);
                        EnabledPorts.Add((int)NORVOLIO9046BAPort.P3);
                        EnabledPorts.Add((int)NORVOLIO9046BAPort.P4);
                        EnabledPorts.Add((int)NORVOLIO9046BAPort.P5);
                        break;
                    }
            }
        }
        #endregion
        #region extern "C" DLL call
        //=========9040_DLL===========
        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_I2C_READ(uint regAddr, ref uint regVal);

        /// <summary>
        /// The REGIF read imports share one shape: a 32-bit address passed by value, the result
        /// written back through the ref uint (marshalled as a pointer to a 32-bit value), and an
        /// int status of which the callers here accept only 0 as success. The I2C read just above
        /// has the same signature.
        /// </summary>
        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_SPI_READ(uint regAddr, ref uint regVal);

        /// <summary>
        /// Chosen in CheckConn and CheckVer when SavedIF is MDC_MDIO.
        /// </summary>
        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_MDCMDIO_READ(uint regAddr, ref uint regVal);

        /// <summary>
        /// Chosen for ETHERNET; CheckConn calls it without the USB device check it makes before the
        /// three other reads.
        /// </summary>
        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_ETHERNET_READ(uint regAddr, ref uint regVal);

        /// <summary>
        /// Cdecl means the caller removes the arguments from the stack, so each native export must
        /// be built with that convention for the stack to stay balanced after the call.
        /// </summary>
        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_I2C_init();

        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_SPI_init();

        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_MDCMDIO_init();

        /// <summary>
        /// EntryPoint binds this C# name to the export InitUSBIO_NEW; the 906X import
        /// NORVOLIO906X_InitUSBIO_NEW binds the same export name inside the 6620 library. Init maps
        /// its result 1 to USBIO_DEVICE_NOT_FOUND, 2 to USBIO_DEVICE_CONFIG_ERROR and anything else
        /// to success.
        /// </summary>
        [DllImport(PeldaLor_SDK904X, EntryPoint = "InitUSBIO_NEW", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_InitUSBIO_NEW();

        /// <summary>
        /// Init calls this before InitUSBIO_NEW whenever the device check returns 0.
        /// </summary>
        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_I2C_CLOSE_USBIO_NEW();

        /// <summary>
        /// Its result is compared with 1 in CheckConn, where 1 ends the probe with false, and with
        /// 0 in Init, where 0 triggers the close call. Any other value passes both tests: CheckConn
        /// goes on to the read and Init skips the close.
        /// </summary>
        [DllImport(PeldaLor_SDK904X, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_NEW_USBIO_DEV_CHECK();

        //=========906X_DLL===========
        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_SET(uint regAddr, uint regVal);

        /// <summary>
        /// CheckConn uses GET and then SET on address 0xFFFF01 to save the current contents, write
        /// 0x4a for the probe, and write the saved value back before returning from its interface
        /// branches. Without an EntryPoint, the method name itself is the export looked up, so
        /// renaming these C# methods breaks the binding.
        /// </summary>
        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_GET(uint regAddr, ref uint regVal);

        /// <summary>
        /// The 906X reads keep the same shape as the 9040 reads: address in, value through the ref
        /// uint, int status with 0 meaning success to the callers here.
        /// </summary>
        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_I2C_READ(uint regAddr, ref uint regVal);

        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SPI_READ(uint regAddr, ref uint regVal);

        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_MDCMDIO_READ(uint regAddr, ref uint regVal);

        /// <summary>
        /// Named 9060, not 906X. The name must stay as it is because it is the exported symbol
        /// looked up in PeldaLor_SDK6620.dll.
        /// </summary>
        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9060_REGIF_ETHERNET_READ(uint regAddr, ref uint regVal);

        /// <summary>
        /// Declared void, so no status reaches the caller, unlike NORVOLIO9040_I2C_init which
        /// returns int.
        /// </summary>
        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NORVOLIO906X_I2C_init();

        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_SPI_init();

        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_MDCMDIO_init();

        /// <summary>
        /// Same export name as NORVOLIO9040_InitUSBIO_NEW but looked up in the 6620 library; the
        /// result codes are mapped the same way in Init.
        /// </summary>
        [DllImport(PeldaLor_SDK6620, EntryPoint = "InitUSBIO_NEW", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_InitUSBIO_NEW();

        /// <summary>
        /// Declared void; Init calls it when NORVOLIO906X_NEW_USBIO_DEV_CHECK returns 0.
        /// </summary>
        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NORVOLIO906X_I2C_CLOSE_USBIO_NEW();

        /// <summary>
        /// Same result handling as the 9040 check: 1 ends CheckConn with false after restoring
        /// 0xFFFF01, and 0 makes Init call the close import first.
        /// </summary>
        [DllImport(PeldaLor_SDK6620, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_NEW_USBIO_DEV_CHECK();         
        #endregion

        //=======6620參數=======
        public static List<uint> StackReg = new List<uint>();
        private static int stackUnit; //0:Unit0, 1:Unit1, 2:Unit2
        private static int stackconfiglength;
        private static int stackmem; //1:I2c Failure
        /// <summary>
        /// Starts with eight false entries; being a List, its length is not fixed at eight, so
        /// callers can grow or shrink it.
        /// </summary>
        public static List<bool> StkPortEnbl = new List<bool> { false, false, false, false, false, false, false, false };
        private static int genImagecount;
        private static bool isStackingBuilt;
        private static bool manualStk;
        private static string stkMode;
        private static int masterpos;
        private static int whichstk;
        /// <summary>
        /// Explicitly false, which is also the default a bool field would get.
        /// </summary>
        private static bool isSavedToBin = false; //6620 manual存入bin檔
        private static bool updateStacking;
        private static long startDate;
        /// <summary>
        /// Starts with five entries, all XMII_PWR_END. The field is public and not readonly, so
        /// callers can replace single entries or the whole list.
        /// </summary>
        public static List<privevio_xmii_power_e> privevio_Xmii_Power_Es = new List<privevio_xmii_power_e>{ privevio_xmii_power_e.XMII_PWR_END, privevio_xmii_power_e.XMII_PWR_END, privevio_xmii_power_e.XMII_PWR_END, privevio_xmii_power_e.XMII_PWR_END, privevio_xmii_power_e.XMII_PWR_END };
        /// <summary>
        /// Public and writable, so 2728 holds only until a caller assigns another length.
        /// </summary>
        public static int QUARIREN_OTP_data_Len = 2728; //Default size
        /// <summary>
        /// PrioritySource holds the enum value and SelectedPrioritySource a separate string
        /// starting at "Default"; assigning one does not change the other.
        /// </summary>
        public static privevio_priority_extraction_source_e PrioritySource = privevio_priority_extraction_source_e.QOS_DEFAULT_PRIORITY;
        public static string SelectedPrioritySource = "Default";
        /// <summary>
        /// A string, not a number, starting at "0"; any parsing is left to its readers.
        /// </summary>
        public static string SelectedQueueRemappingPort = "0";
        /// <summary>
        /// Identity map: entry i holds i for all eight positions.
        /// </summary>
        public static uint[] PriDecQueueColumns = new UInt32[] { 0, 1, 2, 3, 4, 5, 6, 7 };
        /// <summary>
        /// Swaps the first two values, so entry 0 holds 1 and entry 1 holds 0, while entries 2..7
        /// hold their own index. PriDecOuterColumns and the two PriRmk inner and outer arrays below
        /// start with the same contents, but each is its own array, so changing one leaves the
        /// others as they were.
        /// </summary>
        public static uint[] PriDecInnerColumns = new UInt32[] { 1, 0, 2, 3, 4, 5, 6, 7 };
        public static uint[] PriDecOuterColumns = new UInt32[] { 1, 0, 2, 3, 4, 5, 6, 7 };
        /// <summary>
        /// The eight PriDecDscpColumn arrays of eight entries each give 64 values, one for each
        /// number in the ranges their names carry. Read that way, 20 falls in PriDecDscpColumn16_23
        /// at index 20 - 16 = 4, which holds 2, and 63 falls in PriDecDscpColumn56_63 at index 7,
        /// which holds 7. The values never fall from one position to the next across the set,
        /// rising from 0 to 7.
        /// </summary>
        public static uint[] PriDecDscpColumn0_7 = new UInt32[] { 0, 0, 0, 0, 0, 0, 0, 0 };
        public static uint[] PriDecDscpColumn8_15 = new UInt32[] { 0, 0, 0, 0, 1, 1, 1, 1 };
        public static uint[] PriDecDscpColumn16_23 = new UInt32[] { 1, 1, 2, 2, 2, 2, 2, 2 };
        public static uint[] PriDecDscpColumn24_31 = new UInt32[] { 3, 3, 3, 3, 3, 3, 4, 4 };
        public static uint[] PriDecDscpColumn32_39 = new UInt32[] { 4, 4, 4, 4, 5, 5, 5, 5 };
        public static uint[] PriDecDscpColumn40_47 = new UInt32[] { 5, 5, 5, 5, 5, 5, 5, 5 };
        public static uint[] PriDecDscpColumn48_55 = new UInt32[] { 6, 6, 6, 6, 6, 6, 6, 6 };
        public static uint[] PriDecDscpColumn56_63 = new UInt32[] { 6, 6, 6, 6, 7, 7, 7, 7 };
        public static uint[] PriRmkInnerColumns = new UInt32[] { 1, 0, 2, 3, 4, 5, 6, 7 };
        public static uint[] PriRmkOuterColumns = new UInt32[] { 1, 0, 2, 3, 4, 5, 6, 7 };
        /// <summary>
        /// Entry i holds 8 × i, so index 3 holds 24 and index 7 holds 56; each value is also the
        /// first number of the range named by the matching PriDecDscpColumn array.
        /// </summary>
        public static uint[] PriRmkDscpColumns = new UInt32[] { 0, 8, 16, 24, 32, 40, 48, 56 };
        /// <summary>
        /// The bool[11] arrays are indexed 0..10 and start all false; each suffix group repeats the
        /// same seventeen arrays. Index 11 or above throws IndexOutOfRangeException, even though
        /// PortIndex runs to 14.
        /// </summary>
        public static bool[] TC10SC_Ports = new bool[11];
        public static bool[] AcceptLP_Ports = new bool[11];
        public static bool[] ForwardSR_Ports = new bool[11];
        public static bool[] WholeChipS_Ports = new bool[11];
        public static bool[] ForwardLP_Ports = new bool[11];
        public static bool[] DisableRWD_Ports = new bool[11];
        public static bool[] RemoteWakeEnable = new bool[11];
        /// <summary>
        /// RemoteWakePorts arrays exist for 0..7, 9 and 10 in every suffix group; there is no
        /// RemoteWakePorts_8 array in any group.
        /// </summary>
        public static bool[] RemoteWakePorts_0 = new bool[11];
        public static bool[] RemoteWakePorts_1 = new bool[11];
        public static bool[] RemoteWakePorts_2 = new bool[11];
        public static bool[] RemoteWakePorts_3 = new bool[11];
        public static bool[] RemoteWakePorts_4 = new bool[11];
        public static bool[] RemoteWakePorts_5 = new bool[11];
        public static bool[] RemoteWakePorts_6 = new bool[11];
        public static bool[] RemoteWakePorts_7 = new bool[11];
        public static bool[] RemoteWakePorts_9 = new bool[11];
        public static bool[] RemoteWakePorts_10 = new bool[11];
        /// <summary>
        /// First array of the _S1 group; the _S2 and _S3 groups below repeat the same seventeen
        /// arrays of eleven entries with the same names and suffix.
        /// </summary>
        public static bool[] TC10SC_Ports_S1 = new bool[11];
        public static bool[] AcceptLP_Ports_S1 = new bool[11];
        public static bool[] ForwardSR_Ports_S1 = new bool[11];
        public static bool[] WholeChipS_Ports_S1 = new bool[11];
        public static bool[] ForwardLP_Ports_S1 = new bool[11];
        public static bool[] DisableRWD_Ports_S1 = new bool[11];
        public static bool[] RemoteWakeEnable_S1 = new bool[11];
        public static bool[] RemoteWakePorts_0_S1 = new bool[11];
        public static bool[] RemoteWakePorts_1_S1 = new bool[11];
        public static bool[] RemoteWakePorts_2_S1 = new bool[11];
        public static bool[] RemoteWakePorts_3_S1 = new bool[11];
        public static bool[] RemoteWakePorts_4_S1 = new bool[11];
        public static bool[] RemoteWakePorts_5_S1 = new bool[11];
        public static bool[] RemoteWakePorts_6_S1 = new bool[11];
        public static bool[] RemoteWakePorts_7_S1 = new bool[11];
        public static bool[] RemoteWakePorts_9_S1 = new bool[11];
        public static bool[] RemoteWakePorts_10_S1 = new bool[11];
        public static bool[] TC10SC_Ports_S2 = new bool[11];
        public static bool[] AcceptLP_Ports_S2 = new bool[11];
        public static bool[] ForwardSR_Ports_S2 = new bool[11];
        public static bool[] WholeChipS_Ports_S2 = new bool[11];
        public static bool[] ForwardLP_Ports_S2 = new bool[11];
        public static bool[] DisableRWD_Ports_S2 = new bool[11];
        public static bool[] RemoteWakeEnable_S2 = new bool[11];
        public static bool[] RemoteWakePorts_0_S2 = new bool[11];
        public static bool[] RemoteWakePorts_1_S2 = new bool[11];
        public static bool[] RemoteWakePorts_2_S2 = new bool[11];
        public static bool[] RemoteWakePorts_3_S2 = new bool[11];
        public static bool[] RemoteWakePorts_4_S2 = new bool[11];
        public static bool[] RemoteWakePorts_5_S2 = new bool[11];
        public static bool[] RemoteWakePorts_6_S2 = new bool[11];
        public static bool[] RemoteWakePorts_7_S2 = new bool[11];
        public static bool[] RemoteWakePorts_9_S2 = new bool[11];
        public static bool[] RemoteWakePorts_10_S2 = new bool[11];
        public static bool[] TC10SC_Ports_S3 = new bool[11];
        public static bool[] AcceptLP_Ports_S3 = new bool[11];
        public static bool[] ForwardSR_Ports_S3 = new bool[11];
        public static bool[] WholeChipS_Ports_S3 = new bool[11];
        public static bool[] ForwardLP_Ports_S3 = new bool[11];
        public static bool[] DisableRWD_Ports_S3 = new bool[11];
        public static bool[] RemoteWakeEnable_S3 = new bool[11];
        public static bool[] RemoteWakePorts_0_S3 = new bool[11];
        public static bool[] RemoteWakePorts_1_S3 = new bool[11];
        public static bool[] RemoteWakePorts_2_S3 = new bool[11];
        public static bool[] RemoteWakePorts_3_S3 = new bool[11];
        public static bool[] RemoteWakePorts_4_S3 = new bool[11];
        public static bool[] RemoteWakePorts_5_S3 = new bool[11];
        public static bool[] RemoteWakePorts_6_S3 = new bool[11];
        public static bool[] RemoteWakePorts_7_S3 = new bool[11];
        public static bool[] RemoteWakePorts_9_S3 = new bool[11];
        public static bool[] RemoteWakePorts_10_S3 = new bool[11];
        /// <summary>
        /// Fifteen entries, indexes 0..14, one per PortIndex value, unlike the eleven-entry arrays
        /// above; the three suffixed copies have the same size.
        /// </summary>
        public static bool[] PerPortPtp = new bool[15];
        public static bool[] PerPortPtp_S1 = new bool[15];
        public static bool[] PerPortPtp_S2 = new bool[15];
        public static bool[] PerPortPtp_S3 = new bool[15];
        /// <summary>
        /// The Len fields start at 0 and the table arrays start null. Nothing in this class keeps a
        /// Len equal to the Length of an array, so a reader must check the array for null and its
        /// length on its own rather than rely on the counter.
        /// </summary>
        public static int QbvGCL_Len = 0;
        public static int QbvSGOT_Len = 0;
        public static StTableGet_t[] QbvGCL_Table;
        public static St_QBV_SGOT_TableGet_t[] QbvSGOT_Table;
        public static int QbvGCL_Len_S1 = 0;
        public static int QbvSGOT_Len_S1 = 0;
        public static StTableGet_t[] QbvGCL_Table_S1;
        public static St_QBV_SGOT_TableGet_t[] QbvSGOT_Table_S1;
        public static int QbvGCL_Len_S2 = 0;
        public static int QbvSGOT_Len_S2 = 0;
        public static StTableGet_t[] QbvGCL_Table_S2;
        public static St_QBV_SGOT_TableGet_t[] QbvSGOT_Table_S2;
        public static int QbvGCL_Len_S3 = 0;
        public static int QbvSGOT_Len_S3 = 0;
        public static StTableGet_t[] QbvGCL_Table_S3;
        public static St_QBV_SGOT_TableGet_t[] QbvSGOT_Table_S3;
        /// <summary>
        /// Same pattern for the FrerStream and Psfp data: three counters starting at 0 and three
        /// St_Table_Data_Get_t arrays starting null, repeated for each suffix with no check linking
        /// them.
        /// </summary>
        public static int FrerStream_Len = 0;
        public static int PsfpGateWindow_Len = 0;
        public static int PsfpGcl_Len = 0;
        public static St_Table_Data_Get_t[] FrerStream_Table;
        public static St_Table_Data_Get_t[] PsfpGcl_Table;
        public static St_Table_Data_Get_t[] PsfpBaseTime_Table;
        public static int FrerStream_Len_S1 = 0;
        public static int PsfpGateWindow_Len_S1 = 0;
        public static int PsfpGcl_Len_S1 = 0;
        public static St_Table_Data_Get_t[] FrerStream_Table_S1;
        public static St_Table_Data_Get_t[] PsfpGcl_Table_S1;
        public static St_Table_Data_Get_t[] PsfpBaseTime_Table_S1;
        public static int FrerStream_Len_S2 = 0;
        public static int PsfpGateWindow_Len_S2 = 0;
        public static int PsfpGcl_Len_S2 = 0;
        public static St_Table_Data_Get_t[] FrerStream_Table_S2;
        public static St_Table_Data_Get_t[] PsfpGcl_Table_S2;
        public static St_Table_Data_Get_t[] PsfpBaseTime_Table_S2;
        public static int FrerStream_Len_S3 = 0;
        public static int PsfpGateWindow_Len_S3 = 0;
        public static int PsfpGcl_Len_S3 = 0;
        public static St_Table_Data_Get_t[] FrerStream_Table_S3;
        public static St_Table_Data_Get_t[] PsfpGcl_Table_S3;
        public static St_Table_Data_Get_t[] PsfpBaseTime_Table_S3;
        /// <summary>
        /// Fifteen entries per copy, indexes 0..14, the same range as PortIndex.
        /// </summary>
        public static bool[] IsGateEnabled = new bool[15];
        public static bool[] IsGateEnabled_S1 = new bool[15];
        public static bool[] IsGateEnabled_S2 = new bool[15];
        public static bool[] IsGateEnabled_S3 = new bool[15];
        /// <summary>
        /// uint counters starting at 0 for the unsuffixed copy and each of _S1, _S2 and _S3.
        /// </summary>
        public static uint Reg_Field_Write_len = 0;
        public static uint Reg_Field_Write_len_S1 = 0;
        public static uint Reg_Field_Write_len_S2 = 0;
        public static uint Reg_Field_Write_len_S3 = 0;
        /// <summary>
        /// Two ushort entries per copy, starting at 0.
        /// </summary>
        public static ushort[] colIdxTbl = new ushort[2];
        /// <summary>
        /// 1024 rows of 12 bytes is 12288 bytes, and rhAvailTbl is 1024 × 8 = 8192 bytes; with four
        /// copies of each, 4 × (12288 + 8192) = 81920 bytes are allocated when the class is first
        /// used.
        /// </summary>
        public static byte[,] slotTbl = new byte[1024, 12];
        public static byte[,] rhAvailTbl = new byte[1024, 8];
        /// <summary>
        /// ushort holds 0..65535, and an increment past 65535 wraps to 0 in the default unchecked
        /// context.
        /// </summary>
        public static ushort netRtNum = 0;
        public static ushort mcColEntryNum = 0;
        public static ushort[] colIdxTbl_S1 = new ushort[2];
        public static byte[,] slotTbl_S1 = new byte[1024, 12];
        public static byte[,] rhAvailTbl_S1 = new byte[1024, 8];
        public static ushort netRtNum_S1 = 0;
        public static ushort mcColEntryNum_S1 = 0;
        public static ushort[] colIdxTbl_S2 = new ushort[2];
        public static byte[,] slotTbl_S2 = new byte[1024, 12];
        public static byte[,] rhAvailTbl_S2 = new byte[1024, 8];
        public static ushort netRtNum_S2 = 0;
        public static ushort mcColEntryNum_S2 = 0;
        public static ushort[] colIdxTbl_S3 = new ushort[2];
        public static byte[,] slotTbl_S3 = new byte[1024, 12];
        public static byte[,] rhAvailTbl_S3 = new byte[1024, 8];
        public static ushort netRtNum_S3 = 0;
        public static ushort mcColEntryNum_S3 = 0;
            
        /// <summary>
        /// Null until a caller sets FirmwarePath.
        /// </summary>
        private static string firmwarePath;
        /// <summary>
        /// Starts at 0; the property accepts any int.
        /// </summary>
        private static int pureFlashorPatch;
        /// <summary>
        /// new ToolVersion() is the zero member, NORVOLIO906X.
        /// </summary>
        private static ToolVersion toolVersion = new ToolVersion();

        //0503
        private static Chip savedS0Chip;

        //0512
        private static byte selectedSwitchUnit; //0:Unit0 & 1:Unit1 & 2:Unit2 & 3:Unit3

        //0531
        private static bool isQUARIREN = false;
        /// <summary>
        /// The calibration fields start false (bools) or null (califile) and change only through
        /// their properties.
        /// </summary>
        private static bool caliselect;
        private static bool isgencali;
        private static string califile;
        /// <summary>
        /// A bool despite the name; it starts false.
        /// </summary>
        private static bool cfglen;
        private static bool is_attch_hash;

        //0606 Stacking
        private static Chip savedS1Chip; //1st unit stackport chip
        /// <summary>
        /// Like savedS1Chip and savedS3Chip, starts at NORVOLIO9075AVA; unlike savedS0Chip, their
        /// setters leave EnabledPorts untouched.
        /// </summary>
        private static Chip savedS2Chip; //2nd unit stackport chip
        private static Chip savedS3Chip; //3rd unit stackport chip

        //0607 Flash
        private static bool isToolUiUpdated = false;

        //0813
        private static bool calibrate9075 = false;
        /// <summary>
        /// Separate from calibrate9075; both start false and neither property setter touches the
        /// other.
        /// </summary>
        private static bool calibrateQUARIREN = false;

        //0829
        private static bool isSRAMchange = false;

        //0830
        private static bool programmer = false;

        //0907
        private static bool wup_p6 = false;
        /// <summary>
        /// Only P6 and P7 have such flags here, each starting false.
        /// </summary>
        private static bool wup_p7 = false;

        //0913 ICP
        private static OtpFunction selectedOtpFunction = OtpFunction.Main;
        /// <summary>
        /// All four copies start at Main, the zero member, which is also what they would hold
        /// without the initializer.
        /// </summary>
        private static OtpFunction selectedOtpFunction_S1 = OtpFunction.Main;
        private static OtpFunction selectedOtpFunction_S2 = OtpFunction.Main;
        private static OtpFunction selectedOtpFunction_S3 = OtpFunction.Main;
        /// <summary>
        /// uint patterns starting at 0 for each copy; the setters accept any value.
        /// </summary>
        private static uint inputPatterns = 0;
        private static uint inputPatterns_S1 = 0;
        private static uint inputPatterns_S2 = 0;
        private static uint inputPatterns_S3 = 0;
        /// <summary>
        /// These three byte modes have no _S1, _S2 or _S3 copies, unlike the settings around them;
        /// each starts at 0.
        /// </summary>
        private static byte encryptMode = 0;
        private static byte hashMode = 0;
        private static byte rSAMode = 0;
        /// <summary>
        /// int mirror counts, one per copy, starting at 0.
        /// </summary>
        private static int mirror_no = 0;
        private static int mirror_no_S1 = 0;
        private static int mirror_no_S2 = 0;
        private static int mirror_no_S3 = 0;
        private static bool isEncrypt = false;
        private static bool isEncrypt_S1 = false;
        private static bool isEncrypt_S2 = false;
        private static bool isEncrypt_S3 = false;
        /// <summary>
        /// The rsa, hash and aes fields below are uint values starting at 0, one per copy, and are
        /// separate from the path strings rsa_path and aes_path further down.
        /// </summary>
        private static uint rsa = 0;
        private static uint rsa_S1 = 0;
        private static uint rsa_S2 = 0;
        private static uint rsa_S3 = 0;
        private static bool forceMode = false;
        private static bool forceMode_S1 = false;
        private static bool forceMode_S2 = false;
        private static bool forceMode_S3 = false;
        private static bool serdesMode = false;
        private static bool serdesMode_S1 = false;
        private static bool serdesMode_S2 = false;
        private static bool serdesMode_S3 = false;
        private static uint hash = 0;
        private static uint hash_S1 = 0;
        private static uint hash_S2 = 0;
        private static uint hash_S3 = 0;
        private static uint aes = 0;
        private static uint aes_S1 = 0;
        private static uint aes_S2 = 0;
        private static uint aes_S3 = 0;
        /// <summary>
        /// Null until CustomizedNumber is set.
        /// </summary>
        private static string customizedNumber;

        //1024
        private static string binvernum;

        //1127 100G
        private static string configsize;
        /// <summary>
        /// addr exists only in _S1, _S2 and _S3 copies, with no unsuffixed field; each starts at 0.
        /// </summary>
        private static int addr_S1;
        private static int addr_S2;
        private static int addr_S3;
        private static bool routingFirewall = false;
        private static bool routingFirewall_S1 = false;
        private static bool routingFirewall_S2 = false;
        private static bool routingFirewall_S3 = false;
        private static bool filterMode = false;
        private static bool filterMode_S1 = false;
        private static bool filterMode_S2 = false;
        private static bool filterMode_S3 = false;
        private static bool duplicateVID = false;
        private static bool duplicateVID_S1 = false;
        private static bool duplicateVID_S2 = false;
        private static bool duplicateVID_S3 = false;
        private static bool ttl = false;
        private static bool ttl_S1 = false;
        private static bool ttl_S2 = false;
        private static bool ttl_S3 = false;
        private static bool lutHashWithFid = false;
        private static bool lutHashWithFid_S1 = false;
        private static bool lutHashWithFid_S2 = false;
        private static bool lutHashWithFid_S3 = false;
        /// <summary>
        /// A separate flag set from lutHashWithFid; setting one group has no effect on the other.
        /// </summary>
        private static bool lutHashWithFid9072 = false;
        private static bool lutHashWithFid9072_S1 = false;
        private static bool lutHashWithFid9072_S2 = false;
        private static bool lutHashWithFid9072_S3 = false;
        /// <summary>
        /// Strings, null until assigned, one per copy.
        /// </summary>
        private static string obrodexBinVer;
        private static string obrodexBinVer_S1;
        private static string obrodexBinVer_S2;
        private static string obrodexBinVer_S3;
        private static bool ptpenable = false;
        private static bool ptpenable_S1 = false;
        private static bool ptpenable_S2 = false;
        private static bool ptpenable_S3 = false;
        private static bool gptpenable = false;
        private static bool gptpenable_S1 = false;
        private static bool gptpenable_S2 = false;
        private static bool gptpenable_S3 = false;
        private static bool dpmenable = false;
        private static bool dpmenable_S1 = false;
        private static bool dpmenable_S2 = false;
        private static bool dpmenable_S3 = false;
        /// <summary>
        /// uint values starting at 0, one per copy, separate from the dpmenable flags above.
        /// </summary>
        private static uint dpmvalue = 0;
        private static uint dpmvalue_S1 = 0;
        private static uint dpmvalue_S2 = 0;
        private static uint dpmvalue_S3 = 0;
        private static uint aclaction = 0;
        private static uint aclaction_S1 = 0;
        private static uint aclaction_S2 = 0;
        private static uint aclaction_S3 = 0;
        /// <summary>
        /// The lower and upper values start at 0 with no initializer, and their setters accept any
        /// pair, with no check on their order.
        /// </summary>
        private static uint portlower;
        private static uint portlower_S1;
        private static uint portlower_S2;
        private static uint portlower_S3;
        private static uint portupper_S1;
        private static uint portupper_S2;
        private static uint portupper_S3;
        private static uint portupper;
        private static bool dontcare = false;
        private static bool dontcare_S1 = false;
        private static bool dontcare_S2 = false;
        private static bool dontcare_S3 = false;
        private static bool etherDis_S1 = false;
        private static bool etherDis_S2 = false;
        private static bool etherDis_S3 = false;
        private static bool etherDis = false;
        private static int tgnum = 0;
        private static int tgnum_S1 = 0;
        private static int tgnum_S2 = 0;
        private static int tgnum_S3 = 0;
        /// <summary>
        /// Path strings, null until assigned; nothing here opens the files they name.
        /// </summary>
        private static string aes_path_S1;
        private static string aes_path_S2;
        private static string aes_path_S3;
        private static string aes_path;
        private static string rsa_path;
        private static string rsa_path_S1;
        private static string rsa_path_S2;
        private static string rsa_path_S3;
        private static bool routingenb = false;
        private static bool routingenb_S1 = false;
        private static bool routingenb_S2 = false;
        private static bool routingenb_S3 = false;
        /// <summary>
        /// The P10 and P11 stacking flags start false for each copy.
        /// </summary>
        private static bool isP10stk = false;
        private static bool isP10stk_S1 = false;
        private static bool isP10stk_S2 = false;
        private static bool isP10stk_S3 = false;
        private static bool isP11stk = false;
        private static bool isP11stk_S1 = false;
        private static bool isP11stk_S2 = false;
        private static bool isP11stk_S3 = false;
        /// <summary>
        /// The check flags (Intf, Static, Multi, Uni, Net) start false for each copy and are
        /// independent of one another.
        /// </summary>
        private static bool isIntfCheck = false;
        private static bool isIntfCheck_S1 = false;
        private static bool isIntfCheck_S2 = false;
        private static bool isIntfCheck_S3 = false;
        private static bool isStaticCheck = false;
        private static bool isStaticCheck_S1 = false;
        private static bool isStaticCheck_S2 = false;
        private static bool isStaticCheck_S3 = false;
        private static bool isMultiCheck = false;
        private static bool isMultiCheck_S1 = false;
        private static bool isMultiCheck_S2 = false;
        private static bool isMultiCheck_S3 = false;
        private static bool isUniCheck = false;
        private static bool isUniCheck_S1 = false;
        private static bool isUniCheck_S2 = false;
        private static bool isUniCheck_S3 = false;
        private static bool isNetCheck = false;
        private static bool isNetCheck_S1 = false;
        private static bool isNetCheck_S2 = false;
        private static bool isNetCheck_S3 = false;
        /// <summary>
        /// A PcapDotNet.Core LivePacketDevice, null until a caller picks one; selectedEtherIfDevice
        /// below is a second, separate reference of the same type.
        /// </summary>
        private static LivePacketDevice selectedEtherDevice;
        /// <summary>
        /// uint starting at 0.
        /// </summary>
        private static uint sip = 0;
        private static LivePacketDevice selectedEtherIfDevice;
        private static bool isFlowControl = false;
        private static bool isFlowControl_S1 = false;
        private static bool isFlowControl_S2 = false;
        private static bool isFlowControl_S3 = false;
        private static bool isIgmp = false;
        private static bool isIgmp_S1 = false;
        private static bool isIgmp_S2 = false;
        private static bool isIgmp_S3 = false;
        private static bool isCustomize = false;
        private static bool isCustomize_S1 = false;
        private static bool isCustomize_S2 = false;
        private static bool isCustomize_S3 = false;
        /// <summary>
        /// Null until PythonInstallPath is set.
        /// </summary>
        private static string pythonInstallPath;

        /// <summary>
        /// Plain wrapper with no side effect; CheckConn reads it to choose the identification value
        /// it expects. It is a separate field from SavedS0Chip, so assigning one leaves the other
        /// and EnabledPorts unchanged.
        /// </summary>
        public static Chip Savedchip
        {
            get { return savedchip; }
            set { savedchip = value; }
        }
        //0812 Re-arrange interface implementation
        private static Interface savedIF;
        /// <summary>
        /// Defaults to I2C. CheckConn and CheckVer each read it at call time, so changing it
        /// between the two calls makes their reads go through different interfaces.
        /// </summary>
        public static Interface SavedIF
        {
            get { return savedIF; }
            set { savedIF = value; }
        }

        /// <summary>
        /// Accepts any int, with no range check against the unit numbers.
        /// </summary>
        public static int StackUnit
        {
            get { return stackUnit; }
            set { stackUnit = value; }
        }
        public static int Stackconfiglength
        {
            get { return stackconfiglength; }
            set { stackconfiglength = value; }
        }
        public static int Stackmem
        {
            get { return stackmem; }
            set { stackmem = value; }
        }
        /// <summary>
        /// No side effect; any int, negatives included, is stored as given.
        /// </summary>
        public static int GenImagecount
        {
            get { return genImagecount; }
            set { genImagecount = value; }
        }
        public static bool IsStackingBuilt
        {
            get { return isStackingBuilt; }
            set { isStackingBuilt = value; }
        }
        public static bool ManualStk
        {
            get { return manualStk; }
            set { manualStk = value; }
        }
        public static string StkMode
        {
            get { return stkMode; }
            set { stkMode = value; }
        }
        public static int Masterpos
        {
            get { return masterpos; }
            set { masterpos = value; }
        }
        public static int Whichstk
        {
            get { return whichstk; }
            set { whichstk = value; }
        }
        public static bool IsSavedToBin
        {
            get { return isSavedToBin; }
            set { isSavedToBin = value; }
        }
        public static bool UpdateStacking
        {
            get { return updateStacking; }
            set { updateStacking = value; }
        }
        /// <summary>
        /// A long with no unit fixed by this class; it starts at 0.
        /// </summary>
        public static long StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// CheckConn and Init branch on this value. CheckVer does not: its version read goes
        /// through the 9040 imports for either tool version, while the CheckConn it calls first
        /// follows this setting.
        /// </summary>
        public static ToolVersion SelectedToolVersion
        {
            get { return toolVersion; }
            set { toolVersion = value; }
        }
        /// <summary>
        /// Accepts any byte, 0..255.
        /// </summary>
        public static byte SelectedSwitchUnit
        {
            get { return selectedSwitchUnit; }
            set { selectedSwitchUnit = value; }
        }
        public static bool IsToolUiUpdated
        {
            get { return isToolUiUpdated; }
            set { isToolUiUpdated = value; }
        }
        /// <summary>
        /// Returns null until set; no path validation happens here.
        /// </summary>
        public static string FirmwarePath
        {
            get { return firmwarePath; }
            set { firmwarePath = value; }
        }
        public static int PureFlashorPatch
        {
            get { return pureFlashorPatch; }
            set { pureFlashorPatch = value; }
        }
        public static bool IsQUARIREN
        {
            get { return isQUARIREN; }
            set { isQUARIREN = value; }
        }
        public static bool Caliselect
        {
            get { return caliselect; }
            set { caliselect = value; }
        }
        public static bool Isgencali
        {
            get { return isgencali; }
            set { isgencali = value; }
        }
        public static string Califile
        {
            get { return califile; }
            set { califile = value; }
        }
        public static bool Cfglen
        {
            get { return cfglen; }
            set { cfglen = value; }
        }
        public static bool Is_attch_hash
        {
            get { return is_attch_hash; }
            set { is_attch_hash = value; }
        }
        public static bool Calibrate9075
        {
            get { return calibrate9075; }
            set { calibrate9075 = value; }
        }
        public static bool CalibrateQUARIREN
        {
            get { return calibrateQUARIREN; }
            set { calibrateQUARIREN = value; }
        }
        public static bool IsSRAMchange
        {
            get { return isSRAMchange; }
            set { isSRAMchange = value; }
        }
        public static bool Programmer
        {
            get { return programmer; }
            set { programmer = value; }
        }
        public static bool Wup_p6
        {
            get { return wup_p6; }
            set { wup_p6 = value; }
        }
        public static bool Wup_p7
        {
            get { return wup_p7; }
            set { wup_p7 = value; }
        }
        public static string CustomizedNumber
        {
            get { return customizedNumber; }
            set { customizedNumber = value; }
        }
        public static string Binvernum
        {
            get { return binvernum; }
            set { binvernum = value; }
        }
        public static string Configsize
        {
            get { return configsize; }
            set { configsize = value; }
        }
        public static int Addr_S1
        {
            get { return addr_S1; }
            set { addr_S1 = value; }
        }
        public static int Addr_S2
        {
            get { return addr_S2; }
            set { addr_S2 = value; }
        }
        public static int Addr_S3
        {
            get { return addr_S3; }
            set { addr_S3 = value; }
        }
        /// <summary>
        /// Stores the reference only; nothing here opens or closes the device.
        /// </summary>
        public static LivePacketDevice SelectedEtherDevice
        {
            get { return selectedEtherDevice; }
            set { selectedEtherDevice = value; }
        }
        public static uint Sip
        {
            get { return sip; }
            set { sip = value; }
        }
        public static string PythonInstallPath
        {
            get { return pythonInstallPath; }
            set { pythonInstallPath = value; }
        }
        /// <summary>
        /// The only setter in the class with a side effect: it stores the chip and then calls
        /// ModifyEnabledPorts. Because the field is written first, a null EnabledPorts still leaves
        /// the new chip stored when the call throws NullReferenceException. Assigning
        /// NORVOLIO9068AV2 makes EnabledPorts [4..11].
        /// </summary>
        public static Chip SavedS0Chip
        {
            get { return savedS0Chip; }
            set
            {
                savedS0Chip = value;
                ModifyEnabledPorts(savedS0Chip);
            }
        }
        /// <summary>
        /// No side effect: EnabledPorts is rebuilt only from SavedS0Chip.
        /// </summary>
        public static Chip SavedS1Chip
        {
            get { return savedS1Chip; }
            set { savedS1Chip = value; }
        }
        public static Chip SavedS2Chip
        {
            get { return savedS2Chip; }
            set { savedS2Chip = value; }
        }
        public static Chip SavedS3Chip
        {
            get { return savedS3Chip; }
            set { savedS3Chip = value; }
        }
        public static OtpFunction SelectedOtpFunction
        {
            get { return selectedOtpFunction; }
            set { selectedOtpFunction = value; }
        }
        public static OtpFunction SelectedOtpFunction_S1
        {
            get { return selectedOtpFunction_S1; }
            set { selectedOtpFunction_S1 = value; }
        }
        public static OtpFunction SelectedOtpFunction_S2
        {
            get { return selectedOtpFunction_S2; }
            set { selectedOtpFunction_S2 = value; }
        }
        public static OtpFunction SelectedOtpFunction_S3
        {
            get { return selectedOtpFunction_S3; }
            set { selectedOtpFunction_S3 = value; }
        }
        public static uint InputPatterns
        {
            get { return inputPatterns; }
            set { inputPatterns = value; }
        }
        public static uint InputPatterns_S1
        {
            get { return inputPatterns_S1; }
            set { inputPatterns_S1 = value; }
        }
        public static uint InputPatterns_S2
        {
            get { return inputPatterns_S2; }
            set { inputPatterns_S2 = value; }
        }
        public static uint InputPatterns_S3
        {
            get { return inputPatterns_S3; }
            set { inputPatterns_S3 = value; }
        }
        /// <summary>
        /// A single byte shared by all copies; no _S1.._S3 variants exist for the three modes.
        /// </summary>
        public static byte EncryptMode
        {
            get { return encryptMode; }
            set { encryptMode = value; }
        }
        public static byte HashMode
        {
            get { return hashMode; }
            set { hashMode = value; }
        }
        public static byte RSAMode
        {
            get { return rSAMode; }
            set { rSAMode = value; }
        }
        public static int Mirror_no
        {
            get { return mirror_no; }
            set { mirror_no = value; }
        }
        public static int Mirror_no_S1
        {
            get { return mirror_no_S1; }
            set { mirror_no_S1 = value; }
        }
        public static int Mirror_no_S2
        {
            get { return mirror_no_S2; }
            set { mirror_no_S2 = value; }
        }
        public static int Mirror_no_S3
        {
            get { return mirror_no_S3; }
            set { mirror_no_S3 = value; }
        }
        public static bool IsEncrypt
        {
            get { return isEncrypt; }
            set { isEncrypt = value; }
        }
        public static bool IsEncrypt_S1
        {
            get { return isEncrypt_S1; }
            set { isEncrypt_S1 = value; }
        }
        public static bool IsEncrypt_S2
        {
            get { return isEncrypt_S2; }
            set { isEncrypt_S2 = value; }
        }
        public static bool IsEncrypt_S3
        {
            get { return isEncrypt_S3; }
            set { isEncrypt_S3 = value; }
        }
        public static uint Rsa
        {
            get { return rsa; }
            set { rsa = value; }
        }
        public static uint Rsa_S1
        {
            get { return rsa_S1; }
            set { rsa_S1 = value; }
        }
        public static uint Rsa_S2
        {
            get { return rsa_S2; }
            set { rsa_S2 = value; }
        }
        public static uint Rsa_S3
        {
            get { return rsa_S3; }
            set { rsa_S3 = value; }
        }
        public static bool ForceMode
        {
            get { return forceMode; }
            set { forceMode = value; }
        }
        public static bool ForceMode_S1
        {
            get { return forceMode_S1; }
            set { forceMode_S1 = value; }
        }
        public static bool ForceMode_S2
        {
            get { return forceMode_S2; }
            set { forceMode_S2 = value; }
        }
        public static bool ForceMode_S3
        {
            get { return forceMode_S3; }
            set { forceMode_S3 = value; }
        }
        public static bool SerdesMode
        {
            get { return serdesMode; }
            set { serdesMode = value; }
        }
        public static bool SerdesMode_S1
        {
            get { return serdesMode_S1; }
            set { serdesMode_S1 = value; }
        }
        public static bool SerdesMode_S2
        {
            get { return serdesMode_S2; }
            set { serdesMode_S2 = value; }
        }
        public static bool SerdesMode_S3
        {
            get { return serdesMode_S3; }
            set { serdesMode_S3 = value; }
        }
        public static uint Hash
        {
            get { return hash; }
            set { hash = value; }
        }
        public static uint Hash_S1
        {
            get { return hash_S1; }
            set { hash_S1 = value; }
        }
        public static uint Hash_S2
        {
            get { return hash_S2; }
            set { hash_S2 = value; }
        }
        public static uint Hash_S3
        {
            get { return hash_S3; }
            set { hash_S3 = value; }
        }
        public static uint Aes
        {
            get { return aes; }
            set { aes = value; }
        }
        public static uint Aes_S1
        {
            get { return aes_S1; }
            set { aes_S1 = value; }
        }
        public static uint Aes_S2
        {
            get { return aes_S2; }
            set { aes_S2 = value; }
        }
        public static uint Aes_S3
        {
            get { return aes_S3; }
            set { aes_S3 = value; }
        }
        public static bool RoutingFirewall
        {
            get { return routingFirewall; }
            set { routingFirewall = value; }
        }
        public static bool RoutingFirewall_S1
        {
            get { return routingFirewall_S1; }
            set { routingFirewall_S1 = value; }
        }
        public static bool RoutingFirewall_S2
        {
            get { return routingFirewall_S2; }
            set { routingFirewall_S2 = value; }
        }
        public static bool RoutingFirewall_S3
        {
            get { return routingFirewall_S3; }
            set { routingFirewall_S3 = value; }
        }
        public static bool FilterMode
        {
            get { return filterMode; }
            set { filterMode = value; }
        }
        public static bool FilterMode_S1
        {
            get { return filterMode_S1; }
            set { filterMode_S1 = value; }
        }
        public static bool FilterMode_S2
        {
            get { return filterMode_S2; }
            set { filterMode_S2 = value; }
        }
        public static bool FilterMode_S3
        {
            get { return filterMode_S3; }
            set { filterMode_S3 = value; }
        }
        public static bool DuplicateVID
        {
            get { return duplicateVID; }
            set { duplicateVID = value; }
        }
        public static bool DuplicateVID_S1
        {
            get { return duplicateVID_S1; }
            set { duplicateVID_S1 = value; }
        }
        public static bool DuplicateVID_S2
        {
            get { return duplicateVID_S2; }
            set { duplicateVID_S2 = value; }
        }
        public static bool DuplicateVID_S3
        {
            get { return duplicateVID_S3; }
            set { duplicateVID_S3 = value; }
        }
        public static bool TTL
        {
            get { return ttl; }
            set { ttl = value; }
        }
        public static bool TTL_S1
        {
            get { return ttl_S1; }
            set { ttl_S1 = value; }
        }
        public static bool TTL_S2
        {
            get { return ttl_S2; }
            set { ttl_S2 = value; }
        }
        public static bool TTL_S3
        {
            get { return ttl_S3; }
            set { ttl_S3 = value; }
        }
        public static bool LutHashWithFid
        {
            get { return lutHashWithFid; }
            set { lutHashWithFid = value; }
        }
        public static bool LutHashWithFid_S1
        {
            get { return lutHashWithFid_S1; }
            set { lutHashWithFid_S1 = value; }
        }
        public static bool LutHashWithFid_S2
        {
            get { return lutHashWithFid_S2; }
            set { lutHashWithFid_S2 = value; }
        }
        public static bool LutHashWithFid_S3
        {
            get { return lutHashWithFid_S3; }
            set { lutHashWithFid_S3 = value; }
        }
        public static bool LutHashWithFid9072
        {
            get { return lutHashWithFid9072; }
            set { lutHashWithFid9072 = value; }
        }
        public static bool LutHashWithFid9072_S1
        {
            get { return lutHashWithFid9072_S1; }
            set { lutHashWithFid9072_S1 = value; }
        }
        public static bool LutHashWithFid9072_S2
        {
            get { return lutHashWithFid9072_S2; }
            set { lutHashWithFid9072_S2 = value; }
        }
        public static bool LutHashWithFid9072_S3
        {
            get { return lutHashWithFid9072_S3; }
            set { lutHashWithFid9072_S3 = value; }
        }
        public static string ObrodexBinVer
        {
            get { return obrodexBinVer; }
            set { obrodexBinVer = value; }
        }
        public static string ObrodexBinVer_S1
        {
            get { return obrodexBinVer_S1; }
            set { obrodexBinVer_S1 = value; }
        }
        public static string ObrodexBinVer_S2
        {
            get { return obrodexBinVer_S2; }
            set { obrodexBinVer_S2 = value; }
        }
        public static string ObrodexBinVer_S3
        {
            get { return obrodexBinVer_S3; }
            set { obrodexBinVer_S3 = value; }
        }
        public static bool Ptpenable
        {
            get { return ptpenable; }
            set { ptpenable = value; }
        }
        public static bool Ptpenable_S1
        {
            get { return ptpenable_S1; }
            set { ptpenable_S1 = value; }
        }
        public static bool Ptpenable_S2
        {
            get { return ptpenable_S2; }
            set { ptpenable_S2 = value; }
        }
        public static bool Ptpenable_S3
        {
            get { return ptpenable_S3; }
            set { ptpenable_S3 = value; }
        }
        public static bool gPtpenable
        {
            get { return gptpenable; }
            set { gptpenable = value; }
        }
        public static bool gPtpenable_S1
        {
            get { return gptpenable_S1; }
            set { gptpenable_S1 = value; }
        }
        public static bool gPtpenable_S2
        {
            get { return gptpenable_S2; }
            set { gptpenable_S2 = value; }
        }
        public static bool gPtpenable_S3
        {
            get { return gptpenable_S3; }
            set { gptpenable_S3 = value; }
        }
        public static bool dpmEnable
        {
            get { return dpmenable; }
            set { dpmenable = value; }
        }
        public static bool dpmEnable_S1
        {
            get { return dpmenable_S1; }
            set { dpmenable_S1 = value; }
        }
        public static bool dpmEnable_S2
        {
            get { return dpmenable_S2; }
            set { dpmenable_S2 = value; }
        }
        public static bool dpmEnable_S3
        {
            get { return dpmenable_S3; }
            set { dpmenable_S3 = value; }
        }
        public static uint dpmValue
        {
            get { return dpmvalue; }
            set { dpmvalue = value; }
        }
        public static uint dpmValue_S1
        {
            get { return dpmvalue_S1; }
            set { dpmvalue_S1 = value; }
        }
        public static uint dpmValue_S2
        {
            get { return dpmvalue_S2; }
            set { dpmvalue_S2 = value; }
        }
        public static uint dpmValue_S3
        {
            get { return dpmvalue_S3; }
            set { dpmvalue_S3 = value; }
        }

        /// <summary>
        /// Any uint is accepted; nothing here limits it to known actions.
        /// </summary>
        public static uint aclAction
        {
            get { return aclaction; }
            set { aclaction = value; }
        }
        public static uint aclAction_S1
        {
            get { return aclaction_S1; }
            set { aclaction_S1 = value; }
        }
        public static uint aclAction_S2
        {
            get { return aclaction_S2; }
            set { aclaction_S2 = value; }
        }
        public static uint aclAction_S3
        {
            get { return aclaction_S3; }
            set { aclaction_S3 = value; }
        }
        /// <summary>
        /// Stores the value only; no comparison with Portupper happens here.
        /// </summary>
        public static uint Portlower
        {
            get { return portlower; }
            set { portlower = value; }
        }
        public static uint Portlower_S1
        {
            get { return portlower_S1; }
            set { portlower_S1 = value; }
        }
        public static uint Portlower_S2
        {
            get { return portlower_S2; }
            set { portlower_S2 = value; }
        }
        public static uint Portlower_S3
        {
            get { return portlower_S3; }
            set { portlower_S3 = value; }
        }
        public static uint Portupper_S1
        {
            get { return portupper_S1; }
            set { portupper_S1 = value; }
        }
        public static uint Portupper_S2
        {
            get { return portupper_S2; }
            set { portupper_S2 = value; }
        }
        public static uint Portupper_S3
        {
            get { return portupper_S3; }
            set { portupper_S3 = value; }
        }
        public static uint Portupper
        {
            get { return portupper; }
            set { portupper = value; }
        }
        public static bool Dontcare
        {
            get { return dontcare; }
            set { dontcare = value; }
        }
        public static bool Dontcare_S1
        {
            get { return dontcare_S1; }
            set { dontcare_S1 = value; }
        }
        public static bool Dontcare_S2
        {
            get { return dontcare_S2; }
            set { dontcare_S2 = value; }
        }
        public static bool Dontcare_S3
        {
            get { return dontcare_S3; }
            set { dontcare_S3 = value; }
        }
        public static bool EtherDis_S1
        {
            get { return etherDis_S1; }
            set { etherDis_S1 = value; }
        }
        public static bool EtherDis_S2
        {
            get { return etherDis_S2; }
            set { etherDis_S2 = value; }
        }
        public static bool EtherDis_S3
        {
            get { return etherDis_S3; }
            set { etherDis_S3 = value; }
        }
        public static bool EtherDis
        {
            get { return etherDis; }
            set { etherDis = value; }
        }
        public static int Tgnum
        {
            get { return tgnum; }
            set { tgnum = value; }
        }
        public static int Tgnum_S1
        {
            get { return tgnum_S1; }
            set { tgnum_S1 = value; }
        }
        public static int Tgnum_S2
        {
            get { return tgnum_S2; }
            set { tgnum_S2 = value; }
        }
        public static int Tgnum_S3
        {
            get { return tgnum_S3; }
            set { tgnum_S3 = value; }
        }
        public static string Aes_path_S1
        {
            get { return aes_path_S1; }
            set { aes_path_S1 = value; }
        }
        public static string Aes_path_S2
        {
            get { return aes_path_S2; }
            set { aes_path_S2 = value; }
        }
        public static string Aes_path_S3
        {
            get { return aes_path_S3; }
            set { aes_path_S3 = value; }
        }
        public static string Aes_path
        {
            get { return aes_path; }
            set { aes_path = value; }
        }
        public static string Rsa_path
        {
            get { return rsa_path; }
            set { rsa_path = value; }
        }
        public static string Rsa_path_S1
        {
            get { return rsa_path_S1; }
            set { rsa_path_S1 = value; }
        }
        public static string Rsa_path_S2
        {
            get { return rsa_path_S2; }
            set { rsa_path_S2 = value; }
        }
        public static string Rsa_path_S3
        {
            get { return rsa_path_S3; }
            set { rsa_path_S3 = value; }
        }
        public static bool Routingenb
        {
            get { return routingenb; }
            set { routingenb = value; }
        }
        public static bool Routingenb_S1
        {
            get { return routingenb_S1; }
            set { routingenb_S1 = value; }
        }
        public static bool Routingenb_S2
        {
            get { return routingenb_S2; }
            set { routingenb_S2 = value; }
        }
        public static bool Routingenb_S3
        {
            get { return routingenb_S3; }
            set { routingenb_S3 = value; }
        }
        public static bool IsP10stk
        {
            get { return isP10stk; }
            set { isP10stk = value; }
        }
        public static bool IsP10stk_S1
        {
            get { return isP10stk_S1; }
            set { isP10stk_S1 = value; }
        }
        public static bool IsP10stk_S2
        {
            get { return isP10stk_S2; }
            set { isP10stk_S2 = value; }
        }
        public static bool IsP10stk_S3
        {
            get { return isP10stk_S3; }
            set { isP10stk_S3 = value; }
        }
        public static bool IsP11stk
        {
            get { return isP11stk; }
            set { isP11stk = value; }
        }
        public static bool IsP11stk_S1
        {
            get { return isP11stk_S1; }
            set { isP11stk_S1 = value; }
        }
        public static bool IsP11stk_S2
        {
            get { return isP11stk_S2; }
            set { isP11stk_S2 = value; }
        }
        public static bool IsP11stk_S3
        {
            get { return isP11stk_S3; }
            set { isP11stk_S3 = value; }
        }
        public static bool IsIntfCheck
        {
            get { return isIntfCheck; }
            set { isIntfCheck = value; }
        }
        public static bool IsIntfCheck_S1
        {
            get { return isIntfCheck_S1; }
            set { isIntfCheck_S1 = value; }
        }
        public static bool IsIntfCheck_S2
        {
            get { return isIntfCheck_S2; }
            set { isIntfCheck_S2 = value; }
        }
        public static bool IsIntfCheck_S3
        {
            get { return isIntfCheck_S3; }
            set { isIntfCheck_S3 = value; }
        }
        public static bool IsStaticCheck
        {
            get { return isStaticCheck; }
            set { isStaticCheck = value; }
        }
        public static bool IsStaticCheck_S1
        {
            get { return isStaticCheck_S1; }
            set { isStaticCheck_S1 = value; }
        }
        public static bool IsStaticCheck_S2
        {
            get { return isStaticCheck_S2; }
            set { isStaticCheck_S2 = value; }
        }
        public static bool IsStaticCheck_S3
        {
            get { return isStaticCheck_S3; }
            set { isStaticCheck_S3 = value; }
        }
        public static bool IsMultiCheck
        {
            get { return isMultiCheck; }
            set { isMultiCheck = value; }
        }
        public static bool IsMultiCheck_S1
        {
            get { return isMultiCheck_S1; }
            set { isMultiCheck_S1 = value; }
        }
        public static bool IsMultiCheck_S2
        {
            get { return isMultiCheck_S2; }
            set { isMultiCheck_S2 = value; }
        }
        public static bool IsMultiCheck_S3
        {
            get { return isMultiCheck_S3; }
            set { isMultiCheck_S3 = value; }
        }
        public static bool IsUniCheck
        {
            get { return isUniCheck; }
            set { isUniCheck = value; }
        }
        public static bool IsUniCheck_S1
        {
            get { return isUniCheck_S1; }
            set { isUniCheck_S1 = value; }
        }
        public static bool IsUniCheck_S2
        {
            get { return isUniCheck_S2; }
            set { isUniCheck_S2 = value; }
        }
        public static bool IsUniCheck_S3
        {
            get { return isUniCheck_S3; }
            set { isUniCheck_S3 = value; }
        }
        public static bool IsNetCheck
        {
            get { return isNetCheck; }
            set { isNetCheck = value; }
        }
        public static bool IsNetCheck_S1
        {
            get { return isNetCheck_S1; }
            set { isNetCheck_S1 = value; }
        }
        public static bool IsNetCheck_S2
        {
            get { return isNetCheck_S2; }
            set { isNetCheck_S2 = value; }
        }
        public static bool IsNetCheck_S3
        {
            get { return isNetCheck_S3; }
            set { isNetCheck_S3 = value; }
        }

        /// <summary>
        /// Independent of SelectedEtherDevice; both can refer to different devices or to none.
        /// </summary>
        public static LivePacketDevice SelectedEtherIfDevice
        {
            get { return selectedEtherIfDevice; }
            set { selectedEtherIfDevice = value; }
        }
        public static bool IsFlowControl
        {
            get { return isFlowControl; }
            set { isFlowControl = value; }
        }
        public static bool IsFlowControl_S1
        {
            get { return isFlowControl_S1; }
            set { isFlowControl_S1 = value; }
        }
        public static bool IsFlowControl_S2
        {
            get { return isFlowControl_S2; }
            set { isFlowControl_S2 = value; }
        }
        public static bool IsFlowControl_S3
        {
            get { return isFlowControl_S3; }
            set { isFlowControl_S3 = value; }
        }
        public static bool IsIgmp
        {
            get { return isIgmp; }
            set { isIgmp = value; }
        }
        public static bool IsIgmp_S1
        {
            get { return isIgmp_S1; }
            set { isIgmp_S1 = value; }
        }
        public static bool IsIgmp_S2
        {
            get { return isIgmp_S2; }
            set { isIgmp_S2 = value; }
        }
        public static bool IsIgmp_S3
        {
            get { return isIgmp_S3; }
            set { isIgmp_S3 = value; }
        }
        public static bool IsCustomize
        {
            get { return isCustomize; }
            set { isCustomize = value; }
        }
        public static bool IsCustomize_S1
        {
            get { return isCustomize_S1; }
            set { isCustomize_S1 = value; }
        }
        public static bool IsCustomize_S2
        {
            get { return isCustomize_S2; }
            set { isCustomize_S2 = value; }
        }
        public static bool IsCustomize_S3
        {
            get { return isCustomize_S3; }
            set { isCustomize_S3 = value; }
        }

        /// <summary>
        /// On .NET Framework this attribute lets the catch below handle corrupted-state exceptions
        /// such as an access violation raised inside a native import, so a failed probe returns
        /// false instead of ending the process. Later .NET versions ignore the attribute.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool CheckConn()
        {
            // Probes the device by reading address 0x4A46FFFC through the interface in SavedIF. It
            // returns true only when the read status is 0 and the value equals the one expected
            // for the tool version and, on the 906X path, for Savedchip. Any other status, value
            // or interface, a device check of 1, or any exception gives false.
            int ret = 0;
            try
            {
                // The OBRODEX path expects 0x66200000 whatever Savedchip holds and does not touch
                // address 0xFFFF01.
                if (SelectedToolVersion == ToolVersion.OBRODEX)
                {
                    uint reg_val = 0;
                    uint reg_addr = 0x4A46FFFC;
                    // The three serial interfaces share one path that asks the library about the
                    // USB device before reading.
                    if (SavedIF == Interface.I2C || SavedIF == Interface.SPI || SavedIF == Interface.MDC_MDIO)
                    {
                        int usbdev = 0;
                        usbdev = NORVOLIO9040_NEW_USBIO_DEV_CHECK();
                        // A check result of 1 ends the probe; any other value, 0 included, goes on
                        // to the read.
                        if (usbdev == 1) return false;
                        // The enclosing condition guarantees one of the three reads runs, so ret
                        // always comes from a read here.
                        if (SavedIF == Interface.I2C)
                            ret = NORVOLIO9040_REGIF_I2C_READ(reg_addr, ref reg_val);
                        else if (SavedIF == Interface.SPI)
                            ret = NORVOLIO9040_REGIF_SPI_READ(reg_addr, ref reg_val);
                        else if (SavedIF == Interface.MDC_MDIO)
                            ret = NORVOLIO9040_REGIF_MDCMDIO_READ(reg_addr, ref reg_val);
                        // Both tests must pass: a zero status with another value, or the right
                        // value with a nonzero status, both fall through to false.
                        if (ret == 0)
                        {
                            if (reg_val == 0x66200000) //Assign Switch Chip Ok!!!
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                    else if (SavedIF == Interface.ETHERNET)
                    {
                        // Ethernet skips the USB device check and reads at once.
                        ret = NORVOLIO9040_REGIF_ETHERNET_READ(reg_addr, ref reg_val);
                        if (ret == 0)
                        {
                            if (reg_val == 0x66200000) //Assign Switch Chip Ok!!!
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                else if (SelectedToolVersion == ToolVersion.NORVOLIO906X)
                {
                    uint reg_val = 0;
                    // If GET does not write this variable, the later restores write 0x4a, the same
                    // value SET stores, so the location ends up holding 0x4a.
                    uint tmp_reg_val = 0x4a;
                    // GET comes before SET so the previous contents of 0xFFFF01 are captured
                    // first; the GET status is not checked. Each return inside the serial and
                    // Ethernet branches below writes tmp_reg_val back before leaving.
                    NORVOLIO906X_REGISTER_GET(0xFFFF01, ref tmp_reg_val);
                    // The probe read runs with 0x4a at 0xFFFF01.
                    NORVOLIO906X_REGISTER_SET(0xFFFF01, 0x4a);
                    uint reg_addr = 0x4A46FFFC;
                    if (SavedIF == Interface.I2C || SavedIF == Interface.SPI || SavedIF == Interface.MDC_MDIO)
                    {
                        int usbdev = 0;
                        usbdev = NORVOLIO906X_NEW_USBIO_DEV_CHECK();
                        // Restores 0xFFFF01 before the early exit, as the other returns in these
                        // branches do.
                        if (usbdev == 1)
                        {
                            NORVOLIO906X_REGISTER_SET(0xFFFF01, tmp_reg_val);
                            return false;
                        }
                        if (SavedIF == Interface.I2C)
                            ret = NORVOLIO906X_REGIF_I2C_READ(reg_addr, ref reg_val);
                        else if (SavedIF == Interface.SPI)
                            ret = NORVOLIO906X_REGIF_SPI_READ(reg_addr, ref reg_val);
                        else if (SavedIF == Interface.MDC_MDIO)
                            ret = NORVOLIO906X_REGIF_MDCMDIO_READ(reg_addr, ref reg_val);
                        if (ret == 0)
                        {

                            // Savedchip == 0 is the first Chip member, NORVOLIO9075AVA, which is also
                            // the value when no chip was ever assigned. NORVOLIO9075AVA, NORVOLIO9068AVA,
                            // NORVOLIO9072AVA and NORVOLIO9054AVA expect 0x66650000. Every other model,
                            // including the V2 and V3 variants of those four, expects 0x66200000.
                            // Reordering the Chip enum changes which model the 0 stands for.
                            if (Savedchip == Chip.NORVOLIO9068AVA || Savedchip == Chip.NORVOLIO9072AVA || Savedchip == 0 || Savedchip == Chip.NORVOLIO9054AVA)
                            {
                                // Example: with Savedchip NORVOLIO9072AVA, a read of 0x66200000
                                // misses here and falls through to false; the same read with
                                // NORVOLIO9072AV3 takes the else branch and returns true.
                                if (reg_val == 0x66650000) //Assign Switch Chip Ok!!!
                                {
                                    NORVOLIO906X_REGISTER_SET(0xFFFF01, tmp_reg_val);
                                    return true;
                                }
                            }
                            else
                            {
                                if (reg_val == 0x66200000) //Assign Switch Chip Ok!!!
                                {
                                    NORVOLIO906X_REGISTER_SET(0xFFFF01, tmp_reg_val);
                                    return true;
                                }
                            }
                        }
                        // Reached on a nonzero status or a value mismatch; restores 0xFFFF01 and
                        // reports false.
                        NORVOLIO906X_REGISTER_SET(0xFFFF01, tmp_reg_val);
                        return false;
                    }
                    else if (SavedIF == Interface.ETHERNET)
                    {
                        // Ethernet has no USB device check and goes through the import named with
                        // 9060.
                        ret = NORVOLIO9060_REGIF_ETHERNET_READ(reg_addr, ref reg_val);
                        if (ret == 0)
                        {
                            // Same model split as the serial branch: the three listed AVA models
                            // and the zero member expect 0x66650000, and every other Chip value
                            // expects 0x66200000.
                            if (Savedchip == Chip.NORVOLIO9068AVA || Savedchip == Chip.NORVOLIO9072AVA || Savedchip == 0 || Savedchip == Chip.NORVOLIO9054AVA)
                            {
                                if (reg_val == 0x66650000) //Assign Switch Chip Ok!!!
                                {
                                    NORVOLIO906X_REGISTER_SET(0xFFFF01, tmp_reg_val);
                                    return true;
                                }
                            }
                            else
                            {
                                if (reg_val == 0x66200000) //Assign Switch Chip Ok!!!
                                {
                                    NORVOLIO906X_REGISTER_SET(0xFFFF01, tmp_reg_val);
                                    return true;
                                }
                            }
                        }
                        // Reached on a nonzero status or a value mismatch, after which 0xFFFF01
                        // gets its saved contents back.
                        NORVOLIO906X_REGISTER_SET(0xFFFF01, tmp_reg_val);
                        return false;
                    }
                }
            }
            catch
            {
                // Any exception, including DllNotFoundException or EntryPointNotFoundException
                // when a library or export cannot be found, ends the probe with false.
                return false;
            }
            // Reached for BINARY, or for any SavedIF or ToolVersion value without a branch above.
            return false;
        }
        /// <summary>
        /// Reopens the USB link for the selected tool version and maps the native result to the
        /// enum: 1 gives USBIO_DEVICE_NOT_FOUND, 2 gives USBIO_DEVICE_CONFIG_ERROR, and every other
        /// value, 0 and negatives included, gives USBIO_DEVICE_NEW_SUCCESS. An exception from an
        /// import, such as a missing library, returns EXCEPTION.
        /// </summary>
        public static norvolio9040_tool_dev_new_result Init()
        {
            try
            {
                // Only OBRODEX and NORVOLIO906X have branches; any other ToolVersion value,
                // reachable only by casting an int, returns USBIO_DEVICE_CONFIG_ERROR without
                // calling a library.
                if (SelectedToolVersion == ToolVersion.OBRODEX)
                {

                    // When the device check returns 0 the close import runs before InitUSBIO_NEW;
                    // any other check value skips the close and goes straight to init.
                    if (NORVOLIO9040_NEW_USBIO_DEV_CHECK() == 0) NORVOLIO9040_I2C_CLOSE_USBIO_NEW();
                    int result = 0;
                    result = NORVOLIO9040_InitUSBIO_NEW();
                    if (result == 1)
                        return norvolio9040_tool_dev_new_result.USBIO_DEVICE_NOT_FOUND;
                    else if (result == 2)
                        return norvolio9040_tool_dev_new_result.USBIO_DEVICE_CONFIG_ERROR;
                    else
                        return norvolio9040_tool_dev_new_result.USBIO_DEVICE_NEW_SUCCESS;
                }
                else if (SelectedToolVersion == ToolVersion.NORVOLIO906X)
                {
                    // Same sequence through the 6620 library, whose init binds the same export
                    // name, InitUSBIO_NEW, in a different file.
                    if (NORVOLIO906X_NEW_USBIO_DEV_CHECK() == 0) NORVOLIO906X_I2C_CLOSE_USBIO_NEW();
                    int result = 0;
                    result = NORVOLIO906X_InitUSBIO_NEW();
                    if (result == 1)
                        return norvolio9040_tool_dev_new_result.USBIO_DEVICE_NOT_FOUND;
                    else if (result == 2)
                        return norvolio9040_tool_dev_new_result.USBIO_DEVICE_CONFIG_ERROR;
                    else
                        return norvolio9040_tool_dev_new_result.USBIO_DEVICE_NEW_SUCCESS;
                }
                else
                    return norvolio9040_tool_dev_new_result.USBIO_DEVICE_CONFIG_ERROR;
            }
            catch (Exception)
            {
                return norvolio9040_tool_dev_new_result.EXCEPTION;
            }
        }
        /// <summary>
        /// Same attribute as on CheckConn, so the catch around the version read can handle
        /// corrupted-state exceptions from the imports on .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static int CheckVer(ref Chip chip)
        {
            // Returns 0 and sets chip when the version bits decode to one of four known models;
            // returns 1 otherwise and leaves chip as the caller passed it.
            int retVal;
            int ret = 0;
            // Filled by appending one character per bit, so it holds exactly four characters by
            // the time the switch runs.
            String chip_Ver = "";
            // CheckConn runs first on every call and depends on SelectedToolVersion and, on the
            // 906X path, on Savedchip, so the chip already saved decides whether the probe passes
            // before this method can detect the model.
            bool flag = CheckConn();
            if (flag == false)
            {
                retVal = 1;
            }
            else
            {
                uint data = 0;
                // Reads 0x6FFFC through the 9040 imports chosen by SavedIF, whatever the tool
                // version; unlike CheckConn there is no USB device check before this read.
                uint address = 0x6FFFC;
                try
                {
                    if (SavedIF == Interface.I2C)
                        ret = NORVOLIO9040_REGIF_I2C_READ(address, ref data);
                    else if (SavedIF == Interface.SPI)
                        ret = NORVOLIO9040_REGIF_SPI_READ(address, ref data);
                    else if (SavedIF == Interface.MDC_MDIO)
                        ret = NORVOLIO9040_REGIF_MDCMDIO_READ(address, ref data);
                    else if (SavedIF == Interface.ETHERNET)
                        ret = NORVOLIO9040_REGIF_ETHERNET_READ(address, ref data);
                }
                catch
                {
                    // An exception during the read returns 1 at once, with chip unchanged.
                    retVal = 1;
                    return retVal;
                }

                if (ret == 0)
                {
                    retVal = 0;
                    // A BitArray built from one int holds 32 bits with index 0 as the least
                    // significant, so intArray[k] is bit k of data.
                    BitArray booleans = new BitArray(new[] { (int)data });

                    int[] intArray = booleans.Cast<bool>().Select(bit => bit ? 1 : 0).ToArray();
                    // i from 24 to 27 reads intArray[7], [6], [5] and [4], appending bits 7 down
                    // to 4, most significant first. Example: data 0x30 has bits 5 and 4 set and
                    // gives "0011", which maps to NORVOLIO9043AA; data 0x20 gives "0010" and
                    // NORVOLIO9044AA. Other bits play no part, so 0xFFFFFF1F and 0x10 both give
                    // "0001".
                    for (int i = 24; i < 28; i++)
                    {
                        chip_Ver += intArray[31 - i].ToString();
                    }
                    // Only the nibble values 0..3 map to a model; 4..15, for example data 0x50
                    // giving "0101", reach default and return 1 without touching chip.
                    switch (chip_Ver)
                    {
                        case "0000":
                            // A successful read whose bits 7..4 are all zero reports NORVOLIO9047AA.
                            chip = Chip.NORVOLIO9047AA;
                            break;
                        case "0001":
                            chip = Chip.NORVOLIO9044AB;
                            break;
                        case "0010":
                            chip = Chip.NORVOLIO9044AA;
                            break;
                        case "0011":
                            chip = Chip.NORVOLIO9043AA;
                            break;
                        default:
                            retVal = 1;
                            break;
                    }
                }
                else
                {
                    // A nonzero read status also returns 1 and leaves chip as passed in.
                    retVal = 1;
                }
            }
            return retVal;
        }

    }
}
