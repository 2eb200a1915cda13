using System;
using System.Diagnostics;
using Xunit;

// The veth tests list and search all adapters: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenveVia.Tests
{
    /// <summary>A veth pair made (as root) for one test: A has a fixed MAC, the switch stand-in can run on B.</summary>
    sealed class Veth : IDisposable
    {
        public readonly string A, B, Mac;
        private Process standin;

        public Veth(int n)
        {
            int id = Process.GetCurrentProcess().Id;
            A = "zv" + n + id + "a";
            B = "zv" + n + id + "b";
            Mac = string.Format("02:{0:X2}:{1:X2}:{2:X2}:{3:X2}:0A", n, (id >> 16) & 0xFF, (id >> 8) & 0xFF, id & 0xFF);
            Ip($"link add {A} type veth peer name {B}");
            Ip($"link set {A} address {Mac} up");
            Ip($"link set {B} up");
        }

        /// <summary>Starts the switch stand-in on B, writing the image it receives to file; returns once it listens.</summary>
        public void StartSwitch(string file)
        {
            var info = new ProcessStartInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "switch-standin"), B + " " + file)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            standin = Process.Start(info);
            Assert.Equal("ready", standin.StandardOutput.ReadLine());
        }

        private static void Ip(string args)
        {
            using (var p = Process.Start(new ProcessStartInfo("ip", args) { UseShellExecute = false }))
            {
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "ip " + args);
            }
        }

        public void Dispose()
        {
            if (standin != null)
            {
                standin.Kill();
                standin.WaitForExit();
            }
            Process.Start("ip", "link del " + A).WaitForExit();
        }
    }
}
