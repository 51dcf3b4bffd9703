using System.Windows.Forms;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 选择请求使用的 User-Agent：浏览器的、或常用的几种。
    /// </summary>
    public class GetAgentForm : Form
    {
        ComboBox cbAgent = new ComboBox();

        public GetAgentForm(string browserAgent)
        {
            Text = "User-Agent";
            Width = 520;
            Height = 100;
            cbAgent.Dock = DockStyle.Top;
            if (!string.IsNullOrEmpty(browserAgent))
            {
                cbAgent.Items.Add(browserAgent);
            }
            cbAgent.Items.Add(HttpService.DefaultAgent);
            cbAgent.Items.Add("Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)");
            cbAgent.Items.Add("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)");
            cbAgent.SelectedIndex = 0;
            Button ok = new Button();
            ok.Text = "确定";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            Controls.Add(ok);
            Controls.Add(cbAgent);
            AcceptButton = ok;
        }

        public string Agent
        {
            get { return cbAgent.Text; }
        }

        /// <summary>
        /// 选择 User-Agent；给出浏览器时它的 User-Agent 列在最前。取消时返回 null。
        /// </summary>
        public static string GetAgent(WebBrowser browser)
        {
            string browserAgent = null;
            if (browser != null && browser.Document != null)
            {
                browserAgent = browser.Document.InvokeScript("eval", new object[] { "navigator.userAgent" }) as string;
            }
            using (GetAgentForm form = new GetAgentForm(browserAgent))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    return form.Agent;
                }
                return null;
            }
        }
    }
}
