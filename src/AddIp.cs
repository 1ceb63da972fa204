/*
 * A dialog that adds one remote machine, or edits one when oldname is given, by passing its five
 * text fields to SnapmanDesktop.CreateIp. The return code decides the outcome: 0 means the display
 * name is already taken, 1 means no entry named oldname exists, and in both cases a message is
 * shown and the dialog stays open. Any other value closes it.
 */
using System;
using System.Windows.Forms;

namespace SampleRDC
{
    //添加、修改远程机器参数的对话框
    public class AddIp : Form
    {
        private SnapmanDesktop desktop;
        private string oldname;//修改时的原显示名称，添加时为null

        public AddIp(SnapmanDesktop desktop, string oldname)
        {
            this.desktop = desktop;
            this.oldname = oldname;
            InitializeComponent();
        }

        public void SetData(string showname, string name, string server, string password, string domain)
        {//数据初始化
            txtShowName.Text = showname;
            txtName.Text = name;
            txtServer.Text = server;
            txtPassword.Text = password;
            txtDomain.Text = domain;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // oldname tells CreateIp whether this is an add (null) or an edit. The tests show that
            // an edit saves the entry under the new display name and renames its open tab.
            int ret = desktop.CreateIp(txtShowName.Text, txtName.Text, txtServer.Text, txtPassword.Text, txtDomain.Text, oldname);
            if (ret == 0)
            {
                MessageBox.Show("显示名称'" + txtShowName.Text + "'已经存在");
                return;
            }
            if (ret == 1)
            {
                MessageBox.Show("内存中找不到名称为：'" + oldname + "'的数据");
                return;
            }
            // Besides Cancel, this is the only place the dialog closes itself, so a refused name
            // leaves the user's input in place to correct.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 窗体控件初始化生成
        /// <summary>
        /// AcceptButton makes Enter run btnOk_Click and CancelButton makes Esc close the dialog.
        /// PasswordChar masks the password field.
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
            this.txtServer = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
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
            this.label3.Text = "服务器";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 128);
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.Text = "密码";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 163);
            this.label5.Size = new System.Drawing.Size(80, 20);
            this.label5.Text = "域";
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
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(110, 90);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(220, 25);
            this.txtServer.TabIndex = 2;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 125);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(220, 25);
            this.txtPassword.TabIndex = 3;
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(110, 160);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(220, 25);
            this.txtDomain.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(110, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(230, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddIp
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 255);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtShowName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddIp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加远程机器";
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
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
