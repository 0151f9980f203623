namespace UDPClient
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Ip = new System.Windows.Forms.Label();
            this.txt_Ip = new System.Windows.Forms.TextBox();
            this.btn_Ping = new System.Windows.Forms.Button();
            this.lbl_Text = new System.Windows.Forms.Label();
            this.txt_Text = new System.Windows.Forms.TextBox();
            this.lbl_Zone = new System.Windows.Forms.Label();
            this.num_Zone = new System.Windows.Forms.NumericUpDown();
            this.lbl_Color = new System.Windows.Forms.Label();
            this.num_Color = new System.Windows.Forms.NumericUpDown();
            this.lbl_Stunt = new System.Windows.Forms.Label();
            this.num_Stunt = new System.Windows.Forms.NumericUpDown();
            this.lbl_Speed = new System.Windows.Forms.Label();
            this.num_Speed = new System.Windows.Forms.NumericUpDown();
            this.lbl_HoldTime = new System.Windows.Forms.Label();
            this.num_HoldTime = new System.Windows.Forms.NumericUpDown();
            this.btn_Send = new System.Windows.Forms.Button();
            this.btn_Timing = new System.Windows.Forms.Button();
            this.lbl_LocalIp = new System.Windows.Forms.Label();
            this.cmb_LocalIp = new System.Windows.Forms.ComboBox();
            this.btn_Search = new System.Windows.Forms.Button();
            this.txt_Cards = new System.Windows.Forms.TextBox();
            this.lbl_Status = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.num_Zone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Stunt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Speed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HoldTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Ip
            // 
            this.lbl_Ip.AutoSize = true;
            this.lbl_Ip.Location = new System.Drawing.Point(12, 18);
            this.lbl_Ip.Name = "lbl_Ip";
            this.lbl_Ip.TabIndex = 0;
            this.lbl_Ip.Text = "控制卡IP";
            // 
            // txt_Ip
            // 
            this.txt_Ip.Location = new System.Drawing.Point(90, 15);
            this.txt_Ip.Name = "txt_Ip";
            this.txt_Ip.Size = new System.Drawing.Size(150, 25);
            this.txt_Ip.TabIndex = 1;
            // 
            // btn_Ping
            // 
            this.btn_Ping.Location = new System.Drawing.Point(250, 13);
            this.btn_Ping.Name = "btn_Ping";
            this.btn_Ping.Size = new System.Drawing.Size(81, 30);
            this.btn_Ping.TabIndex = 2;
            this.btn_Ping.Text = "Ping";
            this.btn_Ping.UseVisualStyleBackColor = true;
            this.btn_Ping.Click += new System.EventHandler(this.btn_Ping_Click);
            // 
            // lbl_Text
            // 
            this.lbl_Text.AutoSize = true;
            this.lbl_Text.Location = new System.Drawing.Point(12, 48);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.TabIndex = 3;
            this.lbl_Text.Text = "显示内容";
            // 
            // txt_Text
            // 
            this.txt_Text.Location = new System.Drawing.Point(90, 45);
            this.txt_Text.Name = "txt_Text";
            this.txt_Text.Size = new System.Drawing.Size(300, 25);
            this.txt_Text.TabIndex = 4;
            // 
            // lbl_Zone
            // 
            this.lbl_Zone.AutoSize = true;
            this.lbl_Zone.Location = new System.Drawing.Point(12, 78);
            this.lbl_Zone.Name = "lbl_Zone";
            this.lbl_Zone.TabIndex = 5;
            this.lbl_Zone.Text = "分区";
            // 
            // num_Zone
            // 
            this.num_Zone.Location = new System.Drawing.Point(60, 76);
            this.num_Zone.Name = "num_Zone";
            this.num_Zone.Size = new System.Drawing.Size(60, 25);
            this.num_Zone.TabIndex = 6;
            this.num_Zone.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbl_Color
            // 
            this.lbl_Color.AutoSize = true;
            this.lbl_Color.Location = new System.Drawing.Point(142, 78);
            this.lbl_Color.Name = "lbl_Color";
            this.lbl_Color.TabIndex = 7;
            this.lbl_Color.Text = "颜色";
            // 
            // num_Color
            // 
            this.num_Color.Location = new System.Drawing.Point(190, 76);
            this.num_Color.Name = "num_Color";
            this.num_Color.Size = new System.Drawing.Size(60, 25);
            this.num_Color.TabIndex = 8;
            this.num_Color.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbl_Stunt
            // 
            this.lbl_Stunt.AutoSize = true;
            this.lbl_Stunt.Location = new System.Drawing.Point(272, 78);
            this.lbl_Stunt.Name = "lbl_Stunt";
            this.lbl_Stunt.TabIndex = 9;
            this.lbl_Stunt.Text = "特技";
            // 
            // num_Stunt
            // 
            this.num_Stunt.Location = new System.Drawing.Point(320, 76);
            this.num_Stunt.Name = "num_Stunt";
            this.num_Stunt.Size = new System.Drawing.Size(60, 25);
            this.num_Stunt.TabIndex = 10;
            this.num_Stunt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbl_Speed
            // 
            this.lbl_Speed.AutoSize = true;
            this.lbl_Speed.Location = new System.Drawing.Point(12, 108);
            this.lbl_Speed.Name = "lbl_Speed";
            this.lbl_Speed.TabIndex = 11;
            this.lbl_Speed.Text = "速度";
            // 
            // num_Speed
            // 
            this.num_Speed.Location = new System.Drawing.Point(60, 106);
            this.num_Speed.Name = "num_Speed";
            this.num_Speed.Size = new System.Drawing.Size(60, 25);
            this.num_Speed.TabIndex = 12;
            this.num_Speed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbl_HoldTime
            // 
            this.lbl_HoldTime.AutoSize = true;
            this.lbl_HoldTime.Location = new System.Drawing.Point(142, 108);
            this.lbl_HoldTime.Name = "lbl_HoldTime";
            this.lbl_HoldTime.TabIndex = 13;
            this.lbl_HoldTime.Text = "停留时间";
            // 
            // num_HoldTime
            // 
            this.num_HoldTime.Location = new System.Drawing.Point(220, 106);
            this.num_HoldTime.Name = "num_HoldTime";
            this.num_HoldTime.Size = new System.Drawing.Size(60, 25);
            this.num_HoldTime.TabIndex = 14;
            this.num_HoldTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btn_Send
            // 
            this.btn_Send.Location = new System.Drawing.Point(12, 140);
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.Size = new System.Drawing.Size(81, 30);
            this.btn_Send.TabIndex = 15;
            this.btn_Send.Text = "发送";
            this.btn_Send.UseVisualStyleBackColor = true;
            this.btn_Send.Click += new System.EventHandler(this.btn_Send_Click);
            // 
            // btn_Timing
            // 
            this.btn_Timing.Location = new System.Drawing.Point(102, 140);
            this.btn_Timing.Name = "btn_Timing";
            this.btn_Timing.Size = new System.Drawing.Size(81, 30);
            this.btn_Timing.TabIndex = 16;
            this.btn_Timing.Text = "校时";
            this.btn_Timing.UseVisualStyleBackColor = true;
            this.btn_Timing.Click += new System.EventHandler(this.btn_Timing_Click);
            // 
            // lbl_LocalIp
            // 
            this.lbl_LocalIp.AutoSize = true;
            this.lbl_LocalIp.Location = new System.Drawing.Point(12, 183);
            this.lbl_LocalIp.Name = "lbl_LocalIp";
            this.lbl_LocalIp.TabIndex = 17;
            this.lbl_LocalIp.Text = "本机IP";
            // 
            // cmb_LocalIp
            // 
            this.cmb_LocalIp.FormattingEnabled = true;
            this.cmb_LocalIp.Location = new System.Drawing.Point(90, 182);
            this.cmb_LocalIp.Name = "cmb_LocalIp";
            this.cmb_LocalIp.Size = new System.Drawing.Size(150, 23);
            this.cmb_LocalIp.TabIndex = 18;
            // 
            // btn_Search
            // 
            this.btn_Search.Location = new System.Drawing.Point(250, 180);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(81, 30);
            this.btn_Search.TabIndex = 19;
            this.btn_Search.Text = "搜索";
            this.btn_Search.UseVisualStyleBackColor = true;
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // txt_Cards
            // 
            this.txt_Cards.Location = new System.Drawing.Point(12, 213);
            this.txt_Cards.Multiline = true;
            this.txt_Cards.Name = "txt_Cards";
            this.txt_Cards.ReadOnly = true;
            this.txt_Cards.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Cards.Size = new System.Drawing.Size(560, 120);
            this.txt_Cards.TabIndex = 20;
            // 
            // lbl_Status
            // 
            this.lbl_Status.AutoSize = true;
            this.lbl_Status.Location = new System.Drawing.Point(12, 343);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.TabIndex = 21;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 370);
            this.Controls.Add(this.lbl_Status);
            this.Controls.Add(this.txt_Cards);
            this.Controls.Add(this.btn_Search);
            this.Controls.Add(this.cmb_LocalIp);
            this.Controls.Add(this.lbl_LocalIp);
            this.Controls.Add(this.btn_Timing);
            this.Controls.Add(this.btn_Send);
            this.Controls.Add(this.num_HoldTime);
            this.Controls.Add(this.lbl_HoldTime);
            this.Controls.Add(this.num_Speed);
            this.Controls.Add(this.lbl_Speed);
            this.Controls.Add(this.num_Stunt);
            this.Controls.Add(this.lbl_Stunt);
            this.Controls.Add(this.num_Color);
            this.Controls.Add(this.lbl_Color);
            this.Controls.Add(this.num_Zone);
            this.Controls.Add(this.lbl_Zone);
            this.Controls.Add(this.txt_Text);
            this.Controls.Add(this.lbl_Text);
            this.Controls.Add(this.btn_Ping);
            this.Controls.Add(this.txt_Ip);
            this.Controls.Add(this.lbl_Ip);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LED控制卡发送";
            ((System.ComponentModel.ISupportInitialize)(this.num_Zone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Stunt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Speed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HoldTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lbl_Ip;
        private System.Windows.Forms.TextBox txt_Ip;
        private System.Windows.Forms.Button btn_Ping;
        private System.Windows.Forms.Label lbl_Text;
        private System.Windows.Forms.TextBox txt_Text;
        private System.Windows.Forms.Label lbl_Zone;
        private System.Windows.Forms.NumericUpDown num_Zone;
        private System.Windows.Forms.Label lbl_Color;
        private System.Windows.Forms.NumericUpDown num_Color;
        private System.Windows.Forms.Label lbl_Stunt;
        private System.Windows.Forms.NumericUpDown num_Stunt;
        private System.Windows.Forms.Label lbl_Speed;
        private System.Windows.Forms.NumericUpDown num_Speed;
        private System.Windows.Forms.Label lbl_HoldTime;
        private System.Windows.Forms.NumericUpDown num_HoldTime;
        private System.Windows.Forms.Button btn_Send;
        private System.Windows.Forms.Button btn_Timing;
        private System.Windows.Forms.Label lbl_LocalIp;
        private System.Windows.Forms.ComboBox cmb_LocalIp;
        private System.Windows.Forms.Button btn_Search;
        private System.Windows.Forms.TextBox txt_Cards;
        private System.Windows.Forms.Label lbl_Status;
    }
}
