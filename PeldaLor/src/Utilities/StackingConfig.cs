/*
 * Keeps stacking settings in static members, so the whole application shares one copy of the group
 * ID, the flag, the four S*id strings, the master value and the entry list. Nothing here checks or
 * resets these values.
 */
using PeldaLor.ViewModels;
using System.Collections.Generic;

namespace PeldaLor.Utilities
{
    class StackingConfig
    {
        private static string groupID;
        private static bool stkConfig;
        private static string s0id;
        private static string s1id;
        private static string s2id;
        private static string s3id;
        private static string whoismaster;

        public static string GroupID { get => groupID; set => groupID = value; }
        public static bool StkConfig { get => stkConfig; set => stkConfig = value; }
        public static string S0id { get => s0id; set => s0id = value; }
        public static string S1id { get => s1id; set => s1id = value; }
        public static string S2id { get => s2id; set => s2id = value; }
        public static string S3id { get => s3id; set => s3id = value; }
        public static string Whoismaster { get => whoismaster; set => whoismaster = value; }

        /// <summary>
        /// The list is created when the type is first used. It is a public field, so callers can
        /// change it or replace it directly without going through a property.
        /// </summary>
        public static List<EntryStackingVM> entryStackingVMs = new List<EntryStackingVM>();
    }
}
