// Stand-in for the plugin web server that HttpPost.WWWs names: serves the site folder above its bin/
// (SucaiHandler.asmx, web/DotNet/proxy.ashx) with Mono's own ASP.NET on 127.0.0.1.
// Start: mono stubs/site/bin/PluginHost.exe PORT
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace TorveNex.Stubs
{
    public class PluginHost : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string site = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(PluginHost).Assembly.Location)));
            PluginHost host = (PluginHost)ApplicationHost.CreateApplicationHost(typeof(PluginHost), "/", site);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("PluginHost: serving " + site + " at http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(c => Serve(host, (HttpListenerContext)c, port), context);
            }
        }

        static void Serve(PluginHost host, HttpListenerContext context, int port)
        {
            MemoryStream body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            Answer answer = host.Process(context.Request.HttpMethod, context.Request.Url.AbsolutePath.Substring(1),
                context.Request.Url.Query.TrimStart('?'), context.Request.ContentType, body.ToArray(), port);
            context.Response.StatusCode = answer.Status;
            if (answer.ContentType != null)
            {
                context.Response.ContentType = answer.ContentType;
            }
            context.Response.OutputStream.Write(answer.Body, 0, answer.Body.Length);
            context.Response.Close();
        }

        // Runs in the web application's AppDomain.
        public Answer Process(string verb, string path, string query, string contentType, byte[] body, int port)
        {
            Request request = new Request(verb, path, query, contentType, body, port);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            return request.Answer;
        }
    }

    [Serializable]
    public class Answer
    {
        public int Status = 200;
        public string ContentType;
        public byte[] Body;
    }

    class Request : SimpleWorkerRequest
    {
        readonly string verb, path, contentType;
        readonly byte[] body;
        readonly int port;
        readonly MemoryStream output = new MemoryStream();
        public readonly Answer Answer = new Answer();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public Request(string verb, string path, string query, string contentType, byte[] body, int port)
            : base(path, query, null)
        {
            this.verb = verb;
            this.path = path;
            this.contentType = contentType;
            this.body = body;
            this.port = port;
        }

        // The file is the part of the path up to the first segment with an extension; the rest is path info.
        int FileEnd()
        {
            int dot = path.IndexOf('.');
            int slash = dot < 0 ? -1 : path.IndexOf('/', dot);
            return slash < 0 ? path.Length : slash;
        }

        public override string GetFilePath()
        {
            return "/" + path.Substring(0, FileEnd());
        }

        public override string GetPathInfo()
        {
            return path.Substring(FileEnd());
        }

        public override string GetHttpVerbName()
        {
            return verb;
        }

        public override int GetLocalPort()
        {
            return port;
        }

        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType)
            {
                return contentType;
            }
            if (index == HeaderContentLength)
            {
                return body.Length.ToString();
            }
            return base.GetKnownRequestHeader(index);
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return body;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }

        /// <summary>
        /// The status description is dropped, so only the code reaches the client.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription)
        {
            Answer.Status = statusCode;
        }

        /// <summary>
        /// Only Content-Type is kept, so every other response header is dropped.
        /// </summary>
        public override void SendKnownResponseHeader(int index, string value)
        {
            if (index == HeaderContentType)
            {
                Answer.ContentType = value;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            output.Write(data, 0, length);
        }

        public override void EndOfRequest()
        {
            Answer.Body = output.ToArray();
            Done.Set();
        }
    }
}
