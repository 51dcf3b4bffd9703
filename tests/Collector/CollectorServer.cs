using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.Collector
{
    /// <summary>
    /// A proxy on 127.0.0.1: GETs get the page put under their absolute address (or 404),
    /// POSTs go to Post (the XML-RPC endpoint), which sees the body and gives the reply.
    /// </summary>
    public class CollectorServer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Dictionary<string, string> pages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Posts = new List<string>();
        public Func<string, string> Post = body => null;
        public string ContentType = "text/html; charset=utf-8";

        public CollectorServer()
        {
            listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
        }

        public string Proxy { get { return "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Page(string url, string html) { lock (pages) pages[url] = html; }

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
                string[] request = ReadLine(stream).Split(' ');
                int length = 0;
                string line;
                while ((line = ReadLine(stream)) != "")
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                byte[] data = new byte[length];
                for (int read = 0; read < length; ) read += stream.Read(data, read, length - read);
                string reply;
                if (request[0] == "POST")
                {
                    string body = Encoding.UTF8.GetString(data);
                    lock (pages) Posts.Add(body);
                    reply = Post(body);
                }
                else lock (pages) pages.TryGetValue(request[1], out reply);
                byte[] bytes = reply == null ? new byte[0] : Encoding.UTF8.GetBytes(reply);
                string head = (reply == null ? "HTTP/1.0 404 Not Found\r\n" : "HTTP/1.0 200 OK\r\nContent-Type: " + (request[0] == "POST" ? "text/xml" : ContentType) + "\r\n")
                    + "Content-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        static string ReadLine(Stream s)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) >= 0 && b != '\n') if (b != '\r') sb.Append((char)b);
            return sb.ToString();
        }

        public void Dispose() { listener.Stop(); }
    }
}
