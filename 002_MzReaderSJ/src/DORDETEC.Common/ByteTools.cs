/*
 * Converts between byte arrays and uppercase two-digit hex text, and copies byte ranges between
 * arrays. Each copy is clipped to what both arrays can hold. With the same spaceFlg, text made by
 * ByteArrayToHexString parses back to the same bytes.
 */
using System;
using System.Text;

namespace DORDETEC.Common
{
    /// <summary>
    /// 字节数组与十六进制字符串的转换工具
    /// </summary>
    public class ByteTools
    {
        /// <summary>
        /// 字节数组转换为十六进制字符串
        /// </summary>
        /// <param name="data">字节数组</param>
        /// <param name="spaceFlg">true：字节之间以空格隔开；false：不隔开</param>
        public static string ByteArrayToHexString(byte[] data, bool spaceFlg)
        {
            if (data == null)
                return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // The separator goes before every byte except the first, so {0x0A, 0xFF} becomes
                // "0A FF" with spaces and "0AFF" without.
                if (spaceFlg && i > 0)
                    sb.Append(' ');
                sb.Append(ByteToHexString(data[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 单个字节转换为两位十六进制字符串
        /// </summary>
        public static string ByteToHexString(byte data)
        {
            return data.ToString("X2");
        }

        /// <summary>
        /// 十六进制字符串转换为字节数组，不是完整的十六进制字节时返回null
        /// </summary>
        /// <param name="hexString">十六进制字符串</param>
        /// <param name="spaceFlg">true：字节之间以空格隔开；false：不隔开</param>
        public static byte[] HexString2Bytes(string hexString, bool spaceFlg)
        {
            if (hexString == null)
                return null;
            // All spaces are removed wherever they stand, so "0A F F" also gives {0x0A, 0xFF}.
            // With spaceFlg false, any space makes the text invalid and gives null.
            if (spaceFlg)
                hexString = hexString.Replace(" ", "");
            // An odd length such as "ABC" leaves half a byte and gives null; empty text gives an
            // empty array.
            if (hexString.Length % 2 != 0)
                return null;
            byte[] data = new byte[hexString.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                if (!Uri.IsHexDigit(hexString[2 * i]) || !Uri.IsHexDigit(hexString[2 * i + 1]))
                    return null;
                data[i] = Convert.ToByte(hexString.Substring(2 * i, 2), 16);
            }
            return data;
        }

        /// <summary>
        /// 从源数组的srcIndex处开始拷贝到目标数组的开头
        /// </summary>
        public static void CopyToArray(byte[] src, byte[] dst, int srcIndex)
        {
            CopyToArray(src, dst, srcIndex, 0);
        }

        /// <summary>
        /// 从源数组的srcIndex处开始拷贝到目标数组的dstIndex处，拷贝两个数组都还能容纳的字节数
        /// </summary>
        public static void CopyToArray(byte[] src, byte[] dst, int srcIndex, int dstIndex)
        {
            if (src == null || dst == null)
                return;
            // The count is limited by both arrays. For example, a 10-byte src read from index 8
            // into a 4-byte dst at index 1 copies min(2, 3) = 2 bytes. A count of zero or less
            // copies nothing.
            int count = Math.Min(src.Length - srcIndex, dst.Length - dstIndex);
            if (count > 0)
                Array.Copy(src, srcIndex, dst, dstIndex, count);
        }
    }
}
