using System.Diagnostics;
using System.IO;

namespace ZenveVia.Tests
{
    /// <summary>Runs ZenveVia.exe under Mono, as its users do.</summary>
    static class Cli
    {
        public static string Exe => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ZenveVia.exe");

        public static (int code, string output) Run(string args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }
    }
}
