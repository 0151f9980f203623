/*
 * Front end for sending text to an LED control card and for finding cards on the LAN. The
 * constructor fills the local-IP combo box from AutoIP. Search binds discovery to the chosen local
 * address, then a background thread reads AutoIP's shared card list one second later. Send, Ping
 * and time sync each report their result in lbl_Status.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Velvelio;

namespace UDPClient
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 自动寻址
        /// </summary>
        AutoIP autoIP = new AutoIP();

        public Form1()
        {
            InitializeComponent();
            // Only IPv4 addresses of this host are offered, as strings; the user may also type
            // one.
            cmb_LocalIp.Items.AddRange(autoIP.LocalIp().ToArray());
        }

        private void btn_Send_Click(object sender, EventArgs e)
        {
            // The card IP is validated first, so an invalid address never reaches sendtoled.
            if (!AppUtilities.ipcheck(txt_Ip.Text))
            {
                AppUtilities.Setrundata("控制卡IP无效", lbl_Status);
                return;
            }
            // Each NumericUpDown value is a decimal and is cast to int before it is passed on.
            bool ok = LedDisplay.sendtoled(txt_Text.Text, txt_Ip.Text, (int)num_Zone.Value, (int)num_Color.Value, (int)num_Stunt.Value, (int)num_Speed.Value, (int)num_HoldTime.Value);
            AppUtilities.Setrundata(ok ? "发送成功" : "发送失败", lbl_Status);
        }

        private void btn_Timing_Click(object sender, EventArgs e)
        {
            // No IP is passed, so the target of the time sync is decided inside LedDisplay.
            AppUtilities.Setrundata(LedDisplay.ledtiming() ? "校时成功" : "校时失败", lbl_Status);
        }

        private void btn_Ping_Click(object sender, EventArgs e)
        {
            // On success the status shows the round-trip time in milliseconds; on any failure it
            // shows "False".
            AppUtilities.Setrundata(AppUtilities.ipcheck(txt_Ip.Text) ? "Ping: " + autoIP.pingIp(txt_Ip.Text) : "控制卡IP无效", lbl_Status);
        }

        private void btn_Search_Click(object sender, EventArgs e)
        {
            if (!AppUtilities.ipcheck(cmb_LocalIp.Text))
            {
                AppUtilities.Setrundata("本机IP无效", lbl_Status);
                return;
            }
            // The list is cleared before the query goes out, so the results hold only cards that
            // answer this search.
            autoIP.lst.Clear();
            autoIP.Auto(cmb_LocalIp.Text, "1020");
            AppUtilities.Setrundata("正在搜索...", lbl_Status);
            // The search runs on a background thread so the click handler returns at once and the
            // form stays responsive.
            new Thread(ShowCards) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 约一秒后列出找到的控制卡：IP、Mac、名字、宽x高、GateWay、服务器Ip
        /// </summary>
        private void ShowCards()
        {
            // Replies arrive on AutoIP's receive thread; the one-second wait gives cards time to
            // answer before the list is read.
            Thread.Sleep(1000);
            StringBuilder cards = new StringBuilder();
            // ToArray takes a copy of the list, so the loop is not affected by replies added while
            // it runs.
            foreach (Card n in autoIP.lst.ToArray())
            {
                cards.AppendLine(n.Ip + "  " + n.Mac + "  " + n.LedName + "  " + n.LedWidth + "x" + n.LedHeight + "  " + n.GateWay + "  " + n.ServerIp);
            }
            AppUtilities.Setrundata(cards.ToString(), txt_Cards);
            AppUtilities.Setrundata("找到控制卡 " + autoIP.lst.Count + " 个", lbl_Status);
        }
    }
}
