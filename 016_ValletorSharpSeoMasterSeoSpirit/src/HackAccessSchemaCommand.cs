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
            Process cmd = new Process();
            //重定向输入和输出
            cmd.StartInfo.RedirectStandardInput = true;
            cmd.StartInfo.RedirectStandardOutput = true;
            ////-----此处是比较有用的地方-------
            cmd.StartInfo.UseShellExecute = false;
            cmd.StartInfo.CreateNoWindow = true;

            // The browser line is sent to a cmd session instead of starting the browser directly.
            cmd.StartInfo.FileName = "cmd";
            cmd.Start();


            //广点通管理页面url
            cmd.StandardInput.WriteLine(@"C:\Users\demo\AppData\Local\Google\Chrome\Application\chrome.exe http://ads.example");

            // exit closes the cmd session after the browser line; the process is never waited on.
            cmd.StandardInput.WriteLine("exit"); 

                   
        }




        public override string Schema
        {
            get { return ""; }
        }
    }
}
