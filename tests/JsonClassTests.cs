using System.IO;
using Xunit;

namespace TorveNex.Tests
{
    public class Sample
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    public class JsonClassTests
    {
        [Fact]
        public void RoundTripsThroughNewtonsoftBesideTheLibrary()
        {
            // Loading from a folder without the library makes serialization return an empty
            // string.
            JsonClass.Load(Path.GetTempPath() + "no-such-folder/");
            Assert.Equal("", JsonClass.SerializeObject(new Sample()));

            JsonClass.Load(JsonClass.appPath);
            string json = JsonClass.SerializeObject(new Sample { Name = "box", Count = 3 });
            Assert.Equal("{\"Name\":\"box\",\"Count\":3}", json);
            Assert.Equal(3, JsonClass.DeserializeObject<Sample>(json).Count);
            Assert.Equal("box", ((Sample)JsonClass.DeserializeObject(json, typeof(Sample))).Name);
            // Truncated JSON gives null instead of throwing.
            Assert.Null(JsonClass.DeserializeObject<Sample>("{\"Name\":"));
        }
    }
}
