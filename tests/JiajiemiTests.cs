using System.IO;
using Xunit;

namespace TorveNex.Tests
{
    public class JiajiemiTests
    {
        [Fact]
        public void StringComesBackAfterScrambling()
        {
            string secret = jiajiemi.JiaString("hello TorveNex");
            Assert.NotEqual("hello TorveNex", secret);
            Assert.Equal("hello TorveNex", jiajiemi.JieString(secret));
            // Input that cannot be decoded gives an empty string rather than an exception.
            Assert.Equal("", jiajiemi.JieString("not base64!"));
        }

        [Fact]
        public void FileComesBackAfterScrambling()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 10, 20, 30 });
            jiajiemi.JiaFile(file, file + ".jia");
            // Scrambling changes only some bytes: 10,20,30 becomes 9,20,29.
            Assert.Equal(new byte[] { 9, 20, 29 }, File.ReadAllBytes(file + ".jia"));
            jiajiemi.JieFile(file + ".jia", file + ".jie");
            Assert.Equal(new byte[] { 10, 20, 30 }, File.ReadAllBytes(file + ".jie"));
        }
    }
}
