// 替身：代替 .NET Framework 的 Visual Basic 运行时 (Microsoft.VisualBasic.dll)。
// 这里的 Mono 只带它的引用程序集，没有运行时；本文件只有 ledsender 调用的成员。
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.VisualBasic
{
    public static class Strings
    {
        /// <summary>
        /// 字符串长度，null 为 0
        /// </summary>
        public static int Len(string Expression)
        {
            return Expression == null ? 0 : Expression.Length;
        }

        /// <summary>
        /// 从第 Start 个字符(从 1 起)取 Length 个字符，超出末尾时截断
        /// </summary>
        public static string Mid(string str, int Start, int Length)
        {
            if (str == null || Start > str.Length)
                return "";
            return str.Substring(Start - 1, Math.Min(Length, str.Length - Start + 1));
        }

        /// <summary>
        /// 右边 Length 个字符
        /// </summary>
        public static string Right(string str, int Length)
        {
            if (str == null || Length >= str.Length)
                return str ?? "";
            return str.Substring(str.Length - Length);
        }

        /// <summary>
        /// 第一个字符的 ANSI 码(本程序为中文 Windows 所写，即 GB2312)，双字节字符为有符号的 16 位值
        /// </summary>
        public static int Asc(string str)
        {
            byte[] b = Encoding.GetEncoding("gb2312").GetBytes(str.Substring(0, 1));
            return b.Length == 1 ? b[0] : (short)(b[0] << 8 | b[1]);
        }

        /// <summary>
        /// 按格式串格式化，如日期的 "yy"、"MM"、"dd"、"HH"、"mm"、"ss"
        /// </summary>
        public static string Format(object Expression, string Style)
        {
            return ((IFormattable)Expression).ToString(Style, CultureInfo.CurrentCulture);
        }
    }

    public static class Conversion
    {
        /// <summary>
        /// 字符串开头的数字，"&amp;H1A&amp;" 为 26
        /// </summary>
        public static double Val(string InputStr)
        {
            string s = (InputStr ?? "").Replace(" ", "");
            Match hex = Regex.Match(s, "^&H([0-9A-F]+)", RegexOptions.IgnoreCase);
            if (hex.Success)
                return Convert.ToInt64(hex.Groups[1].Value, 16);
            Match dec = Regex.Match(s, @"^[+-]?(\d+\.?\d*|\.\d+)");
            return dec.Success ? double.Parse(dec.Value, CultureInfo.InvariantCulture) : 0;
        }

        public static string Hex(int Number)
        {
            return Number.ToString("X");
        }

        public static string Hex(byte Number)
        {
            return Number.ToString("X");
        }

        /// <summary>
        /// 数字或写着十进制数字的字符串，转成 16 进制
        /// </summary>
        public static string Hex(object Number)
        {
            return Hex(Convert.ToInt32(Number, CultureInfo.CurrentCulture));
        }
    }

    public static class Information
    {
        public static int UBound(Array Array, int Rank)
        {
            // A null array or a Rank below 1 or above the array's rank raises
            // NullReferenceException or IndexOutOfRangeException here. Visual Basic's UBound
            // throws ArgumentNullException and RankException instead.
            return Array.GetUpperBound(Rank - 1);
        }
    }

    public static class DateAndTime
    {
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }

        public static DateTime Today
        {
            get { return DateTime.Today; }
        }
    }

    namespace ApplicationServices
    {
        public class ApplicationBase
        {
        }
    }

    namespace Devices
    {
        /// <summary>
        /// Empty here, unlike the Visual Basic runtime's Computer class, which has members such as
        /// FileSystem and Network.
        /// </summary>
        public class Computer
        {
        }
    }
}
