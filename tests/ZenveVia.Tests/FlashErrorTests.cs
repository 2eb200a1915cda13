using Xunit;

namespace ZenveVia.Tests
{
    public class FlashErrorTests
    {
        [Fact]
        public void FlashOfMissingFileExitsWithNoFlashfile()
        {
            var (code, output) = Cli.Run("flash -m 02:00:00:00:00:01 -f does-not-exist.bin");
            Assert.Equal(2, code);
            Assert.Contains("does not exist", output);
        }
    }
}
