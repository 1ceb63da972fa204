/*
 * xUnit tests that drive SnapmanDesktop through its named controls, its toolbar and tab menu, and
 * the AddIp and MultiAddIp dialogs. Persistence is checked by starting a second window, which
 * reads the SnapmanDesktp.ini that the first one wrote to the current directory. Each test runs in
 * its own fresh temporary directory, which is made the current directory. Because the current
 * directory is shared by the whole process, parallel test runs are disabled. Dialogs are never
 * shown; their fields are filled and their buttons clicked through reflection.
 */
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
        /// <summary>
        /// This is captured at field initialisation, before the constructor switches the directory,
        /// so Dispose can restore it.
        /// </summary>
        private readonly string oldDir = Environment.CurrentDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Every window made by Start is tracked here so Dispose can release it. Dialogs are not
        /// tracked.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();

        public JobTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // Windows are disposed first, then the directory is restored, and only then is the
            // temporary directory deleted recursively, together with its ini file.
            forms.ForEach(f => f.Dispose());
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Show creates the window's handles so the toolbar and menu clicks work. Each call reads
        /// whatever ini file exists at that moment.
        /// </summary>
        private SnapmanDesktop Start(params string[] args)
        {
            var window = new SnapmanDesktop(args);
            forms.Add(window);
            window.Show();
            return window;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws unless exactly one control has this Name, so renaming a control makes
            // the tests fail here.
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
            // OnClick is protected, so it is called through reflection; it raises Click as a real
            // press would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Add(SnapmanDesktop window, string showname, string server)
        {
            // A null oldname puts the dialog in add mode. The fixed user "user", password "pw" and
            // domain "DOM" are what StartWithList later expects on every tab.
            var add = new AddIp(window, null);
            Fill(add, "txtShowName", showname);
            Fill(add, "txtName", "user");
            Fill(add, "txtServer", server);
            Fill(add, "txtPassword", "pw");
            Fill(add, "txtDomain", "DOM");
            Click(Find<Button>(add, "btnOk"));
        }

        private static TabControl Tabs(SnapmanDesktop window)
        {
            return Find<TabControl>(window, "desktops");
        }

        private static AxMSTSCLib.AxMsTscAxNotSafeForScripting Rdp(TabPage tab)
        {
            // This assumes the remote desktop control is the tab page's first child.
            return (AxMSTSCLib.AxMsTscAxNotSafeForScripting)tab.Controls[0];
        }

        private static void Select(SnapmanDesktop window, params string[] names)
        {
            var list = Find<ListBox>(window, "ipList");
            list.ClearSelected();
            foreach (string name in names)
            {
                // The name must be listed; IndexOf gives -1 for a missing one.
                list.SetSelected(list.Items.IndexOf(name), true);
            }
        }

        private static void Toolbar(SnapmanDesktop window, string button)
        {
            // toolStripButton5 opens the selected machines and toolStripButton3 deletes them, as
            // the tests below use them.
            Find<ToolStrip>(window, "toolStrip1").Items[button].PerformClick();
        }

        private static void TabMenu(SnapmanDesktop window, string text)
        {
            // Menu items are matched by their visible text, and exactly one item must match.
            Tabs(window).ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        [Fact]
        public void Start_ListsTheMachinesAnEarlierWindowSaved()
        {
            var first = Start();
            Add(first, "测试机", "10.0.0.1");
            Add(first, "b", "10.0.0.2");

            // A new window lists the entries in insertion order, including the Chinese name, so
            // the name survives the save and the reload.
            Assert.Equal(new[] { "测试机", "b" }, Names(Start()));
        }
    
        [Fact]
        public void StartWithList_ListsAndOpensEveryMachine()
        {
            var first = Start();
            Add(first, "a", "10.0.0.1");
            Add(first, "b", "10.0.0.2");
            // The saved list is passed as one argument and the file is deleted, so the second
            // window can only have got the machines from its arguments.
            string list = File.ReadAllText("SnapmanDesktp.ini");
            File.Delete("SnapmanDesktp.ini");

            var window = Start(list);

            Assert.Equal(new[] { "a", "b" }, Names(window));
            var tabs = Tabs(window).TabPages.Cast<TabPage>().ToArray();
            Assert.Equal(new[] { "a", "b" }, tabs.Select(t => t.Text));
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, tabs.Select(t => Rdp(t).Server));
            Assert.All(tabs, t => Assert.Equal(new object[] { "user", "DOM", "pw", (short)1 },
                new object[] { Rdp(t).UserName, Rdp(t).Domain, Rdp(t).ClearTextPassword, Rdp(t).Connected }));
            // The last tab opened, "b", ends up selected.
            Assert.Equal(1, Tabs(window).SelectedIndex);
        }

        [Fact]
        public void Add_ListsSelectsAndSavesAndRefusesATakenName()
        {
            var window = Start();
            Add(window, "a", "10.0.0.1");
            Add(window, "b", "10.0.0.2");

            Assert.Equal("b", Find<ListBox>(window, "ipList").SelectedItem);
            Assert.Equal(new[] { "a", "b" }, Names(Start()));
            // A taken display name gives 0, and the reload afterwards shows that nothing was
            // saved.
            Assert.Equal(0, window.CreateIp("a", "other", "10.0.0.9", "", "", null));
            Assert.Equal(new[] { "a", "b" }, Names(Start()));
        }

        [Fact]
        public void BatchAdd_LinesAndRangeAreNumberedAndABadAddressIsRefused()
        {
            var window = Start();
            var add = new MultiAddIp(window);
            Fill(add, "txtShowName", "web");
            // Two lines with no dash. The first address keeps the name "web" and the second
            // becomes "web1".
            Fill(add, "txtServers", "10.0.0.1\r\n10.0.0.2");
            Click(Find<Button>(add, "btnOk"));
            add = new MultiAddIp(window);
            Fill(add, "txtShowName", "r");
            // The range runs across an octet boundary: .1.254, .1.255 and .2.0 give three entries,
            // "r", "r1" and "r2". The spaces around the dash are trimmed.
            Fill(add, "txtServers", "10.0.1.254 - 10.0.2.0");
            Click(Find<Button>(add, "btnOk"));

            // A three-part address and a non-numeric octet are both refused.
            Assert.False(window.CreateMultiIp("bad", "", "10.0.3", "10.0.3.9", "", ""));
            Assert.False(window.CreateMultiIp("bad", "", "10.0.x.1", "10.0.3.9", "", ""));
            var saved = Start();
            Assert.Equal(new[] { "web", "web1", "r", "r1", "r2" }, Names(saved));
            Select(saved, Names(saved));
            Toolbar(saved, "toolStripButton5");
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2", "10.0.1.254", "10.0.1.255", "10.0.2.0" },
                Tabs(saved).TabPages.Cast<TabPage>().Select(t => Rdp(t).Server));
        }

        [Fact]
        public void Edit_SavesUnderTheNewNameAndRenamesTheOpenTab()
        {
            var window = Start();
            Add(window, "a", "10.0.0.1");
            Add(window, "b", "10.0.0.2");
            Select(window, "a");
            Toolbar(window, "toolStripButton5");
            // Edit mode for "a", with the display name changed to "c" and a new server.
            var edit = new AddIp(window, "a");
            edit.SetData("c", "user", "10.0.0.3", "pw", "DOM");
            Click(Find<Button>(edit, "btnOk"));

            Assert.Equal("c", Tabs(window).TabPages[0].Text);
            // Renaming "c" to the taken name "b" gives 0. "a" no longer exists after the rename,
            // so using it as oldname gives 1.
            Assert.Equal(0, window.CreateIp("b", "", "", "", "", "c"));
            Assert.Equal(1, window.CreateIp("d", "", "", "", "", "a"));
            var saved = Start();
            Assert.Equal(new[] { "c", "b" }, Names(saved));
            Select(saved, "c");
            Toolbar(saved, "toolStripButton5");
            Assert.Equal("10.0.0.3", Rdp(Tabs(saved).TabPages[0]).Server);
        }

        [Fact]
        public void Delete_RemovesTheSelectedMachineItsTabAndItsEntry()
        {
            var window = Start();
            Add(window, "a", "10.0.0.1");
            Add(window, "b", "10.0.0.2");
            Select(window, "a", "b");
            Toolbar(window, "toolStripButton5");
            // A reference is kept so the test can check that deleting the machine disposes its
            // control.
            var rdp = Rdp(Tabs(window).TabPages[0]);
            Select(window, "a");
            Toolbar(window, "toolStripButton3");

            Assert.Equal(new[] { "b" }, Names(window));
            Assert.Equal(new[] { "b" }, Tabs(window).TabPages.Cast<TabPage>().Select(t => t.Text));
            Assert.True(rdp.IsDisposed);
            Assert.Equal(new[] { "b" }, Names(Start()));
            Select(window, "b");
            Toolbar(window, "toolStripButton3");
            // Deleting the last machine leaves an empty list after a reload.
            Assert.Empty(Names(Start()));
        }

        [Fact]
        public void Open_GivesATabPerSelectedMachineOnceAndOnDoubleClick()
        {
            var window = Start();
            Add(window, "a", "10.0.0.1");
            Add(window, "b", "10.0.0.2");
            Add(window, "c", "10.0.0.3");
            Select(window, "a", "b");
            Toolbar(window, "toolStripButton5");
            // Opening again while the tabs exist adds no duplicates.
            Toolbar(window, "toolStripButton5");

            var tabs = Tabs(window).TabPages.Cast<TabPage>().ToArray();
            Assert.Equal(new[] { "a", "b" }, tabs.Select(t => t.Text));
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, tabs.Select(t => Rdp(t).Server));
            Assert.All(tabs, t => Assert.Equal(1, Rdp(t).Connected));

            Select(window, "c");
            var list = Find<ListBox>(window, "ipList");
            // OnMouseDoubleClick is protected and is invoked directly. Double-clicking "c" opens
            // its tab and selects it, making three tabs in all.
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
            Assert.Equal("c", Tabs(window).SelectedTab.Text);
            Assert.Equal(3, Tabs(window).TabCount);
        }

        [Fact]
        public void Reconnect_ReplacesTheControlWithANewConnectedOne()
        {
            var window = Start();
            Add(window, "a", "10.0.0.1");
            Toolbar(window, "toolStripButton5");
            var old = Rdp(Tabs(window).TabPages[0]);
            // After reconnecting, the old control is disconnected and the tab holds only the new,
            // connected one.
            TabMenu(window, "重新连接远程桌面");

            var now = Rdp(Tabs(window).TabPages[0]);
            Assert.NotSame(old, now);
            Assert.Equal(0, old.Connected);
            Assert.Equal(1, now.Connected);
            Assert.Single(Tabs(window).TabPages[0].Controls.Cast<Control>());
        }

        [Fact]
        public void Close_RemovesTheCurrentTab()
        {
            var window = Start();
            Add(window, "a", "10.0.0.1");
            Add(window, "b", "10.0.0.2");
            Select(window, "a", "b");
            Toolbar(window, "toolStripButton5");
            // The selected tab is "b", the last one opened, so closing the current tab leaves only
            // "a".
            var rdp = Rdp(Tabs(window).SelectedTab);
            TabMenu(window, "关闭远程桌面");

            Assert.Equal(new[] { "a" }, Tabs(window).TabPages.Cast<TabPage>().Select(t => t.Text));
            Assert.True(rdp.IsDisposed);
        }
    }
}
