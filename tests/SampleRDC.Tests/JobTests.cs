using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SampleRDC.Tests
{
    // 每个测试在新的临时工作目录中运行：程序在那里读写 SnapmanDesktp.ini
    public class JobTests : IDisposable
    {
        private readonly string oldDir = Environment.CurrentDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<Form> forms = new List<Form>();

        public JobTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            forms.ForEach(f => f.Dispose());
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        private SnapmanDesktop Start(params string[] args)
        {
            var window = new SnapmanDesktop(args);
            forms.Add(window);
            window.Show();
            return window;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static string[] Names(SnapmanDesktop window)
        {
            return Find<ListBox>(window, "ipList").Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        private static void Fill(Form dialog, string field, string text)
        {
            Find<TextBox>(dialog, field).Text = text;
        }

        // 对话框不显示（ShowDialog 会阻塞测试），Button.PerformClick 对不可见的按钮不起作用，所以直接引发 Click
        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Add(SnapmanDesktop window, string showname, string server)
        {
            var add = new AddIp(window, null);
            Fill(add, "txtShowName", showname);
            Fill(add, "txtName", "user");
            Fill(add, "txtServer", server);
            Fill(add, "txtPassword", "pw");
            Fill(add, "txtDomain", "DOM");
            Click(Find<Button>(add, "btnOk"));
        }

        [Fact]
        public void Start_ListsTheMachinesAnEarlierWindowSaved()
        {
            var first = Start();
            Add(first, "测试机", "10.0.0.1");
            Add(first, "b", "10.0.0.2");

            Assert.Equal(new[] { "测试机", "b" }, Names(Start()));
        }
    }
}
