// 替身：代替 LED 控制卡的小控制台程序，像控制卡一样在 UDP 8453 端口收数据、答自动寻址。
// 用法：mono LedCard.exe [ip] [name] [width] [height]
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace LedCard
{
    class Program
    {
        /// <summary>
        /// 控制卡Mac、GateWay、服务器Ip
        /// </summary>
        static readonly byte[] Mac = { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E };
        static readonly byte[] GateWay = { 192, 168, 1, 1 };
        static readonly byte[] ServerIp = { 192, 168, 1, 100 };

        static void Main(string[] args)
        {
            IPAddress ip = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1");
            string name = args.Length > 1 ? args[1] : "测试屏";
            int width = args.Length > 2 ? int.Parse(args[2]) : 128;
            int height = args.Length > 3 ? int.Parse(args[3]) : 32;
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            UdpClient udp = new UdpClient(new IPEndPoint(ip, 8453));
            Console.WriteLine("LED控制卡 " + ip + ":8453 " + name + " " + width + "x" + height);
            while (true)
            {
                IPEndPoint remote = null;
                byte[] data = udp.Receive(ref remote);
                Console.WriteLine(remote + ": " + BitConverter.ToString(data).Replace("-", " "));
                if (data.Length >= 14 && data[0] == 0x21 && data[1] == 0x21 && data[2] == 0x55 && data[3] == 0xAA)
                {
                    Console.WriteLine("文字: " + gb2312.GetString(data, 14, data.Length - 14));
                }
                else if (data.Length == 4 && data[0] == 0x07 && data[1] == 0x07 && data[2] == 0x01 && data[3] == 0x23)
                {
                    //自动寻址的回答，520字节
                    byte[] reply = new byte[520];
                    byte[] bname = gb2312.GetBytes(name);
                    Mac.CopyTo(reply, 2);
                    reply[8] = (byte)(width / 8);
                    reply[10] = (byte)height;
                    ip.GetAddressBytes().CopyTo(reply, 24);
                    reply[124] = (byte)bname.Length;
                    bname.CopyTo(reply, 125);
                    GateWay.CopyTo(reply, 151);
                    ServerIp.CopyTo(reply, 157);
                    udp.Send(reply, reply.Length, remote);
                }
            }
        }
    }
}
