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
    /// A local HTTP proxy on 127.0.0.1 that answers every GET with the page the test put under
    /// its absolute address, or 404, and every POST with Post's reply. The engines reach it through WebRequest.DefaultWebProxy.
    /// </summary>
    public class SeoServer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Dictionary<string, byte[]> pages = new Dictionary<string, byte[]>();
        readonly Dictionary<string, string> charsets = new Dictionary<string, string>();
        public readonly List<string> Requests = new List<string>();
        /// <summary>Bodies POSTed (an XML-RPC endpoint); Post gives the reply to each (null: 404).</summary>
        public readonly List<string> Posts = new List<string>();
        public Func<string, string> Post = body => null;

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
                new Thread(() =>
                {
                    // a client that gives up (its timeout) leaves an error on this thread, which must not end the test run
                    try { Serve(client); } catch (IOException) { }
                }) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string[] request = ReadLine(stream).Split(' ');
                string host = "";
                int length = 0;
                string line;
                while ((line = ReadLine(stream)) != "")
                {
                    if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                }
                if (request.Length < 2) return;
                byte[] data = new byte[length];
                for (int read = 0; read < length; ) read += stream.Read(data, read, length - read);
                string url = request[1].StartsWith("http") ? request[1] : "http://" + host + request[1];
                byte[] body = null;
                string charset = null;
                string type = "text/html";
                lock (pages)
                {
                    Requests.Add(url);
                    string key = Find(url);
                    if (request[0] == "POST")
                    {
                        string posted = Encoding.UTF8.GetString(data);
                        Posts.Add(posted);
                        string reply = Post(posted);
                        body = reply == null ? null : Encoding.UTF8.GetBytes(reply);
                        charset = "utf-8";
                        type = "text/xml";
                    }
                    else if (key != null)
                    {
                        body = pages[key];
                        charset = charsets[key];
                    }
                }
                string head = body == null ? "HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\n"
                    : "HTTP/1.0 200 OK\r\nContent-Type: " + type + "; charset=" + charset + "\r\nContent-Length: " + body.Length + "\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head + "Connection: close\r\n\r\n");
                stream.Write(headBytes, 0, headBytes.Length);
                if (body != null) stream.Write(body, 0, body.Length);
            }
        }

        static string ReadLine(Stream s)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) >= 0 && b != '\n') if (b != '\r') sb.Append((char)b);
            return sb.ToString();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
