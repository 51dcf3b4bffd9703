/*
 * Keeps the HTML pages of a data source as its children and turns them into task threads grouped
 * by page. Pages enter through addChild/removeChild or through the XML-serialized Pages list. load
 * reads a fresh instance from XML and then relinks every node to its folder. The history manager
 * is built on first access from the enclosing Task.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.Utilities;
using System.Xml.Serialization;
using ICSharpCode.Core;
using System.Diagnostics;

namespace Valletor.ValmeTro.HtmlDataSource
{
    [Serializable]
    public class HtmlDataSource : DataSource
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public HtmlDataSource()
        {
            // XmlSerializer also calls this constructor, so a loaded instance starts with the
            // default HttpDataReader, because DataReader is excluded from XML.
            pages = new List<HtmlPage>();
            reader = new HttpDataReader();
        }
        #endregion
        /// <summary>
        /// 子节点容器
        /// </summary>
        List<HtmlPage> pages;

        DataReader reader;

        DBTaskHistroyManager histroyManager;

        #region Node 成员

        public override void addChild(Node child)
        {
            // Only HtmlPage children are expected here; Debug.Assert checks this only in debug
            // builds.
            HtmlPage page = child as HtmlPage;
            Debug.Assert(page != null);
            Pages.Add(page);
            child.Parent = this;
        }

        public override void removeChild(Node child)
        {
            HtmlPage page = child as HtmlPage;
            Debug.Assert(page != null);
            // Both the base child collection and the Pages list are updated, and then the back
            // link is cleared.
            base.RemoveChildren(child);
            Pages.Remove(page);
            page.Parent = null;
        }
        #endregion

        #region DataSource 成员

        public override TaskThreadGroupList GetTaskThreadGroupList()
        {
            TaskThreadGroupList list = new TaskThreadGroupList();
            // A single context with an empty Row and no parent thread is shared by every page.
            ThreadContext context = new ThreadContext();
            context.Row.Clear();
            context.ParentThread = null;

            foreach (HtmlPage page in pages)
            {
                // Each page gets a group keyed by its name, which is then filled with that page's
                // threads.
                list.AddGroup(page.Name);
                list[page.Name].Threads.AddRange(page.GetTaskThreads(context));
            }
            return list;
        }


        public override AbstractTaskHistroyManager TaskHistroyManager
        {
            get
            {
                // The manager is created once, under a lock on this object, from the Task found
                // above this data source; later calls return the same instance.
                lock (this)
                {
                    if (histroyManager == null)
                    {
                        Task task = base.GetParent<Task>();
                        histroyManager = new DBTaskHistroyManager(task);
                    }
                    return histroyManager;
                }

            }
        }

        public override DataSource load(string content)
        {
            LoggingService.Debug("load datasource content:\r\n" + content);
            StringBuilder sb = new StringBuilder(content);
            // Returns a new object and leaves this instance unchanged, so callers must use the
            // returned value.
            HtmlDataSource row = XmlSerializationHelper.DeserializeObject<HtmlDataSource>(sb);
            SetParents(row);
            return row;
        }

        /// <summary>
        /// Parent links are not serialized: set them again down the tree of pages and blocks.
        /// </summary>
        static void SetParents(IFolder folder)
        {
            foreach (Node child in folder.Children)
            {
                child.Parent = folder;
                if (child is IFolder)
                    SetParents((IFolder)child);
            }
        }

        /// <summary>
        /// 为了缩小DataSource的大小，在DataSource中只保存和数据采集有关的信息，不保存内容
        /// </summary>
        public override void GetData()
        {
        }


        /// <summary>
        /// Listing the subclasses lets the serializer write and read HtmlUrlListPage and
        /// HtmlContentPage items inside the Pages element.
        /// </summary>
        [XmlArray("Pages")]
        [XmlArrayItem(typeof(HtmlPage))]
        [XmlArrayItem(typeof(HtmlUrlListPage))]
        [XmlArrayItem(typeof(HtmlContentPage))]
        public List<HtmlPage> Pages
        {
            get { return pages; }
            set { pages = value; }
        }

        [XmlIgnore]
        public override Node[] Children
        {
            get
            {
                // Entries are sorted by page name. The GUID suffix keeps equal names from
                // colliding in the dictionary, so the order among pages with the same name follows
                // the generated GUIDs.
                SortedDictionary<string, HtmlPage> sortPages = new SortedDictionary<string, HtmlPage>();
                foreach (HtmlPage v in pages)
                    sortPages.Add(v.Name + Guid.NewGuid().ToString(), v);
                List<HtmlPage> list = new List<HtmlPage>();
                list.AddRange(sortPages.Values);
                return list.ToArray();
            }
        }

        [XmlIgnore]
        public override DataReader DataReader
        {
            get { return reader; }
            set { reader = value; }
        }

        public override string getContent()
        {
            // Produces the XML that load expects, which holds the pages but not the reader or the
            // children view.
            return XmlSerializationHelper.SerializeObject(this);
        }

        #endregion
    }
}
