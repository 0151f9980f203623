using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using UDPClient;
using Xunit;

//绑定 127.0.0.1:8453 的测试不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ledsender.Tests
{
    public class WindowTests
    {
        [Fact]
        public void Form3_ButtonsRaiseAcceptWithChosenVersion()
        {
            // Runs once per button; accept must fire with value true for the old-version button
            // and false for the new one.
            foreach (bool old in new[] { true, false })
            {
                Form3 form = new Form3();
                bool? chosen = null;
                form.accept += delegate { chosen = form.value; };
                form.Show();
                ((Button)form.Controls[old ? "btn_VerOld" : "btn_VerNew"]).PerformClick();
                Assert.Equal(old, chosen);
            }
        }

        [Fact]
        public void Send_ReachesCardOnlyWithValidIpAndZone()
        {
            using (UdpClient card = new UdpClient(new IPEndPoint(IPAddress.Loopback, 8453)))
            using (Form1 form = new Form1())
            {
                card.Client.ReceiveTimeout = 3000;
                form.Show();
                form.Controls["txt_Ip"].Text = "127.0.0.1";
                form.Controls["txt_Text"].Text = "Hello";
                ((NumericUpDown)form.Controls["num_HoldTime"]).Value = 5;
                ((Button)form.Controls["btn_Send"]).PerformClick();
                IPEndPoint remote = null;
                // "Hello" with zone, colour, stunt and speed at their first option and hold time
                // 5: header, 00 00 00 00, hold 04 00 00 00, length 05 00, then the ASCII text.
                Assert.Equal("21-21-55-AA-00-00-00-00-04-00-00-00-05-00-48-65-6C-6C-6F", BitConverter.ToString(card.Receive(ref remote)));
                Assert.Equal("发送成功", form.Controls["lbl_Status"].Text);

                // 300 characters: the length field reads 2C 01 and the tab reaches the card as
                // byte 09; 14 header bytes plus 300 give 314.
                form.Controls["txt_Text"].Text = "A\tB" + new string('C', 297);
                ((Button)form.Controls["btn_Send"]).PerformClick();
                byte[] packet = card.Receive(ref remote);
                Assert.Equal(314, packet.Length);
                Assert.Equal("2C-01-41-09-42-43", BitConverter.ToString(packet, 12, 6));

                // The form rejects an invalid IP, and zone 0 makes sendtoled return false; the
                // wait and Available of 0 show that neither sent a packet.
                form.Controls["txt_Ip"].Text = "256.1.1.1";
                ((Button)form.Controls["btn_Send"]).PerformClick();
                Assert.Equal("控制卡IP无效", form.Controls["lbl_Status"].Text);
                Assert.False(LedDisplay.sendtoled("Hello", "127.0.0.1", 0, 1, 1, 1, 5));
                Thread.Sleep(200);
                Assert.Equal(0, card.Available);
            }
        }

        [Fact]
        public void Setrundata_FromAnotherThread_SetsStatus()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Control status = form.Controls["lbl_Status"];
                Thread setter = null;
                // Records which thread raised TextChanged; the loop pumps messages so that the
                // worker's blocking Invoke can run on this thread.
                status.TextChanged += delegate { setter = Thread.CurrentThread; };
                Thread worker = new Thread(() => AppUtilities.Setrundata("找到控制卡 1 个", status));
                worker.Start();
                while (worker.IsAlive)
                    Application.DoEvents();
                Assert.Equal("找到控制卡 1 个", status.Text);
                // The text must have been set on the test's own thread, not on the worker's.
                Assert.Same(Thread.CurrentThread, setter);
            }
        }
    }
}
