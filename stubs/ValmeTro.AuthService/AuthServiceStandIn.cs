// Stand-in for the ValmeTro licence / agent web service (SOAP, namespace http://www.valmetro.com)
// that core's WebService.AuthService proxy calls (GetAgentInfo, GetLicence). It always refuses:
// every call is answered with an empty result, i.e. no agent and no licence for any device.
// Run: mono ValmeTro.AuthService.exe [prefix]; point the setting ValmeTro.AuthService.Url at it.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace ValmeTro.AuthService
{
    public class AuthServiceStandIn
    {
        readonly HttpListener listener = new HttpListener();

        /// <summary>prefix such as http://127.0.0.1:8731/ (the service answers under any path below it)</summary>
        public AuthServiceStandIn(string prefix)
        {
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnRequest, null);
            } catch (Exception) {
                return; // stopped
            }
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            // the method is the first element inside soap:Body, e.g. <GetLicence xmlns="http://www.valmetro.com">
            Match m = Regex.Match(body, @"<(?:soap:)?Body[^>]*>\s*<(\w+)");
            string method = m.Success ? m.Groups[1].Value : "Unknown";
            string reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + method + "Response xmlns=\"http://www.valmetro.com\" />"
                + "</soap:Body></soap:Envelope>";
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public static void Main(string[] args)
        {
            AuthServiceStandIn service = new AuthServiceStandIn(args.Length > 0 ? args[0] : "http://127.0.0.1:8731/");
            service.Start();
            Console.WriteLine("AuthService stand-in running; press Enter to stop.");
            Console.ReadLine();
            service.Stop();
        }
    }
}
