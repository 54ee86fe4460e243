<%@ WebHandler Language="C#" Class="Proxy" %>
// Stand-in for the plugin server's proxy: posts the body of its request as a form
// to the URL in its query string and returns that answer.
using System.IO;
using System.Net;
using System.Web;

public class Proxy : IHttpHandler
{
    public bool IsReusable
    {
        get { return true; }
    }

    public void ProcessRequest(HttpContext context)
    {
        MemoryStream body = new MemoryStream();
        context.Request.InputStream.CopyTo(body);
        WebClient client = new WebClient();
        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
        byte[] answer = client.UploadData(context.Request.Url.Query.Substring(1), "POST", body.ToArray());
        context.Response.ContentType = client.ResponseHeaders[HttpResponseHeader.ContentType];
        context.Response.BinaryWrite(answer);
    }
}
