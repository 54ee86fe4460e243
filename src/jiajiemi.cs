/*
 * Encrypts and decrypts strings with DES and Base64, and transforms whole files by shifting their
 * first and last bytes, optionally loading the result as a WPF BitmapImage. The string methods
 * encode text as UTF-16 and use the bytes of mima as both key and IV, so JieString decrypts
 * JiaString's output when given the same mima. JieFile and JieFileToBitmapImage undo JiaFile by
 * adding back the 1 it subtracts at each end.
 */
using System;
using System.Windows.Media.Imaging;
using System.Security.Cryptography;
using System.IO;
using System.Windows;
namespace TorveNex
{
    /// <summary>
    /// 用到DES对称加密算法 相关代码
    /// </summary>
    /// <remarks>
    /// 字符串str在这方法里用mima进行加密 结果返回一个Base64型字符串
    /// </remarks>
    public class jiajiemi
    {
        public static string JiaString(string str, string mima = "3a;〈")
        {
            #region
            try
            {
                //创建加密算法对象
                DESCryptoServiceProvider desClass = new DESCryptoServiceProvider();
                // The UTF-16 bytes of mima serve as both key and IV. DES needs exactly 8 bytes, so
                // mima must be 4 chars long, like the default. Any other length throws inside the
                // try and yields an empty string.
                byte[] desKey = System.Text.Encoding.Unicode.GetBytes(mima);
                byte[] strIn = System.Text.Encoding.Unicode.GetBytes(str);
                MemoryStream msEncrypStream = new MemoryStream();

                // The provider's defaults apply: CBC mode with PKCS7 padding. The ciphertext is
                // the UTF-16 input padded up to the next multiple of 8 bytes, plus a whole extra
                // block when the input is already a multiple. "ab" is 4 bytes and encrypts to 8,
                // while "abcd" is 8 bytes and encrypts to 16.
                CryptoStream cs = new CryptoStream(msEncrypStream, desClass.CreateEncryptor(desKey, desKey), CryptoStreamMode.Write);

                cs.Write(strIn, 0, strIn.Length);

                // FlushFinalBlock writes the padded last block. Reading the MemoryStream before
                // this call would miss that block.
                cs.FlushFinalBlock();

                return Convert.ToBase64String(msEncrypStream.ToArray());
            }
            catch
            {

                return "";
            }
            #endregion
        }
        public static string JieString(string str, string mima = "3a;〈")
        {
            #region
            try
            {
                //创建加密算法对象
                DESCryptoServiceProvider desClass = new DESCryptoServiceProvider();
                byte[] desKey = System.Text.Encoding.Unicode.GetBytes(mima);
                // Invalid Base64 throws here. A wrong mima or corrupted data usually fails the
                // padding check in FlushFinalBlock. Either way, the method returns an empty
                // string.
                byte[] strIn = Convert.FromBase64String(str);
                MemoryStream msEncrypStream = new MemoryStream();

                CryptoStream cs = new CryptoStream(msEncrypStream, desClass.CreateDecryptor(desKey, desKey), CryptoStreamMode.Write);

                cs.Write(strIn, 0, strIn.Length);

                cs.FlushFinalBlock();

                return System.Text.Encoding.Unicode.GetString(msEncrypStream.ToArray());
            }
            catch
            {

                return "";
            }
            #endregion
        }
        /// <summary>
        /// 加密一个文件
        /// </summary>
        /// <param name="In">输入文件</param>
        /// <param name="Out">加密结果输出到指定文件路径上去</param>
        /// <returns></returns>
        public static byte[] JiaFile(string In, string Out)
        {
            #region
            // Reads the whole file and subtracts 1 from its first and last bytes, with byte
            // wraparound so 0 becomes 255. It then writes the result to Out and returns it. A
            // one-byte file has the same byte changed twice, by -2 in all. An empty file makes
            // c[0] throw, and nothing here catches that.
            FileStream _FileStream = (new FileInfo(In)).OpenRead();

            byte[] c = new byte[_FileStream.Length];

            _FileStream.Read(c, 0, Convert.ToInt32(_FileStream.Length));

            _FileStream.Close();

            /*第一个字节和最后一个字节各-1*/
            c[0] = (byte)(c[0] - 1);

            c[c.Length - 1] = (byte)(c[c.Length - 1] - 1);

            /*写入一个文件*/
            FileStream fs = File.Create(Out, c.Length);

            fs.Write(c, 0, c.Length); fs.Close();

            return c;
            #endregion
        }
        /// <summary>
        /// 解密一个文件
        /// </summary>
        /// <param name="In">输入文件</param>
        /// <param name="Out">解密结果输出到指定文件路径上去</param>
        /// <returns></returns>
        public static byte[] JieFile(string In, string Out)
        {
            #region
            // Adding 1 at each end undoes JiaFile, wrapping 255 to 0. A one-byte file gets +2 to
            // match JiaFile's -2.
            FileStream _FileStream = (new FileInfo(In)).OpenRead();

            byte[] c = new byte[_FileStream.Length];

            _FileStream.Read(c, 0, Convert.ToInt32(_FileStream.Length));

            _FileStream.Close();

            /*第一个字节和最后一个字节各+1*/
            c[0] = (byte)(c[0] + 1);

            c[c.Length - 1] = (byte)(c[c.Length - 1] + 1);

            /*写入一个文件*/
            FileStream fs = File.Create(Out, c.Length);

            fs.Write(c, 0, c.Length); fs.Close();

            return c;
            #endregion
        }
        /// <summary>
        /// Applies the same +1 restore in memory, without writing a file, and decodes the bytes as
        /// an image. Any failure returns null, including an empty file or bytes that aren't an
        /// image.
        /// </summary>
        public static BitmapImage JieFileToBitmapImage(string In, BitmapImage Out)
        {
            #region
            BitmapImage img1 = new BitmapImage();
            try
            {
                FileStream _FileStream = (new FileInfo(In)).OpenRead();
                byte[] c = new byte[_FileStream.Length];
                _FileStream.Read(c, 0, Convert.ToInt32(_FileStream.Length));
                _FileStream.Close();
                /*第一个字节和最后一个字节各+1*/
                c[0] = (byte)(c[0] + 1);

                c[c.Length - 1] = (byte)(c[c.Length - 1] + 1);

                MemoryStream stream = new MemoryStream(c);
                stream.Seek(0, SeekOrigin.Begin);
                // StreamSource must be set between BeginInit and EndInit, and EndInit starts
                // decoding from the MemoryStream.
                img1.BeginInit();
                img1.StreamSource = stream;
                img1.EndInit();
                Out = img1;
            }
            catch
            {
                return null;
            }
            return img1;
            #endregion
        }
        /// <summary>
        /// Loads the file's bytes unchanged into a BitmapImage.
        /// </summary>
        public static BitmapImage FileToBitmapImage(string In, BitmapImage Out)
        {
            #region
            BitmapImage img1 = new BitmapImage();
            try
            {
                FileStream _FileStream = (new FileInfo(In)).OpenRead();

                byte[] c = new byte[_FileStream.Length];

                _FileStream.Read(c, 0, Convert.ToInt32(_FileStream.Length));

                _FileStream.Close();

                MemoryStream stream = new MemoryStream(c);
                stream.Seek(0, SeekOrigin.Begin);
                img1.BeginInit();
                img1.StreamSource = stream;
                img1.EndInit();
                Out = img1;
            }
            catch
            {
                // If the file can't be opened or decoded, the method tries to delete it from disk.
                // A failed delete is ignored, and null is returned either way.
                try
                {
                    File.Delete(In);
                }
                catch
                { }
                return null;
            }
            return img1;
            #endregion
        }
    }
}
