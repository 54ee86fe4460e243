/*
 * Sends HTTP requests and returns the response body as a string. It also calls SOAP web services
 * through a client proxy that is generated and compiled at run time from their WSDL. Each request
 * helper creates a new HttpWebRequest or WebClient, writes any body as bytes with a matching
 * ContentLength, and reads the response stream to the end, so no state passes between calls. The
 * three HttpPostWebService-style methods turn a failure into an empty string, while the
 * HttpConnect methods let exceptions reach the caller. The nested helper fetches the WSDL, builds
 * and compiles a proxy, and invokes one method on it by reflection.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
namespace TorveNex
{
    public class HttpPost
    {
        public static CookieContainer container = null;

        /// <summary>
        /// The class name says post, but no Method is set, so HttpWebRequest sends its default GET
        /// to url and returns the body decoded as UTF-8. Any exception is caught and returned as an
        /// empty string, including a UriFormatException from a malformed url or the WebException
        /// that GetResponse throws for an HTTP error status. An empty result can therefore mean
        /// either an empty body or a failure.
        /// </summary>
        public static string HttpPostWebService(string url)
        {
            #region BS架构用http模拟请求WebService
            try
            {
                
                Uri targetUri = new Uri(url);

                HttpWebRequest request;

                HttpWebResponse response;

                string returnValue = "";

                char[] readBuff = new char[256];

                int count = 0;

                request = (HttpWebRequest)WebRequest.Create(targetUri);

                response = (HttpWebResponse)request.GetResponse();

                Stream receiveStream = response.GetResponseStream();

                StreamReader readerOfStream = new StreamReader(receiveStream, System.Text.Encoding.UTF8);

                // The body is read in chunks of at most 256 chars, and Read returns 0 only at end
                // of stream, which ends the loop. A 600-char body takes reads of 256, 256 and 88
                // chars, and a fourth read then returns 0.
                count = readerOfStream.Read(readBuff, 0, 256);

                while (count != 0)
                {
                    string tmpString = new String(readBuff, 0, count);
                    returnValue += tmpString;
                    count = readerOfStream.Read(readBuff, 0, 256);
                }

                receiveStream.Close();

                response.Close();

                return returnValue;
            }
            catch
            {
                return "";
            }
            #endregion
        }
        //调用WebService方法
        public static string HttpPostWebService(string url,string date)
        {
            // Posts date as UTF-8 bytes with no Content-Type header, then parses the reply as XML
            // and returns the inner markup of its root element. If the request stream or the
            // response can't be obtained, the method returns an empty string early. The outer
            // handler catches anything else thrown and gives the same empty result.
            try
            {
                string r = string.Empty;

                byte[] data = null;

                System.IO.Stream readStream = null;

                HttpWebRequest webRequest = null;

                HttpWebResponse myResponse = null;

                ///将Post提交的数据写入缓存
                data = System.Text.Encoding.UTF8.GetBytes(date);

                ////////创建webRequest
                webRequest = (HttpWebRequest)WebRequest.Create(url);

                ///设置一些提交的信息  
                webRequest.Method = "POST";
                // ContentLength is the UTF-8 byte count, which differs from date.Length for
                // non-ASCII text: "é" is one char but two bytes. If the number of bytes written
                // doesn't match the declared length, HttpWebRequest throws.
                webRequest.ContentLength = data.Length;

                ////将数据提交到服务器 

                Stream writeStream;

                try
                {
                    // GetRequestStream opens the connection and sends the headers, so Method and
                    // ContentLength must be set before this call and can't be changed after it.
                    writeStream = webRequest.GetRequestStream();
                }
                catch (Exception)
                {
                    return "";
                }

                writeStream.Write(data, 0, data.Length);

                // Closing the request stream completes the body, and only after that does
                // GetResponse wait for the server's reply.
                writeStream.Close();


                /////////获取返回值
                try
                {
                    // GetResponse throws WebException for HTTP error statuses such as 404 or 500
                    // as well as for network failures, and each of these gives an empty string
                    // here.
                    myResponse = (HttpWebResponse)webRequest.GetResponse();
                }
                catch (WebException)
                {
                    return "";
                }
                XmlTextReader reader = null;


                ///获取返回的数据
                readStream = myResponse.GetResponseStream();
                reader = new XmlTextReader(readStream);
                // MoveToContent skips the XML declaration, comments and whitespace and stops on
                // the root element. ReadInnerXml then returns everything between that element's
                // tags as markup text, so a reply of <string xmlns="...">42</string> yields "42".
                // A reply that isn't XML throws XmlException, and the outer catch turns it into an
                // empty string.
                reader.MoveToContent();

                r = reader.ReadInnerXml();
                // Each cleanup call has its own empty catch, so a failure in one doesn't skip the
                // others or discard the result r that was already read.
                try
                {
                    myResponse.Close();
                }
                catch { }
                try
                {
                    reader.Close();
                }
                catch { }
                try
                {
                    readStream.Dispose();
                }
                catch { }
                try
                {
                    readStream.Close();
                }
                catch { }
                return r;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>  
        /// Upload HTML  
        /// </summary>  
        /// <param name="url">post URL</param>  
        /// <param name="date">date</param>  
        /// <returns></returns>  
        public static string HttpPostWebService1(string url, string date)
        {
            #region
            // Follows the same flow as the two-argument overload, with two differences. It
            // declares the body as application/x-www-form-urlencoded, and it returns the whole
            // reply as UTF-8 text rather than parsing it as XML. date is sent as given, so it must
            // already be in key=value&key=value form with URL-encoded values.
            try
            {
                string r = string.Empty;

                byte[] data = null;

                System.IO.Stream readStream = null;

                HttpWebRequest webRequest = null;

                HttpWebResponse myResponse = null;

                ///将Post提交的数据写入缓存
                data = System.Text.Encoding.UTF8.GetBytes(date);

                ////////创建webRequest

                webRequest = (HttpWebRequest)WebRequest.Create(url);

                ///设置一些提交的信息  

                webRequest.Method = "POST";

                // This header tells the server to read the body as form fields.
                webRequest.ContentType = "application/x-www-form-urlencoded";

                webRequest.ContentLength = data.Length;

                ////将数据提交到服务器 

                Stream writeStream;

                try
                {
                    writeStream = webRequest.GetRequestStream();
                }
                catch (Exception)
                {
                    return "";
                }

                writeStream.Write(data, 0, data.Length);

                writeStream.Close();


                /////////获取返回值

                try
                {
                    myResponse = (HttpWebResponse)webRequest.GetResponse();
                }
                catch (WebException)
                {
                    return "";
                }

                ///获取返回的数据

                readStream = myResponse.GetResponseStream();

                StreamReader reader = new StreamReader(readStream, System.Text.Encoding.UTF8);

                // ReadToEnd returns the full reply. The UTF-8 decoding ignores any charset the
                // server names in its Content-Type header.
                r = reader.ReadToEnd();

                myResponse.Close();

                reader.Close();

                readStream.Dispose();

                readStream.Close();

                return r;
            }
            catch (Exception)
            {
                return "";
            }
            #endregion
        }

        /// <summary>
        /// Posts five fixed form fields with WebClient.UploadValues and returns the reply decoded
        /// as UTF-8. Here unit is sent as month, while HttpConnect2 and HttpConnect3 send unit=1.
        /// There is no try/catch, so WebException and other errors reach the caller.
        /// </summary>
        public static string HttpConnect1(string url)
        {
            WebClient wc = new WebClient();
            var reqparm = new System.Collections.Specialized.NameValueCollection();
            reqparm.Add("key1", "YOUR_KEY");
            reqparm.Add("openId", "YOUR_OPEN_ID");
            reqparm.Add("date", "1");
            reqparm.Add("unit", "month");
            reqparm.Add("GetOrSet", "get");
            // UploadValues URL-encodes each name and value, joins the pairs with &, and sends them
            // as a form post.
            byte[] responsebytes = wc.UploadValues(url, "POST", reqparm);
            return UTF8Encoding.UTF8.GetString(responsebytes);
        }
        /// <summary>
        /// Builds the form body by hand as one literal string, so no URL encoding is applied and
        /// the literal must already be valid form data. The body is encoded as ASCII, which is
        /// enough for this literal, though any non-ASCII char would become '?'.
        /// </summary>
        public static string HttpConnect2(string url){


            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            string strBuf = "key1=YOUR_KEY&openId=YOUR_OPEN_ID&date=1&unit=1&GetOrSet=get";

            Byte[] postData = System.Text.Encoding.ASCII.GetBytes(strBuf);

            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = postData.Length;

            System.IO.Stream outData = request.GetRequestStream();
            outData.Write(postData, 0, postData.Length);
            outData.Close();

            // With no try/catch, an HTTP error status reaches the caller as a WebException from
            // GetResponse.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            string ret = reader.ReadToEnd();

            reader.Close();
            response.Close();
            return ret;

        }
        /// <summary>
        /// Sends the same request as HttpConnect2, but encodes the literal with UTF-8. It also
        /// parses url with new Uri first, which throws UriFormatException before any request is
        /// made. For this all-ASCII literal both encodings give identical bytes, so ContentLength
        /// is the same either way.
        /// </summary>
        public static string HttpConnect3(string url)
        {
            string paramStr="key1=YOUR_KEY&openId=YOUR_OPEN_ID&date=1&unit=1&GetOrSet=get";
            byte[] bytes = Encoding.UTF8.GetBytes(paramStr);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = bytes.Length;
            Stream st = request.GetRequestStream();
            st.Write(bytes, 0, bytes.Length);
            st.Close();

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            string ret = reader.ReadToEnd();

            reader.Close();
            response.Close();
            return ret;
        }
        /// <summary>
        /// Base address that the two fields below are built from. It ends with '/', so plain
        /// concatenation yields a valid path.
        /// </summary>
        public static string WWWs = "https://plugin.example/";
        /// <summary>
        /// Static field initializers run in the order written, so WWWs must stay above this line.
        /// If it were moved below, asmx would read null, and because concatenation treats null as
        /// empty, asmx would become just "SucaiHandler.asmx".
        /// </summary>
        public static string asmx = WWWs + "SucaiHandler.asmx";
        /// <summary>
        /// The query string is the full service URL plus the /AddUseTime method path, appended
        /// after '?' without URL encoding.
        /// </summary>
        public static string AddUseTime_html = WWWs + "web/DotNet/proxy.ashx?" + asmx + "/AddUseTime";
        //webSevice模拟balabala
        public class WebServiceHelper
        {
            /// <summary>
            /// Passes a null class name, so the four-argument overload derives the class name from
            /// the last segment of url.
            /// </summary>
            public static object InvokeWebService(string url, string methodname, object[] args)
            {
                return InvokeWebService(url, null, methodname, args);
            }

            ///<summary>
            /// 动态调用web service
            /// </summary>
            /// <param name="url">WebService地址</param>
            /// <param name="classname">类名</param>
            /// <param name="methodname">方法名</param>
            /// <param name="args">参数</param>
            /// <returns></returns>
            public static object InvokeWebService(string url, string classname, string methodname, object[] args)
            {
                // Fixed namespace for the generated proxy, which the type lookup below prefixes to
                // the class name. Every call downloads the WSDL and compiles a new proxy assembly,
                // and nothing is cached between calls.
                string NameSpace = "EnterpriseServerBase.WebService.DynamicWebCalling";
                if (classname == null || classname == "")
                {
                    classname = GetWsClassName(url);
                }
                try
                {
                    WebClient webClient = new WebClient();//WebClient是.Net Framework中请求URL资源的基类
                    // The WSDL is fetched through the system-wide proxy settings, authenticated
                    // with the current user's default credentials.
                    System.Net.IWebProxy webProxy = System.Net.WebRequest.GetSystemWebProxy();
                    webProxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    webClient.Proxy = webProxy;

                    // ?WSDL is appended directly, so url must be the bare service address with no
                    // query string of its own.
                    Stream stream = webClient.OpenRead(url + "?WSDL");
                    ServiceDescription serviceDescription = ServiceDescription.Read(stream);//ServiceDescription-WSDL寓言
                    stream.Close();
                    webClient.Dispose();

                    ServiceDescriptionImporter serviceDescriptionImporter = new ServiceDescriptionImporter();//使代理类生效
                    // Only the WSDL's SOAP bindings are imported. The Client style makes the
                    // importer generate a callable proxy class rather than a server interface.
                    serviceDescriptionImporter.ProtocolName = "Soap";
                    serviceDescriptionImporter.Style = ServiceDescriptionImportStyle.Client;//生成客户端代理
                    serviceDescriptionImporter.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties
                                                                       | System.Xml.Serialization.CodeGenerationOptions.GenerateNewAsync;

                    serviceDescriptionImporter.AddServiceDescription(serviceDescription, "", "");
                    CodeNamespace codeNamespace = new CodeNamespace(NameSpace);
                    CodeCompileUnit codeCompileUnit = new CodeCompileUnit();
                    codeCompileUnit.Namespaces.Add(codeNamespace);

                    // Import fills codeNamespace with the proxy class and any data types described
                    // in the WSDL. The compile unit carries that namespace to the compiler.
                    serviceDescriptionImporter.Import(codeNamespace, codeCompileUnit);
                    Microsoft.CSharp.CSharpCodeProvider codeProvider = new Microsoft.CSharp.CSharpCodeProvider();
                    ICodeCompiler codeCompiler = codeProvider.CreateCompiler();
                    CompilerParameters compilerParameters = new CompilerParameters();
                    compilerParameters.GenerateExecutable = false;
                    // GenerateInMemory loads the compiled assembly straight into the process
                    // instead of leaving a file on disk. The referenced assemblies listed below
                    // are what the generated code is compiled against.
                    compilerParameters.GenerateInMemory = true;
                    compilerParameters.ReferencedAssemblies.Add("System.dll");
                    compilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
                    compilerParameters.ReferencedAssemblies.Add("System.Web.Services.dll");
                    compilerParameters.ReferencedAssemblies.Add("System.Data.dll");

                    CompilerResults compilerResults = codeCompiler.CompileAssemblyFromDom(compilerParameters, codeCompileUnit);

                    // Compile errors are joined one per line into a single exception. The catch
                    // below turns it into the Error- string, so callers see the compiler messages.
                    if (compilerResults.Errors.HasErrors)//编译
                    {

                        StringBuilder sb = new StringBuilder();
                        foreach (CompilerError err in compilerResults.Errors)
                        {

                            sb.Append(err.ToString());
                            sb.Append(System.Environment.NewLine);

                        }
                        throw new Exception(sb.ToString());

                    }
                    Assembly assembly = compilerResults.CompiledAssembly;

                    // With throwOnError and ignoreCase both true, the class is found regardless of
                    // letter case. If no such class was generated, the lookup throws and the call
                    // ends as an Error- string.
                    Type typename = assembly.GetType(NameSpace + "." + classname, true, true);
                    object instance = Activator.CreateInstance(typename);

                    // GetMethod by name alone throws AmbiguousMatchException when several public
                    // methods share the name. It returns null when none match, which makes the
                    // next line throw. Both cases end as an Error- string.
                    MethodInfo methodInfo = typename.GetMethod(methodname);
                    ParameterInfo[] parameterInfo = methodInfo.GetParameters();
                    // Each argument whose runtime type name differs from its parameter's type name
                    // is converted with Convert.ChangeType and written back into the caller's args
                    // array. For an Int32 parameter, the argument "5" becomes the int 5. args
                    // needs at least as many items as there are parameters, with none null, or the
                    // resulting exception ends as an Error- string.
                    for (int i = 0; i < parameterInfo.Length; i++)
                    {
                        if (args[i].GetType().Name != parameterInfo[i].ParameterType.Name)
                        {
                            args[i] = Convert.ChangeType(args[i], parameterInfo[i].ParameterType);
                        }
                    }

                    // Invoke returns the web method's result as an object, or null for a void
                    // method.
                    return methodInfo.Invoke(instance, args);//调用方法
                }
                catch (Exception ex)
                {
                    // A failure comes back as an ordinary return value: Error- plus the message,
                    // with any inner exception message appended directly after it. Callers must
                    // check for this prefix rather than catch an exception. When the web method
                    // itself throws, Invoke wraps the exception, so its text arrives as the inner
                    // message.
                    return "Error-" + ex.Message + (ex.InnerException != null ? ex.InnerException.Message : "");
                }


            }

            //用于返回WebService类名

            private static string GetWsClassName(string strUrl)
            {

                // Splits on '/' and keeps the last segment, then drops everything from the first
                // '.' onward: ".../app/MyService.asmx" gives "MyService". A url ending in '/'
                // yields an empty name.
                string[] strRet = strUrl.Split(new char[] { '/' });

                string[] strRet2 = strRet[strRet.Length - 1].Split(new char[] { '.' });

                return strRet2[0];
            }
        }//webSevice模拟balabala
    }
}
