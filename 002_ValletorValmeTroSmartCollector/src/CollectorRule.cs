using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 采集规则：编号与状态
	/// </summary>
	public class CollectorRule
	{
		public const int CL_STATE_ACTIVED = 1;
		[XmlAttribute]
		public string ID = Guid.NewGuid().ToString("N");
		public int State = CL_STATE_ACTIVED;
	}

	/// <summary>
	/// 规则中的变量节点。表达式中的 {$名称} 为变量的值。
	/// </summary>
	[XmlInclude(typeof(If)), XmlInclude(typeof(Else)), XmlInclude(typeof(NodeActive))]
	public abstract class CollectorVariable
	{
		public string Expression;

		/// <summary>
		/// 节点的值；vars 为已定义的变量
		/// </summary>
		public abstract string Evaluate(Dictionary<string, NodeActive> vars);

		public static string Expand(string text, Dictionary<string, NodeActive> vars)
		{
			return Expand(text, vars, 0);
		}

		static string Expand(string text, Dictionary<string, NodeActive> vars, int depth)
		{
			if (text == null || depth > 10)
				return text;
			return Regex.Replace(text, @"\{[\$\*](\w+)[\$\*]?\}", m =>
			{
				NodeActive v;
				return vars.TryGetValue(m.Groups[1].Value, out v) ? Expand(v.Expression, vars, depth + 1) : m.Value;
			});
		}

		public abstract void DebugTree(StringBuilder sb, string indent, Dictionary<string, NodeActive> vars);
	}

	/// <summary>
	/// 有名称的变量：名称 = 表达式
	/// </summary>
	public class NodeActive : CollectorVariable
	{
		public string Name;

		public void SetExpression(string expression)
		{
			Expression = expression;
		}

		public override string Evaluate(Dictionary<string, NodeActive> vars)
		{
			return Expand(Expression, vars);
		}

		public override void DebugTree(StringBuilder sb, string indent, Dictionary<string, NodeActive> vars)
		{
			sb.AppendLine(indent + Name + " = " + Evaluate(vars));
		}
	}

	/// <summary>
	/// 条件：Left 与 Right 相等时取 Expression（或其中的条件节点），否则取其中的 Else
	/// </summary>
	public class If : CollectorVariable
	{
		public const string OP_EQUALS = "==";
		public const string OP_NOT_EQUALS = "!=";
		public string Operator = OP_EQUALS;
		public string Left;
		public string Right;
		public List<CollectorVariable> Children = new List<CollectorVariable>();

		public void Add(CollectorVariable child)
		{
			Children.Add(child);
		}

		public bool Test(Dictionary<string, NodeActive> vars)
		{
			bool equals = Expand(Left, vars) == Expand(Right, vars);
			return Operator == OP_NOT_EQUALS ? !equals : equals;
		}

		public override string Evaluate(Dictionary<string, NodeActive> vars)
		{
			bool test = Test(vars);
			foreach (CollectorVariable child in Children)
			{
				if (test != (child is Else))
					return child.Evaluate(vars);
			}
			return test ? Expand(Expression, vars) : null;
		}

		public override void DebugTree(StringBuilder sb, string indent, Dictionary<string, NodeActive> vars)
		{
			sb.AppendLine(indent + "if " + Expand(Left, vars) + " " + Operator + " " + Expand(Right, vars) + " -> " + Evaluate(vars));
			foreach (CollectorVariable child in Children)
				child.DebugTree(sb, indent + "  ", vars);
		}
	}

	public class Else : CollectorVariable
	{
		public override string Evaluate(Dictionary<string, NodeActive> vars)
		{
			return Expand(Expression, vars);
		}

		public override void DebugTree(StringBuilder sb, string indent, Dictionary<string, NodeActive> vars)
		{
			sb.AppendLine(indent + "else -> " + Evaluate(vars));
		}
	}

	/// <summary>
	/// 列表规则：列表页地址（可含变量与 {$KEYWORD}）中匹配 LinkPattern 的链接为文章
	/// </summary>
	public class CollectorItem : CollectorRule
	{
		public string ListUrl;
		public string LinkPattern;
		public List<CollectorVariable> Varialbles = new List<CollectorVariable>();
		[XmlIgnore]
		public CollectorSite Site;

		public event CollectEventHandler WriteErrorMessage;
		public event CollectEventHandler Document;

		public bool HasKeyword
		{
			get { return ListUrl != null && ListUrl.Contains("{$KEYWORD}"); }
		}

		Dictionary<string, NodeActive> Names
		{
			get
			{
				var vars = new Dictionary<string, NodeActive>();
				foreach (CollectorVariable v in Varialbles)
				{
					NodeActive n = v as NodeActive;
					if (n != null)
						vars[n.Name] = n;
				}
				return vars;
			}
		}

		/// <summary>
		/// 取列表页（网站有关键词时每个关键词一页），每个匹配的链接作为一篇文章报告
		/// </summary>
		public void CollectList()
		{
			var vars = Names;
			string[] keywords = HasKeyword && Site != null && !string.IsNullOrEmpty(Site.Keywords)
				? Site.Keywords.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };
			foreach (string keyword in keywords)
			{
				string url = CollectorVariable.Expand(ListUrl, vars).Replace("{$KEYWORD}", System.Web.HttpUtility.UrlEncode(keyword.Trim()));
				string html = Site == null ? HttpService.GetHtml(url) : Collector.GetHtml(url, Site);
				if (html == null)
				{
					if (WriteErrorMessage != null)
						WriteErrorMessage(this, new CollectEventArgs("列表页无法打开：" + url, null));
					continue;
				}
				foreach (UrlItem link in HttpService.Extract(new Uri(url), html, LinkPattern))
				{
					NewsDocument doc = new NewsDocument { Url = link.Url, Title = link.Name.Trim(), ColumnID = ID, Keyword = keyword };
					if (Document != null)
						Document(this, new CollectEventArgs(doc, null));
				}
			}
		}

		public string DebugNodeTreeToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (CollectorVariable v in Varialbles)
			{
				if (!(v is NodeActive))
					v.DebugTree(sb, "", Names);
			}
			return sb.ToString();
		}

		public string DebugVarialblesToString()
		{
			StringBuilder sb = new StringBuilder();
			var vars = Names;
			foreach (NodeActive n in vars.Values)
				sb.AppendLine(n.Name + "=" + n.Evaluate(vars));
			return sb.ToString();
		}
	}

	/// <summary>
	/// 采集测试日志：写入的消息显示在日志浏览器中
	/// </summary>
	public class CollectLogger
	{
		private readonly StringBuilder log = new StringBuilder();
		public WebBrowser View;

		public void WriteLine(object sender, CollectEventArgs e)
		{
			lock (log)
			{
				log.AppendLine(e.Message);
			}
			if (View != null)
				View.BeginInvoke(new MethodInvoker(() => View.DocumentText = "<pre>" + System.Web.HttpUtility.HtmlEncode(Text) + "</pre>"));
		}

		public string Text
		{
			get { lock (log) return log.ToString(); }
		}
	}

	/// <summary>
	/// 按名称找文档模板
	/// </summary>
	public static class SimpleWeb
	{
		public static string GetTemplateIDByName(string name)
		{
			DocumentTemplate template = CacheManager<DocumentTemplate>.Instance.GetAll().Find(t => t.Name == name);
			return template == null ? null : template.ID;
		}
	}

	/// <summary>
	/// 计时
	/// </summary>
	public class TimeCounter
	{
		private readonly Stopwatch watch = Stopwatch.StartNew();

		public static TimeCounter Start()
		{
			return new TimeCounter();
		}

		public void Stop()
		{
			watch.Stop();
		}

		public TimeSpan Duration()
		{
			return watch.Elapsed;
		}
	}

	public static class Tools
	{
		public static string CombinePath(string a, string b)
		{
			return System.IO.Path.Combine(a, b);
		}

		public static class StringHelper
		{
			public static bool IsNullOrEmpty(string s)
			{
				return string.IsNullOrEmpty(s) || s.Trim().Length == 0;
			}
		}
	}
}

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// 当前网站（采集测试所用）
	/// </summary>
	public static class Current
	{
		public static Valletor.ValmeTro.SmartCollector.CollectorSite SiteConfig;
	}
}
