namespace UDPClient
{
    partial class Form3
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
            this.btn_VerOld = new System.Windows.Forms.Button();
            this.btn_VerNew = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_VerOld
            // 
            this.btn_VerOld.Location = new System.Drawing.Point(13, 13);
            this.btn_VerOld.Margin = new System.Windows.Forms.Padding(4);
            this.btn_VerOld.Name = "btn_VerOld";
            this.btn_VerOld.Size = new System.Drawing.Size(81, 57);
            this.btn_VerOld.TabIndex = 4;
            this.btn_VerOld.Text = "旧版卡";
            this.btn_VerOld.UseVisualStyleBackColor = true;
            this.btn_VerOld.Click += new System.EventHandler(this.btn_VerOld_Click);
            // 
            // btn_VerNew
            // 
            this.btn_VerNew.Location = new System.Drawing.Point(102, 13);
            this.btn_VerNew.Margin = new System.Windows.Forms.Padding(4);
            this.btn_VerNew.Name = "btn_VerNew";
            this.btn_VerNew.Size = new System.Drawing.Size(81, 57);
            this.btn_VerNew.TabIndex = 4;
            this.btn_VerNew.Text = "新版卡";
            this.btn_VerNew.UseVisualStyleBackColor = true;
            this.btn_VerNew.Click += new System.EventHandler(this.btn_VerNew_Click);
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(196, 83);
            this.Controls.Add(this.btn_VerNew);
            this.Controls.Add(this.btn_VerOld);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择控制卡版本";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btn_VerOld;
        private System.Windows.Forms.Button btn_VerNew;
    }
}
