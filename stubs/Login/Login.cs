// Stand-in for the maker's sign-in client library (namespace Login; its account service cannot be had here).
// Written from the callers (FormMain): it always refuses - no key, no bypass.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Login
{
    /// <summary>the sign-in result the callers read back from JSON</summary>
    public class Result
    {
        public bool islogin { get; set; }
        public string token { get; set; }
        public string refresh_token { get; set; }
    }

    public class LoginClass
    {
        /// <summary>returns the JSON of a refused sign-in: the account service is not available here</summary>
        public string StratLogin(string url)
        {
            return "{\"islogin\":false,\"token\":null,\"refresh_token\":null}";
        }
    }

    /// <summary>password change dialog: it cannot reach the account service, so it always refuses</summary>
    public class FormPwdEdit : Form
    {
        public FormPwdEdit(string url)
        {
            Text = "修改密码";
            ClientSize = new Size(300, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            string[] captions = { "原密码", "新密码", "确认密码" };
            for (int i = 0; i < captions.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(15, 18 + i * 30), AutoSize = true });
                Controls.Add(new TextBox { UseSystemPasswordChar = true, Location = new Point(90, 15 + i * 30), Width = 190 });
            }
            var ok = new Button { Text = "确定", Location = new Point(205, 110) };
            ok.Click += (s, e) => MessageBox.Show(this, "无法连接账号服务，密码未修改。", Text);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
