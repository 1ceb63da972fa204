/*
 * Starts the WinForms message loop with one SnapmanDesktop window and hands it the command-line
 * arguments unchanged.
 */
using System;
using System.Windows.Forms;

namespace SampleRDC
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。参数：已保存的远程机器列表（SnapmanDesktp.ini 的内容），可省略
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SnapmanDesktop(args));
        }
    }
}
