<%@ WebService Language="C#" Class="SucaiHandler" %>
// Stand-in for the plugin server's web service: keeps no records and grants nothing,
// it answers with the fields it received.
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class SucaiHandler : WebService
{
    [WebMethod]
    public string AddUseTime(string key1, string openId, string date, string unit, string GetOrSet)
    {
        return "key1=" + key1 + " openId=" + openId + " date=" + date + " unit=" + unit + " GetOrSet=" + GetOrSet;
    }
}
