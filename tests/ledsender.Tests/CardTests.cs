using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Velvelio;
using Xunit;

namespace ledsender.Tests
{
    /// <summary>
    /// 测试自己在 127.0.0.1:8453 上扮演控制卡
    /// </summary>
    public class CardTests
    {
        [Fact]
        public void Auto_ListsCardFrom520ByteReplyOnly()
        {
            // A 520-byte discovery reply with the layout the LedCard program uses: MAC at 2,
            // width/8 at 8, height at 10, IP at 24, name length at 124 and GB2312 name at 125,
            // gateway at 151 and server IP at 157.
            byte[] reply = new byte[520];
            byte[] name = Encoding.GetEncoding("gb2312").GetBytes("门口屏");
            new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }.CopyTo(reply, 2);
            reply[8] = 16;
            reply[10] = 32;
            new byte[] { 127, 0, 0, 1 }.CopyTo(reply, 24);
            reply[124] = (byte)name.Length;
            name.CopyTo(reply, 125);
            new byte[] { 127, 0, 0, 254 }.CopyTo(reply, 151);
            new byte[] { 127, 0, 0, 2 }.CopyTo(reply, 157);
            using (UdpClient card = new UdpClient(new IPEndPoint(IPAddress.Loopback, 8453)))
            {
                card.Client.ReceiveTimeout = 3000;
                AutoIP autoIP = new AutoIP();
                // Auto must send 07 07 01 23; the reply then goes back once cut to 519 bytes and
                // once whole, and only the whole one may add a card.
                autoIP.Auto("127.0.0.1", "1020");
                IPEndPoint remote = null;
                Assert.Equal("07-07-01-23", BitConverter.ToString(card.Receive(ref remote)));
                card.Send(reply, 519, remote);
                card.Send(reply, 520, remote);
                Thread.Sleep(500);

                // The sleep gives AutoIP time to handle both replies; the width comes back as 16 ×
                // 8 = 128.
                Card found = Assert.Single(autoIP.lst);
                Assert.Equal("127.0.0.1", found.Ip);
                Assert.Equal("00-1A-2B-3C-4D-5E", found.Mac);
                Assert.Equal("门口屏", found.LedName);
                Assert.Equal("128", found.LedWidth);
                Assert.Equal("32", found.LedHeight);
                Assert.Equal("127.0.0.254", found.GateWay);
                Assert.Equal("127.0.0.2", found.ServerIp);
            }
        }

        [Fact]
        public void Ledtiming_SendsTimeOfCall()
        {
            using (UdpClient card = new UdpClient(new IPEndPoint(IPAddress.Loopback, 8453)))
            {
                card.Client.ReceiveTimeout = 3000;
                // The packet must match the clock read either before or after the call, so a call
                // that crosses a second boundary still passes.
                DateTime before = DateTime.Now;
                Assert.True(LedDisplay.ledtiming());
                DateTime after = DateTime.Now;
                IPEndPoint remote = null;
                Assert.Contains(BitConverter.ToString(card.Receive(ref remote)), new[] { Clock(before), Clock(after) });
            }
        }

        static string Clock(DateTime t)
        {
            // Expected packet: 05 05 00 00 00 00 04 00, then second, minute, hour, day, weekday
            // (Sunday 1), month and year mod 100 as raw bytes.
            return BitConverter.ToString(new byte[] { 5, 5, 0, 0, 0, 0, 4, 0, (byte)t.Second, (byte)t.Minute, (byte)t.Hour, (byte)t.Day, (byte)((int)t.DayOfWeek + 1), (byte)t.Month, (byte)(t.Year % 100) });
        }

        [Fact]
        public void PingIp_LocalGivesRoundTripTime()
        {
            long time;
            // Checks only that pingIp returns a whole number as text for the loopback address.
            Assert.True(long.TryParse(new AutoIP().pingIp("127.0.0.1"), out time));
        }
    }
}
