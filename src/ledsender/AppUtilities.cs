/*
 * Static helpers for the sender program. They resolve paths and read files, change one appSettings
 * value in an executable's .config, fetch a web page with retries, set a WinForms control's text
 * from any thread, check IPv4 strings and compute a Modbus CRC-16 over a hex string. File, config
 * and web failures are caught and logged through AppLogger.WriteLog rather than thrown, so callers
 * get an empty string or an unsaved file. GetCRC16Data stores its results in the shared static
 * properties ValCRC, CrcLowByte, CrcHighByte and Str, which hold whatever the last call wrote.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Web;
using System.Windows.Forms;
using Microsoft.VisualBasic;

public class AppUtilities
{

    /// <summary>
    /// Backing fields for the static properties below; the CRC ones are filled by GetCRC16Data and
    /// keep their values between calls.
    /// </summary>
    private static long _tempstring, _ValCRC;
    private static byte _CrcLowByte, _CrcHighByte;
    private static string _Str;

    public static long tempstring
    {
        get { return _tempstring; }
        set { _tempstring = value; }
    }

    public static byte CrcLowByte
    {
        get { return _CrcLowByte; }
        set { _CrcLowByte = value; }
    }
    public static byte CrcHighByte
    {
        get { return _CrcHighByte; }
        set { _CrcHighByte = value; }
    }
    public static long ValCRC
    {
        get { return _ValCRC; }
        set { _ValCRC = value; }
    }
    public static string Str
    {
        get { return _Str; }
        set { _Str = value; }
    }


    /// <summary>
    /// 获取物理路径
    /// </summary>
    public static string GetMapPath(string strPath)
    {
        // Inside an ASP.NET request the server maps the virtual path; otherwise the path is taken
        // relative to the application's base directory.
        if (HttpContext.Current != null)
            return HttpContext.Current.Server.MapPath(strPath);
        else
        {//非web程序引用
            // A leading "~/" or "/" is cut off because Path.Combine treats a rooted second part as
            // absolute and would drop the base directory; e.g. "/Log/a.txt" becomes BaseDirectory
            // combined with "Log/a.txt".
            if (strPath.StartsWith("~/"))
                strPath = strPath.Substring(2);
            else if (strPath.StartsWith("/"))
                strPath = strPath.Substring(1);
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strPath);
        }
    }

    /// <summary>
    /// 读取文件内容
    /// </summary>
    public static string GetFileContent(string strFileFullPath)
    {
        // Stays empty when the file is missing or reading fails, so an empty result looks the same
        // as an empty file.
        string strResult = string.Empty;

        try
        {
            if (File.Exists(strFileFullPath))
            {
                Byte[] buffer;
                FileStream fs = File.Open(strFileFullPath, FileMode.Open, FileAccess.Read);
                buffer = new byte[(int)fs.Length];
                fs.Read(buffer, 0, (int)fs.Length);
                // The whole file is decoded as UTF-8; GetString does not strip a byte-order mark,
                // so one at the start appears as U+FEFF in the text.
                strResult = (new System.Text.UTF8Encoding()).GetString(buffer);
                fs.Close();
            }
        }
        catch (Exception ex)
        {
            AppLogger.WriteLog("调用 GetFileContent方法出错，错误原因：" + ex.ToString());
        }

        return strResult;
    }

    /// <summary>
    /// 获取本机IP地址
    /// </summary>
    public static string GetLocalIP()
    {
        IPHostEntry IPHost;
        string strLocalIP = "";
        // Resolves the machine's own name through DNS and returns the first IPv4 address, or ""
        // when only IPv6 addresses come back; a DNS failure is not caught here and throws.
        IPHost = Dns.GetHostEntry(System.Environment.MachineName); //取得本机IP
        IPAddress ip = Array.Find(IPHost.AddressList, a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
        if (ip != null)
            strLocalIP = ip.ToString();
        return strLocalIP;
    }

    /// <summary>
    /// 获取本机主机名
    /// </summary>
    public static string GetLocalName()
    {
        return System.Environment.MachineName;
    }

    /// <summary>
    /// 修改app.exe.config文件配置项
    /// </summary>
    /// <param name="strExecutablePath">发布程序的执行路径</param>
    public static void SaveAppConfig(string strExecutablePath, string strKey, string strValue)
    {
        try
        {
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while loading.
            xDoc.XmlResolver = null;
            // The config path is the executable path plus ".config", e.g. "led.exe" gives
            // "led.exe.config".
            string strFileFullPath = strExecutablePath + ".config";
            xDoc.Load(strFileFullPath);

            // Every <add> element in the document is searched, not only those under appSettings,
            // and only the first matching key is changed; with no match, the file is saved without
            // a new entry. An <add> without a key attribute throws, which is logged, and the file
            // is not saved.
            XmlNodeList xNodeList = xDoc.GetElementsByTagName("add");
            for (int i = 0; i <= xNodeList.Count - 1; i++)
            {
                XmlAttribute key = xNodeList[i].Attributes["key"];
                if (key.Value == strKey)
                {
                    XmlAttribute value = xNodeList[i].Attributes["value"];
                    value.Value = strValue;
                    break;
                }
            }
            xDoc.Save(strFileFullPath);
        }
        catch (Exception ex)
        {
            AppLogger.WriteLog("写配置文件出错!" + ex.ToString());
        }
    }

    /// <summary>
    /// 获取ModBusCRC16校验码
    /// </summary>
    public static long GetModBusCRC(string DATA)
    {
        // Input is hex text such as "01 03 00 00 00 01"; spaces are dropped, and an odd digit
        // count returns 0, which cannot be told apart from a real CRC of 0.
        DATA = DATA.Replace(" ", "");
        long A, I, J;
        int DATALEN = Strings.Len(DATA);
        if (DATALEN % 2 > 0)
            return 0;
        // DATALEN becomes the last byte index: 12 digits give 6 bytes, indexes 0 to 5.
        DATALEN = DATALEN / 2 - 1;

        byte[] BBYT = new byte[DATALEN + 1];

        checked
        {
            // Each two-digit pair is parsed as hex into one byte.
            for (J = 0L; J <= DATALEN; J = J + 1L)
                BBYT[(int)J] = (byte)Math.Round(Conversion.Val("&H" + Strings.Mid(DATA, (int)(J * 2L + 1L), 2) + "&"));
        }

        // Standard Modbus CRC-16. It starts at 0xFFFF and XORs each byte into the low byte; the
        // expression below reduces to A ^ byte because + binds tighter than ^. Each of the eight
        // right shifts XORs in 0xA001 when a 1 bit drops out. For 01 03 00 00 00 01 the result is
        // 0x0A84.
        A = 0xFFFFL;
        for (I = 0L; I <= Information.UBound(BBYT, 1); I = checked(I + 1L))
        {
            checked
            {
                A = A / 256L * 256L + A % 256L ^ BBYT[(int)I];

                for (J = 1L; J <= 8L; J = checked(J + 1L))
                {
                    long B = A & 1L;
                    A /= 2L;
                    if (B == 1L)
                        A ^= 0xA001L;
                }
            }
        }
        A %= 65536L;
        return A;
    }


    /// <summary>
    /// 获取16进制CRC16校验码
    /// </summary>
    public static string GetCRC16Data(string CRC)
    {
        // For null, empty or odd-length input Str is not updated, so the call returns whatever an
        // earlier call left there (null before any).
        if (!string.IsNullOrEmpty(CRC))
            if (CRC.Replace(" ", "").Length % 2 == 0)
            {
                ValCRC = GetModBusCRC(CRC);
                checked
                {
                    // Splits the CRC into two bytes, e.g. 0x0A84 gives low 0x84 and high 0x0A.
                    CrcLowByte = (byte)(ValCRC % 256L);
                    CrcHighByte = (byte)(ValCRC / 256L);
                }
                // Low byte first, as Modbus sends it, each padded to two hex digits: "84 0A".
                Str = Strings.Right("0" + Conversion.Hex(CrcLowByte), 2) + " " + Strings.Right("0" + Conversion.Hex(CrcHighByte), 2);
            }
        return Str;
    }

    /// <summary>
    /// 获取网页内容
    /// </summary>
    public static String GetWebcontent(string Url, int ConnectTimes, ref int TimesFlag)
    {
        string strResult = "";
        try
        {

            HttpWebRequest wReq = (HttpWebRequest)WebRequest.Create(Url);                //避免缓冲                //设置超时
            wReq.Timeout = 5000;
            wReq.Headers.Set("Pragma", "no-cache");
            HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse();
            Stream s = wResp.GetResponseStream();

            // The body is always decoded as UTF-8, whatever charset the response declares.
            Encoding encode = System.Text.Encoding.GetEncoding("UTF-8");

            StreamReader reader = new StreamReader(s, encode);
            strResult = reader.ReadToEnd();
            reader.Close();
            wResp.Close();
        }
        catch (Exception ex)
        {
            // On failure the method calls itself while TimesFlag < ConnectTimes and raises the
            // caller's counter through ref, logging each retried error but not the last one. The
            // counter is not reset on success. With ConnectTimes 2 and TimesFlag 0, a dead URL is
            // tried three times, then returns "" with TimesFlag at 2.
            if (TimesFlag < ConnectTimes)
            {
                AppLogger.WriteLog(ex.ToString());
                TimesFlag++;
                strResult = GetWebcontent(Url, ConnectTimes, ref TimesFlag);                        //递归调用
            }
        }

        return strResult;
    }

    /// <summary>
    /// 设置控件值
    /// </summary>
    public static void Setrundata(string data, Control ctr)
    {
        // Off the UI thread, the method re-enters itself on the control's thread through Invoke,
        // which blocks until the text is set; on the UI thread it sets Text directly.
        if (ctr.InvokeRequired)
        {
            deleSetTextData del = new deleSetTextData(Setrundata);
            object[] objs = { data, ctr };
            ctr.Invoke(del, objs);
        }
        else
        {
            ctr.Text = data;
        }
    }

    public delegate void deleSetTextData(string data, Control ctr);


    /// <summary>
    /// 验证IP是否是有效的IP地址
    /// </summary>
    public static bool ipcheck(string IP)
    {
        return System.Text.RegularExpressions.Regex.IsMatch(IP, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
    }


}
