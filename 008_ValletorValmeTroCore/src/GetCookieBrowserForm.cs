using System.Windows.Forms;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 在浏览器中打开页面（如登录），取得页面的 Cookie。Cookie 也可以直接填写。
    /// </summary>
    public class GetCookieBrowserForm : Form
    {
        WebBrowser browser = new WebBrowser();
        TextBox txtCookie = new TextBox();

        public GetCookieBrowserForm(string url, string cookie)
        {
            Text = "获取Cookie - " + url;
            Width = 800;
            Height = 600;
            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            browser.DocumentCompleted += delegate
            {
                if (browser.Document != null && !string.IsNullOrEmpty(browser.Document.Cookie))
                {
                    txtCookie.Text = browser.Document.Cookie;
                }
            };
            txtCookie.Dock = DockStyle.Fill;
            txtCookie.Text = cookie;
            Button ok = new Button();
            ok.Text = "确定";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Right;
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Dock = DockStyle.Right;
            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 28;
            bottom.Controls.Add(txtCookie);
            bottom.Controls.Add(ok);
            bottom.Controls.Add(cancel);
            Controls.Add(browser);
            Controls.Add(bottom);
            AcceptButton = ok;
            CancelButton = cancel;
            if (!string.IsNullOrEmpty(url))
            {
                browser.Navigate(url);
            }
        }

        public string Cookie
        {
            get { return txtCookie.Text; }
        }

        /// <summary>
        /// 打开页面取得 Cookie；取消时返回 null。
        /// </summary>
        public static string GetCookieWithForm(string url, string cookie)
        {
            using (GetCookieBrowserForm form = new GetCookieBrowserForm(url, cookie))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    return form.Cookie;
                }
                return null;
            }
        }
    }
}
