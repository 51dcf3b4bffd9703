/*
 * Loads a site's monitored page into the shared browser and gathers measure items, taking a title
 * and URL from whatever the mouse points at. Run makes a fresh extractor each time. When a prior
 * Reload set rerun, Run only reloads the page. Otherwise it raises BeforeRun, hooks the browser's
 * Navigating and DocumentCompleted events, and extracts at once. Each completed document hooks
 * MouseOver and starts timerDelay. A hover over an element inside a block ancestor stores a new
 * "TITLE" item and restarts the timer, so extraction waits until the timer ticks uninterrupted. Do
 * runs the extractor's BeforeRun, Run and AfterRun in that order, then raises
 * AfterDocumentComplete.
 */
using System.Windows.Forms;
using System;
using mshtml;
using HtmlDocument = System.Windows.Forms.HtmlDocument;
using System.Web;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using Valletor.SharpSeoMaster.Core;

using Valletor.SharpShooter.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// 加载HTML，然后执行采集Function
	/// </summary>
	public partial class LoadHtmlDocumentMeasureFunction : SeoFunction
	{
		/// <summary>
		/// 在完成采集后触发
		/// </summary>
		public event EventHandler AfterDocumentComplete;

		/// <summary>
		/// 采集前触发
		/// </summary>
		public event EventHandler BeforeRun;

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="url"></param>
		public LoadHtmlDocumentMeasureFunction(string url)
			: base()
		{
			Url = url;
			// Subscribed once here, so every later Start reuses this one Tick handler.
			timerDelay.Tick += timerDelay_Tick;
		}

		/// <summary>
		/// Assigned in Run's full path; both timer and document handlers read the browser through
		/// it.
		/// </summary>
		UIContext context;
		string Url;
		bool switchsite = false;
		/// <summary>
		/// Kept so Run can remove exactly the delegate it added last time; removing a null delegate
		/// on the first call does nothing.
		/// </summary>
		WebBrowserDocumentCompletedEventHandler dcHandler;


		/// <summary>
		/// 标识是否已经绑定了click事件
		/// </summary>
		static bool clickEventAttacted = false;

		/// <summary>
		/// Replaced on every Run, so a TITLE item stored during an earlier run is dropped.
		/// </summary>
		HtmlDocumentMeasureExtractor measureExtractor = null;

		/// <summary>
		/// 执行采集入口方法
		/// </summary>
		/// <param name="site"></param>
		/// <param name="context"></param>
		public override void Run(SiteInfo site, UIContext context)
		{
			measureExtractor = new HtmlDocumentMeasureExtractor();
			base.Run(site, context);

			// rerun is set by Reload and cleared by Browser_DocumentCompleted; on this path
			// BeforeRun is not raised and the handlers already attached handle the reloaded page.
			if (rerun == true)
			{
				LoadWebpage(context);
				return;
			}

			if (BeforeRun != null)
			{
				BeforeRun(this, new EventArgs());
			}
			// Remove-then-add keeps a single subscription even though Run can repeat (CanRepeatRun
			// is true).
			context.WebBrowser.Navigating -= Browser_Navigating;
			context.WebBrowser.Navigating += Browser_Navigating;
			context.WebBrowser.DocumentCompleted -= dcHandler;
			dcHandler = Browser_DocumentCompleted;
			context.WebBrowser.DocumentCompleted += dcHandler;

			this.context = context;
			// Extracts immediately from the current page, so TITLE holds only the empty
			// placeholder item until a hover replaces it.
			Do();

		}

		Timer timerDelay = new Timer();
		void timerDelay_Tick(object sender, EventArgs e)
		{
			// Unhooks hovering so the TITLE item stays fixed until the next document completes.
			context.WebBrowser.Document.MouseOver -= Document_MouseOver;
			timerDelay.Stop();
			if (measureExtractor != null)
				Do();
		}

		void Do()
		{
			if (switchsite)
			{
				switchsite = false;
			}

			if (!measureExtractor.MeasureItems.ContainsKey("TITLE"))
			{
				var mri = new DotNetNavigateMeasureResultItem();
				measureExtractor.MeasureItems.Add("TITLE", mri);
			}
			measureExtractor.BeforeRun();
			measureExtractor.Run();
			measureExtractor.AfterRun();
			if (AfterDocumentComplete != null)
			{
				AfterDocumentComplete(this, new EventArgs());
			}
		}

		public void LoadWebpage(UIContext context)
		{
			// site comes from the base class and was refreshed by base.Reload; the page goes
			// through the wizard container, not the browser directly.
			Url = site.GetMonitoringUrl().ToString();
			context.ActiveWizardContainer.Load(Url);
		}

		/// <summary>
		/// The new page takes hovers until the delay ends; then the items are extracted.
		/// </summary>
		void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			rerun = false;
			context.WebBrowser.Document.MouseOver -= Document_MouseOver;
			context.WebBrowser.Document.MouseOver += Document_MouseOver;
			timerDelay.Start();
		}

		void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			switchsite = true;
		}

		void Document_MouseOver(object sender, HtmlElementEventArgs e)
		{
			// Null when the hovered element is itself a block tag or has no block ancestor, so
			// such hovers are ignored.
			var element = GetMeasureElement(e.ToElement);

			//找到有效元素后，尝试取得优化题目
			if (element != null)
			{
				// Stopped while the item is built and restarted at the end, so extraction waits a
				// full interval after the last qualifying hover.
				timerDelay.Stop();

				string title = string.Empty;
				string url = string.Empty;
				HtmlElement bodyElement = element.Document.Body;
				if (bodyElement == null)
				{
					bodyElement = element;
				}

				//先从锚文本提取
				IHTMLElement aref = measureExtractor.FindAnchor(element);
				if (aref != null)
				{
					title = aref.innerText;
					// Concatenating with "" turns a null attribute into an empty string.
					url = aref.getAttribute("href", 2) + "";
				}

				//找不到再到body查找
				if (string.IsNullOrEmpty(title))
				{
					var blocks = bodyElement.GetElementsByTagName("H1");
					if (blocks.Count == 1)
						title = blocks[0].InnerText;
					if (string.IsNullOrEmpty(title))
					{
						blocks = bodyElement.GetElementsByTagName("H2");
						if (blocks.Count == 1)
							title = blocks[0].InnerText;
					}
					if (string.IsNullOrEmpty(title))
					{
						blocks = element.GetElementsByTagName("B");
						if (blocks.Count == 1)
							title = blocks[0].InnerText;
					}
				}
				if(string.IsNullOrEmpty(url)) url = element.Document.Url.ToString();
				measureExtractor.FindAnchor(element);

				var mri = new DotNetNavigateMeasureResultItem();
				mri.KeywordTitle = title;
				mri.Url = url;
				if (measureExtractor.MeasureItems.ContainsKey("TITLE"))
					measureExtractor.MeasureItems["TITLE"] = mri;
				else
					measureExtractor.MeasureItems.Add("TITLE", mri);
				timerDelay.Start();
			}
		}

		/// <summary>
		/// 从页面元素向上查找HTML文档根元素：如HTML,BODY,FORM,TABLE,DIV,P,FIELDSET,UL,OL,TR,TD
		/// </summary>
		/// <param name="me"></param>
		/// <returns></returns>
		HtmlElement GetMeasureElement(HtmlElement me)
		{
			try
			{
				// Example: hovering a SPAN inside a DIV returns the DIV. Hovering the DIV itself
				// returns null. Any exception while walking parents also yields null.
				var element = me;
				if (element == null)
					return null;
				var tn = element.TagName;
				if (tn == "HTML" || tn == "BODY" || tn == "FORM" || tn == "TABLE" ||
					 tn == "DIV" || tn == "P" || tn == "FIELDSET" || tn == "UL" || tn == "OL" || tn == "TR" ||
					 tn == "TD")
					return null;
				while (element.Parent != null)
				{
					element = element.Parent;
					tn = element.TagName;
					if (tn == "HTML" || tn == "BODY" || tn == "FORM" || tn == "TABLE" ||
					   tn == "DIV" || tn == "P" || tn == "FIELDSET" || tn == "UL" || tn == "OL" || tn == "TR" ||
					   tn == "TD")
						return element;
				}
			}
			catch       //解析错误时，忽略
			{
				return null;
			}
			return null;
		}

		public override bool CanRepeatRun
		{
			get
			{
				return true;
			}
		}

		public override void Reload(SiteInfo site, UIContext context)
		{
			base.Reload(site, context);
			Url = this.site.GetMonitoringUrl().ToString();
			// Makes the next Run take the reload-only path.
			rerun = true;
		}


		public override void ReloadMeasure(SiteInfo site, UIContext context, string measureTagGroup)
		{
			// measureTagGroup is not used; the page is simply reloaded through the wizard
			// container.
			context.ActiveWizardContainer.Load(site.GetMonitoringUrl().ToString());
		}

		public override bool SwitchSite
		{
			get
			{

				// Always true; the setter discards whatever is assigned.
				return true;
			}
			set
			{
			}
		}
	}
}
