/*
 * Discovers LED control cards on the LAN. The first call to Auto binds a UDP listener on the
 * chosen local IPv4 address and port and starts a background receive loop. It then broadcasts a
 * fixed hex query to the BroadcastIp app setting on port 8453. Each 520-byte reply is cut at fixed
 * byte offsets into a Card and added to lst, which callers clear before a search and read
 * afterwards. The listener stays open, so later searches only send the query again. pingIp and the
 * hex helpers can be used on their own.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Collections.Generic;

namespace Velvelio
{
    /// <summary>
    /// 控制卡
    /// </summary>
    internal class Card
    {
        /// <summary>
        /// 控制卡Mac
        /// </summary>
        public string Mac { get; set; }
        /// <summary>
        /// 控制卡Ip
        /// </summary>
        public string Ip { get; set; }
        /// <summary>
        /// 控制卡GateWay
        /// </summary>
        public string GateWay { get; set; }
        /// <summary>
        /// 控制卡ServerIp
        /// </summary>
        public string ServerIp { get; set; }
        /// <summary>
        /// 控制卡LedWidth
        /// </summary>
        public string LedWidth { get; set; }
        /// <summary>
        /// 控制卡LedHeight
        /// </summary>
        public string LedHeight { get; set; }
        /// <summary>
        /// 控制卡LedName
        /// </summary>
        public string LedName { get; set; }
    }
    /// <summary>
    /// 发送数据属性
    /// </summary>
    internal class Send
    {
        /// <summary>
        /// Destination address text, parsed in SendMessage; Auto fills it from the BroadcastIp app
        /// setting.
        /// </summary>
        public string Ip;
        public string Prot;
        /// <summary>
        /// Space-separated hex text, turned into bytes just before it is sent.
        /// </summary>
        public string MessageSend;
    }
    /// <summary>
    /// 自动寻址
    /// </summary>
    public class AutoIP
    {
        /// <summary>
        /// 发送数据UDPClient
        /// </summary>
        UdpClient sendUdpClient;
        /// <summary>
        /// 接收数据UDPClient
        /// </summary>
        UdpClient receiveUpdClient;
        /// <summary>
        /// 接收数据
        /// </summary>
        Thread receiveThread;
        /// <summary>
        /// 发送数据属性
        /// </summary>
        Send send = new Send();
        /// <summary>
        /// 是否允许接收数据
        /// </summary>
        bool enRec;
        /// <summary>
        /// 控制卡集合
        /// </summary>
        internal List<Card> lst = new List<Card>();
        delegate void ShowMessageforViewCallBack(string text);
        /// <summary>
        /// 接收的数据
        /// </summary>
        byte[] receiveBytes;
        /// <summary>
        /// 获取本地IP
        /// </summary>
        /// <returns></returns>
        public List<string> LocalIp()
        {
            List<string> n = new List<string>();
            // All addresses resolved for this host name; only IPv4 entries are kept, as strings.
            IPAddress[] p = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList;
            foreach (IPAddress i in p)
            {
                if (i.AddressFamily.ToString() == "InterNetwork")

                    n.Add(i.ToString());
            }
            return n;
        }
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="localip">数据Ip</param>
        /// <param name="prot">接收端口</param>
        public void Receive(string localip, string prot)
        {
            // Auto calls this only on its first use. It then calls itself again, and because enRec
            // is now true that call takes the send branch, so a single call both starts listening
            // and sends the query.
            IPAddress ip = IPAddress.Parse(localip);
            IPEndPoint ipendpoint = new IPEndPoint(ip, int.Parse(prot));
            receiveUpdClient = new UdpClient(ipendpoint);
            //实例化一个线程
            receiveThread = new Thread(new ThreadStart(ReceiveMessage));
            // As a background thread, the blocking receive loop does not keep the process alive
            // after the form closes.
            receiveThread.IsBackground = true;
            receiveThread.Start();
            //设置可收数据
            enRec = true;
        }
        /// <summary>
        /// 发送数据（自动寻址用广播）
        /// </summary>
        /// <param name="ip">发送地址</param>
        /// <param name="prot">发送端口</param>
        public void Auto(string ip, string prot)
        {
            //判断是否可接收数据
            if (enRec)
            {
                //发送内容
                string message = "07 07 01 23";
                //发送Ip
                string sendIp = System.Configuration.ConfigurationManager.AppSettings["BroadcastIp"];
                //转换IPAddress
                IPAddress ipp = IPAddress.Parse(ip);               
                //创建IP和端口设置
                IPEndPoint iep = new IPEndPoint(ipp, int.Parse(prot));
                //创建接收端口为1020
                sendUdpClient = new UdpClient(1020);
                //赋值Ip
                send.Ip = sendIp;
                //赋值发送消息
                send.MessageSend = message;
                //实例化线程发送数据
                Thread sendTreaed = new Thread(new ThreadStart(SendMessage));
                // Each send creates a new sendUdpClient bound to port 1020, because SendMessage
                // closes the client once it has sent.
                sendTreaed.Start();
            }
            else
            {
                //开始接收数据
                Receive(ip,prot);
                //发送数据
                Auto(ip,prot);
            }
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="text">16进制字符串</param>
        private void ShowMessageforView(string text)
        {
            // Every field comes from the shared receiveBytes buffer that ReceiveMessage has just
            // filled, read at fixed offsets in a 520-byte reply.
            Card n = new Card();
            //控制卡Ip
            n.Ip = getCardIp(receiveBytes);
            //控制卡Mac
            n.Mac = getCardMac(receiveBytes);
            //服务器Ip
            n.ServerIp = getServerIp(receiveBytes);
            //控制卡名
            n.LedName = VelvelioConvert.GetChsFromHex(getLedName(receiveBytes));
            //控制卡GateWay
            n.GateWay = getGateWay(receiveBytes);
            //控制卡宽
            n.LedWidth = getLedWidth(receiveBytes);
            //控制卡高
            n.LedHeight = getLedHeight(receiveBytes);
            //赋值多个控制卡
            lst.Add(n);
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        private void SendMessage()
        {
            //转换成字节
            byte[] sendBuf = Hex16StringToHex16Byte(send.MessageSend);
            //转换IPAddress
            IPAddress ip = IPAddress.Parse(send.Ip);
            //创建IP和端口设置
            IPEndPoint iep = new IPEndPoint(ip, 8453);
            //发送数据
            sendUdpClient.Send(sendBuf, sendBuf.Length, iep);
            // The client is closed right after one datagram, so it cannot be used again; the next
            // Auto call creates a new one.
            sendUdpClient.Close();
        }
        private void ReceiveMessage()
        {
            // Receive overwrites this endpoint with the sender's address on every datagram.
            IPEndPoint remote = new IPEndPoint(IPAddress.Any, 1020);
            while (true)
            {
                try
                {
                    //关闭udpClient时此句会产生异常 
                    receiveBytes = receiveUpdClient.Receive(ref remote);
                    // Datagrams of any other length are ignored, so only full 520-byte replies
                    // become Card entries.
                    if (receiveBytes.Length==520)
                    {
                        //记得判断接收的数据位数才是有效数据
                        //调用主线程显示数据
                        ShowMessageforView(Hex16ByteToHex16String(receiveBytes));
                    }
                }
                catch (Exception)
                {
                    // Any receive error ends the loop and the thread; nothing restarts it, and
                    // enRec stays true.
                    return;
                }
            }

        }
        /// <summary>
        /// 获取控制卡Mac
        /// </summary>
        /// <returns></returns>
        private string getCardMac(byte[] recByte)
        {
            StringBuilder macStr = new StringBuilder();
            // Bytes 2 to 7 become uppercase hex pairs joined by dashes, e.g. 00 1A 2B 3C 4D 5E
            // gives "00-1A-2B-3C-4D-5E".
            for (int i = 2; i < 8; i++)
            {
                if (i == 7)
                {
                    macStr.Append(recByte[i].ToString("X2"));
                }
                else
                    macStr.Append(recByte[i].ToString("X2") + "-");
            }
            return macStr.ToString();
        }
        /// <summary>
        /// 获取控制卡Ip
        /// </summary>
        /// <returns></returns>
        private string getCardIp(byte[] recByte)
        {
            StringBuilder ipStr = new StringBuilder();
            for (int i = 24; i < 28; i++)
            {
                if (i == 27)
                {
                    ipStr.Append(recByte[i]);
                }
                else
                    ipStr.Append(recByte[i] + ".");
            }
            return ipStr.ToString();
        }
        /// <summary>
        /// 获取控制卡GateWay
        /// </summary>
        /// <returns></returns>
        private string getGateWay(byte[] recByte)
        {
            StringBuilder ipStr = new StringBuilder();
            // Same dotted-decimal form as getCardIp, read from bytes 151 to 154.
            for (int i = 151; i < 155; i++)
            {
                if (i == 154)
                {
                    ipStr.Append(recByte[i]);
                }
                else
                    ipStr.Append(recByte[i] + ".");
            }
            return ipStr.ToString();
        }
        /// <summary>
        /// 获取服务器的Ip
        /// </summary>
        /// <returns></returns>
        private string getServerIp(byte[] recByte)
        {
            StringBuilder ipStr = new StringBuilder();
            // Same dotted-decimal form, read from bytes 157 to 160.
            for (int i = 157; i < 161; i++)
            {
                if (i == 160)
                {
                    ipStr.Append(recByte[i]);
                }
                else
                    ipStr.Append(recByte[i] + ".");
            }
            return ipStr.ToString();
        }
        /// <summary>
        /// 获取控制卡的宽
        /// </summary>
        /// <returns></returns>
        private string getLedWidth(byte[] recByte)
        {
            // Byte 8 is multiplied by 8, so a value of 16 gives a width of "128".
            return (recByte[8]*8).ToString();
        }
        /// <summary>
        /// 获取控制卡的高
        /// </summary>
        /// <returns></returns>
        private string getLedHeight(byte[] recByte)
        {
            // Byte 10 is used as it is, in decimal.
            return recByte[10].ToString();
        }
        /// <summary>
        /// 获取控制卡的名字
        /// </summary>
        /// <returns></returns>
        private string getLedName(byte[] recByte)
        {
            StringBuilder nameStr = new StringBuilder();
            // Byte 124 holds the name length. With a value of 4, k is 128 and bytes 125 to 128 are
            // read; a length of 0 gives an empty string. The hex is decoded as GB2312 in
            // ShowMessageforView.
            for (int i = 125, k = recByte[124] + 124; i < k+1; i++)
            {

                nameStr.Append(recByte[i].ToString("X2"));
            }
            return nameStr.ToString();
        }
        /// <summary>
        /// Ping 指定Ip
        /// </summary>
        /// <param name="Ip">指定Ip</param>
        /// <returns>Ping时长或者false</returns>
        public string pingIp(string Ip)
        {
            //创建ping实例
            Ping ping = new Ping();
            //ping返回状态
            PingReply pr = ping.Send(Ip, 120);
            // The timeout is 120 ms. Only Success returns the round-trip time; timeouts and every
            // other status return "False".
            if (pr.Status == IPStatus.Success)
            {
                return pr.RoundtripTime.ToString();
            }
            else if (pr.Status == IPStatus.TimedOut)
            {
                return false.ToString();
            }
            else
            {
                return false.ToString();
            }
        }
        /// <summary>
        /// 将字节转换为16进制字符串
        /// </summary>
        /// <param name="_hex16Byte">输入字节</param>
        /// <returns>输出字符串</returns>
        public static string Hex16ByteToHex16String(byte[] _hex16Byte)
        {
            string hex16String = string.Empty;
            if (_hex16Byte != null)
            {
                for (int i = 0; i < _hex16Byte.Length; i++)
                {
                    // Each byte gives two uppercase hex digits plus a space, so {0x0A, 0xFF}
                    // becomes "0A FF " with a trailing space; null input gives an empty string.
                    hex16String += _hex16Byte[i].ToString("X2") + " ";
                }
            }
            return hex16String;
        }
        /// <summary>
        /// 将16进制字符串转换为字节数组
        /// </summary>
        /// <param name="_hex16String">输入字符串</param>
        /// <returns>输出字节</returns>
        public static byte[] Hex16StringToHex16Byte(string _hex16String)
        {
            // Spaces are removed first, so "07 07 01 23" becomes "07070123" and then four bytes.
            _hex16String = _hex16String.Replace(" ", "");
            if ((_hex16String.Length / 2) == 0)
            {
                _hex16String += " ";
            }
            // Integer division means that with an odd number of digits the last one is not
            // converted.
            byte[] byte_buf = new byte[_hex16String.Length / 2];
            for (int i = 0; i < byte_buf.Length; i++)
            {
                byte_buf[i] = Convert.ToByte(_hex16String.Substring(i * 2, 2), 16);
            }
            return byte_buf;
        }
    }
}
