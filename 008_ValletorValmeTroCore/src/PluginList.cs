/*
 * Models a plugin catalogue saved through the cache manager. It holds the plugin entries and the
 * IDs of installed ones. It offers lookup by ID and a filtered view that drops plugins excluded
 * for the current product number.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 插件组件。
    /// </summary>
    public class PluginList : Locatable
    {
        /// <summary>
        /// 插件列表
        /// </summary>
        public List<PluginItem> Items = new List<PluginItem>();

        public void Save()
        {
            CacheManager<PluginList>.Instance.Save(this);
        }

        /// <summary>
        /// 当前可以安装的插件
        /// </summary>
        [XmlIgnore]
        public List<PluginItem> AvaliableList
        {
            // Built fresh from Items on each read, so changing the returned list does not change
            // the catalogue. XmlIgnore keeps this derived list out of XML serialization.
            get
            {
                List<PluginItem> plugins = new List<PluginItem>();
                foreach (PluginItem plugin in Items)
                {
                    // A plugin is dropped when its exclusion list contains the current product
                    // number. Example: a list holding "P1" hides the plugin while
                    // ProductionService.ProductNumber is "P1".
                    if (!plugin.NoneAdapteProductList.Contains(ProductionService.ProductNumber))
                    {
                        plugins.Add(plugin);
                    }
                }
                return plugins;
            }
        }      

        /// <summary>
        /// 已安装的插件列表。
        /// </summary>
        public List<string> SetupItems = new List<string>();

        /// <summary>
        /// 根据插件编号获得插件。
        /// </summary>
        public PluginItem this[string id]
        {
            // Linear search by exact, case-sensitive ID that returns the first match, or null when
            // no item has that ID.
            get
            {
                foreach (PluginItem item in Items)
                {
                    if (item.ID == id)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
    }

    public class PluginItem
    {
        public PluginItem()
        {
            // Each new item gets a fresh GUID string as its ID, so IDs differ unless ID is
            // assigned afterward.
            ID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 主键
        /// </summary>
        public string ID;

        /// <summary>
        /// 插件名字
        /// </summary>
        public string Name;
        /// <summary>
        /// 插件描述
        /// </summary>
        public string Description;
        /// <summary>
        /// 插件发布时间
        /// </summary>
        public DateTime PublishDate;
        /// <summary>
        /// 插件供应商
        /// </summary>
        public string Vendor;
        /// <summary>
        /// 插件官方网站
        /// </summary>
        public string Url;
        /// <summary>
        /// 版本
        /// </summary>
        public string Version;
        /// <summary>
        /// 插件类型
        /// </summary>
        public PluginType PluginType = PluginType.Plugin;
        /// <summary>
        /// 不适用的产品列表。
        /// </summary>
        public List<string> NoneAdapteProductList = new List<string>();
    }

    /// <summary>
    /// Kind of plugin entry; items default to Plugin.
    /// </summary>
    public enum PluginType
    {
        Plugin,
        Package
    }
}
