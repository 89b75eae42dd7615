using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using RaldaVel;
using Xunit;

namespace HpipeCAD.Tests
{
    public class MainWindowTests
    {
        internal static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        static string[] Pages(FormMain form) =>
            Field<RibbonControl>(form, "ribbonControl1").PageTabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();

        [Fact]
        public void BeforeSignInOnlyTheFreePagesShowAndSignInIsRefused()
        {
            var form = new FormMain();
            form.Show();
            Application.DoEvents();
            var free = new[] { "用户管理", "文件及设置", "平面标注", "横剖面", "视图选项", "帮助" };
            Assert.Equal(free, Pages(form));

            Field<BarButtonItem>(form, "bbiUserLogIn").PerformClick();
            Assert.False(FormMain.userprofile.islogin);
            Assert.Equal(free, Pages(form));
            form.Close();
        }
    }
}
