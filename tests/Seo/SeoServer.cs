using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.Seo
{
    /// <summary>
    /// A local HTTP proxy on 127.0.0.1 that answers every request with the page the test put under
    /// its absolute address, or 404. The engines reach it through WebRequest.DefaultWebProxy.
    /// </summary>
    public class SeoServer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Dictionary<string, byte[]> pages = new Dictionary<string, byte[]>();
        readonly Dictionary<string, string> charsets = new Dictionary<string, string>();
        public readonly List<string> Requests = new List<string>();

        public SeoServer()
        {
            listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
        }

        public string Address { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/"; } }

        /// <summary>Serves html (in the given encoding) at url; a url ending in '*' serves every address it begins.</summary>
        public void Page(string url, string html, string encoding = "utf-8")
        {
            lock (pages) pages[Key(url)] = Encoding.GetEncoding(encoding).GetBytes(html);
            lock (pages) charsets[Key(url)] = encoding;
        }

        static string Key(string url)
        {
            return Uri.UnescapeDataString(url);
        }

        string Find(string url)
        {
            if (pages.ContainsKey(Key(url))) return Key(url);
            foreach (string key in pages.Keys)
                if (key.EndsWith("*") && Key(url).StartsWith(key.TrimEnd('*'))) return key;
            return null;
        }

        void Run()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                string host = "";
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
                if (request.Length < 2) return;
                string url = request[1].StartsWith("http") ? request[1] : "http://" + host + request[1];
                byte[] body = null;
                string charset = null;
                lock (pages)
                {
                    Requests.Add(url);
                    string key = Find(url);
                    if (key != null)
                    {
                        body = pages[key];
                        charset = charsets[key];
                    }
                }
                string head = body == null ? "HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\n"
                    : "HTTP/1.0 200 OK\r\nContent-Type: text/html; charset=" + charset + "\r\nContent-Length: " + body.Length + "\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head + "Connection: close\r\n\r\n");
                stream.Write(headBytes, 0, headBytes.Length);
                if (body != null) stream.Write(body, 0, body.Length);
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
