/*
 * Keeps one lazily loaded plugin list and installs plugins from a server whose address comes from
 * a setting. UpdatePluginList replaces the list's items with the server's copy. SetupPlugin looks
 * an id up in that list, downloads its archive into a per-plugin data folder, unpacks it and
 * records the id as installed. All members share the static list, so they should reach it through
 * the property.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using ICSharpCode.Core;
using Lorveto.RapidDevelopSuit.Utilities;
using Valletor.ValmeTro.Online;
namespace Valletor.ValmeTro.Core
{
    public class PluginService
    {
        /// <summary>
        /// 插件列表。
        /// </summary>
        static PluginList pluginlist;
        static public PluginList PluginList
        {
            get
            {
                // The list is loaded on first access only, and later calls return that same
                // instance.
                if (pluginlist == null)
                {
                    List<PluginList> pls = CacheManager<PluginList>.Instance.GetAll();
                    // With an empty cache, a new empty list is created and saved; otherwise the
                    // first cached list is used and any others are ignored.
                    if (pls.Count < 1)
                    {
                        pluginlist = new PluginList();
                        pluginlist.Save();
                    }
                    else
                    {
                        pluginlist = pls[0];
                    }
                }
                return pluginlist;
            }
        }

        /// <summary>
        /// 插件服务器地址（插件列表和插件包所在目录），可由设置 ValmeTro.PluginService.Url 改变。
        /// </summary>
        static string ServerUrl
        {
            get { return PropertyService.Get("ValmeTro.PluginService.Url", "https://plugins.example/plugin/"); }
        }

        /// <summary>
        /// 更新插件列表。
        /// </summary>
        static public void UpdatePluginList()
        {
            string xml = HttpService.GetHtml(ServerUrl + "pluginlist.xml", "utf-8");
            PluginList pl = XmlSerializationHelper.DeserializeObject<PluginList>(new StringBuilder(xml));
            // A download or parse failure throws before this clear, so the old items stay.
            PluginList.Items.Clear();
            PluginList.Items.AddRange(pl.Items.ToArray());
            PluginList.Save();
        }

        public static void SetupPlugin(string id)
        {
            PluginItem item = PluginList[id];
            if (item == null)
            {
                throw new Exception("没有找到该插件。ID：" + id);
            }
            // For example, id "abc" gives DataDirectory\plugins\abc\.
            string localdir = PropertyService.DataDirectory + @"\plugins\" + id + @"\";
            if (!Directory.Exists(localdir))
            {
                Directory.CreateDirectory(localdir);
            }
            string filename = localdir + @"data.plugin";
            try
            {
                // When this returns false, nothing is unpacked and the id is not recorded, with no
                // error.
                if (HttpService.DownloadFile(ServerUrl + id + ".rar", filename))
                {
                    // Package plugins are unpacked into files\ and each file is imported; other
                    // types unpack into the folder above the data directory.
                    if (item.PluginType == PluginType.Package)
                    {
                        ZipService.UnZip(filename, localdir + @"files\");
                        string[] files = Directory.GetFiles(localdir + @"files\");
                        foreach (string file in files)
                        {
                            UpdateService.ImportPackage(file);
                        }
                    }
                    else
                    {
                        string topath = Path.GetFullPath(Path.Combine(PropertyService.DataDirectory, "..")) + Path.DirectorySeparatorChar;
                        ZipService.UnZip(filename, topath);
                    }
                    PluginList.SetupItems.Add(id);
                    PluginList.Save();
                }
            }
            catch (Exception ex)
            {
                // The original error stays in InnerException. The not-found error above is thrown
                // unwrapped.
                throw new Exception("插件安装失败，请和管理员联系。", ex);
            }
            
        }
    }
}
