/*
 * Fetches page HTML through HtmlGetter and keeps results in a process-wide map keyed by URL, so
 * repeated requests within a short window skip the network. GetHtml and GetUrlContent share that
 * map. Each first checks for an unexpired entry, then fetches and stores the new text with its own
 * lifetime: ten minutes for GetHtml and 0.3 minutes for GetUrlContent. An entry stored by one
 * method can therefore be served by the other until the expiry the storing method set. Clear
 * empties the map for both.
 */
using System;
using System.Collections.Generic;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.SharpShooter.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class UrlContent
    {
        public String url;
        public String content;
        public DateTime expiretime;
    }

    public  class CachedHtmlGetter
    {
        /// <summary>
        /// Shared by both fetch methods and by Clear. Entries leave it on expiry, on the gb2312
        /// check, on Clear, or when GetUrlContent drops every key.
        /// </summary>
        private static Dictionary<string, UrlContent> urlContentMap = new Dictionary<string, UrlContent>();

     
        public static string GetHtml(String url, String encoding, String cookie)
        {

            if (urlContentMap.ContainsKey(url))
            {


                UrlContent uc = urlContentMap[url];

                if (uc.expiretime > DateTime.Now)
                {
                    // A cached page that has no "encoding" text but declares charset=gb2312 is
                    // discarded and fetched again instead of being returned.
                    if ((!uc.content.Contains("encoding"))&&uc.content.Contains("charset=gb2312"))
                    {
                        urlContentMap.Remove(url);
                     
                    }
                    else
                    {
                    
                        return uc.content;
                    }
                   
                }
                else
                {
                    urlContentMap.Remove(url);
                }
             

            }

            HtmlGetter getter = new HtmlGetter();
            getter.Cookie=cookie;
            EncodingType encodingType = EncodingType.getEncodingType(encoding);
            getter.Url = url;
          
           string html=getter.GetHtml(encodingType);
            // Null or empty results are returned but never cached, so the next call tries the
            // network again.
            if (!String.IsNullOrEmpty(html))
            {
                UrlContent uc = new UrlContent();
                uc.url = url;
                uc.content = html;
                uc.expiretime = DateTime.Now.AddMinutes(10);
                urlContentMap[url] = uc;
            }
            return html;
           

        }


        public static String GetUrlContent(string url)
        {
            return GetUrlContent(url, "", "");
        }
        public static String GetUrlContent(String url, String encoding, String cookie)
        {

            if (urlContentMap.ContainsKey(url))
            {
             
               
                    UrlContent uc = urlContentMap[url];

                    if (uc.expiretime > DateTime.Now)
                    {
                        if ( (!uc.content.Contains("encoding")) && uc.content.Contains("charset=gb2312"))
                        {
                            urlContentMap.Remove(url);
                            
                        }
                        else 
                        return uc.content;
                     
                    }
                    else
                    {
                        urlContentMap.Remove(url);
                    }
               

            }

            HtmlGetter getter = new HtmlGetter();
            getter.Cookie = cookie;
            EncodingType encodingType = EncodingType.getEncodingType(encoding);
            getter.Url = url;

            string html = getter.GetHtml(encodingType);
            // When the getter reports no final URL, the result is returned without touching the
            // cache.
            if (String.IsNullOrEmpty(getter.FinalUrl))
            {
                return html;
            }
            if (!String.IsNullOrEmpty(html))
            {
                UrlContent uc = new UrlContent();
                uc.url = url;
                uc.content = html;
                // 0.3 minutes is 18 seconds, far shorter than the ten minutes GetHtml uses.
                uc.expiretime = DateTime.Now.AddMinutes(0.3);
                urlContentMap[url] = uc;
                // Past 500 entries the whole map is emptied, including the entry just stored. The
                // keys are copied to a list first because removing from a Dictionary while
                // enumerating its Keys throws.
                if (urlContentMap.Count > 500)
                {
                    List<string> urls = new List<string>();
                    foreach (string u in urlContentMap.Keys)
                    {
                        urls.Add(u);
                    }
                    foreach (string u in urls)
                    {
                        urlContentMap.Remove(u);

                    }
                }
            }
            return html;
        
        }

        public static String GetPageEncoding(String url)
        {
            return WebToolKit.GetPageEncoding(url);
        }

        public static void Clear()
        {
            urlContentMap.Clear();
        }
    }
}
