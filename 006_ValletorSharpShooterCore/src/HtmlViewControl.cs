/*
 * A user control whose only child is a WebBrowser docked to fill it, used to read or replace the
 * body HTML of the loaded page. Callers are expected to call InitEditor, wait for
 * OnEditorInitialized and only then use Html. Before a document has loaded, the getter returns an
 * empty string and the setter does nothing.
 */
using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using ICSharpCode.Core;


namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of HtmlViewControl.
	/// </summary>
	public class HtmlViewControl : UserControl
	{
	
		private WebBrowser browser;
		private System.ComponentModel.IContainer components = null;
		
		public HtmlViewControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.browser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Location = new System.Drawing.Point(0, 0);
			this.browser.MinimumSize = new System.Drawing.Size(20, 20);
			this.browser.Name = "browser";
			this.browser.Size = new System.Drawing.Size(150, 150);
			this.browser.TabIndex = 0;
			// 
			// HtmlViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.browser);
			this.Name = "HtmlViewControl";
			this.ResumeLayout(false);

		}
		
		public event EventHandler OnEditorInitialized;		
		
		public void InitEditor(){
			
			
            // The handler is attached before Navigate so the first load's completion is not
            // missed. Calling InitEditor twice attaches it twice and raises the event twice per
            // load.
            browser.DocumentCompleted+= browser_DocumentCompleted;
            
            browser.Navigate(PropertyService.DataDirectory + "/browser/viewer/blank.html");
		}    	
		
		void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if(OnEditorInitialized!=null)
            	OnEditorInitialized(sender,e);
        }		
		
		public String Html {
			get
			{
				try
				{
					// Any failure, such as Document or Body still being null before a page has
					// loaded, yields an empty string instead of an exception.
					return browser.Document.Body.InnerHtml;
				}catch{
					return "";
				}
			}
			set
			{
				try
				{
				  browser.Document.Body.InnerHtml = value;
				}catch{}
			}
		}
	}
}
