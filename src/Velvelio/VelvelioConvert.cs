/*
 * Helpers that turn text into the hex fields of the LED protocol and back. Text is encoded as
 * GB2312 and written as contiguous uppercase hex pairs. Lengths and times become little-endian hex
 * strings. The decoders turn hex, with or without spaces, back into GB2312 text or single-byte
 * characters.
 */
using System;
using System.Text;

namespace Velvelio
{
    internal class VelvelioConvert
    {
        /// <summary>
        /// 得到字符长度，len为4个字符，先低位，后高位
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetCharLenth(string str)
        {
            // The length is the GB2312 byte count, not the character count. For two ASCII letters
            // that is 2, formatted as "0002" and swapped to "0200", low byte first.
            string len = (GetHexFromChs(str).Length / 2).ToString("X4");
            len = len.Substring(2, 2) + len.Substring(0, 2);
            return len;
        }
        /// <summary>
        /// 得到停留时间，长度为4个字节，先高位，后低位
        /// </summary>
        /// <param name="stime"></param>
        /// <returns></returns>
        public static string GetStayTime(int stime)
        {
            // The value is formatted as eight hex digits, then its four byte pairs are reversed.
            // For example, 10 gives "0000000A" and then "0A000000", low byte first.
            string timePeriod = Convert.ToInt64(stime).ToString("X8");
            timePeriod = timePeriod.Substring(6, 2) + timePeriod.Substring(4, 2) + timePeriod.Substring(2, 2) + timePeriod.Substring(0, 2);
            return timePeriod;
        }
        /// <summary>
        /// 汉字转换成16进制字符串
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string GetHexFromChs(string s)
        {
            // In GB2312 a Chinese character takes two bytes and ASCII takes one, so each gives
            // four or two hex digits.
            Encoding enc = System.Text.Encoding.GetEncoding("gb2312");
            byte[] array = enc.GetBytes(s);
            string hex = "";
            for (int i = 0; i < array.Length; i++)
            {
                hex += string.Format("{0:X2}", array[i]);
            }
            return hex;
        }
        /// <summary>
        /// 转换字节成汉字
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string GetChsFromHex(string hex)
        {
            if (hex == null)
                throw new ArgumentNullException("hex");
            // Each pair of hex characters is one byte; odd-length input is padded with "20" before
            // the pairs are split.
            if (hex.Length % 2 != 0)
            {
                hex += "20";//空格
            }
            // 需要将 hex 转换成 byte 数组。 
            byte[] bytes = new byte[hex.Length / 2];

            // A pair that is not valid hex throws ArgumentException rather than FormatException.
            for (int i = 0; i < bytes.Length; i++)
            {
                try
                {
                    // 每两个字符是一个 byte。 
                    bytes[i] = byte.Parse(hex.Substring(i * 2, 2),
                    System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    // Rethrow an exception with custom message.
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }
            // Decoding uses GB2312, the same encoding GetHexFromChs uses to encode.
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding("gb2312");
            return chs.GetString(bytes);
        }
        /// <summary>
        /// 转换成ASCII码
        /// </summary>
        /// <param name="hex"></param>
        public static string GetASCIIFromHEX(string hex)
        {
            // The input must be hex pairs separated by single spaces, e.g. "41 42".
            byte[] buff = HexStringToBinary(hex);
            string str = "";
            for (int i = 0; i < buff.Length; i++)
                str += buff[i] + " ";
            // Each byte is turned into decimal text and back, so "41 42" gives 65 and 66 and then
            // "AB".
            string[] sArray = str.Trim().Split(' ');
            char[] c = new char[sArray.Length];
            for (int i = 0; i < c.Length; i++)
                c[i] = Convert.ToChar(Convert.ToInt32(sArray[i]));
            return new string(c);

        }
        /// <summary>
        /// 转换成字节
        /// </summary>
        /// <param name="hexstring"></param>
        /// <returns></returns>
        public static byte[] HexStringToBinary(string hexstring)
        {
            // Tokens are split on single spaces and each is parsed as base-16, e.g. "07 FF" gives
            // {0x07, 0xFF}.
            string[] tmp = hexstring.Trim().Split(' ');
            byte[] buff = new byte[tmp.Length];
            for (int i = 0; i < buff.Length; i++)
            {
                buff[i] = Convert.ToByte(tmp[i], 16);
            }
            return buff;
        }
    }
}
