/*
 * Builds UDP packets for LED control cards on port 8453 and sends them. sendtoled sends a text
 * with its zone, colour, stunt, speed and hold time to one card's IP. ledtiming sends the current
 * local time to the address in the BroadcastIp app setting. Both write the packet as a hex string
 * and turn each two-digit pair into a byte, and they return false instead of throwing when
 * building or sending inside the try fails.
 */
using System;
using System.Net;
using System.Web;
using System.Net.Sockets;
using System.Text;
using Microsoft.VisualBasic;

/// <summary>
/// 自建服务器方式
/// </summary>
public class LedDisplay
{
    public LedDisplay()
    {
    }

    public static bool sendtoled(string txtinfo, string IPaddress, int zone, int fontcolor, int stunt, int speed, int holdtime)
    {
        // A zone of 0 or less sends nothing and returns false; the other settings are raised to at
        // least 1 because each goes out as value minus one.
        if (zone > 0)
        {
            //创建实例
            UdpClient objUDP = new UdpClient();
            try
            {
                if (fontcolor < 1) fontcolor = 1;
                if (stunt < 1) stunt = 1;
                if (speed < 1) speed = 1;
                if (holdtime < 1) holdtime = 1;

                objUDP.Connect(IPaddress, 8453);

                // Header 21 21 55 AA, then zone, colour, stunt and speed as one byte each (value
                // minus one), then hold time minus one as four bytes low first; e.g. all 1 with
                // hold time 5 gives 21 21 55 AA 00 00 00 00 04 00 00 00.
                string hex1 = "212155aa" + String.Format("{0:X2}", zone - 1) + String.Format("{0:X2}", fontcolor - 1) + String.Format("{0:X2}", stunt - 1) + String.Format("{0:X2}", speed - 1) + Getstaytime(holdtime - 1);
                // Text length in bytes of the default encoding, written low byte first: 300 gives
                // "012C", swapped to "2C01".
                string hex2 = String.Format("{0:X4}", System.Text.Encoding.Default.GetByteCount(txtinfo));
                hex2 = hex2.Substring(2, 2) + hex2.Substring(0, 2);
                string strtemp = txtinfo;
                txtinfo = "";
                for (int i = 1; i <= Strings.Len(strtemp); i++)
                {
                    txtinfo = txtinfo + String.Format("{0:X2}", Strings.Asc(Strings.Mid(strtemp, i, 1))) + " ";
                }

                // Asc returns a double-byte character as a negative number, whose hex has a
                // leading FFFF (e.g. FFFFD6D0); removing "FFFF" leaves its two code bytes.
                hex1 = (hex1 + hex2 + txtinfo).Replace("FFFF", "").Replace(" ", "").Replace("\r\n", "");
                // Byte count is half the digit count: 38 digits give Round(18.0) + 1 = 19 bytes.
                byte[] byteSendInformation = new byte[Convert.ToInt32(Math.Round(hex1.Length / 2d - 1d) + 1)];
                for (int i = 1; i <= hex1.Length - 1; i = i + 2)
                {
                    checked
                    {
                        byteSendInformation[(i - 1) / 2] = (byte)Math.Round(Conversion.Val("&H" + Strings.Mid(hex1, i, 2)));
                    }
                }
                objUDP.Send(byteSendInformation, Convert.ToInt32(Math.Round(hex1.Length / 2d)));
                objUDP.Close();
                return true;
            }
            catch (Exception)
            {
                objUDP.Close();
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 转换成16进制时物数据
    /// </summary>
    private static string Getstaytime(int time)
    {
        // The value is written as eight hex digits with the byte pairs reversed, giving a 32-bit
        // little-endian number: 300 is 0000012C, sent as 2C010000; negatives are sent as 0.
        if (time < 0) time = 0;
        string[] byt = new string[] { "0", "0", "0", "0", "0", "0", "0", "0" };
        string sbyt = String.Format("{0:X8}", time);
        for (int i = 0; i <= 7; i++)
        {
            byt[i] = Strings.Mid(sbyt, i + 1, 1);
        }

        return byt[6] + byt[7] + byt[4] + byt[5] + byt[2] + byt[3] + byt[0] + byt[1];

    }

    /// <summary>
    /// 将一个字符转成16进型形式
    /// </summary>
    public static string Hexbyte(string p1)
    {
        // Conversion.Hex of a string converts the decimal number it holds, so "45" gives "2D", and
        // single digits get a leading zero; the date parts thus go out as binary values, not as
        // BCD.
        if (Conversion.Hex(p1).Length == 1)
            p1 = "0" + Conversion.Hex(p1);
        else
        {
            p1 = Conversion.Hex(p1);
        }
        return p1;
    }

    /// <summary>
    /// 同步控制卡时间使用
    /// </summary>
    public static bool ledtiming()
    {
        string year, month, day, hour, minute, second, weekday;

        year = Hexbyte(Strings.Format(DateAndTime.Now, "yy"));
        month = Hexbyte(Strings.Format(DateAndTime.Now, "MM"));
        day = Hexbyte(Strings.Format(DateAndTime.Now, "dd"));
        hour = Hexbyte(Strings.Format(DateAndTime.Now, "HH"));

        minute = Hexbyte(Strings.Format(DateAndTime.Now, "mm"));
        second = Hexbyte(Strings.Format(DateAndTime.Now, "ss"));
        // Day of week as 1 to 7 with Sunday as 1.
        weekday = Hexbyte(((int)DateAndTime.Today.DayOfWeek + 1).ToString());

        string strdata;
        // Command bytes 05 05 00 00 00 00 04 00, then second, minute, hour, day, weekday, month
        // and two-digit year, one byte each.
        strdata = "0505000000000400" + second + minute + hour + day + weekday + month + year;

        UdpClient objUDP2 = new UdpClient();
        // A missing or malformed BroadcastIp setting throws here, before the try.
        IPAddress ipa = IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["BroadcastIp"]);

        int ipport = 8453;

        IPEndPoint endpoint = new IPEndPoint(ipa, ipport);//endpoint是目标ip和端口构成的ip节点。
        try
        {
            byte[] byteSendInformation = new byte[Convert.ToInt32(Math.Round(strdata.Length / 2d - 1d) + 1)];
            for (int i = 1; i <= strdata.Length - 1; i = i + 2)
            {
                byteSendInformation[(i - 1) / 2] = Convert.ToByte(Math.Round(Conversion.Val("&H" + Strings.Mid(strdata, i, 2))));
            }
            objUDP2.Send(byteSendInformation, byteSendInformation.Length, endpoint);
            objUDP2.Close();

            return true;
        }
        catch (Exception)
        {
            objUDP2.Close();
            return false;

        }


    }

}
