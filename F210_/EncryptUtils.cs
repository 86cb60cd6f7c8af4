using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace F210_ {
    #region Encrypt

    /// <summary>
    /// Helpers that hash text to uppercase hex and sum byte ranges; the hash methods are extension
    /// methods on string.
    /// </summary>
    public static class EncryptUtils {

        /// <summary>
        /// Md5 加密
        /// </summary>
        public static string Md5(this string str) {
            //1:创建加密的服务
            byte[] strBytes = System.Text.Encoding.Default.GetBytes(str);//把一个字符串转化为字节数组

            // Encoding.Default is the machine's ANSI code page, so the same non-ASCII text can
            // hash differently on another system; Sha1 uses UTF-8 instead.
            byte[] md5bytes = System.Security.Cryptography.MD5.Create().ComputeHash(strBytes);

            //准备一个字符转成字节数组之后,转成字符串的拼接
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each byte becomes two characters, so the 16-byte digest yields 32 hex characters.
            foreach (byte b in md5bytes) {
                //字节变成字符串
                sb.Append(b.ToString("X2"));//X2表示两位大写十六进制
            }

            return sb.ToString();
        }

        /// <summary>
        /// Sha1加密
        /// </summary>
        public static string Sha1(this string str) {
            //1 创建字符串加密的对象

            //2 把一个字符串转化为字节数组
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(str);

            //3 把字节数组进行加密
            byte[] bytes = System.Security.Cryptography.SHA1.Create().ComputeHash(strBytes);

            //4 准备一个字符转成字节数组之后，转成字符串的拼接对象
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (byte b in bytes) {
                //字节变成字符串
                sb.Append(b.ToString("X2"));//X2表示两位大写十六进制
            }

            return sb.ToString();
        }

        /// <summary>
        /// 校验和
        /// </summary>
        public static uint CalcPartCheckSum(byte[] buf, int len, int startIndex) {

            int i = 0;
            uint sum = 0;
            for (i = 0; i < len; ++i) {
                // The sum wraps modulo 2^32 instead of throwing; reads buf[startIndex] through
                // buf[startIndex+len-1], and len zero or less returns 0.
                sum += buf[i + startIndex];
            }
            return sum;
        }
    }

    #endregion Encrypt
}
