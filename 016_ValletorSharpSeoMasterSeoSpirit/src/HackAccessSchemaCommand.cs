/*
 * Opens a fixed web address through Process.Start, which hands it to the system's default handler.
 * The url and context arguments are not used.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Diagnostics;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class HackAccessSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            //启动任务
            Process.Start("http://ads.example"); 

                   
        }




        public override string Schema
        {
            get { return "hackaccess"; }
        }
    }
}
