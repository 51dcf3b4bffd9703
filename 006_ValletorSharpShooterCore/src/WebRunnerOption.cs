/*
 * Keeps the web runner's timing and auto-close settings in one nested Properties object under a
 * single PropertyService key, and provides an option panel to edit them. When loaded, the panel
 * fills its text boxes and check box from the shared WebRunnerOption instance. On store it writes
 * the values back, and Set then passes the whole object to PropertyService. Each getter returns a
 * built-in default while its key is absent.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.SharpShooter.Core
{
    public class WebRunnerOptionPanel : AbstractOptionPanel
    {
        public override void LoadPanelContents()
        {
            // base.GetType() still yields the runtime type, so the form layout is read from the
            // assembly that defines the panel's actual class.
            base.SetupFromXmlStream(base.GetType().Assembly.GetManifestResourceStream("Valletor.SharpShooter.Core.Resources.WebRunnerOptionPanel.xfrm"));

            // The numbers are shown with ToString so that StorePanelContents can read them back
            // with int.TryParse.
            base.Get<System.Windows.Forms.TextBox>("WaittingForLoadInterval").Text = WebRunnerOption.Instance.WaittingForLoadInterval.ToString();
            base.Get<System.Windows.Forms.TextBox>("LoginTimeout").Text = WebRunnerOption.Instance.LoginTimeout.ToString();
            base.Get<System.Windows.Forms.TextBox>("BlogSubmitTimeout").Text = WebRunnerOption.Instance.BlogSubmitTimeout.ToString();
            base.Get<System.Windows.Forms.TextBox>("BatchInterval").Text = WebRunnerOption.Instance.BatchInterval.ToString();
            base.Get<System.Windows.Forms.CheckBox>("AutoClose").Checked = WebRunnerOption.Instance.AutoClose;
        }

        /// <summary>
        /// Every interval box is parsed before any is stored. Empty or non-numeric text is refused
        /// with a warning, and the options stay as they were.
        /// </summary>
        public override bool StorePanelContents()
        {
            int waitting, login, blogSubmit, batch;
            if (!int.TryParse(base.Get<System.Windows.Forms.TextBox>("WaittingForLoadInterval").Text, out waitting)
                || !int.TryParse(base.Get<System.Windows.Forms.TextBox>("LoginTimeout").Text, out login)
                || !int.TryParse(base.Get<System.Windows.Forms.TextBox>("BlogSubmitTimeout").Text, out blogSubmit)
                || !int.TryParse(base.Get<System.Windows.Forms.TextBox>("BatchInterval").Text, out batch))
            {
                MessageService.ShowWarning("时间间隔必须为数字！");
                return false;
            }
            // Assignment starts only after all four parses succeed, so a bad entry never leaves
            // the options half updated.
            WebRunnerOption.Instance.WaittingForLoadInterval = waitting;
                        
            WebRunnerOption.Instance.LoginTimeout = login;
            WebRunnerOption.Instance.BlogSubmitTimeout = blogSubmit;
            WebRunnerOption.Instance.BatchInterval = batch;
            WebRunnerOption.Instance.AutoClose = base.Get<System.Windows.Forms.CheckBox>("AutoClose").Checked;
            
            // The setters above change only the held Properties object; this call passes that
            // object to PropertyService under the runner key.
            WebRunnerOption.Instance.Set();
            return true;
        }
    }

    public class WebRunnerOption
    {
        /// <summary>
        /// Key of the nested Properties object that holds every runner option.
        /// </summary>
        const string webrunnerProperty = "CyleroTools.WebRunner";

        Properties properties;
        WebRunnerOption()
        {
            // When nothing is stored under the key yet, an empty Properties object is used, so
            // each getter returns its default.
            properties = PropertyService.Get(webrunnerProperty, new Properties());
        }

        static WebRunnerOption instance = null;
        /// <summary>
        /// Created on first access and shared afterwards, so loading and storing in the panel both
        /// go through the same object.
        /// </summary>
        public static WebRunnerOption Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WebRunnerOption();
                }
                return WebRunnerOption.instance;
            }
        }

        public void Set()
        {
            PropertyService.Set(webrunnerProperty, properties);
        }

        public bool AutoClose
        {
            get
            {
                return properties.Get<bool>("AutoClose", true);
            }
            set
            {
                properties.Set<bool>("AutoClose", value);
            }
        }

        /// <summary>
        /// Defaults apply while a key is absent: 60000 for both timeouts, 5 for BatchInterval and
        /// 1000 for WaittingForLoadInterval. The panel accepts any integer in their place,
        /// negatives included.
        /// </summary>
        public int LoginTimeout
        {
            get
            {
                return properties.Get<int>("LoginTimeout", 60000);
            }
            set
            {
                properties.Set<int>("LoginTimeout", value);
            }
        }

        public int BatchInterval
        {
            get
            {
                return properties.Get<int>("BatchInterval", 5);
            }
            set
            {
                properties.Set<int>("BatchInterval", value);
            }
        }

        public int BlogSubmitTimeout
        {
            get
            {
                return properties.Get<int>("BlogSubmitTimeout", 60000);
            }
            set
            {
                properties.Set<int>("BlogSubmitTimeout", value);
            }
        }

        public int WaittingForLoadInterval
        {
            get
            {
                return properties.Get<int>("WaittingForLoadInterval", 1000); 
            }
            set
            {
                properties.Set<int>("WaittingForLoadInterval", value);
            }
        }        
    }
}
