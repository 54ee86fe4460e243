/*
 * Serializes and deserializes JSON by calling Newtonsoft.Json's JsonConvert through reflection, so
 * the library is loaded at run time rather than referenced. The static constructor looks for
 * Newtonsoft.Json.dll beside the running assembly and stores its JsonConvert type, and Load can
 * replace that type from another folder. Each conversion finds the wanted JsonConvert overload by
 * its signature text and invokes it. Any failure returns an empty string, default value or null,
 * including when no JsonConvert type was found.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;
namespace TorveNex
{
    /// <summary>
    /// Json序列化组件
    /// </summary>
    public class JsonClass
    {
        public static string appPath;
        static JsonClass()
        {
            // CodeBase is a URI, so it is turned into a local path before the folder is taken. A
            // trailing backslash is added because file names are appended directly, as in appPath
            // + "Newtonsoft.Json.dll".
            appPath = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)+"\\";
            // If the dll is missing, the property stays null, and every conversion then returns
            // its empty or default value.
            JsonConvertType = GetType(appPath + "Newtonsoft.Json.dll", "JsonConvert");
        }
        /// <summary>
        /// 加载Json类
        /// </summary>
        /// <param name="path">Newtonsoft.Json.dll路径</param>
        public static void Load(string path)
        {
            // path is joined by plain concatenation, so it must end with a separator, for example
            // "C:\libs\".
            JsonConvertType = GetType(path + "Newtonsoft.Json.dll", "JsonConvert");
        }
        /// <summary>
        /// 从dll获取type
        /// </summary>
        /// <param name="dllname">Dll地址</param>
        /// <param name="classname">类名Dll</param>
        /// <returns>指定的类</returns>
        public static Type GetType(string dllname, string classname)
        {
            if (!File.Exists(dllname))
                return null;
            else
            {
                // The assembly is loaded from the file's bytes rather than its path, and the file
                // is closed once ReadAllBytes returns.
                byte[] buffer = File.ReadAllBytes(dllname);
                Assembly dll = Assembly.Load(buffer);
                if (dll == null) return null;
                else
                {
                    var classes = dll.GetExportedTypes();
                    // Only the simple type name is compared. If several exported types share it,
                    // ElementAt(0) returns the first in the order GetExportedTypes gives.
                    var query = from x in classes where x.Name == classname select x;
                    if (query.Count() > 0)
                        return query.ElementAt(0);
                    else
                        return null;
                }
            }
        }
        public static Type JsonConvertType { get; set; }
        /// <summary>
        /// 将指定的 System.Object 序列化成 JSON 文本。
        /// </summary>
        /// <param name="value">要序列化的 System.Object。</param>
        /// <returns>System.Object 的 JSON 表示形式的字符串。</returns>
        public static string SerializeObject(object value)
        {
            string re;
            try
            {
                // JsonConvert has several SerializeObject overloads, so the right one is picked by
                // comparing MethodInfo.ToString() with the exact signature text. If none matches,
                // First throws, and that lands in the catch. A null JsonConvertType also ends here
                // as an empty string.
                re = (string)JsonConvertType.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.ToString() == "System.String SerializeObject(System.Object)").First().Invoke(null, new object[] { value });
            }
            catch (Exception)
            {
                re = "";
            }
            return re;
        }
        /// <summary>
        /// 将 JSON 反序列化为指定的 .NET类类型。
        /// </summary>
        /// <typeparam name="T">反序列化对象的类型。</typeparam>
        /// <param name="json">要反序列化的 JSON。</param>
        /// <returns>反序列化的对象。</returns>
        public static T DeserializeObject<T>(string json)
        {
            T re;
            try
            {
                // The generic method definition is found by its ToString text, and
                // MakeGenericMethod closes it over T before Invoke. Any failure, including
                // malformed JSON, gives default(T): null for classes, 0 for int.
                re = (T)JsonConvertType.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.ToString() == "T DeserializeObject[T](System.String)").First().MakeGenericMethod(typeof(T)).Invoke(null, new object[] { json });
            }
            catch (Exception)
            {
                re = default(T);
            }
            return re;
        }
        /// <summary>
        /// 将 JSON 反序列化为指定的 .NET 类型。
        /// </summary>
        /// <param name="value">要反序列化的 JSON。</param>
        /// <param name="type">要反序列化为的 System.Type。</param>
        /// <returns>反序列化的对象。</returns>
        public static object DeserializeObject(string value, Type type)
        {
            object re;
            try
            {
                // Uses the same signature-text lookup for the non-generic overload that takes the
                // target Type. Any failure gives null.
                re = JsonConvertType.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.ToString() == "System.Object DeserializeObject(System.String, System.Type)").First().Invoke(null, new object[] { value, type });
            }
            catch (Exception)
            {
                re = null;
            }
            return re;
        }
    }
}
