/*
 * Shows Form3 as a modal dialog before the main window and adds a card-version suffix to Form1's
 * title.
 */
using System;
using System.Windows.Forms;

namespace UDPClient
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form1 form1 = new Form1();
            Form3 form3 = new Form3();
            //选择版本后在主窗口标题显示
            form3.accept += delegate { form1.Text += form3.value ? " - 旧版卡" : " - 新版卡"; };
            // The title suffix is added only when Form3 raises accept, before Form1 is shown.
            form3.ShowDialog();
            Application.Run(form1);
        }
    }
}
