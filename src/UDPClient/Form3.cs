/*
 * Dialog that asks which control card version is in use: each button sets value (true for old,
 * false for new), raises accept for any subscriber, then closes the form.
 */
using System;
using System.Windows.Forms;

namespace UDPClient
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// 控制卡是否为旧版本
        /// </summary>
        public bool value = false;

        /// <summary>
        /// 选择版本后触发的事件
        /// </summary>
        public event EventHandler accept = null;
        public Form3()
        {
            InitializeComponent();
        }

        private void btn_VerOld_Click(object sender, EventArgs e)
        {
            value = true;
            // value is set before accept is raised, so handlers already see the choice.
            if (accept != null)
            {
                accept(this, EventArgs.Empty);
            }

            Close();
        }
        private void btn_VerNew_Click(object sender, EventArgs e)
        {
            value = false;
            if (accept != null)
            {
                accept(this, EventArgs.Empty);
            }

            Close();
        }
    }
}
