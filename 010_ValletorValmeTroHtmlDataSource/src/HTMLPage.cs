/*
 * Models a crawl page as a tree node that holds URL patterns, extraction blocks and nested
 * sub-pages, and is serialized to XML. Raw page content is kept out of the XML directly and stored
 * as base64 through HtmlContent. GetData fetches the sample URL with a DataReader taken from the
 * enclosing HtmlDataSource and saves the owning Task. GetTaskThreads expands the URL patterns into
 * URL lists and turns each list into a worker thread that shares this page's blocks and reader.
 */
using System;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.Utilities;

namespace Valletor.ValmeTro.HtmlDataSource
{
	[Serializable]
	public class HtmlPage: Node, IFolder, IContent
	{
		public const string CONTENT_TYPE = "HTMLPAGE";
		/// <summary>
		/// URL patterns; GetAllUrls expands each one through UrlParser rather than fetching it as
		/// is.
		/// </summary>
		List<string> urls;
		string id;
		string sampleUrl;
		string content;
		string encoding;
		string nextPageTag;
		string maxPage;
		bool recordHistroy;
		List<HtmlBlock> blocks;
		List<HtmlPage> subPages;
		List<string> mergeList;
		
		/// <summary>
		/// Every list starts empty so that adding to or enumerating a fresh page needs no null
		/// checks; the XML serializer may later swap them in through the setters.
		/// </summary>
		public HtmlPage()
		{
			urls = new List<string>();
			blocks = new List<HtmlBlock>();
			subPages = new List<HtmlPage>();
			mergeList = new List<string>();
		}
		
		/// <summary>
		/// Collects target tables depth-first from descendants only: this page's own blocks are
		/// left out. For example, a sub-page A with blocks t1 and t2 and a child page B with block
		/// t3 yields [t1, t2, t3]; duplicates are kept.
		/// </summary>
		public List<string> SubPageTargetTables
		{
			get{
				List<string> tables = new List<string>();
				foreach(HtmlPage page in subPages)
				{
					foreach(HtmlBlock block in page.Blocks)
					{
						tables.Add(block.TargetTable);	
					}
					tables.AddRange(page.SubPageTargetTables.ToArray());
				}
				return tables;
			}
		}
		
		/// <summary>
		/// Uses the runtime type, so a subclass instance produces the same subclass; that type
		/// needs a public parameterless constructor.
		/// </summary>
		public HtmlPage NewInstance()
		{
			return (HtmlPage)Activator.CreateInstance(GetType());
		}
		
		/// <summary>
		/// Blocks first, then sub-pages.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Node[] Children {
			get
			{
				List<Node> nodes = new List<Node>();
				nodes.AddRange(this.blocks.ToArray());
				nodes.AddRange(this.subPages.ToArray());
				return nodes.ToArray();
			}
		}
		
		public List<string> Urls {
			get {
				return urls;
			}
			set {
				urls = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItem(typeof(HtmlPage))]
		[System.Xml.Serialization.XmlArray("Pages")]
		public List<HtmlPage> SubPages {
			get {
				return subPages;
			}
			set {
				subPages = value;
			}
		}
		
		public bool RecordHistroy {
			get {
				return recordHistroy;
			}
			set {
				recordHistroy = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItem(typeof(HtmlUrlBlock))]
		[System.Xml.Serialization.XmlArrayItem(typeof(HtmlXmlBlock))]
		[System.Xml.Serialization.XmlArray("Blocks")]
		[System.Xml.Serialization.XmlArrayItem(typeof(HtmlBlock))]
		[System.Xml.Serialization.XmlArrayItem(typeof(HtmlTagBlock))]
		public List<HtmlBlock> Blocks {
			get {
				return blocks;
			}
			set {
				blocks = value;
			}
		}
		
		/// <summary>
		/// Linear scan with an exact, case-sensitive match; the first block with that name wins,
		/// and null means none matched.
		/// </summary>
		public HtmlBlock GetBlock(string blockName)
		{
			foreach(HtmlBlock b in this.Blocks)
			{
				if(b.Name.Equals(blockName))return b;
			}
			return null;
		}

		public string Id {
			get {
				return id;
			}
			set {
				id = value;
			}
		}

		/// <summary>
		/// Kept out of the XML here because HtmlContent carries the same text as base64, which
		/// keeps raw HTML markup from being written into the document.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Content {
			get {
				return content;
			}
			set {
				content = value;
			}
		}
		
		public string Encoding {
			get {
				return encoding;
			}
			set {
				encoding = value;
			}
		}
		
		public string HtmlContent {
			get{
				return XmlSerializationHelper.EncodeBase64(this.content);				
			}
			set{
				Content = XmlSerializationHelper.DecodeBase64(value); 
			}
		}
		
		public string SampleUrl {
			get {
				return sampleUrl;
			}
			set {
				sampleUrl = value;
			}
		}
		
		public string NextPageTag {
			get {
				return nextPageTag;
			}
			set {
				nextPageTag = value;
			}
		}
		
		public string MaxPage {
			get {
				return maxPage;
			}
			set {
				maxPage = value;
			}
		}

		public List<string> MergeList {
			get {
				return mergeList;
			}
			set {
				mergeList = value;
			}
		}

		/// <summary>
		/// Fetches the sample page into Content and saves the task that holds the page.
		/// </summary>
		public void GetData()
		{
			// The Task is saved only when this page sits somewhere under one; otherwise the
			// fetched content stays only in memory.
			Content = GetDataReader().getContent(SampleUrl, Encoding);
			Task task = GetParent<Task>();
			if(task != null)
				task.Save();
		}
		
		/// <summary>
		/// Setting Parent keeps GetParent lookups working for the child; nodes that are neither
		/// pages nor blocks are ignored.
		/// </summary>
		public void addChild(Node child)
		{
			if(child is HtmlPage)
			{
				this.SubPages.Add((HtmlPage)child);
				child.Parent = this;
			}else if(child is HtmlBlock)
			{
				this.Blocks.Add((HtmlBlock)child);
				child.Parent = this;	
			}
		}
		
		public void removeChild(Node child)
		{
			this.RemoveChildren(child);
			if(child is HtmlPage)
			{
				this.SubPages.Remove((HtmlPage)child);
			}else if(child is HtmlBlock)
			{
				this.Blocks.Remove((HtmlBlock)child);	
			}
		}
		
		public override int ImageIndex {
			get{
				return 18;
			}
		}
		
		public string ContentType {
			get {
				return CONTENT_TYPE;
			}
		}
		
		/// <summary>
		/// Each pattern can expand into several URL lists; the results are concatenated in pattern
		/// order.
		/// </summary>
		public List< List<string> > GetAllUrls(ThreadContext context)
		{
			List< List< string > > lists = new List<List<string>>();
			for(int i = 0; i < urls.Count; i++)
			{
				UrlParser p = new UrlParser(urls[i]);
				lists.AddRange(p.GetAllUrl(context));
			}
			return lists;
		}
		
		/// <summary>
		/// Virtual so that a subclass can supply a different reader, such as one carrying cookies.
		/// </summary>
		public virtual DataReader GetDataReader()
		{
			return this.GetParent<HtmlDataSource>().DataReader;
		}
		
		public List<ITaskThread> GetTaskThreads(ThreadContext context)
		{
			// The reader is fetched once and shared by every thread, and each thread gets the same
			// Blocks list rather than a copy.
			List<List<string>> urlLists = GetAllUrls(context);
			List<ITaskThread> threads = new List<ITaskThread>();
			DataReader reader = GetDataReader();
			foreach(List<string> l in urlLists)
			{
				GetHtmlPageThread thread = new GetHtmlPageThread(context, l);
				// Each URL list must hold at least one entry, because its first URL becomes the
				// thread's Url.
				thread.Url = l[0];
				thread.Blocks = Blocks;
				thread.Page = this;
				thread.DataReader = reader;
				threads.Add(thread);
			}
			return threads;
		}
	}
}
