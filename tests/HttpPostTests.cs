using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace TorveNex.Tests
{
    /// <summary>
    /// Starts the plugin web server's stand-in (stubs/site/bin/PluginHost.exe) on a free local port
    /// and points HttpPost at it.
    /// </summary>
    public class PluginServer : IDisposable
    {
        readonly Process host;

        public PluginServer()
        {
            int port = FreePort();
            // The folder four levels above the test output holds stubs/.
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/site/bin/PluginHost.exe"));
            host = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // The first line is the "serving" message, so waiting for it keeps the tests from
            // connecting before the listener has started.
            host.StandardOutput.ReadLine();
            // These must end with "/" and be set in this order, because each URL is built from the
            // one before.
            HttpPost.WWWs = "http://127.0.0.1:" + port + "/";
            HttpPost.asmx = HttpPost.WWWs + "SucaiHandler.asmx";
            HttpPost.AddUseTime_html = HttpPost.WWWs + "web/DotNet/proxy.ashx?" + HttpPost.asmx + "/AddUseTime";
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The host loops forever, so it has to be killed.
            host.Kill();
        }
    }

    public class HttpPostTests : IClassFixture<PluginServer>
    {
        const string Form = "key1=k&openId=o&date=2&unit=day&GetOrSet=set";
        /// <summary>
        /// This is what the service answers for Form: its fields in order, separated by spaces.
        /// </summary>
        const string Sent = "key1=k openId=o date=2 unit=day GetOrSet=set";
        /// <summary>
        /// The HttpConnect calls post their own fixed fields, not Form. Only the unit field and
        /// GetOrSet differ between them.
        /// </summary>
        const string Posted = "key1=YOUR_KEY openId=YOUR_OPEN_ID date=1 unit=";

        [Fact]
        public void GetReturnsTheXml()
        {
            string answer = HttpPost.HttpPostWebService(HttpPost.asmx + "/AddUseTime?" + Form);
            Assert.StartsWith("<?xml", answer);
            Assert.Contains(Sent, answer);
        }

        [Fact]
        public void PostReturnsTheValueInsideTheXml()
        {
            Assert.Equal(Sent, HttpPost.HttpPostWebService(HttpPost.AddUseTime_html, Form));
        }

        [Fact]
        public void FormPostReturnsTheXmlText()
        {
            string answer = HttpPost.HttpPostWebService1(HttpPost.AddUseTime_html, Form);
            Assert.StartsWith("<?xml", answer);
            Assert.Contains(Sent, answer);
        }

        [Fact]
        public void UseTimeQueriesPostTheirFields()
        {
            Assert.Contains(Posted + "month GetOrSet=get", HttpPost.HttpConnect1(HttpPost.AddUseTime_html));
            Assert.Contains(Posted + "1 GetOrSet=get", HttpPost.HttpConnect2(HttpPost.AddUseTime_html));
            Assert.Contains(Posted + "1 GetOrSet=get", HttpPost.HttpConnect3(HttpPost.AddUseTime_html));
        }

        [Fact]
        public void SoapCallFromTheWsdlConvertsItsArguments()
        {
            object answer = HttpPost.WebServiceHelper.InvokeWebService(HttpPost.asmx, "AddUseTime", new object[] { "k", "o", 2, "day", "set" });
            Assert.Equal(Sent, answer);
        }

        [Fact]
        public void NothingListeningGivesEmpty()
        {
            // Nothing listens on a fresh free port. Both calls then return an empty string instead
            // of throwing.
            string url = "http://127.0.0.1:" + PluginServer.FreePort() + "/SucaiHandler.asmx";
            Assert.Equal("", HttpPost.HttpPostWebService(url));
            Assert.Equal("", HttpPost.HttpPostWebService(url, Form));
        }
    }
}
