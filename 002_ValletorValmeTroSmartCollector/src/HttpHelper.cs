using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;

namespace Valletor.ValmeTro.SmartCollector.NET
{
	public enum ResultType
	{
		String,
		Byte,
		OK,
		Redirect,
		Error
	}

	/// <summary>
	/// 一次请求：地址、方法、表单、上传文件、cookie 与浏览器标识
	/// </summary>
	public class HttpItem
	{
		public string URL;
		public string Method = "GET";
		public string Referer;
		public string ContentType;
		public string Cookie;
		public string Useragent = BrowserHelper.DefaultBrowserUserAgent;
		public Encoding PostEncoding = Encoding.UTF8;
		public Dictionary<string, string> Postdata;
		public int Timeout = 100000;
		public ResultType ResultType = ResultType.String;
		public string File;
		public string FileField;
	}

	public class HttpResult
	{
		public ResultType ResultType;
		public string Html = "";
		public byte[] ResultByte;
	}

	/// <summary>
	/// 取网页与上传文件
	/// </summary>
	public class HttpHelper
	{
		/// <summary>
		/// 请求没有 cookie 时使用的 cookie
		/// </summary>
		public string DefaultCookie;

		public string GetHtml(HttpItem item, out ResultType resultType)
		{
			HttpResult result = GetHtml(item);
			resultType = result.ResultType;
			return result.Html;
		}

		public HttpResult GetHtml(HttpItem item)
		{
			byte[] body = null;
			string contentType = item.ContentType;
			if (item.Postdata != null)
			{
				List<string> pairs = new List<string>();
				foreach (var pair in item.Postdata)
					pairs.Add(pair.Key + "=" + pair.Value);
				body = item.PostEncoding.GetBytes(string.Join("&", pairs.ToArray()));
				contentType = "application/x-www-form-urlencoded";
			}
			return Send(item, body, contentType);
		}

		/// <summary>
		/// 以 multipart/form-data 上传 item.File（字段 item.FileField）与表单
		/// </summary>
		public HttpResult GetHtmlWithFile(HttpItem item)
		{
			string boundary = "----" + DateTime.Now.Ticks.ToString("x");
			MemoryStream ms = new MemoryStream();
			if (item.Postdata != null)
			{
				foreach (var pair in item.Postdata)
					Write(ms, item.PostEncoding, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + pair.Key + "\"\r\n\r\n" + pair.Value + "\r\n");
			}
			Write(ms, item.PostEncoding, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + item.FileField + "\"; filename=\"" + Path.GetFileName(item.File) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
			byte[] file = System.IO.File.ReadAllBytes(item.File);
			ms.Write(file, 0, file.Length);
			Write(ms, item.PostEncoding, "\r\n--" + boundary + "--\r\n");
			item.Method = "POST";
			return Send(item, ms.ToArray(), "multipart/form-data; boundary=" + boundary);
		}

		static void Write(Stream s, Encoding encoding, string text)
		{
			byte[] bytes = encoding.GetBytes(text);
			s.Write(bytes, 0, bytes.Length);
		}

		HttpResult Send(HttpItem item, byte[] body, string contentType)
		{
			HttpResult result = new HttpResult();
			try
			{
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(item.URL);
				req.Method = body == null ? item.Method : "POST";
				req.Referer = item.Referer;
				req.UserAgent = item.Useragent;
				req.Timeout = item.Timeout;
				req.AllowAutoRedirect = false;
				string cookie = string.IsNullOrEmpty(item.Cookie) ? DefaultCookie : item.Cookie;
				if (!string.IsNullOrEmpty(cookie))
					req.Headers[HttpRequestHeader.Cookie] = cookie;
				if (body != null)
				{
					req.ContentType = contentType;
					req.ContentLength = body.Length;
					using (Stream s = req.GetRequestStream())
						s.Write(body, 0, body.Length);
				}
				using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
				using (MemoryStream ms = new MemoryStream())
				{
					resp.GetResponseStream().CopyTo(ms);
					result.ResultByte = ms.ToArray();
					if (item.ResultType != ResultType.Byte)
					{
						Encoding encoding = string.IsNullOrEmpty(resp.CharacterSet) ? Encoding.UTF8 : Encoding.GetEncoding(resp.CharacterSet);
						result.Html = encoding.GetString(result.ResultByte);
					}
					int code = (int)resp.StatusCode;
					result.ResultType = code >= 300 && code < 400 ? ResultType.Redirect : ResultType.OK;
				}
			}
			catch (Exception ex)
			{
				result.ResultType = ResultType.Error;
				result.Html = "";
				Tracer.Error(item.URL + "：" + ex.Message);
			}
			return result;
		}
	}

	public static class Core
	{
		public static string Base64Encode(string encoding, string value)
		{
			return Convert.ToBase64String(Encoding.GetEncoding(encoding).GetBytes(value ?? ""));
		}

		public static string UrlEncode(string encoding, string value)
		{
			return HttpUtility.UrlEncode(value ?? "", Encoding.GetEncoding(encoding));
		}
	}

	public static class BrowserHelper
	{
		public const string DefaultBrowserUserAgent = HttpService.DefaultAgent;
	}

	/// <summary>
	/// 读 Internet Explorer 保存的 cookie（WinINet，只在 Windows 上可用）
	/// </summary>
	public static class SocialDetector
	{
		[DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		static extern bool InternetGetCookieEx(string url, string cookieName, StringBuilder cookieData, ref int size, int flags, IntPtr reserved);

		public static string GetCookieStrByIE(string url)
		{
			int size = 8192;
			StringBuilder sb = new StringBuilder(size);
			// INTERNET_COOKIE_HTTPONLY：连同 HttpOnly 的 cookie
			return InternetGetCookieEx(url, null, sb, ref size, 0x2000, IntPtr.Zero) ? sb.ToString() : "";
		}
	}
}
