// 替身（stand-in）：代替微软远程桌面 ActiveX 控件（AxMSTSCLib / MSTSCLib）。
// 这些机器上没有该控件的宿主，所以这里只是一个普通的 Control，只含 CreateRdp 和重新连接所用的成员；
// 它不建立任何远程连接，只在标签页中画出服务器、域\用户名和是否已连接。
using System.Drawing;
using System.Windows.Forms;

namespace MSTSCLib
{
    public interface IMsTscNonScriptable
    {
        string ClearTextPassword { set; }
    }
}

namespace AxMSTSCLib
{
    public class AxMsTscAxNotSafeForScripting : Control, MSTSCLib.IMsTscNonScriptable
    {
        public string Server { get; set; }
        public string UserName { get; set; }
        public string Domain { get; set; }
        public AxHost.State OcxState { get; set; }
        public short Connected { get; private set; }
        public string ClearTextPassword { get; set; }

        public object GetOcx()
        {
            return this;
        }

        /// <summary>
        /// Here Connect only sets Connected to 1 and repaints; the real control opens a remote
        /// desktop session asynchronously.
        /// </summary>
        public void Connect()
        {
            Connected = 1;
            Invalidate();
        }

        public void Disconnect()
        {
            Connected = 0;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = "远程桌面替身\n服务器：" + Server + "\n用户：" + Domain + "\\" + UserName + "\n" + (Connected == 1 ? "已连接" : "未连接");
            e.Graphics.DrawString(text, Font, Brushes.White, 10, 10);
        }
    }
}
