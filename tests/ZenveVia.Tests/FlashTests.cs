/*
 * Runs ZenveVia.exe under Mono as a separate process and checks its exit code and console output
 * for the flash and devices commands. Tests that need an adapter create a veth pair through Veth
 * and pass its fixed MAC on the command line. Tests that need an answering switch start a program
 * on the pair's other end, which writes the image it receives to a file. Each using block stops
 * that program and deletes the pair before files are compared or removed.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ZenveVia.Tests
{
    public class FlashTests
    {
        /// <summary>Runs ZenveVia.exe under Mono, as its users do.</summary>
        private static (int code, string output) Run(string args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZenveVia.exe") + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(info))
            {
                // Both streams are joined so that a message is found whichever stream the tool
                // wrote it to.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        [Fact]
        public void FlashSendsTheWholeImageToTheSwitch()
        {
            string file = Path.GetTempFileName(), copy = file + ".got";
            var image = new byte[2500];
            // The seed makes the 2500-byte image the same on every run, so a failure can be
            // repeated.
            new Random(7).NextBytes(image);
            File.WriteAllBytes(file, image);
            using (var veth = new Veth(3))
            {
                veth.StartSwitch(copy);
                var (code, output) = Run($"flash -m {veth.Mac} -f {file}");
                // The output is the assertion message, so a nonzero exit shows what the tool
                // printed.
                Assert.True(code == 0, output);
                Assert.Contains("Flash complete!", output);
            }
            // This comparison comes after the using block, once the receiving program has been
            // stopped.
            Assert.Equal(image, File.ReadAllBytes(copy));
            File.Delete(file);
            File.Delete(copy);
        }

        [Fact]
        public void DevicesListsTheAdapterWithItsMac()
        {
            using (var veth = new Veth(4))
            {
                var (code, output) = Run("devices");
                Assert.Equal(0, code);
                // The listing is expected to show the adapter name directly followed by its MAC in
                // brackets.
                Assert.Contains(veth.A + "[" + veth.Mac + "]", output);
            }
        }

        [Fact]
        public void FlashOfMissingFileExitsWithNoFlashfile()
        {
            // No Veth is made, because this failure is expected without any adapter.
            var (code, output) = Run("flash -m 02:00:00:00:00:01 -f does-not-exist.bin");
            Assert.Equal(2, code);
            Assert.Contains("does not exist", output);
        }

        [Fact]
        public void FlashThroughUnknownMacExitsWithMacIssue()
        {
            string file = Path.GetTempFileName();
            // Veth MACs carry the small test number as their second byte, so 5A matches none of
            // them.
            var (code, output) = Run("flash -m 02:5A:00:00:00:01 -f " + file);
            File.Delete(file);
            Assert.Equal(4, code);
            Assert.Contains("No NIC found", output);
        }

        [Fact]
        public void FlashWithMalformedMacExitsWithFormatIssue()
        {
            string file = Path.GetTempFileName();
            // This MAC has only five octets.
            var (code, output) = Run("flash -m 02:00:00:00:00 -f " + file);
            File.Delete(file);
            Assert.Equal(5, code);
            Assert.Contains("Wrong MAC format", output);
        }

        [Fact]
        public void FlashWithoutSwitchAnsweringExitsWithEthIssue()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            // StartSwitch is not called, so the adapter exists but nothing answers, and exit 7 is
            // expected.
            using (var veth = new Veth(1))
            {
                var (code, output) = Run($"flash -m {veth.Mac} -f {file}");
                Assert.Equal(7, code);
                Assert.Contains("No connection!", output);
            }
            File.Delete(file);
        }

        [Fact]
        public void FlashOfAFileThatCannotBeReadExitsWithErrApi()
        {
            // A sysfs attribute that only takes writes: it exists and has a length, but opening it
            // to read is refused, to root too, once the switch has answered.
            using (var veth = new Veth(5))
            {
                veth.StartSwitch(Path.GetTempFileName() + ".got");
                // Both messages are checked so the failure is shown to come after the connection,
                // not from a missing file.
                var (code, output) = Run($"flash -m {veth.Mac} -f /sys/bus/platform/drivers_probe");
                Assert.Equal(11, code);
                Assert.Contains("Connection success", output);
                Assert.Contains("An exception was thrown.", output);
            }
        }

        [Fact]
        public void FlashOfEmptyFileExitsWithFileEmpty()
        {
            // GetTempFileName creates a zero-length file, so the switch answers but there is
            // nothing to send, and exit 10 is expected.
            string file = Path.GetTempFileName();
            using (var veth = new Veth(2))
            {
                veth.StartSwitch(file + ".got");
                var (code, output) = Run($"flash -m {veth.Mac} -f {file}");
                Assert.Equal(10, code);
                Assert.Contains("Connection success", output);
            }
            File.Delete(file);
        }
    }
}
