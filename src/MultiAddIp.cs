/*
 * A dialog that adds a batch of machines sharing one display name, user name, password and domain,
 * through SnapmanDesktop.CreateMultiIp. It closes only when that call returns true; otherwise it
 * reports a bad address format and keeps the input.
 */
using System;
using System.Windows.Forms;

namespace SampleRDC
{
    //批量添加远程机器的对话框：服务器一行一个ip，或者两个ip中间加-表示一个范围
    public class MultiAddIp : Form
    {
        private SnapmanDesktop desktop;

        public MultiAddIp(SnapmanDesktop desktop)
        {
            this.desktop = desktop;
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string ip1 = txtServers.Text;
            string ip2 = null;
            int index = ip1.IndexOf('-');
            if (index >= 0)
            {//ip1-ip2 范围
                ip2 = ip1.Substring(index + 1).Trim();
                ip1 = ip1.Substring(0, index).Trim();
            }
            if (!desktop.CreateMultiIp(txtShowName.Text, txtName.Text, ip1, ip2, txtPassword.Text, txtDomain.Text))
            {
                MessageBox.Show("IP地址格式不正确");
                return;
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 窗体控件初始化生成
        /// <summary>
        /// There is no AcceptButton here, so Enter in the multiline, AcceptsReturn servers box adds
        /// a new line instead of pressing OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtShowName = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.txtServers = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "显示名称";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = "用户名";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 93);
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = "密码";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 128);
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.Text = "域";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 163);
            this.label5.Size = new System.Drawing.Size(310, 20);
            this.label5.Text = "服务器（一行一个ip，或者 ip1-ip2）";
            // 
            // txtShowName
            // 
            this.txtShowName.Location = new System.Drawing.Point(110, 20);
            this.txtShowName.Name = "txtShowName";
            this.txtShowName.Size = new System.Drawing.Size(220, 25);
            this.txtShowName.TabIndex = 0;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 55);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(220, 25);
            this.txtName.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 90);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(220, 25);
            this.txtPassword.TabIndex = 2;
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(110, 125);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(220, 25);
            this.txtDomain.TabIndex = 3;
            // 
            // txtServers
            // 
            this.txtServers.AcceptsReturn = true;
            this.txtServers.Location = new System.Drawing.Point(20, 188);
            this.txtServers.Multiline = true;
            this.txtServers.Name = "txtServers";
            this.txtServers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtServers.Size = new System.Drawing.Size(310, 150);
            this.txtServers.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(110, 355);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(230, 355);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MultiAddIp
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 405);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtShowName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.txtServers);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiAddIp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量添加远程机器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtShowName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.TextBox txtServers;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
