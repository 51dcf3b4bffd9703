/*
 * Describes one web form step for automation settings that are serialized to XML. It covers how
 * the step starts (URL or script, finish event, completion and failure URLs, interval) and how it
 * submits (action or script, target URL, post data, encoding, header). It also holds the fields to
 * fill and the data getters to run. The XmlInclude list lets the serializer handle the listed
 * derived types where they appear in base-typed members. Clone makes a deep copy of the nested
 * objects, and CheckURL substitutes bracketed placeholders in the two URLs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Nface;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.BrowserDisplayBinding;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Gui;
using Microsoft.Win32;
using mshtml;
using Application = System.Windows.Forms.Application;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of WebForm.
	/// </summary>
	[Serializable()]
	[XmlInclude(typeof(FormSubmitAction))]
	[XmlInclude(typeof(SubmitMode))]
	[XmlInclude(typeof(HtmlTagDataGetter))]
	[XmlInclude(typeof(CheckBoxField))]
	[XmlInclude(typeof(IFrameField))]
	[XmlInclude(typeof(TextField))]
	[XmlInclude(typeof(RadioBoxField))]
	[XmlInclude(typeof(HtmlBlockDataGetter))]
	[XmlInclude(typeof(BaiduBlogEditorField))]
	[XmlInclude(typeof(StartMode))]
	[XmlInclude(typeof(OptionField))]
	[XmlInclude(typeof(ValidCodeField))]
	[XmlInclude(typeof(ButtonAction))]
	[XmlInclude(typeof(AnchorAction))]
	[XmlInclude(typeof(ImageButtonAction))]
	
	public class WebForm :Locatable,ICloneable
	{
		string description;
		string url;
		ScriptItem startScript;
		StartMode startMode;
		string startFinishEvent;
		string startDocumentCompleteURL;		
		string startFailedURL;		
		int startInterval;		
		
		
		bool needSubmit;
		bool needStartup;
		
		Action submitAction;
		ScriptItem submitScript;				
		string targetUrl;
		string submitFailedURL;		
		string submitFinishEvent;
		SubmitMode submitMode;
		
		string postData;
		string encoding;
		string header;
		string preScript;
		bool timeOutIsFailed;
		
		List<ScriptItem> preScriptItems;
		
		List<Field> fields;
		List<HtmlDocumentDataGetter> dataGetters;
				
		public string Description {
			get{ return description;}
			set{ description = value;}
		}
		
		public string Url {
			get{ return url;}
			set{ url = value;}
		}

		public ScriptItem StartScript {
			get{ return startScript;}
			set{ startScript = value;}
		}
		
		public StartMode StartMode {
			get{ return startMode;}
			set{ startMode = value;}
		}
		
		public string StartFinishEvent {
			get{ return startFinishEvent;}
			set{ startFinishEvent = value;}
		}
		
		public string StartDocumentCompleteURL
		{
			get { return startDocumentCompleteURL; }
			set { startDocumentCompleteURL = value; }
		}

		public string StartFailedURL
		{
			get { return startFailedURL; }
			set { startFailedURL = value; }
		}

		public int StartInterval
		{
			get { return startInterval; }
			set { startInterval = value; }
		}

		public bool NeedSubmit
		{
			get { return needSubmit; }
			set { needSubmit = value; }
		}
		
		public bool NeedStartup
		{
			get { return needStartup; }
			set { needStartup = value; }
		}
		
		public Action SubmitAction
		{
			get { return submitAction; }
			set { submitAction = value; }
		}

		public ScriptItem SubmitScript
		{
			get { return submitScript; }
			set { submitScript = value; }
		}

		public string TargetUrl
		{
			get { return targetUrl; }
			set { targetUrl = value; }
		}
		public string SubmitFailedURL
		{
			get { return submitFailedURL; }
			set { submitFailedURL = value; }
		}
		public string SubmitFinishEvent
		{
			get { return submitFinishEvent; }
			set { submitFinishEvent = value; }
		}
		public SubmitMode SubmitMode
		{
			get { return submitMode; }
			set { submitMode = value; }
		}

		public string PostData
		{
			get { return postData; }
			set { postData = value; }
		}

		public string Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		public string Header
		{
			get { return header; }
			set { header = value; }
		}

		public string PreScript
		{
			get { return preScript; }
			set { preScript = value; }
		}

		public bool TimeOutIsFailed
		{
			get { return timeOutIsFailed; }
			set { timeOutIsFailed = value; }
		}

		public List<ScriptItem> PreScriptItems
		{
			get { return preScriptItems; }
			set { preScriptItems = value; }
		}

		

		public List<Field> Fields
		{
			get { return fields; }
			set { fields = value; }
		}

		public List<HtmlDocumentDataGetter> DataGetters
		{
			get { return dataGetters; }
			set { dataGetters = value; }
		}
		
		/// <summary>
		/// Starts from base.Clone, which the cast assumes returns a WebForm. It then replaces the
		/// scripts, the submit action, the pre-scripts and the fields with their own clones, so
		/// edits to the copy do not reach this instance. DataGetters is not re-cloned here and is
		/// left as base.Clone set it.
		/// </summary>
		public object Clone()
		{
			WebForm copy = base.Clone() as WebForm;
			
			if(this.StartScript !=  null) {
				copy.StartScript = this.StartScript.Clone() as ScriptItem;
			}
			
			if(this.SubmitAction != null) {
				copy.SubmitAction = this.SubmitAction.Clone() as Action;
			}			
			
			if(this.SubmitScript !=  null) {
				copy.SubmitScript = this.SubmitScript.Clone() as ScriptItem;
			}
			
			copy.PreScriptItems = new List<ScriptItem>();
			// PreScriptItems and Fields must be non-null here. The constructor sets both, but
			// their public setters can replace them with null.
			foreach(ScriptItem s in this.PreScriptItems) {
				copy.PreScriptItems.Add(s.Clone() as ScriptItem);
			}
			
			copy.Fields = new List<Field>();
			foreach(Field  f in Fields) {
				copy.Fields.Add(f.Clone() as Field);
			}
			
			
			return copy;
		}
		
		/// <summary>
		/// Defaults enable both the startup and submit phases, count timeouts as failures, start by
		/// URL, submit by fields, use the same finish event for both phases and set the
		/// start-completion URL to "*".
		/// </summary>
		public WebForm()
		{
			needSubmit = true;
			needStartup = true;
			timeOutIsFailed = true;
			
			startScript = new ScriptItem();
			submitScript =  new ScriptItem();
			startMode = StartMode.URL启动;
			submitMode = SubmitMode.字段提交;
			
			dataGetters = new List<HtmlDocumentDataGetter>();
			
			StartFinishEvent = "页面加载完成";
			StartDocumentCompleteURL = "*";
			SubmitFinishEvent = "页面加载完成";
			fields = new List<Field>();
			preScriptItems = new List<ScriptItem>();
		}
		
		/// <summary>
		/// Rewrites TargetUrl and Url in place. A second call with different data can only fill
		/// placeholders left over from the first, and a null URL comes back as an empty string.
		/// </summary>
		public void CheckURL(WebFormData data)
		{
			this.TargetUrl = ProcessConst(TargetUrl,data);
			this.Url = ProcessConst(Url,data);
		}

		protected string ProcessConst(string url, WebFormData data)
		{
			if (url == null)
				return "";
			foreach (string k in data.Data.Keys)
			{
			    // Each key k replaces every occurrence of [k] with its value, in the order
			    // Data.Keys yields them. For example, with id mapped to 42, page?id=[id] becomes
			    // page?id=42. Placeholders with no matching key stay as they are, and a value that
			    // itself contains [other] can be replaced again by a later key.
			    url = url.Replace("[" + k + "]", data.Data[k]); 
			}
			return url;
		}
	}
}
