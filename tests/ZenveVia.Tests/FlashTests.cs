using System;
using System.IO;
using Xunit;

namespace ZenveVia.Tests
{
    public class FlashTests
    {
        [Fact]
        public void FlashSendsTheWholeImageToTheSwitch()
        {
            string file = Path.GetTempFileName(), copy = file + ".got";
            var image = new byte[2500];
            new Random(7).NextBytes(image);
            File.WriteAllBytes(file, image);
            using (var veth = new Veth(3))
            {
                veth.StartSwitch(copy);
                var (code, output) = Cli.Run($"flash -m {veth.Mac} -f {file}");
                Assert.True(code == 0, output);
                Assert.Contains("Flash complete!", output);
            }
            Assert.Equal(image, File.ReadAllBytes(copy));
            File.Delete(file);
            File.Delete(copy);
        }

        [Fact]
        public void DevicesListsTheAdapterWithItsMac()
        {
            using (var veth = new Veth(4))
            {
                var (code, output) = Cli.Run("devices");
                Assert.Equal(0, code);
                Assert.Contains(veth.A + "[" + veth.Mac + "]", output);
            }
        }
    }
}
