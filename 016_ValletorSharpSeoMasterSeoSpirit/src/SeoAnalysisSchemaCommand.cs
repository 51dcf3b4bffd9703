/*
 * Handles "seoanalysis" links by opening a local HTML page from the application folder as a file
 * URL.
 */
using System;

using System.Windows.Forms;
using System.IO;
using System.Diagnostics;



namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Seo分析套件。
    /// </summary>
    public class SeoAnalysisSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            string excuteURL = @"file:///" + Path.Combine(Application.StartupPath, "Online\\seotools\\domainalalysis\\index.html");
            // Process.Start hands the URL to the shell, which opens it with the registered
            // handler.
            Process.Start(excuteURL);

        }

        public override string Schema
        {
            get { return "seoanalysis"; }
        }
    }
}
