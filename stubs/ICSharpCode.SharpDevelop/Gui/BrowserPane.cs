// Stands in for SharpDevelop: the browser display binding. BrowserPane is a view content holding an
// HtmlViewPane (a WebBrowser); navigation to a scheme registered under
// /SharpDevelop/Views/Browser/SchemeExtensions (SchemeExtension codons: id = scheme, class) is handed to
// that extension.
using System;
using System.Collections;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;

namespace ICSharpCode.SharpDevelop.BrowserDisplayBinding
{
	public interface ISchemeExtension
	{
		void InterceptNavigate(HtmlViewPane pane, WebBrowserNavigatingEventArgs e);
		void DocumentCompleted(HtmlViewPane pane, WebBrowserDocumentCompletedEventArgs e);
		void GoHome(HtmlViewPane pane);
	}

	public class DefaultSchemeExtension : ISchemeExtension
	{
		public virtual void InterceptNavigate(HtmlViewPane pane, WebBrowserNavigatingEventArgs e)
		{
		}

		public virtual void DocumentCompleted(HtmlViewPane pane, WebBrowserDocumentCompletedEventArgs e)
		{
		}

		public virtual void GoHome(HtmlViewPane pane)
		{
		}
	}

	public class SchemeExtensionDoozer : IDoozer
	{
		public const string Path = "/SharpDevelop/Views/Browser/SchemeExtensions";

		public bool HandleConditions { get { return false; } }

		public object BuildItem(object caller, Codon codon, ArrayList subItems)
		{
			return new SchemeExtensionDescriptor(codon);
		}
	}

	public class SchemeExtensionDescriptor
	{
		readonly Codon codon;
		ISchemeExtension extension;

		public SchemeExtensionDescriptor(Codon codon)
		{
			this.codon = codon;
		}

		public string SchemeName { get { return codon.Id; } }

		public ISchemeExtension Extension {
			get {
				if (extension == null) extension = (ISchemeExtension)codon.AddIn.CreateObject(codon.Properties["class"]);
				return extension;
			}
		}
	}

	public class HtmlViewPane : UserControl
	{
		readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };

		public HtmlViewPane()
		{
			Controls.Add(browser);
			browser.Navigating += delegate(object sender, WebBrowserNavigatingEventArgs e) {
				ISchemeExtension extension = GetScheme(e.Url);
				if (extension != null) extension.InterceptNavigate(this, e);
			};
			browser.DocumentCompleted += delegate(object sender, WebBrowserDocumentCompletedEventArgs e) {
				ISchemeExtension extension = GetScheme(e.Url);
				if (extension != null) extension.DocumentCompleted(this, e);
			};
		}

		public static ISchemeExtension GetScheme(Uri url)
		{
			if (url == null) return null;
			foreach (SchemeExtensionDescriptor d in AddInTree.BuildItems<SchemeExtensionDescriptor>(SchemeExtensionDoozer.Path, null, false))
				if (string.Equals(d.SchemeName, url.Scheme, StringComparison.OrdinalIgnoreCase)) return d.Extension;
			return null;
		}

		public WebBrowser WebBrowser { get { return browser; } }

		public Uri Url { get { return browser.Url; } }

		public void Navigate(string url)
		{
			Navigate(new Uri(url));
		}

		public void Navigate(Uri url)
		{
			ISchemeExtension extension = GetScheme(url);
			if (extension != null) {
				WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(url, null);
				extension.InterceptNavigate(this, e);
				if (e.Cancel) return;
			}
			browser.Navigate(url);
		}
	}

	public class BrowserPane : AbstractViewContent
	{
		readonly HtmlViewPane htmlViewPane = new HtmlViewPane();

		public BrowserPane()
		{
			htmlViewPane.WebBrowser.DocumentTitleChanged += delegate {
				if (!string.IsNullOrEmpty(htmlViewPane.WebBrowser.DocumentTitle)) TitleName = htmlViewPane.WebBrowser.DocumentTitle;
			};
		}

		public BrowserPane(Uri uri) : this()
		{
			TitleName = uri.ToString();
			htmlViewPane.Navigate(uri);
		}

		public HtmlViewPane HtmlViewPane { get { return htmlViewPane; } }

		public override Control Control { get { return htmlViewPane; } }

		public override bool IsViewOnly { get { return true; } }

		public void Navigate(string url)
		{
			htmlViewPane.Navigate(url);
		}

		public override void Dispose()
		{
			htmlViewPane.Dispose();
		}
	}
}
