/*
 * A WinForms control that shows a draft's documents in a list view, its keywords in a second list,
 * and pages in an embedded browser. Collecting and publishing run on background threads. Both feed
 * each document into OnDocument, which updates the keyword's state and replaces or appends the
 * document's row by Id. Selecting a row stores its document in lvDocumentList.Tag, where deletion
 * later looks for it. Edits, additions and deletions change content.Draft and then save it through
 * ContentUtil.SaveDraft.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Text;

using ICSharpCode.Core;

using System.Web;
using HtmlAgilityPack;
using System.Linq;
using System.Data;


namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// Description of DraftViewControl.
	/// </summary>
	public partial class DraftViewControl : UserControl
	{
		/// <summary>
		/// Source of the draft shown and saved here; its Document event is wired to OnDocument in
		/// the constructor.
		/// </summary>
		private DraftContent content;
		/// <summary>
		/// Set by both the normal and the custom collection buttons, so it refers to whichever
		/// thread started last; closing aborts only this one.
		/// </summary>
		private Thread collectorThread;
		private Thread publishThread;
		/// <summary>
		/// Reset to zero when a collection starts and incremented once per OnDocument call,
		/// including calls raised while publishing.
		/// </summary>
		private int successed;
		
		#region 构造函数
		public DraftViewControl(DraftContent content)
		{
			this.content = content;
			InitializeComponent();
			// The browser starts on a fixed admin page, the same page tbtnSetup_Click opens in the
			// system browser.
			this.webBrowser.Navigate("http://files.example/temp/TestData/valmetro/adminmanage.html");
			this.webBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser_NewWindow);
			this.webBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
			this.content.Document += OnDocument;
			// The keyword load waits for the control to be loaded. It reaches the object overload,
			// which fills the text box from the stored draft and then rebuilds the keyword list.
			this.Load += delegate { RefreshKeywords(null); };
		}
		#endregion
		
		#region 窗口渲染方法
		/// <summary>
		/// Overload matching a thread or timer callback signature; the argument is ignored. It
		/// fills the text box from the draft returned by ContentUtil.GetDraft, while the
		/// parameterless overload builds the list from content.Draft.
		/// </summary>
		void RefreshKeywords(object o)
		{
			Draft draft = ContentUtil.GetDraft();
			this.txtKeywords.Lines = Keyword.GetKeywords(draft.Keywords,Draft.KEYWORD_SEPERATOR,draft.Keyword);
			this.RefreshKeywords();
		}
		
		int keywordcounter;
		
		string currentkeyword;
		
		#region 隐藏新窗口打开在系统浏览器
		/// <summary>
		/// Every new-window request is cancelled; the browser's status text is used as the target
		/// and handed to the system only when it starts with "http".
		/// </summary>
		void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			WebBrowser wb = (WebBrowser)sender;
			
			e.Cancel = true;
			if(wb != null && wb.StatusText.StartsWith("http"))
				System.Diagnostics.Process.Start(wb.StatusText);
		}
		#endregion
		
		/// <summary>
		/// Schemes that do not start with "http" are blocked, so both http and https pass; a mailto
		/// link is also passed to the system handler before being cancelled.
		/// </summary>
		void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			if (!e.Url.Scheme.StartsWith("http"))
			{
				if (string.Equals(e.Url.Scheme, Uri.UriSchemeMailto, StringComparison.OrdinalIgnoreCase))
					System.Diagnostics.Process.Start(e.Url.AbsoluteUri);
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// Rebuilds every row from the draft. The columns are title (image key from the state), Id,
		/// date and state; opened rows are gray, and published rows are checked and red.
		/// </summary>
		void ShowDraft()
		{
			
			this.lvDocumentList.Items.Clear();
			if(this.content.Draft.Documents != null)
			{
				foreach(NewsDocument doc in this.content.Draft.Documents)
				{
					ListViewItem li = new ListViewItem(doc.info.title,doc.state);
					li.Tag = doc;

					li.SubItems.Add(doc.info.Id);
					// If ParseExact throws, dt stays DateTime.MinValue, so an unparsable date is
					// shown as the minimum date in the same format.
					DateTime dt = default(DateTime);
					try
					{
					dt = DateTime.ParseExact(doc.info.datetime,GlobalSettings.DATETIME_FORMATTER,System.Globalization.CultureInfo.CurrentCulture);
					}
					catch
					{}
					li.SubItems.Add(dt.ToString(GlobalSettings.DATETIME_FORMATTER));
					li.SubItems.Add(doc.state);

					if(doc.IsOpened)
						li.BackColor = Color.LightGray;
					else
						li.BackColor = Color.White;
					li.Checked = doc.IsPublished;
					
					if(doc.IsPublished)
						li.ForeColor = Color.Red;
					else
						li.ForeColor = Color.Black;
				
					lvDocumentList.Items.Add(li);
				}
			}
			ShowDraftCounter();
		}
		
		/// <summary>
		/// Selects each row whose Id column equals the document's Id and deselects the rest,
		/// remembering the document in the list's Tag as a row click does.
		/// </summary>
		void ShowDocument(NewsDocument doc)
		{
			foreach(ListViewItem li in this.lvDocumentList.Items)
			{
				li.Selected = (li.SubItems[1].Text == doc.info.Id);
				if(li.Selected)
					this.lvDocumentList.Tag = doc;
			}
		}
		
		/// <summary>
		/// Redraws an existing row from its Tag document with the same formatting as ShowDraft; the
		/// row must already have the Id, date and state sub-items at indexes 1 to 3.
		/// </summary>
		void RefreshDocument(ListViewItem li)
		{
			NewsDocument doc =(NewsDocument) li.Tag;
			li.Text = doc.info.title;
			li.SubItems[1].Text = doc.info.Id;
			DateTime dt = default(DateTime);
			try
			{
				dt = DateTime.ParseExact(doc.info.datetime,GlobalSettings.DATETIME_FORMATTER,System.Globalization.CultureInfo.CurrentCulture);
			}
			catch
			{}
			li.SubItems[2].Text = dt.ToString(GlobalSettings.DATETIME_FORMATTER);
			li.SubItems[3].Text = doc.state;
			
			if(doc.IsOpened)
				li.BackColor = Color.LightGray;
			else
				li.BackColor = Color.White;
			
			li.Checked = doc.IsPublished;
			
			if(doc.IsPublished)
				li.ForeColor = Color.Red;
			else
				li.ForeColor = Color.Black;
		}
		
		void ShowDraftCounter()
		{
			this.lblDraftCounter.Text = "草稿箱:" + this.lvDocumentList.Items.Count.ToString();
		}
		#endregion
		
		#region 搜集文章动作
		/// <summary>
		/// Runs on collectorThread. The rebuild is queued with BeginInvoke so it runs on the UI
		/// thread after content.Collect returns.
		/// </summary>
		void StartToCollect()
		{
			this.successed = 0;
			this.content.Collect();
			this.BeginInvoke(new MethodInvoker(ShowDraft));
		}
		
		/// <summary>
		/// Handles documents from both collection and publishing. The keyword row whose name equals
		/// the document's key gets its state recomputed from the draft.
		/// </summary>
		void OnDocument(object sender, CollectEventArgs e)
		{
			bool found=false;
			NewsDocument doc = e.CollectDocument;
			
			//首先更新当前关键词的采集量+
			this.successed++;
			foreach(ListViewItem li in this.lvKeywords.Items)
			{
				if(((Keyword)li.Tag).Name == doc.info.key)
				{
					((Keyword)li.Tag).State = this.content.Draft.GetKeywordState(doc.info.key);
					li.SubItems[1].Text = ((Keyword)li.Tag).State;
				}
			}
			
			lock(this.lvDocumentList)
			{
			
			// A row with the same Id is replaced at the same index and keeps its selection. The
			// new row copies the raw date string and sets no image or colors, unlike ShowDraft.
			foreach(ListViewItem li in this.lvDocumentList.Items)
				if(((NewsDocument)li.Tag).info.Id == doc.info.Id)
			{
				found= true;
				ListViewItem item = new ListViewItem(doc.info.title);
				item.Tag = doc;
								
				item.SubItems.Add(doc.info.Id);
				item.SubItems.Add(doc.info.datetime);
				item.SubItems.Add(doc.state);
				item.Checked = doc.IsPublished;
				int index = lvDocumentList.Items.IndexOf(li);
				//Set who's selected at the index so that way the form holds all selections
				item.Selected = li.Selected;
				lvDocumentList.Items.RemoveAt(index);
				lvDocumentList.Items.Insert(index, item);
				break;
			}
			// With no matching Id the document is appended, so a document raised twice keeps one
			// row.
			if(!found)
			{
				ListViewItem li = new ListViewItem(doc.info.title);
				li.Tag = doc;
				
				li.SubItems.Add(doc.info.Id);
				li.SubItems.Add(doc.info.datetime);
				li.SubItems.Add(doc.state);
				li.Checked = doc.IsPublished;
				lvDocumentList.Items.Add(li);
			}
			}
			
			this.lblCount.Text = "合计:" + this.lvDocumentList.Items.Count + "篇";
			this.lblCount.ToolTipText = this.lvDocumentList.Items.Count + "篇新闻资讯文章";
		}
		
		/// <summary>
		/// Public entry that starts a collection exactly as the start button does.
		/// </summary>
		public void Collect()
		{
			this.btnStart_Click(null,null);
		}
		#endregion
		
		#region 采集按钮
		/// <summary>
		/// Each click starts a separate background thread, which will not keep the process alive on
		/// exit.
		/// </summary>
		void btnStart_Click(object sender, System.EventArgs e)
		{
			this.collectorThread = new Thread(new ThreadStart(this.StartToCollect));
			collectorThread.IsBackground = true;
			collectorThread.Start();
		}
		#endregion
		
		#region 全选选框
		void cbSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			foreach(ListViewItem li in this.lvDocumentList.Items)
				li.Checked = this.cbSelectAll.Checked;
		}
		#endregion
		
		#region 停止按钮
		void btnStop_Click(object sender, System.EventArgs e)
		{
			this.content.StopCollect();
		}
		#endregion
		
		#region 文章选择事件
		/// <summary>
		/// Only the first selected row is used. Its document is marked opened and shown in the
		/// browser, but the row color changes only on the next redraw.
		/// </summary>
		void lvDocumentList_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView lv = (ListView)sender;
			if(lv.SelectedItems.Count > 0)
			{
				NewsDocument doc = (NewsDocument)lv.SelectedItems[0].Tag;
				if(doc != null)
				{
					this.lvDocumentList.Tag = doc;
					doc.IsOpened = true;
					this.webBrowser.Navigate(Utility.GenerateShowDocumentUrl(doc));
				}
			}
		}
		#endregion
		
		#region 发布文章
		/// <summary>
		/// Runs on publishThread with a new ContentEngine whose IDocument events reach OnDocument.
		/// The ids it returns are stored on the draft; any exception is shown as the localized
		/// failure text followed by the message.
		/// </summary>
		void Publish()
		{
			Draft draft = this.content.Draft;
			//执行到了发布活动
			ContentEngine ce = new ContentEngine();
			try
			{
				ce.IDocument += this.OnDocument;
				string publishedids = ce.Publish(draft);
				draft.PublishedIds = publishedids;
			}
			catch(Exception ex)
			{
				MessageService.ShowError(GlobalSettings.ResourceManager.GetString("Strings","PublishFailure") + ex.Message);
			}
		}
		#endregion
		
		#region 删除草稿文章
		/// <summary>
		/// Expects lvDocumentList.Tag to hold a document, set by row selection. The first row with
		/// the same Id is removed from both the draft and the list, and the draft is saved.
		/// </summary>
		void DeleteDraft(object o)
		{
			foreach(ListViewItem li in this.lvDocumentList.Items)
			{
				if(((NewsDocument)li.Tag).info.Id == ((NewsDocument)lvDocumentList.Tag).info.Id)
				{
					this.content.Draft.Documents.Remove(((NewsDocument)lvDocumentList.Tag));
					this.lvDocumentList.Items.Remove(li);
					ContentUtil.SaveDraft(this.content.Draft);
					break;
				}
			}
			this.lblCount.Text = "合计:" + this.lvDocumentList.Items.Count + "篇";
			this.lblCount.ToolTipText = this.lvDocumentList.Items.Count + "篇新闻资讯文章";
		}
		#endregion
		
		#region 发布新闻资讯按钮
		void btnPublish_Click(object sender, EventArgs e)
		{
			this.publishThread = new Thread(new ThreadStart(this.Publish));
			this.publishThread.IsBackground = true;
			this.publishThread.Start();
		}
		#endregion
		
		#region 重排新闻资讯按钮
		/// <summary>
		/// After the content reorders, the list is rebuilt so the rows follow the new order.
		/// </summary>
		void btnOrder_Click(object sender, EventArgs e)
		{
			this.content.Order();
			this.ShowDraft();
		}
		#endregion
		
		#region 窗口关闭事件
		void CollectorRunner_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any exception raised by aborting the collector thread is ignored; the publish thread
			// is not touched.
			if (this.collectorThread!= null && this.collectorThread.IsAlive)
			{
				try
				{
					this.collectorThread.Abort();
				}
				catch {}
			}
		}
		#endregion
		
		#region 采集收发事件
		void tbtnSetup_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://files.example/temp/TestData/valmetro/adminmanage.html");
		}
		#endregion
		
		#region 刷新关键词列表事件
		/// <summary>
		/// Joins Keywords and Keyword with the draft separator, then splits on commas only,
		/// dropping empty entries. With Keywords "a,b", Keyword "c" and a comma separator, three
		/// rows result: a, b, c.
		/// </summary>
		public void RefreshKeywords()
		{
			Draft draft = this.content.Draft;
			this.lvKeywords.Items.Clear();
			
			string[] keywords = (draft.Keywords + Draft.KEYWORD_SEPERATOR + draft.Keyword).Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);
			if(keywords.Length > 0)
			{
				foreach(string key in keywords)
				{
					ListViewItem li = new ListViewItem(key);
					li.SubItems.Add(draft.GetKeywordState(key));
					li.Tag = new Keyword(key);
					// Each row has just the text and one state sub-item, so its state column comes
					// from draft.GetKeywordState.
					if(li.SubItems.Count == 3)
						((Keyword)li.Tag).State = li.SubItems[2].Text;
					this.lvKeywords.Items.Add(li);
				}
			}
		}
		#endregion
		
		#region 打开网站主页事件
		/// <summary>
		/// Uses the stored site address, or the default when none is set. A launch failure shows a
		/// localized error.
		/// </summary>
		void btnOpenHomepage_Click(object sender, EventArgs e)
		{
			ContentSettings fs = new ContentSettings();
			string siteurl = fs.GetValue(ContentSettings.SITEURL_KEY,ContentSettings.DEF_SITEURL);
			try
			{
				System.Diagnostics.Process.Start(siteurl);
			}
			catch
			{
				MessageService.ShowError(GlobalSettings.ResourceManager.GetString("Strings","OpenHomepageFailure"));
			}
		}
		#endregion
		
		#region 打开网站后台事件
		void btnOpenAdminPage_Click(object sender, EventArgs e)
		{
			ContentSettings fs = new ContentSettings();
			string siteurl = fs.GetValue(ContentSettings.SITEURL_KEY,ContentSettings.DEF_SITEURL);
			string adminhomepage = fs.GetValue(ContentSettings.ADMINHOMEPAGE_KEY,ContentSettings.DEF_ADMINHOMEPAGE);
			try
			{
				// The admin address is the site address, then "/", then the stored admin page.
				System.Diagnostics.Process.Start(siteurl + "/" + adminhomepage);
			}
			catch
			{
				MessageService.ShowError(GlobalSettings.ResourceManager.GetString("Strings","OpenbackHomepageFailure"));
			}
		}
		#endregion
		
		#region 关键词保存事件
		void btnSaveKeywords_Click(object sender, EventArgs e)
		{
			// The draft held by content gets the edited lines as its Keywords and is saved.
			Draft draft = this.content.Draft;
			draft.Keywords = Keyword.ConvertFromLines(this.txtKeywords.Lines);
			ContentUtil.SaveDraft(draft);
			// Rebuilds the keyword list from content.Draft, which now holds the saved keywords.
			this.RefreshKeywords();
		}
		#endregion
		
		#region 采集源地址事件
		/// <summary>
		/// Needs a selected keyword. The first collect point's address is used, or a search address
		/// when there is none.
		/// </summary>
		void miOpenSourceurl_Click(object sender, EventArgs e)
		{
			CollectPointSetMan csm = new CollectPointSetMan();
			List<CollectPoint> points = csm.Get((Keyword)this.lvKeywords.SelectedItems[0].Tag);
			string url="http://www.bing.com/search?q=";
			if(points != null && points.Count > 0)
				url = points[0].Url;
			
			// Placeholders are replaced in both raw and URL-encoded form, so a template stored
			// either way gets the keyword name.
			url = url.Replace(CollectPoint.CP_URL_NAME_KEY,((Keyword)this.lvKeywords.SelectedItems[0].Tag).Name);
			url = url.Replace(HttpUtility.UrlEncode(CollectPoint.CP_URL_NAME_KEY),((Keyword)this.lvKeywords.SelectedItems[0].Tag).Name);
			
			url = url.Replace(CollectPoint.CP_URL_KEYWORD_KEY,((Keyword)this.lvKeywords.SelectedItems[0].Tag).Name);
			url = url.Replace(HttpUtility.UrlEncode(CollectPoint.CP_URL_KEYWORD_KEY),((Keyword)this.lvKeywords.SelectedItems[0].Tag).Name);
			
			System.Diagnostics.Process.Start(url);
		}
		#endregion
		
		#region 编写文章
		/// <summary>
		/// On OK the new document is added to the draft and saved, then shown as the top row with
		/// ShowDraft's formatting.
		/// </summary>
		void btnAdd_Click(object sender, EventArgs e)
		{
			ArticleDialog articledialog = new ArticleDialog();
			articledialog.Text = GlobalSettings.ResourceManager.GetString("Strings","new_document") + articledialog.Text;
			if(articledialog.ShowDialog() == DialogResult.OK)
			{
				this.content.Draft.Documents.Add(articledialog.Document);
				ContentUtil.SaveDraft(this.content.Draft);
				ListViewItem li = new ListViewItem(articledialog.Document.info.title,articledialog.Document.state);
				li.Tag = articledialog.Document;
				li.SubItems.Add(articledialog.Document.info.Id);
				DateTime dt = default(DateTime);
				try
				{
				dt = DateTime.ParseExact(articledialog.Document.info.datetime,GlobalSettings.DATETIME_FORMATTER,System.Globalization.CultureInfo.CurrentCulture);
				}
				catch
				{}
				li.SubItems.Add(dt.ToString(GlobalSettings.DATETIME_FORMATTER));
				li.SubItems.Add(articledialog.Document.state);
				
				if(articledialog.Document.IsOpened)
					li.BackColor = Color.LightGray;
				else
					li.BackColor = Color.White;
				li.Checked = articledialog.Document.IsPublished;
				
				if(articledialog.Document.IsPublished)
					li.ForeColor = Color.Red;
				else
					li.ForeColor = Color.Black;
				
				lvDocumentList.Items.Insert(0,li);
				
				this.lblCount.Text = "合计:" + this.lvDocumentList.Items.Count + "篇";
				this.lblCount.ToolTipText = this.lvDocumentList.Items.Count + "篇新闻资讯文章";
			}
		}
		#endregion
		
		#region 编辑文章
		/// <summary>
		/// On OK the selected row is redrawn from its Tag document and the draft is saved.
		/// </summary>
		void btnEdit_Click(object sender, EventArgs e)
		{
			if(lvDocumentList.SelectedItems.Count > 0)
			{
				ArticleDialog articledialog = new ArticleDialog((NewsDocument)this.lvDocumentList.SelectedItems[0].Tag);
				articledialog.Text = GlobalSettings.ResourceManager.GetString("Strings","edit_document") + articledialog.Text;
				if(articledialog.ShowDialog() == DialogResult.OK)
				{
					RefreshDocument(this.lvDocumentList.SelectedItems[0]);
					ContentUtil.SaveDraft(this.content.Draft);
				}
			}
		}
		#endregion
		
		#region 点击菜单时
		/// <summary>
		/// Needs a selected keyword and uses its index to pick an error category: row 0 and row 1
		/// each read their own category, and all later rows read a third. Only the newest log
		/// entry's message is shown.
		/// </summary>
		void 查看失败原因ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ContentSettings setting = new ContentSettings();
			string dbFileName = DbFactory.GetDbFileName();
			string sql="";
			DataTable dt = null;
			int selindex = lvKeywords.SelectedItems[0].Index;
			switch(selindex)
			{
				case 0:
					sql="select * from ps_error_log where category='采集器' order by logdate desc LIMIT 1 OFFSET 0";
					dt = SqLiteHelper.GetTable(dbFileName,sql);
					break;
				case 1:
					sql="select * from ps_error_log where category='采集点' order by id desc LIMIT 1 OFFSET 0";
					dt = SqLiteHelper.GetTable(dbFileName,sql);
					break;
				default:
					sql="select * from ps_error_log where category='发布器' order by logdate desc LIMIT 1 OFFSET 0";
					dt = SqLiteHelper.GetTable(dbFileName,sql);
					break;
			}
			if(dt.Rows.Count > 0)
			{
				string msg = (string)dt.Rows[0]["message"];
				AlertDialog dlg = new AlertDialog("原因");
				dlg.Body = msg;
				dlg.ShowDialog();
			}
		}
		#endregion
		
		/// <summary>
		/// On a right click over a row, a NewsDocument tag opens contextMenuStrip1 and any other
		/// tag type opens contextMenuStrip2.
		/// </summary>
		void lvDocumentList_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				if(this.lvDocumentList.GetItemAt(e.X,e.Y) != null)
				{
					if(this.lvDocumentList.GetItemAt(e.X,e.Y).Tag.GetType() == typeof(NewsDocument))
						this.contextMenuStrip1.Show(this.lvDocumentList,new Point(e.X,e.Y));
					else
						this.contextMenuStrip2.Show(this.lvDocumentList,new Point(e.X,e.Y));
				}
			}
		}
		

		
		#region 采集定制的文章
		public void StartToCollectCustom()
		{
			// The address is read, and its error shown, on the UI thread. The collection is
			// marshalled there too, because it shows its own failure dialog.
			this.BeginInvoke(new MethodInvoker(delegate{
			if(this.txtCustomArticleUrl.Text.Trim().Length == 0)
			{
				MessageService.ShowError("请先输入文章URL地址");
				return;
			}
			
			                                   	this.content.CollectCustomDocument(this.txtCustomArticleUrl.Text);
			                                   }));
		}
		#endregion
		
		#region 采集定制按钮点击
		/// <summary>
		/// The thread does nothing but post StartToCollectCustom's work to the UI thread, then
		/// ends.
		/// </summary>
		void tbtnCollectCustom_Click(object sender, EventArgs e)
		{
			this.collectorThread = new Thread(new ThreadStart(this.StartToCollectCustom));
			collectorThread.IsBackground = true;
			collectorThread.Start();
		}
		#endregion
		
		#region 采集来源正规表达式点击
		/// <summary>
		/// Needs a selected keyword. Its source address gives a host key in ContentSettings, where
		/// that host's URL rule is kept.
		/// </summary>
		void 采集来源内容过滤ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//供浏览器抓取的源URL地址
			CollectPointSetMan csm = new CollectPointSetMan();
			ContentSettings fs = new ContentSettings();
			List<CollectPoint> points = csm.Get((Keyword)this.lvKeywords.SelectedItems[0].Tag);
			string siteurl = "http://www.bing.com/search?q=" + ((Keyword)this.lvKeywords.SelectedItems[0].Tag).Name;
			if(points != null && points.Count > 0)
				siteurl = points[0].Url;
			
			siteurl = siteurl.Replace(ContentSettings.HTTP_URLREGEX_BAK,"");
			// Once the scheme is stripped, the prefix is the host before the first "/" and the
			// suffix is the rest. For example, "news.example.com/a/b" gives prefix
			// "news.example.com" and suffix "/a/b"; an address without a path is all prefix.
			siteurl = siteurl.ToLower().Replace("http://",""); 

			//正规表达式前缀
			string prefix = siteurl.IndexOf("/") < 0 ? siteurl : siteurl.Substring(0,siteurl.IndexOf("/"));
			//正规表达式后缀
			string suffix = siteurl.Replace(prefix,"");
			////文档协议http/https
			string protocol = FormSettings.PROTOCOL_DEF;
			//对源URL地址的首页进行噶正规表达式替换
			string regex = fs.GetValue(prefix,ContentSettings.DEF_HTTP_URLREGEX);
			//获取文档协议类型字符串值
			protocol = regex.Substring(0,regex.IndexOf("://")+3);
			//repal空正规表达式替换容
			regex = regex.Replace(ContentSettings.HTTP_URLREGEX_BAK+prefix,"");

			// An empty rule after removing the prefix leads to PluginSinglePageSetting. Its URL
			// list, or the default rule when the list is empty, is saved for this host.
			if(regex.Length == 0)
			{
				PluginSinglePageSetting pss = new PluginSinglePageSetting(prefix,prefix,protocol);
				pss.ShowDialog();
				
				if(pss.UrlList.Length > 0)
				{
					regex = pss.UrlList;
				}
				else
				{
					PluginWeb.Dispose();
					regex = FormSettings.DEF_URL_RULE;
				}
				fs.SetValue(prefix,regex);
				
			}
			
      		// The dialog gets the scheme-less address rebuilt from prefix and suffix, and the rule
      		// it returns on OK replaces the stored one.
      		CollectSourceRange csr = new CollectSourceRange(prefix+suffix,regex);
			csr.ShowDialog();
			
			if(csr.DialogResult == DialogResult.OK)
			{
				fs.SetValue(prefix,csr.RegexRule);
			}
		}
		#endregion
	}
}
