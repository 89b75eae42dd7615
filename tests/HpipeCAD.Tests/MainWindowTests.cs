/*
 * Drives the main window through its ribbon buttons. One test checks what a user sees before
 * signing in; the other checks that registering hands a page to the desktop. Pages reads the
 * ribbon's tab texts through Ui.Field. The register test places its own xdg-open script first on
 * PATH and reads back the argument it was given.
 */
using System;
using System.IO;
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
        /// <summary>
        /// Tab texts in display order, read from the private ribbon control.
        /// </summary>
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

            // With no account entered, signing in must leave the user signed out and the page set
            // unchanged.
            Ui.Field<BarButtonItem>(form, "bbiUserLogIn").PerformClick();
            Assert.False(FormMain.userprofile.islogin);
            Assert.Equal(free, Pages(form));
            form.Close();
        }

        [Fact]
        public void RegisterHandsItsPageToTheDesktopAndTheProgramGoesOn()
        {
            // xdg-open: a script first on PATH that writes down what it is given
            string dir = Path.Combine(Path.GetTempPath(), "xdg-" + Guid.NewGuid()), got = Path.Combine(dir, "got");
            Directory.CreateDirectory(dir);
            // The script writes to a .part file and then renames it, so got appears only once it
            // is complete and the poll below never reads a partial line.
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + got + ".part && mv " + got + ".part " + got + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                var form = Ui.MainWindow();
                Ui.Field<BarButtonItem>(form, "bbiUserRegist").PerformClick();
                // Waits up to 200 x 25 ms = 5 s for the script to run.
                for (int i = 0; i < 200 && !File.Exists(got); i++) System.Threading.Thread.Sleep(25);
                Assert.Equal("http://www.vendor.example/register.html", File.ReadAllText(got).Trim());
                // The window must stay open after handing off the page.
                Assert.True(form.Visible);
                form.Close();
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); Directory.Delete(dir, true); }
        }
    }
}
