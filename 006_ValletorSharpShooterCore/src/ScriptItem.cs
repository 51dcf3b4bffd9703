/*
 * Holds one script step to run in a page, with its run order, target window path, language and a
 * pause afterwards. ExecScript fills '<=name>' placeholders from WebFormData with escaped values.
 * It then runs the script in the window from GetWindow and waits Interval milliseconds while
 * pumping UI messages. Items sort by Order, then by ID.
 */
using System;
using mshtml;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core
{
    public class ScriptItem:IComparable<ScriptItem>,ICloneable
    {
        private string id;
        private int order;
        private string script;
        private int interval;
        private string windowPath;
        private string language;

        public string ID
        {
            get { return id; }
            set { this.id = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        public string Script
        {
            get { return script; }
            set { script = value; }
        }
        /// <summary>
        /// 间隔时间，毫秒
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }
        
        /// <summary>
        /// 执行脚本的窗体路径
        /// </summary>
        public string WindowPath
        {
            get { return windowPath; }
            set { windowPath = value; }
        }
        /// <summary>
        /// 脚本语言
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public ScriptItem()
        {
            // Each new item gets a unique GUID, which CompareTo uses to order items with equal
            // Order.
            this.ID = Guid.NewGuid().ToString();
            Language = "javascript";
            Interval = 0;
        }

        #region IComparable<ScriptItem> 成员

        public int CompareTo(ScriptItem other)
        {
            int result = this.Order.CompareTo(other.Order);
            if (result == 0)
            {
                return this.ID.CompareTo(other.ID);
            }
            return result;
        }

        #endregion

        private IHTMLWindow2 GetWindow(HtmlDocument document)
        {
            // An empty path means the document's top-level window.
            if (this.WindowPath == null || this.WindowPath == "")
            {
                return document.Window.DomWindow as IHTMLWindow2;
            }
			return ElementLocator.GetWindow(document,this.WindowPath);
        }
        private string ProcessScriptValue(string value)
        {
            // Backslashes are escaped first, so backslashes added by the later replacements aren't
            // doubled. The result fits inside a double-quoted script string: He said "hi" becomes
            // He said \"hi\".
            value = value.Replace("\\", "\\\\");
            value = value.Replace("\"", "\\\"");
            value = value.Replace("\r\n", "\\r\\n");            
            value = value.Replace("\n", "\\r\\n");
            return value;
        }
        /// <summary>
        /// Waits in 50 ms slices, calling Application.DoEvents before each one. The remainder is
        /// dropped, so 120 gives two slices (100 ms) and anything under 50 gives none.
        /// </summary>
        private void DoInterval(int msecond)
        {
            if (msecond < 50)
            {
                return;
            }
            int times = msecond / 50;
            for (int i = 0; i < times; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }
        public void ExecScript(HtmlDocument document,WebFormData data)
        {
            try
            {
                IHTMLWindow2 window = GetWindow(document);
                string attr;
                string[] attributeNames=data.GetAttributeNames();
                for (int i = 0; i < attributeNames.Length; i ++)
                {
                    attr = attributeNames[i];
                    // The substituted text is written back into Script, so later calls on this
                    // same item find no placeholders. A Clone can be rewritten without changing
                    // the original's Script.
                    this.Script = this.Script.Replace("<=" + attr + ">", ProcessScriptValue(data.Data[attr]));
                }
                window.execScript(Script, Language);
                DoInterval(Interval);
            }
            catch (Exception ex)
            {
                // On any error the message is printed to the log and the Interval wait is skipped.
                ConsoleService.Instance.PrintLine("日志", "执行脚本出错：" + ex.Message);
            }
        }

        #region ICloneable 成员

        public object Clone()
        {
            return base.MemberwiseClone();
        }

        #endregion
    }

}
