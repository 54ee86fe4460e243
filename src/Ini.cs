/*
 * Reads and writes values in Windows INI files through the kernel32 profile-string functions. The
 * public wrappers take the file path first and reorder their arguments into the Win32 order of
 * section, key, value and file. Reads use a 255-char buffer and return a string that is empty when
 * the key or section is missing. The paired methods under the two regions do the same work under
 * different names.
 */
using System.Text;
using System.Runtime.InteropServices;
namespace TorveNex
{
    public class Ini
    {
        #region 方法
        /// <summary>
        /// CharSet.Ansi selects the ANSI entry points, so text is converted with the system code
        /// page. Chars outside that code page don't survive a write and read back.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName,
            string lpString, string lpFileName);
        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName,
            string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);


        /// <summary>
        /// A file name without a path is looked up in the Windows directory by these functions, so
        /// callers should pass a full path.
        /// </summary>
        public static bool SetINISetting(string lpAppName, string lpKeyName,string lpString, string lpFileName)
        {
            return WritePrivateProfileString(lpAppName, lpKeyName, lpString, lpFileName);
        }
        public static int GetINISetting(string lpAppName, string lpKeyName,string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName)
        {
            return GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
        }

        public static string GetINISetting1 (string ini, string group, string style)
        {
            string result = "";
            // The buffer holds 255 chars and nSize is 255, so a longer value is cut to fit. The
            // empty default makes a missing key or section return "".
            StringBuilder strStr = new StringBuilder(255);
            Ini.GetINISetting(group, style, "", strStr, 255, ini);
            if (strStr.ToString() != "")
            {
                result = strStr.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns true whatever the Win32 write reports. Call SetINISetting to get the actual
        /// result.
        /// </summary>
        public static bool SetINISetting1(string ini, string group, string style, string str)
        {
            Ini.SetINISetting(group, style, str, ini);
            return true;
        }
        #endregion

        #region 配置文件的读写
        /// <summary>
        /// Works the same way as GetINISetting1: group, style and ini go to the Win32 call as
        /// section, key and file.
        /// </summary>
        public static string GetIni(string ini, string group, string style)
        {
            string result = "";
            StringBuilder strStr = new StringBuilder(255);
            Ini.GetINISetting(group, style, "", strStr, 255, ini);
            if (strStr.ToString() != "")
            {
                result = strStr.ToString();
            }
            return result;
        }
        public static bool SetIni(string ini, string group, string style, string str)
        {
            Ini.SetINISetting(group, style, str, ini);
            return true;
        }
        #endregion
    }
}
