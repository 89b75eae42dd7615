using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using RaldaVel;
using Xunit;

namespace HpipeCAD.Tests
{
    public class MainWindowTests
    {
        static string[] Pages(FormMain form) =>
            Ui.Field<RibbonControl>(form, "ribbonControl1").PageTabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();

        [Fact]
        public void BeforeSignInOnlyTheFreePagesShowAndSignInIsRefused()
        {
            var form = Ui.MainWindow();
            var free = new[] { "用户管理", "文件及设置", "平面标注", "横剖面", "视图选项", "帮助" };
            Assert.Equal(free, Pages(form));
            var plan = Ui.Field<AxMxDrawXLib.AxMxDrawX>(form, "dwgview");
            Assert.True(plan.Visible && plan.Height > 100, "plan view not shown");

            Ui.Field<BarButtonItem>(form, "bbiUserLogIn").PerformClick();
            Assert.False(FormMain.userprofile.islogin);
            Assert.Equal(free, Pages(form));
            form.Close();
        }
    }
}
