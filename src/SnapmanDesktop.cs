/*
 * Manages a saved list of remote desktop connections and opens each one as a tab holding an RDP
 * ActiveX control. Entries live in pDesktopList keyed by display name, ipList shows those keys,
 * and tab texts use the same names, so renames and deletes update all three together. Entries are
 * saved by joining fields with '\n' and records with '\r', encoding every character as three
 * letters and writing the result to SnapmanDesktp.ini. Startup reverses this from a command-line
 * argument or from that file. The add and edit dialogs call back into CreateIp and CreateMultiIp,
 * which save, rebuild the list and select the new entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace SampleRDC
{
    public class SnapmanDesktop : Form
    {
        class RDP
        {//远程机器参数
            public string showname;//显示名称
            public string name;//用户名
            public string server;
            public string password;
            public string domain;
            /// <summary>
            /// Fields are read by position in the order tostring writes them. Missing trailing
            /// fields become "", so a line with fewer than five fields gets an empty showname,
            /// which ParseRdpString uses to skip it.
            /// </summary>
            public void fromstring(string text)
            {
                string[] clist = text.Split('\n');
                name = clist.Length > 0 ? clist[0] : "";
                server = clist.Length > 1 ? clist[1] : "";
                password = clist.Length > 2 ? clist[2] : "";
                domain = clist.Length > 3 ? clist[3] : "";
                showname = clist.Length > 4 ? clist[4] : "";
            }
            /// <summary>
            /// Values must not contain '\n' or '\r', or the positional split in fromstring and the
            /// record split in ParseRdpString would misread them on reload.
            /// </summary>
            public string tostring()
            {
                return name + "\n" + server + "\n" + password + "\n" + domain+"\n"+showname;
            }
        }
        /// <summary>
        /// Keeps the key equal to the entry's showname; CreateIp and AddIpInfo remove and re-add
        /// under the new name rather than editing the key in place.
        /// </summary>
        Dictionary<string, RDP> pDesktopList = new Dictionary<string, RDP>();//用来保存收藏夹列表，key:showname 内容 RDP
        // desktops 存储的是界面中所有产生的远程桌面窗口
        //key:showname

        private string[] args;
        /// <summary>
        /// args is kept for the Load handler, which runs after InitializeComponent has built ipList
        /// and desktops.
        /// </summary>
        public SnapmanDesktop(string[] args)
        {
            this.args = args;
            InitializeComponent();
        }
        private void SnapmanDesktop_Load(object sender, EventArgs e)
        {
            // The first argument is the encoded list text itself, not a file path. In that case
            // every entry is opened at once and the ini file is not read, but later edits still
            // call save, which writes the file.
            if (args.Length >= 1)
            {
                ParseRdpString(args[0]);
                OpenAll();
            }
            else
            {
                LoadFile();
            }
        }
        /// <summary>
        /// If ipList is empty, lastTabName stays "" and SelectTab matches no tab unless one has
        /// empty text.
        /// </summary>
        private void OpenAll()
        {
            string lastTabName = "";
            for (int i = 0; i < ipList.Items.Count; i++)
            {
                lastTabName = ipList.Items[i].ToString();
                CreateTab(lastTabName);
            }
            SelectTab(lastTabName);//设置激活窗体为最后一个
        }
        //如果不存在，创建一个新的tab界面，存在直接切换到tab页面上
        private void CreateTab(string text)
        {
            // Tabs are matched by their text, so opening an entry that already has a tab is a
            // no-op here; callers select it afterwards through SelectTab.
            for (int i = 0; i < desktops.TabPages.Count; i++)
            {
                if (desktops.TabPages[i].Text == text)
                {
                    return;//存在退出创建
                }
            }
            TabPage tabpage = new TabPage();
            tabpage.BackColor = Color.Gray;
            desktops.Controls.Add(tabpage);
            tabpage.Text = text;
            tabpage.ImageIndex = 0;
            // A tab whose name has no saved entry stays an empty gray page with no control.
            if (pDesktopList.ContainsKey(tabpage.Text))
            {
                CreateRdp(tabpage, pDesktopList[tabpage.Text]);
            }
            
        }
        //创建远程桌面的内容
        private void CreateRdp(TabPage tab, RDP rdpdata)
        {
            if (rdpdata == null)
            {
                return;
            }

            AxMSTSCLib.AxMsTscAxNotSafeForScripting rdp;
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(SnapmanDesktop));

            rdp = new AxMSTSCLib.AxMsTscAxNotSafeForScripting();

            // Adding to tab.Controls below moves the control there, because a WinForms control has
            // a single parent.
            this.Controls.Add(rdp);
            rdp.Dock = System.Windows.Forms.DockStyle.Fill;
            rdp.Enabled = true;
            rdp.Location = new System.Drawing.Point(0, 0);
            rdp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            rdp.Name = rdpdata.name;
            // The initial control state comes from the form's resources under the key
            // "rdp.OcxState".
            rdp.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rdp.OcxState")));
            rdp.Size = new System.Drawing.Size(1104, 793);
            rdp.TabIndex = 0;

            rdp.Server = rdpdata.server;
            rdp.UserName = rdpdata.name;
            rdp.Domain = rdpdata.domain;
            tab.Controls.Add(rdp);
            
            // The password is set through the non-scriptable COM interface of the live control,
            // and this must happen before Connect.
            MSTSCLib.IMsTscNonScriptable secured = (MSTSCLib.IMsTscNonScriptable)rdp.GetOcx();
            secured.ClearTextPassword = rdpdata.password;

            rdp.Connect();

        }

        private void 重新连接远程桌面ToolStripMenuItem_Click(object sender, EventArgs e)
        {//重新连接   如果已经连接先关闭然后重新打开连接
            // -1 means there are no tabs.
            if (desktops.SelectedIndex < 0)
            {
                return;
            }
            TabPage SelectedTab = desktops.TabPages[desktops.SelectedIndex];
            if (SelectedTab.Controls.Count > 0)
            {
                AxMSTSCLib.AxMsTscAxNotSafeForScripting rdp = (AxMSTSCLib.AxMsTscAxNotSafeForScripting)SelectedTab.Controls[0];
                try
                {
                    // Disconnect errors are swallowed so the old control is still cleared and
                    // disposed and a new one is created.
                    if (rdp.Connected == 1)
                    {
                        rdp.Disconnect();
                    }
                }
                catch (Exception)
                { }
                desktops.TabPages[desktops.SelectedIndex].Controls.Clear();
                rdp.Dispose();
            }

            // The tab text is the lookup key, so a tab whose entry was deleted or renamed
            // elsewhere stays empty after reconnect.
            if (pDesktopList.ContainsKey(SelectedTab.Text))//满足关系本地上存储
            {//新创建一个并连接
                CreateRdp(SelectedTab, pDesktopList[SelectedTab.Text]);
            }
        }

        private void 关闭远程桌面ToolStripMenuItem_Click(object sender, EventArgs e)
        {//直接关闭远程桌面界面
            if (desktops.SelectedIndex < 0)
            {
                return;
            }
            TabPage tab = desktops.TabPages[desktops.SelectedIndex];
            desktops.TabPages.RemoveAt(desktops.SelectedIndex);
            // Disposing the tab also disposes its RDP control.
            tab.Dispose();
        }
        
        #region 协议内容 实现保存逻辑
        /// <summary>
        /// Returns 1 if oldname is given but not found, 0 if showname is already used by another
        /// entry, and -1 on success. A null oldname means add and a non-null oldname means edit.
        /// </summary>
        public int CreateIp(string showname, string name, string server, string password,string domain,string oldname)
        {
            if (oldname != null)
            {//修改时看是否存在oldname不存在退出1
                if (!pDesktopList.ContainsKey(oldname))
                {
                    return 1;
                }
                   
                // Keeping the same name is allowed; without the inequality check an unchanged name
                // would count as taken by itself.
                if (oldname != showname && pDesktopList.ContainsKey(showname))//新旧名称不一样时需要判断新是否存在
                {
                    return 0;//存在退出0 不允许添加覆盖
                }
                //删除旧创建新参数
                RDP rdp = pDesktopList[oldname];
                pDesktopList.Remove(oldname);//先删除旧的

                rdp.showname = showname;
                rdp.name = name;
                rdp.server = server;
                rdp.password = password;
                rdp.domain = domain;
                pDesktopList.Add(rdp.showname,rdp);//添加新的

                save();
                CreateListboxData();
                // CreateListboxData rebuilds ipList from scratch, so the selection is found again
                // by name.
                for (int i = 0; i < ipList.Items.Count; i++)
                {
                    if (ipList.Items[i].ToString() == showname)
                    {
                        ipList.SelectedIndex = i;
                        break;
                    }
                }
                //修改vpn复制中连接名称
                for(int i=0;i<desktops.TabCount;i++)
                {
                    // Only the first tab with the old name is renamed; CreateTab keeps names
                    // unique.
                    if (desktops.TabPages[i].Text == oldname)
                    {
                        desktops.TabPages[i].Text = showname;
                        break;
                    }
                }

                return -1;
            }

            if (pDesktopList.ContainsKey(showname))
            {
                return 0;//存在退出0 不允许添加覆盖
            }
            //把收藏保存到关系中
            RDP tdp = new RDP();
            tdp.showname = showname;
            tdp.name = name;
            tdp.server = server;
            tdp.password = password;
            tdp.domain = domain;
            pDesktopList.Add(tdp.showname, tdp);
        
            save();
            CreateListboxData();
            for (int i = 0; i < ipList.Items.Count; i++)
            {
                if (ipList.Items[i].ToString() == showname)
                {
                    ipList.SelectedIndex = i;
                    break;
                }
            }
            return -1;
        }

        /// <summary>
        /// Each record ends with '\r', so the text always ends with one and the parser sees a
        /// trailing empty item.
        /// </summary>
        private string GetDesktopListString()
        {
            string text = "";
            foreach (RDP rdp in pDesktopList.Values)
            {
                text = text + rdp.tostring() + "\r";
            }
            return text;
        }
        //收藏夹数据还原
        private void ParseRdpString(string text)
        {
            // Empty input skips decoding but still clears ipList.
            if (text.Length > 0)
            {
                // Decoding yields "" when the length is not a multiple of three, which leaves the
                // list empty.
                text = NumberSystem52ToString(text);
                string[] ipdata = text.Split('\r');
                foreach (string item in ipdata)
                {
                    RDP rdp = new RDP();
                    rdp.fromstring(item);
                    // This drops the trailing empty record and malformed lines. A repeated
                    // showname makes Dictionary.Add throw.
                    if (rdp.showname.Length > 0)
                    {
                        pDesktopList.Add(rdp.showname, rdp);
                    }
                }
            }
            CreateListboxData();
            if (ipList.Items.Count > 0)
            {
                ipList.SelectedIndex = 0;
            }
        }

        private void LoadFile()
        {
            string text = "";
            try
            {
                // This is a relative path, so it is resolved against the process working
                // directory. Read failures leave text empty and start with no entries.
                text = File.ReadAllText("SnapmanDesktp.ini");
            }
            catch (Exception)
            {
            }
            if (text != null && text.Length > 0)
            {
                ParseRdpString(text);
            }
        }

        /// <summary>
        /// Items follow the dictionary's enumeration order, and each item's ToString is the key
        /// used by every other handler.
        /// </summary>
        private void CreateListboxData()
        {
            this.ipList.Items.Clear();
            foreach (string key in pDesktopList.Keys)
            {
                this.ipList.Items.Add(key);
            }
        }

        #endregion

        #region  收藏夹内容（ip）的操作
        private void save()
        {//保存到本地文件中
            // The whole list is rewritten on each save, so deletes and renames take effect by
            // omission.
            string text = StringToNumberSystem52(GetDesktopListString());
            File.WriteAllText("SnapmanDesktp.ini", text);
        }

        private void ipList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ipList.SelectedIndex < 0)
            {
                return;
            }
            CreateTab(ipList.Items[ipList.SelectedIndex].ToString());
            SelectTab(ipList.Items[ipList.SelectedIndex].ToString());
        }

        /// <summary>
        /// ipList allows multi-select. The last selected entry's tab becomes active, and with no
        /// selection SelectTab("") changes nothing.
        /// </summary>
        private void 打开远程桌面ToolStripMenuItem_Click(object sender, EventArgs e)
        {//选中的全部添加
            string text = "";
            for (int i = 0; i < ipList.Items.Count; i++)
            {
                if (ipList.GetSelected(i))
                {
                    text = ipList.Items[i].ToString();
                    CreateTab(text);
                }
            }
            SelectTab(text);//设置激活窗体为最后一个
        }

        private void 添加远程机器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddIp add = new AddIp(this,null);
            add.ShowDialog(this);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            //打开编辑参数界面
            if (ipList.SelectedIndex < 0)
            {
                MessageBox.Show("请选择一条数据");
                return;
            }
            string name = ipList.Items[ipList.SelectedIndex].ToString();

            // This guards against ipList and pDesktopList disagreeing.
            if (!pDesktopList.ContainsKey(name))
            {
                MessageBox.Show("内存中找不到名称为：'" + name + "'的数据");
                return;
            }

            // Passing the name puts the dialog in edit mode; the dialog is expected to call
            // CreateIp with it as oldname.
            AddIp add = new AddIp(this,name);

            RDP rdp = pDesktopList[name];
            add.SetData(rdp.showname,rdp.name, rdp.server, rdp.password,rdp.domain);//数据初始化
            add.ShowDialog(this);
            

        }

        /// <summary>
        /// ipList uses OwnerDrawVariable, so this handler paints the background, icon and text of
        /// every row.
        /// </summary>
        private void ipList_DrawItem(object sender, DrawItemEventArgs e)
        {
            #region  //自定义控件绘制
            //实例控件时定义绘制模式，可以在属性中修改

            if (ipList.Items.Count == 0)
            {
                return;
            }
            Brush mybsh = Brushes.Black;
            Color cl = Color.FromArgb(150, 200, 250);
            //判断是否被选中  如果被选中设置背景颜色
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                mybsh = new SolidBrush(cl);
            }
            else
            {
                mybsh = new SolidBrush(Color.White);
            }

            e.Graphics.FillRectangle(mybsh, e.Bounds);
            mybsh.Dispose();

            //用户键盘选择操作中会出现一个虚线框
            e.DrawFocusRectangle();//绘制虚线框

            // Every row uses imageList1 image 1. Index 0 of the same list is the tab icon set in
            // CreateTab.
            Image bitmap = imageList1.Images[1];

            //定义绘图变量
            Graphics graph = e.Graphics;
            //正方形区域
            Rectangle itemRect = e.Bounds;
            //自动调节BITMAP图像根据高度
            int top = (itemRect.Height - bitmap.Height) / 2;
            //BITMAP绘图区域
            Rectangle bitmapRect = new Rectangle(itemRect.X + 2, itemRect.Y + top, bitmap.Width, bitmap.Height);
            //选项内容绘图区域
            Rectangle stringRect = new Rectangle(bitmapRect.Right + 2, itemRect.Y, itemRect.Width - bitmapRect.Right - 2, itemRect.Height);
            if (bitmap != null)
            {//输出位图
                graph.DrawImage(bitmap, bitmapRect, 0, 0, bitmap.Width , bitmap.Height, GraphicsUnit.Pixel);//位图拉伸方式输出
            }
            string strText = ipList.Items[e.Index].ToString();

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;

            mybsh = new SolidBrush(e.ForeColor);
            e.Graphics.DrawString(strText, e.Font, mybsh, stringRect, format);//输出内容
            mybsh.Dispose();
            format.Dispose();
            #endregion
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            #region  删除远程桌面
            if (ipList.SelectedIndex < 0)
            {
                MessageBox.Show("请选择一条数据");
                return;
            }
            //删除选中的vpn关系
            string name = "";
            int index = -1;
            // i advances only when nothing is removed, because RemoveAt shifts the next item into
            // slot i. For example, removing selected items 3 and 4 of 5 removes at slot 3 twice.
            for (int i = 0; i < ipList.Items.Count; )
            {
                if (ipList.GetSelected(i))
                {
                    name = ipList.Items[i].ToString();
                    ipList.Items.RemoveAt(i);//删除
                    RemoveTab(name);
                    pDesktopList.Remove(name);//删除保存关系
                    index = i;
                }
                else
                {
                    i++;//不是这个位置的直接过
                }
            }

            // index is the slot of the last removal. In that example 3 items remain, so index 3 is
            // clamped to 2. An emptied list gives Count - 1 = -1, and nothing is selected.
            if (index >= ipList.Items.Count)
            {
                index = ipList.Items.Count - 1;
            }
            if (index != -1)
            {
                ipList.SelectedIndex = index;
                SelectTab(ipList.Items[index].ToString());
            }

            // Saves even if nothing was removed.
            save();
            #endregion
        }

        /// <summary>
        /// Disposing the tab also disposes its RDP control.
        /// </summary>
        private void RemoveTab(string text)
        {
            for (int i = 0; i < desktops.TabPages.Count; i++)
            {
                if (text == desktops.TabPages[i].Text)
                {
                    TabPage tab = desktops.TabPages[i];
                    desktops.TabPages.RemoveAt(i);
                    tab.Dispose();
                    break;
                }
            }
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {//批量添加远程机器
            MultiAddIp add = new MultiAddIp(this);
            add.ShowDialog(this);
        }


        #region 批量添加远程机器逻辑 两种方式 单个ip行分开 两个ip加-中间
        /// <summary>
        /// 批量创建新的远程连接参数
        /// </summary>
        public bool CreateMultiIp(string showname, string name, string ip1, string ip2, string password, string domain)
        {
            string lastname = null;
            if (ip2 == null)
            {
                // Splitting on both '\n' and '\r' turns "\r\n" line ends into empty pieces, which
                // the check below skips.
                string[] ips = ip1.Split(new char[] { '\n', '\r' });
                foreach (string ip in ips)
                {
                    if (ip != "")
                    {
                        lastname = AddIpInfo(showname, name, ip, password, domain);
                    }
                }
            }
            else
            {
                long ipInt1 = IpToInt(ip1);
                long ipInt2 = IpToInt(ip2);
                // 0 is IpToInt's failure value, so an address whose parts are all zero is rejected
                // too.
                if (ipInt1 == 0 || ipInt2 == 0)
                    return false;

                //添加IP地址
                for (long ip = ipInt1; ip <= ipInt2; ip++)
                {
                    // Each address gets a unique name from getNewName, so a range from parts
                    // ending 1 to 3 with showname "web" (none existing) gives web, web1, web2.
                    lastname = AddIpInfo(showname, name, IntToIp(ip), password, domain);
                }
            }
            save();
            CreateListboxData();
            for (int i = 0; i < ipList.Items.Count; i++)
            {
                if (ipList.Items[i].ToString() == lastname)
                {
                    ipList.SelectedIndex = i;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds to the dictionary only; the caller saves and rebuilds ipList once after the whole
        /// batch.
        /// </summary>
        private string AddIpInfo(string showname, string name, string ip, string password, string domain)
        {
            showname = getNewName(showname);
            RDP rdp = new RDP();
            rdp.showname = showname;
            rdp.name = name;
            rdp.server = ip;
            rdp.password = password;
            rdp.domain = domain;
            pDesktopList.Add(rdp.showname, rdp);
            return showname;
        }

        /// <summary>
        /// Tries the plain name first, then appends 1, 2, and so on: with "web" and "web1" taken,
        /// it returns "web2".
        /// </summary>
        private string getNewName(string showname)
        {
            int i = 1;
            string newname = showname;
            while(pDesktopList.ContainsKey(newname))
            {
                newname = showname + i.ToString();
                i++;
            }
            return newname;
        }

        #endregion
        #region IP地址与int数据转换的工具
        /// <summary>
        /// Packs four dotted parts into one number, highest part first: parts 1, 2, 3, 4 give
        /// 1&lt;&lt;24 | 2&lt;&lt;16 | 3&lt;&lt;8 | 4 = 16909060. Any count other than four parts,
        /// or a part that fails to parse, returns 0.
        /// </summary>
        public static long IpToInt(string ip)
        {
            string[] ips = ip.Split('.');
            if ((ips == null) || (ips.Length != 4))
                return 0;

            try
            {
                return long.Parse(ips[0]) << 24
                    | long.Parse(ips[1]) << 16
                    | long.Parse(ips[2]) << 8
                    | long.Parse(ips[3]);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// This is the inverse of IpToInt: each byte is taken by shifting and masking with 0xff, so
        /// 16909060 gives parts 1, 2, 3, 4.
        /// </summary>
        public static string IntToIp(long ipInt)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append((ipInt >> 24) & 0xff).Append(".");
            sb.Append((ipInt >> 16) & 0xff).Append(".");
            sb.Append((ipInt >> 8) & 0xff).Append(".");
            sb.Append(ipInt & 0xff);

            return sb.ToString();
        }

        #endregion 

        #endregion
        //窗体关闭处理内容
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //创建控件
        #region 窗体控件初始化生成--有备无患
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapmanDesktop));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ipList = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.打开远程桌面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加远程机器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.批量添加远程机器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑远程机器参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除远程机器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.desktops = new System.Windows.Forms.TabControl();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.重新连接远程桌面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关闭远程桌面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ipList);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(1295, 785);
            this.splitContainer1.SplitterDistance = 253;
            this.splitContainer1.TabIndex = 1;
            // 
            // ipList
            // 
            this.ipList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ipList.ContextMenuStrip = this.contextMenuStrip1;
            this.ipList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ipList.Font = new System.Drawing.Font("宋体", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ipList.FormattingEnabled = true;
            this.ipList.ItemHeight = 40;
            this.ipList.Location = new System.Drawing.Point(0, 39);
            this.ipList.Margin = new System.Windows.Forms.Padding(5);
            this.ipList.Name = "ipList";
            this.ipList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ipList.Size = new System.Drawing.Size(253, 746);
            this.ipList.TabIndex = 4;
            this.ipList.Tag = "0";
            this.ipList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ipList_DrawItem);
            this.ipList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ipList_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开远程桌面ToolStripMenuItem,
            this.添加远程机器ToolStripMenuItem,
            this.批量添加远程机器ToolStripMenuItem,
            this.编辑远程机器参数ToolStripMenuItem,
            this.删除远程机器ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(199, 124);
            // 
            // 打开远程桌面ToolStripMenuItem
            // 
            this.打开远程桌面ToolStripMenuItem.Image = global::SampleRDC.Properties.Resources.connect;
            this.打开远程桌面ToolStripMenuItem.Name = "打开远程桌面ToolStripMenuItem";
            this.打开远程桌面ToolStripMenuItem.Size = new System.Drawing.Size(198, 24);
            this.打开远程桌面ToolStripMenuItem.Text = "打开远程桌面";
            this.打开远程桌面ToolStripMenuItem.Click += new System.EventHandler(this.打开远程桌面ToolStripMenuItem_Click);
            // 
            // 添加远程机器ToolStripMenuItem
            // 
            this.添加远程机器ToolStripMenuItem.Image = global::SampleRDC.Properties.Resources.document_2_add;
            this.添加远程机器ToolStripMenuItem.Name = "添加远程机器ToolStripMenuItem";
            this.添加远程机器ToolStripMenuItem.Size = new System.Drawing.Size(198, 24);
            this.添加远程机器ToolStripMenuItem.Text = "添加远程机器";
            this.添加远程机器ToolStripMenuItem.Click += new System.EventHandler(this.添加远程机器ToolStripMenuItem_Click);
            // 
            // 批量添加远程机器ToolStripMenuItem
            // 
            this.批量添加远程机器ToolStripMenuItem.Image = global::SampleRDC.Properties.Resources.contacts_add;
            this.批量添加远程机器ToolStripMenuItem.Name = "批量添加远程机器ToolStripMenuItem";
            this.批量添加远程机器ToolStripMenuItem.Size = new System.Drawing.Size(198, 24);
            this.批量添加远程机器ToolStripMenuItem.Text = "批量添加远程机器";
            this.批量添加远程机器ToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // 编辑远程机器参数ToolStripMenuItem
            // 
            this.编辑远程机器参数ToolStripMenuItem.Image = global::SampleRDC.Properties.Resources.File_List;
            this.编辑远程机器参数ToolStripMenuItem.Name = "编辑远程机器参数ToolStripMenuItem";
            this.编辑远程机器参数ToolStripMenuItem.Size = new System.Drawing.Size(198, 24);
            this.编辑远程机器参数ToolStripMenuItem.Text = "编辑远程机器参数";
            this.编辑远程机器参数ToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // 删除远程机器ToolStripMenuItem
            // 
            this.删除远程机器ToolStripMenuItem.Image = global::SampleRDC.Properties.Resources.x_alt;
            this.删除远程机器ToolStripMenuItem.Name = "删除远程机器ToolStripMenuItem";
            this.删除远程机器ToolStripMenuItem.Size = new System.Drawing.Size(198, 24);
            this.删除远程机器ToolStripMenuItem.Text = "删除远程机器";
            this.删除远程机器ToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripButton2,
            this.toolStripButton3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(253, 39);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::SampleRDC.Properties.Resources.document_2_add;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "添加远程机器";
            this.toolStripButton1.Click += new System.EventHandler(this.添加远程机器ToolStripMenuItem_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::SampleRDC.Properties.Resources.contacts_add;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton4.Text = "toolStripButton4";
            this.toolStripButton4.ToolTipText = "批量添加远程机器";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = global::SampleRDC.Properties.Resources.connect;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton5.Text = "打开远程桌面";
            this.toolStripButton5.Click += new System.EventHandler(this.打开远程桌面ToolStripMenuItem_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::SampleRDC.Properties.Resources.File_List;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.ToolTipText = "修改远程机器参数";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::SampleRDC.Properties.Resources.x_alt;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.ToolTipText = "删除远程机器";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.desktops);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1038, 785);
            this.panel1.TabIndex = 0;
            // 
            // desktops
            // 
            this.desktops.ContextMenuStrip = this.contextMenuStrip2;
            this.desktops.Dock = System.Windows.Forms.DockStyle.Fill;
            this.desktops.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.desktops.ImageList = this.imageList1;
            this.desktops.Location = new System.Drawing.Point(0, 0);
            this.desktops.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.desktops.Name = "desktops";
            this.desktops.SelectedIndex = 0;
            this.desktops.Size = new System.Drawing.Size(1036, 783);
            this.desktops.TabIndex = 4;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.重新连接远程桌面ToolStripMenuItem,
            this.关闭远程桌面ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(199, 52);
            // 
            // 重新连接远程桌面ToolStripMenuItem
            // 
            this.重新连接远程桌面ToolStripMenuItem.Image = global::SampleRDC.Properties.Resources.connect;
            this.重新连接远程桌面ToolStripMenuItem.Name = "重新连接远程桌面ToolStripMenuItem";
            this.重新连接远程桌面ToolStripMenuItem.Size = new System.Drawing.Size(198, 24);
            this.重新连接远程桌面ToolStripMenuItem.Text = "重新连接远程桌面";
            this.重新连接远程桌面ToolStripMenuItem.Click += new System.EventHandler(this.重新连接远程桌面ToolStripMenuItem_Click);
            // 
            // 关闭远程桌面ToolStripMenuItem
            // 
            this.关闭远程桌面ToolStripMenuItem.Image = global::SampleRDC.Properties.Resources.x_alt;
            this.关闭远程桌面ToolStripMenuItem.Name = "关闭远程桌面ToolStripMenuItem";
            this.关闭远程桌面ToolStripMenuItem.Size = new System.Drawing.Size(198, 24);
            this.关闭远程桌面ToolStripMenuItem.Text = "关闭远程桌面";
            this.关闭远程桌面ToolStripMenuItem.Click += new System.EventHandler(this.关闭远程桌面ToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "rdesktop.png");
            this.imageList1.Images.SetKeyName(1, "desktop-remote-desktop.png");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "connect.png");
            this.imageList2.Images.SetKeyName(1, "contacts-add.png");
            this.imageList2.Images.SetKeyName(2, "document-2-add.png");
            this.imageList2.Images.SetKeyName(3, "File_List.png");
            this.imageList2.Images.SetKeyName(4, "x_alt.png");
            // 
            // SnapmanDesktop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1295, 785);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.Name = "SnapmanDesktop";
            this.Text = "SnapmanDesktop - T";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SnapmanDesktop_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Items are the pDesktopList keys as strings, and selection is resolved back to entries by
        /// name.
        /// </summary>
        private System.Windows.Forms.ListBox ipList;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 添加远程机器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 批量添加远程机器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑远程机器参数ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除远程机器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开远程桌面ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 重新连接远程桌面ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关闭远程桌面ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Each tab's Text is an entry's showname; CreateTab, RemoveTab and SelectTab all find tabs
        /// by comparing it.
        /// </summary>
        private System.Windows.Forms.TabControl desktops;

        #region   字符串转换，数值转换逻辑方法实现

        /// <summary>
        /// Every character becomes three letters, so the output is three times the input length;
        /// NumberSystem52ToString relies on this.
        /// </summary>
        private string StringToNumberSystem52(string text)
        {
            string result = "";
            for (int i = 0; i < text.Length; i++)
            {
                result += ToNumberSystem52(text[i]);
            }
            return result;
        }

        private string NumberSystem52ToString(string text)
        {
            string str = "";
            // Input that is not a whole number of three-letter groups decodes to "".
            if (text.Length > 2 && text.Length % 3 == 0)
            {
                for (int i = 0; i < text.Length; i += 3)
                {
                    str += (char)FromNumberSystem52(text[i], text[i + 1], text[i + 2]);
                }
            }
            return str;
        }

        /// <summary>
        /// Writes n as three base-52 digits, most significant first. For example, 'A' (65) gives
        /// 65/2704 = 0, 65/52 % 52 = 1 and 65 % 52 = 13, which is "abn". Values above 52^3 - 1 =
        /// 140607 would lose their high part, but every char value fits.
        /// </summary>
        public string ToNumberSystem52(int n)
        {
            string s = "";
            s += ConvertChar(n / (52 * 52) % 52);

            s += ConvertChar(n / 52 % 52);
            s += ConvertChar(n % 52);
            return s;
        }

        /// <summary>
        /// Digits 0 to 25 map to 'a' to 'z' and digits 26 to 51 map to 'A' to 'Z'; for example, 26
        /// gives 'A' and 51 gives 'Z'.
        /// </summary>
        private char ConvertChar(int m)
        {
            if (m >= 26)
            {
                return (char)(m + 65 - 26);
            }
            else
            {
                return (char)(m + 97);
            }
        }

        /// <summary>
        /// This is the inverse of ConvertChar per letter: codes above 96 are lowercase digits and
        /// the rest are uppercase digits plus 26. "abn" gives 0*2704 + 1*52 + 13 = 65.
        /// </summary>
        public static int FromNumberSystem52(int a, int b, int c)
        {
            a = a > 96 ? a - 97 : a - 65 + 26;
            b = b > 96 ? b - 97 : b - 65 + 26;
            c = c > 96 ? c - 97 : c - 65 + 26;

            return a * 52 * 52 + b * 52 + c;
        }
        #endregion

        /// <summary>
        /// Selects the first tab whose text matches; with no match the selection stays as it was.
        /// </summary>
        private void SelectTab(string text)
        {
            for (int i = 0; i < desktops.TabPages.Count; i++)
            {
                if (text == desktops.TabPages[i].Text)
                {
                    desktops.SelectedIndex = i;
                    break;
                }
            }
        }
    }
}
